using System;
using System.Windows.Forms;

using FUSE.CLI;

namespace MapEditor.Forms
{
	public delegate void MapMouseEventHandler(object sender, MapMouseEventArgs e);

	public delegate void BrushEventHandler(object sender, EventArgs e);

	/// <summary>
	/// A mouse event over the map: the map point under the pointer and the button.
	/// </summary>
	public class MapMouseEventArgs : EventArgs
	{
		public Vector3 Position { get; set; }
		public MouseButtons Button { get; set; }
	}
}
