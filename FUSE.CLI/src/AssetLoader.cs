using System;
using System.IO;

namespace FUSE.CLI
{
	/// <summary>
	/// Opens the textures in one folder by file name.
	/// </summary>
	public class AssetLoader
	{
		private string m_folder;

		public AssetLoader(string folder)
		{
			m_folder = folder;
		}

		/// <summary>
		/// A read stream on the texture, or null where there is no such file.
		/// </summary>
		public Stream OpenTexture(string name)
		{
			string path = Path.Combine(m_folder, name);
			return File.Exists(path) ? File.OpenRead(path) : null;
		}

		/// <summary>
		/// The sorted names of the textures that match a wildcard such as "WM_*".
		/// </summary>
		public string[] FindTextures(string pattern)
		{
			string[] names = Directory.GetFiles(m_folder, pattern);
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = Path.GetFileName(names[i]);
			}
			Array.Sort(names, StringComparer.OrdinalIgnoreCase);
			return names;
		}
	}
}
