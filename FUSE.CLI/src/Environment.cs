/*
 * Holds one map environment's lighting, wind and fog in public structs, and fills them with
 * defaults on construction. The defaults are a white sun, two faint white fills from set headings
 * and tilts, a cornflower-blue background, grey ambient light, a wind heading along +X, and fog
 * distances of 30 to 1000.
 */
using System;
using System.Drawing;

namespace FUSE.CLI
{
	/// <summary>
	/// Lighting, wind and fog of a map. Light intensity travels in each colour's alpha byte.
	/// </summary>
	public class Environment
	{
		public struct DirectionalLight
		{
			public Vector3 Direction;
			public Color Color;
		}

		public struct LightingDesc
		{
			public DirectionalLight Sun;
			public DirectionalLight Fill1;
			public DirectionalLight Fill2;
			public Color Background;
			public Color Ambient;
		}

		public struct WindDesc
		{
			public string CloudsTexture;
			public double CloudsSize;
			public Vector2 Heading;
			public double Speed;
		}

		public struct FogDesc
		{
			public bool Enabled;
			public double Begin;
			public double End;
		}

		public string Name = "";
		public LightingDesc Lighting;
		public WindDesc Wind;
		public FogDesc Fog;

		public Environment()
		{
			// The sun is 45 degrees around Z and 45 degrees above the XY plane, which gives about
			// (0.5, 0.5, 0.707).
			Lighting.Sun.Direction = Vector3.FromZAngleTilt(Radians.FromDegrees(45), Radians.FromDegrees(45));
			Lighting.Sun.Color = Color.White;
			Lighting.Fill1.Direction = Vector3.FromZAngleTilt(Radians.FromDegrees(225), Radians.FromDegrees(30));
			// Fill intensities 0.25 and 0.12, as the editor's spinners store them (value * 255).
			Lighting.Fill1.Color = Color.FromArgb(63, 255, 255, 255);
			Lighting.Fill2.Direction = Vector3.FromZAngleTilt(Radians.FromDegrees(135), Radians.FromDegrees(30));
			Lighting.Fill2.Color = Color.FromArgb(30, 255, 255, 255);
			Lighting.Background = Color.CornflowerBlue;
			Lighting.Ambient = Color.FromArgb(64, 64, 64);

			Wind.CloudsTexture = "";
			Wind.CloudsSize = 500;
			Wind.Heading = new Vector2(1, 0);
			Wind.Speed = 30;

			// Fog.Enabled keeps its default of false, so fog starts off with these distances
			// already set.
			Fog.Begin = 30;
			Fog.End = 1000;
		}
	}
}
