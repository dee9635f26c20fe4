namespace FUSE.CLI
{
	/// <summary>
	/// A width or height of 0 means the window's own size.
	/// </summary>
	public struct DisplayMode
	{
		public int Width;
		public int Height;
		public int BitDepth;
		public int RefreshRate;
		public int AntiAliasLevel;
	}

	public struct RenderSettings
	{
		public DisplayMode Mode;
		public bool HDR;
		public bool VSync;
		public ShaderDetail ShaderDetail;
	}
}
