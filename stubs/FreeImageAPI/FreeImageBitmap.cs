// Stand-in for FreeImage's .NET wrapper (FreeImageAPI), which no package registry serves: the
// members the editor calls, handing the decoding and encoding on to System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace FreeImageAPI
{
	public enum FREE_IMAGE_FORMAT
	{
		FIF_PNG = 13,
	}

	public class FreeImageBitmap : IDisposable
	{
		private Bitmap m_bitmap;

		public FreeImageBitmap(Stream stream)
		{
			using (Image image = Image.FromStream(stream))
			{
				m_bitmap = new Bitmap(image);
			}
		}

		public FreeImageBitmap(string filename)
		{
			using (Image image = Image.FromFile(filename))
			{
				m_bitmap = new Bitmap(image);
			}
		}

		public FreeImageBitmap(Bitmap bitmap)
		{
			m_bitmap = new Bitmap(bitmap);
		}

		public IntPtr GetHbitmap()
		{
			return m_bitmap.GetHbitmap();
		}

		public Bitmap ToBitmap()
		{
			return new Bitmap(m_bitmap);
		}

		public void Save(string filename, FREE_IMAGE_FORMAT format)
		{
			m_bitmap.Save(filename, ImageFormat.Png);
		}

		public void Dispose()
		{
			m_bitmap.Dispose();
		}
	}
}
