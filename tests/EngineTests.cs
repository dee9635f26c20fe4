/*
 * Checks, without a window, the FUSE.CLI behaviour the editor relies on: chunk reading and
 * disposal, brush weights, angle round trips, terrain heights and layers, and texture lookup in
 * the sample data folder. Node and Join build a small chunk in memory, and the shared Chunk bytes
 * feed the reader, example-program and disposal tests. The example-program test swaps Console.Out
 * and puts it back in finally, so its captured output cannot reach later tests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;

using FUSE.CLI;
using Xunit;

using Brush = FUSE.CLI.Brush;

namespace MapEditor.Tests
{
	/// <summary>
	/// The FUSE.CLI rules that the editor rests on.
	/// </summary>
	public class EngineTests
	{
		/// <summary>
		/// Writes a node as a 4-byte type, then a 4-byte payload length with the top bit set when
		/// the payload holds child nodes, then the payload; a 3-byte leaf comes to 11 bytes.
		/// </summary>
		private static byte[] Node(uint type, byte[] data, bool hasChildren)
		{
			MemoryStream node = new MemoryStream();
			node.Write(BitConverter.GetBytes(type), 0, 4);
			node.Write(BitConverter.GetBytes((uint)data.Length | (hasChildren ? 0x80000000u : 0)), 0, 4);
			node.Write(data, 0, data.Length);
			return node.ToArray();
		}

		private static byte[] Join(params byte[][] parts)
		{
			MemoryStream stream = new MemoryStream();
			foreach (byte[] part in parts) stream.Write(part, 0, part.Length);
			return stream.ToArray();
		}

		/// <summary>
		/// A container holding two leaves, then a leaf: four nodes.
		/// </summary>
		private static readonly byte[] Chunk = Join(
			Node(1, Join(Node(2, new byte[] { 1, 2, 3 }, false), Node(3, new byte[0], false)), true),
			Node(4, new byte[] { 0x80, 0, 0, 0, 0, 0, 0, 0x80 }, false));

		[Fact]
		public void ChunkReader_opens_every_node_in_file_order_then_stops()
		{
			MemoryStream stream = new MemoryStream(Chunk);
			using (ChunkReader reader = new ChunkReader(stream))
			{
				// Node 1 carries 11 + 8 = 19 payload bytes, so the chunk is 27 + 16 = 43 bytes;
				// the reader enters the container and opens nodes 1, 2, 3 and 4 in that order
				// before running out at the stream's end.
				for (int i = 0; i < 4; i++) Assert.True(reader.OpenNode());
				Assert.False(reader.OpenNode());
				Assert.Equal(Chunk.Length, stream.Position);
			}
			using (ChunkReader reader = new ChunkReader(new MemoryStream()))
			{
				Assert.False(reader.OpenNode());
			}
		}

		[Fact]
		public void ChunkNodes_example_prints_the_node_count()
		{
			string path = Path.GetTempFileName();
			File.WriteAllBytes(path, Chunk);
			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try
			{
				// Main is non-public and static, so it is found by reflection; the test expects
				// exit code 0.
				MethodInfo main = Assembly.Load("ChunkNodes").GetType("ChunkNodes.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
				Assert.Equal(0, main.Invoke(null, new object[] { new string[] { path } }));
			}
			finally
			{
				Console.SetOut(console);
				File.Delete(path);
			}
			Assert.Equal("4", output.ToString().Trim());
		}

		[Fact]
		public void Dispose_closes_the_stream_once_for_ChunkReader_and_MegaFile()
		{
			MemoryStream chunkStream = new MemoryStream(Chunk);
			ChunkReader reader = new ChunkReader(chunkStream);
			reader.Dispose();
			Assert.False(chunkStream.CanRead);
			reader.Dispose();

			MemoryStream megaStream = new MemoryStream(new byte[16]);
			MegaFile mega = new MegaFile(megaStream);
			mega.Dispose();
			Assert.False(megaStream.CanRead);
			mega.Dispose();
		}

		[Fact]
		public void Brush_weight_is_full_within_size_and_falls_across_the_border()
		{
			Brush circle = new CircleBrush(new Vector2(10, 10), 4, 6);
			// The arguments here are position, border, size: the weight is 1 out to distance 6 and
			// falls over the 4 units beyond, so at (10,18), distance 8, it is 1 − (8 − 6) / 4 =
			// 0.5, and at distance 11 it is 0.
			Assert.Equal(1.0, circle.GetBorderDistance(16, 10));
			Assert.Equal(0.5, circle.GetBorderDistance(10, 18), 9);
			Assert.Equal(0.0, circle.GetBorderDistance(21, 10));
			// Inside reaches size plus border, so distance 10 counts and 10.1 does not.
			Assert.True(circle.IsPointInside(20, 10));
			Assert.False(circle.IsPointInside(20.1, 10));

			circle.SetBorder(0);
			Assert.Equal(1.0, circle.GetBorderDistance(16, 10));
			Assert.Equal(0.0, circle.GetBorderDistance(16.1, 10));

			// At a corner the square measures the larger offset, the circle the straight distance.
			Brush square = new SquareBrush(new Vector2(10, 10), 0, 6);
			circle = new CircleBrush(new Vector2(10, 10), 0, 6);
			// Offsets (5, 5): the square takes 5, within 6; the circle takes about 7.07, past 6.
			Assert.True(square.IsPointInside(15, 15));
			Assert.Equal(1.0, square.GetBorderDistance(15, 15));
			Assert.False(circle.IsPointInside(15, 15));
			Assert.Equal(0.0, circle.GetBorderDistance(15, 15));
		}

		[Fact]
		public void Headings_and_light_directions_give_back_their_angles()
		{
			for (int degrees = 0; degrees < 360; degrees += 15)
			{
				// NaturePanel stores a wind heading as cos and sin, and shows Angle() again.
				double radians = Radians.FromDegrees(degrees);
				Vector2 heading = new Vector2(Math.Cos(radians), Math.Sin(radians));
				// Angle() is compared in degrees; adding 360 and taking the remainder folds a
				// negative result, for example -90, into 270.
				Assert.Equal(degrees, (heading.Angle() + 360) % 360, 6);

				for (int tilt = -75; tilt <= 75; tilt += 75)
				{
					Vector3 light = Vector3.FromZAngleTilt(radians, Radians.FromDegrees(tilt));
					Assert.Equal(1.0, light.Length(), 9);
					Assert.Equal(degrees, (Radians.ToDegrees(light.ZAngle()) + 360) % 360, 6);
					Assert.Equal(tilt, Radians.ToDegrees(light.Tilt()), 6);
				}
			}
			Assert.Equal(0.0, new Vector3().ZAngle());
			Assert.Equal(0.0, new Vector3().Tilt());
		}

		[Fact]
		public void Terrain_heights_fill_the_area_in_row_order_and_interpolate()
		{
			Terrain terrain = new Terrain(4, 3);
			Rect area = new Rect { Left = 1, Top = 1, Right = 3, Bottom = 3 };
			// The area's right and bottom are exclusive, so the four values fill a 2 × 2 block row
			// by row: (1,1) = 1, (2,1) = 2, (1,2) = 3, (2,2) = 4.
			terrain.SetHeights(area, new double[] { 1, 2, 3, 4 });

			int u = Terrain.NUM_UNITS_PER_VERTEX;
			Assert.Equal(0.0, terrain.GetHeight(0, u));
			Assert.Equal(1.0, terrain.GetHeight(u, u));
			Assert.Equal(2.0, terrain.GetHeight(2 * u, u));
			Assert.Equal(3.0, terrain.GetHeight(u, 2 * u));
			Assert.Equal(4.0, terrain.GetHeight(2 * u, 2 * u));
			Assert.Equal(0.0, terrain.GetHeight(3 * u, 2 * u));
			// Midway between the four filled vertices the height is their mean, (1 + 2 + 3 + 4) /
			// 4 = 2.5.
			Assert.Equal(2.5, terrain.GetHeight(1.5 * u, 1.5 * u));
			// A point far past the last row, 10u on a grid with rows 0..2, is expected to read row
			// 2's height, 4.
			Assert.Equal(4.0, terrain.GetHeight(2 * u, 10 * u));

			BoundingBox bounds = terrain.GetBounds();
			Assert.Equal(new Vector3(0, 0, 0), bounds.Min);
			Assert.Equal(new Vector3(3 * u, 2 * u, 4), bounds.Max);
			terrain.SetHeights(new Rect { Left = 0, Top = 0, Right = 1, Bottom = 1 }, new double[] { -2 });
			Assert.Equal(-2.0, terrain.GetBounds().Min.Z);
		}

		[Fact]
		public void Terrain_vertex_shows_the_layer_last_added_to_it()
		{
			Terrain terrain = new Terrain(4, 3);
			Assert.Equal(9, terrain.GetNumLayers());
			Assert.Equal(0u, terrain.GetVertexLayer(5));
			terrain.AddVerticesToLayer(3, new uint[] { 5, 6 });
			// The last add wins: vertex 6 ends in layer 2, while vertex 4, never added, stays in
			// layer 0.
			terrain.AddVerticesToLayer(2, new uint[] { 6 });
			Assert.Equal(3u, terrain.GetVertexLayer(5));
			Assert.Equal(2u, terrain.GetVertexLayer(6));
			Assert.Equal(0u, terrain.GetVertexLayer(4));
		}

		[Fact]
		public void AssetLoader_finds_textures_by_pattern_and_opens_only_those_that_exist()
		{
			AssetLoader assets = new AssetLoader(Editor.DataFolder);
			Assert.Equal(new[] { "WM_Grass.png", "WM_Rock.png", "WM_Sand.png" }, assets.FindTextures("WM_*"));
			Assert.Equal(new[] { "WMB_Grass.png" }, assets.FindTextures("WMB_*"));
			Assert.Null(assets.OpenTexture("WMB_Rock.png"));
			using (Stream stream = assets.OpenTexture("WM_Rock.png"))
			{
				Assert.Equal(Color.FromArgb(120, 110, 100), new Bitmap(stream).GetPixel(8, 8));
			}
		}
	}
}
