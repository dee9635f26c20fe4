using System;

namespace FUSE.CLI
{
	public struct Camera
	{
		public enum Projection { Perspective, Ortho }

		public Projection Type;
		public Vector3 Position;
		public Vector3 Target;
		public Vector3 Up;
		/// <summary>
		/// The vertical field of view in radians.
		/// </summary>
		public double FoV;
		public double Aspect;

		/// <summary>
		/// The ray through a point of the view, x and y running from -1 (left, bottom) to 1
		/// (right, top). The view is the rectangle through Target, square to the line of sight.
		/// </summary>
		public Ray GetRay(double x, double y)
		{
			Vector3 sight = Target - Position;
			Vector3 dir = sight.Normalize();
			Vector3 right = sight.Cross(Up).Normalize();
			Vector3 up = right.Cross(dir);

			double halfHeight = sight.Length() * Math.Tan(FoV / 2);
			Vector3 offset = right * (x * halfHeight * Aspect) + up * (y * halfHeight);

			Ray ray = new Ray();
			if (Type == Projection.Ortho)
			{
				ray.From = Position + offset;
				ray.Dir = dir;
			}
			else
			{
				ray.From = Position;
				ray.Dir = (sight + offset).Normalize();
			}
			return ray;
		}
	}
}
