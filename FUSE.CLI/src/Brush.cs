/*
 * Weighs map points by their distance from the brush centre. The base class keeps position, size
 * and border and turns a distance into a weight. Each subclass supplies the distance: Euclidean
 * for the circle, and the larger axis offset for the square, which gives an axis-aligned square.
 */
using System;

namespace FUSE.CLI
{
	/// <summary>
	/// A brush covers its size around its position at full strength and fades out across its
	/// border beyond that.
	/// </summary>
	public abstract class Brush
	{
		private Vector2 m_position;
		private double m_border;
		private double m_size;

		protected Brush(Vector2 position, double border, double size)
		{
			m_position = position;
			m_border = border;
			m_size = size;
		}

		public Vector2 GetPosition() { return m_position; }
		public void SetPosition(Vector2 position) { m_position = position; }
		public double GetSize() { return m_size; }
		public void SetSize(double size) { m_size = size; }
		public double GetBorder() { return m_border; }
		public void SetBorder(double border) { m_border = border; }

		public bool IsPointInside(double x, double y)
		{
			// A point counts as inside out to size plus border, including the outer edge, where
			// GetBorderDistance already gives 0.
			return GetDistance(x - m_position.X, y - m_position.Y) <= m_size + m_border;
		}

		/// <summary>
		/// 1 within the size, falling linearly to 0 across the border, 0 beyond.
		/// </summary>
		public double GetBorderDistance(double x, double y)
		{
			double distance = GetDistance(x - m_position.X, y - m_position.Y);
			if (distance <= m_size) return 1.0;
			if (distance >= m_size + m_border) return 0.0;
			// Example: size 10, border 5 and distance 12 give 1 - 2/5 = 0.6. A border of 0 never
			// reaches here, because the two checks above then cover every distance.
			return 1.0 - (distance - m_size) / m_border;
		}

		protected abstract double GetDistance(double dx, double dy);
	}

	public class CircleBrush : Brush
	{
		public CircleBrush(Vector2 position, double border, double size) : base(position, border, size) { }

		protected override double GetDistance(double dx, double dy)
		{
			return Math.Sqrt(dx * dx + dy * dy);
		}
	}

	public class SquareBrush : Brush
	{
		public SquareBrush(Vector2 position, double border, double size) : base(position, border, size) { }

		protected override double GetDistance(double dx, double dy)
		{
			return Math.Max(Math.Abs(dx), Math.Abs(dy));
		}
	}
}
