// Stand-in for the engine's Direct3D 9 renderer, which can't be had here: it draws a plain plan
// of the map with System.Drawing, one block of pixels a ray of the camera, coloured by the
// nearest vertex's layer, lighter for higher ground and marked under the brush.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace FUSE.CLI
{
	public static class DirectX9
	{
		public static RenderSurface CreateRenderSurface(IntPtr window, RenderSettings settings, AssetLoader assets, Logger logger)
		{
			logger.Write("DirectX9: a stand-in renderer that draws a plan of the map, not Direct3D");
			return new RenderSurface(window, settings);
		}
	}

	public class RenderSurface : IDisposable
	{
		private const int BLOCK_SIZE = 4;
		private static readonly Color[] LAYER_COLORS = {
			Color.ForestGreen, Color.SaddleBrown, Color.SandyBrown, Color.SlateGray,
			Color.Olive, Color.Teal, Color.Maroon, Color.Purple, Color.Navy };

		private IntPtr m_window;
		private RenderSettings m_settings;
		private Scene m_scene;
		private Brush m_brush;

		internal RenderSurface(IntPtr window, RenderSettings settings)
		{
			m_window = window;
			m_settings = settings;
		}

		public void Dispose()
		{
			m_window = IntPtr.Zero;
		}

		public RenderSettings GetSettings() { return m_settings; }
		public void SetSettings(RenderSettings settings) { m_settings = settings; }
		public void SetScene(Scene scene) { m_scene = scene; }
		public void SetBrush(Brush brush) { m_brush = brush; }

		public void Render(Camera camera)
		{
			if (m_window == IntPtr.Zero || m_scene == null) return;

			using (Graphics graphics = Graphics.FromHwnd(m_window))
			{
				int width = m_settings.Mode.Width > 0 ? m_settings.Mode.Width : (int)graphics.VisibleClipBounds.Width;
				int height = m_settings.Mode.Height > 0 ? m_settings.Mode.Height : (int)graphics.VisibleClipBounds.Height;
				if (width <= 0 || height <= 0) return;

				Terrain terrain = m_scene.GetMap().GetTerrain();
				BoundingBox bounds = terrain.GetBounds();
				int[] pixels = new int[width * height];
				int background = m_scene.GetEnvironment().Lighting.Background.ToArgb();

				for (int by = 0; by < height; by += BLOCK_SIZE)
				{
					for (int bx = 0; bx < width; bx += BLOCK_SIZE)
					{
						Ray ray = camera.GetRay(2.0 * (bx + BLOCK_SIZE / 2) / width - 1, 1 - 2.0 * (by + BLOCK_SIZE / 2) / height);
						Vector3 from = (Vector3)ray.From;
						Vector3 dir = (Vector3)ray.Dir;
						Vector3 point = from - dir * (from.Z / dir.Z);

						int color = background;
						if (point.X >= 0 && point.X <= bounds.Max.X && point.Y >= 0 && point.Y <= bounds.Max.Y)
						{
							color = GetGroundColor(terrain, bounds, point).ToArgb();
						}

						for (int y = by; y < Math.Min(by + BLOCK_SIZE, height); y++)
						{
							for (int x = bx; x < Math.Min(bx + BLOCK_SIZE, width); x++)
							{
								pixels[y * width + x] = color;
							}
						}
					}
				}

				using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
				{
					BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
					for (int y = 0; y < height; y++)
					{
						Marshal.Copy(pixels, y * width, data.Scan0 + y * data.Stride, width);
					}
					bitmap.UnlockBits(data);
					graphics.DrawImageUnscaled(bitmap, 0, 0);
				}
			}
		}

		private Color GetGroundColor(Terrain terrain, BoundingBox bounds, Vector3 point)
		{
			int h = (int)Math.Round(point.X / Terrain.NUM_UNITS_PER_VERTEX);
			int v = (int)Math.Round(point.Y / Terrain.NUM_UNITS_PER_VERTEX);
			uint layer = terrain.GetVertexLayer((uint)(v * terrain.GetNumVerticesHorz() + h));
			Color color = LAYER_COLORS[layer % LAYER_COLORS.Length];
			Color diffuse = terrain.GetLayer((int)layer).Diffuse;

			double light = 0.6;
			if (bounds.Max.Z > bounds.Min.Z)
			{
				light += 0.4 * (terrain.GetHeight(point.X, point.Y) - bounds.Min.Z) / (bounds.Max.Z - bounds.Min.Z);
			}

			int r = (int)(color.R * diffuse.R / 255 * light);
			int g = (int)(color.G * diffuse.G / 255 * light);
			int b = (int)(color.B * diffuse.B / 255 * light);
			if (m_brush != null && m_brush.IsPointInside(point.X, point.Y))
			{
				// The brush mixes half of yellow into the ground under it.
				r = (r + 255) / 2;
				g = (g + 255) / 2;
				b /= 2;
			}
			return Color.FromArgb(r, g, b);
		}
	}
}
