/*
 * Plain data structs: a monitor's edges, primary flag and mode list, an integer rectangle, and a
 * segment.
 */
using System;

namespace FUSE.CLI
{
	public struct MonitorDesc
	{
		public int Top;
		public int Left;
		public int Right;
		public int Bottom;
		public bool Primary;
		/// <summary>
		/// Elements are typed ValueType, so each entry is a boxed struct.
		/// </summary>
		public ValueType[] Modes;
	}

	public struct Rect
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
	}

	public struct LineSegment
	{
		public ValueType Begin;
		public ValueType End;
	}
}
