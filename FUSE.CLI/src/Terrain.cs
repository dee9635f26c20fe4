using System;
using System.Drawing;

namespace FUSE.CLI
{
	/// <summary>
	/// A grid of height vertices, NUM_UNITS_PER_VERTEX units apart, numbered row by row.
	/// </summary>
	public class Terrain
	{
		public const int NUM_UNITS_PER_VERTEX = 5;
		private const int NUM_LAYERS = 9;

		public struct Layer
		{
			public string ColorTexture;
			public string NormalTexture;
			/// <summary>
			/// Both angles are in radians.
			/// </summary>
			public double ZAngle;
			public double Tilt;
			public double Scale;
			public bool HardEdge;
			public Color Diffuse;
			public Color Specular;
		}

		private int m_numVerticesHorz;
		private int m_numVerticesVert;
		private double[] m_heights;
		private Layer[] m_layers = new Layer[NUM_LAYERS];
		private uint[] m_vertexLayers;

		public Terrain(int numVerticesHorz, int numVerticesVert)
		{
			m_numVerticesHorz = numVerticesHorz;
			m_numVerticesVert = numVerticesVert;
			m_heights = new double[numVerticesHorz * numVerticesVert];
			m_vertexLayers = new uint[numVerticesHorz * numVerticesVert];

			for (int i = 0; i < NUM_LAYERS; i++)
			{
				m_layers[i].ColorTexture = "";
				m_layers[i].NormalTexture = "";
				m_layers[i].Scale = 10;
				m_layers[i].Diffuse = Color.White;
				m_layers[i].Specular = Color.Black;
			}
		}

		public int GetNumVerticesHorz() { return m_numVerticesHorz; }
		public int GetNumVerticesVert() { return m_numVerticesVert; }

		/// <summary>
		/// The height at a map position in units, interpolated between the vertices around it and
		/// clamped at the edges.
		/// </summary>
		public double GetHeight(double x, double y)
		{
			double fx = Math.Max(0, Math.Min(x / NUM_UNITS_PER_VERTEX, m_numVerticesHorz - 1));
			double fy = Math.Max(0, Math.Min(y / NUM_UNITS_PER_VERTEX, m_numVerticesVert - 1));
			int h = Math.Min((int)fx, m_numVerticesHorz - 2);
			int v = Math.Min((int)fy, m_numVerticesVert - 2);
			fx -= h;
			fy -= v;

			double bottom = GetVertexHeight(h, v) * (1 - fx) + GetVertexHeight(h + 1, v) * fx;
			double top = GetVertexHeight(h, v + 1) * (1 - fx) + GetVertexHeight(h + 1, v + 1) * fx;
			return bottom * (1 - fy) + top * fy;
		}

		private double GetVertexHeight(int h, int v)
		{
			return m_heights[v * m_numVerticesHorz + h];
		}

		/// <summary>
		/// Sets the heights row by row over the area; Right and Bottom are exclusive.
		/// </summary>
		public void SetHeights(Rect area, double[] heights)
		{
			int i = 0;
			for (int v = area.Top; v < area.Bottom; v++)
			{
				for (int h = area.Left; h < area.Right; h++)
				{
					m_heights[v * m_numVerticesHorz + h] = heights[i++];
				}
			}
		}

		public BoundingBox GetBounds()
		{
			BoundingBox bounds = new BoundingBox();
			bounds.Min = new Vector3(0, 0, double.MaxValue);
			bounds.Max = new Vector3((m_numVerticesHorz - 1) * NUM_UNITS_PER_VERTEX, (m_numVerticesVert - 1) * NUM_UNITS_PER_VERTEX, double.MinValue);
			foreach (double height in m_heights)
			{
				bounds.Min.Z = Math.Min(bounds.Min.Z, height);
				bounds.Max.Z = Math.Max(bounds.Max.Z, height);
			}
			return bounds;
		}

		public int GetNumLayers() { return NUM_LAYERS; }
		public Layer GetLayer(int index) { return m_layers[index]; }
		public void SetLayer(int index, Layer layer) { m_layers[index] = layer; }

		/// <summary>
		/// A vertex shows the layer last added to it.
		/// </summary>
		public void AddVerticesToLayer(uint layer, uint[] vertices)
		{
			foreach (uint vertex in vertices)
			{
				m_vertexLayers[vertex] = layer;
			}
		}

		public uint GetVertexLayer(uint vertex)
		{
			return m_vertexLayers[vertex];
		}
	}
}
