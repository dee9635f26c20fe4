/*
 * Paints the sample map's 41 × 41 vertex terrain with the terrain panel's brush and checks heights
 * vertex by vertex. UseBrush sets the panel's type, value, size and border, and Click puts the
 * brush where the pointer is on the render view; ForEachVertex then reads each vertex's height at
 * its world position. Type 0 adds and type 1 levels, the left button paints, the middle button
 * smooths and Ctrl switches adding to subtracting. Other tests cover the repeat timer while the
 * button is held, the min and max spinners, saving and loading the height map as a PNG, and
 * rescaling all heights to a new range.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using FUSE.CLI;
using MapEditor.Controls;
using MapEditor.EditorPanels;
using Xunit;

namespace MapEditor.Tests
{
	public class TerrainPanelTests
	{
		private const int U = Terrain.NUM_UNITS_PER_VERTEX;

		/// <summary>
		/// Type indexes the panel's types list, 0 additive and 1 level; value is the amount or the
		/// level height.
		/// </summary>
		private static TerrainPanel UseBrush(Editor editor, int type, decimal value, decimal size, decimal border)
		{
			TerrainPanel panel = editor.Show<TerrainPanel>("terrainTab");
			Editor.Find<ComboBox>(panel, "types").SelectedIndex = type;
			Editor.Find<Spinner>(panel, "heightSpinner").Value = value;
			Editor.Find<Spinner>(panel, "size").Value = size;
			Editor.Find<Spinner>(panel, "border").Value = border;
			return panel;
		}

		private static void ForEachVertex(Terrain terrain, Action<int, int, double> check)
		{
			for (int v = 0; v < terrain.GetNumVerticesVert(); v++)
			{
				for (int h = 0; h < terrain.GetNumVerticesHorz(); h++)
				{
					check(h, v, terrain.GetHeight(h * U, v * U));
				}
			}
		}

		/// <summary>
		/// Raises a bump 10 high under the brush and gives the heights, row by row.
		/// </summary>
		private static double[] RaiseBump(Editor editor)
		{
			UseBrush(editor, 0, 10, 10, 10);
			editor.Click(MouseButtons.Left, 0.5, 0.3);
			// Heights are stored row by row at index v × 41 + h, the order ForEachVertex visits
			// them.
			double[] heights = new double[41 * 41];
			ForEachVertex(editor.Terrain, (h, v, height) => heights[v * 41 + h] = height);
			return heights;
		}

		[Fact]
		public void Additive_raises_and_Ctrl_Subtractive_lowers_by_distance_times_weight()
		{
			using (Editor editor = new Editor())
			{
				TerrainPanel panel = UseBrush(editor, 0, 4, 10, 10);
				FUSE.CLI.Brush brush = Editor.BrushOf(panel);
				Cursor additive = editor.RenderPanel.Cursor;

				editor.Click(MouseButtons.Left, 0.5, 0.3);
				// On ground that starts flat at 0, each vertex gains 4 times its brush weight.
				ForEachVertex(editor.Terrain, (h, v, height) => Assert.Equal(4 * brush.GetBorderDistance(h * U, v * U), height, 9));
				Assert.Equal(4m, Editor.Find<Spinner>(panel, "maxHeight").Value);
				Assert.Equal(0m, Editor.Find<Spinner>(panel, "minHeight").Value);

				// The preview shows the highest ground white and the lowest black, vertex row 0 at the bottom.
				Bitmap preview = (Bitmap)Editor.Find<PictureBox>(panel, "heightMap").Image;
				Vector2 at = brush.GetPosition();
				// Pixel x is the vertex column as a share of 41; y is 40 minus the row, so vertex
				// row 40 is the top line of the image.
				Assert.Equal(255, preview.GetPixel((int)(at.X / U / 41 * preview.Width), (int)((40 - at.Y / U) / 41 * preview.Height)).R);
				Assert.Equal(0, preview.GetPixel(2, 2).R);

				Editor.Raise(editor.RenderPanel, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control));
				Assert.NotEqual(additive, editor.RenderPanel.Cursor);
				// With Ctrl held the same brush subtracts exactly what it added, back to 0
				// everywhere.
				editor.Click(MouseButtons.Left, 0.5, 0.3);
				ForEachVertex(editor.Terrain, (h, v, height) => Assert.Equal(0, height, 9));

				Editor.Raise(editor.RenderPanel, "OnKeyUp", new KeyEventArgs(Keys.ControlKey));
				Assert.Equal(additive, editor.RenderPanel.Cursor);

				// Held, the button repeats the brush on a timer.
				Editor.Raise(editor.RenderPanel, "OnMouseDown", editor.Mouse(MouseButtons.Left, 0.5, 0.3, 0));
				DateTime until = DateTime.Now.AddSeconds(3);
				while (editor.Terrain.GetHeight(at.X, at.Y) < 8 && DateTime.Now < until) Application.DoEvents();
				Editor.Raise(editor.RenderPanel, "OnMouseUp", editor.Mouse(MouseButtons.Left, 0.5, 0.3, 0));
				Assert.True(editor.Terrain.GetHeight(at.X, at.Y) >= 8);

				// A middle press while the left is held smooths in its place; once both are up, nothing changes.
				Editor.Raise(editor.RenderPanel, "OnMouseDown", editor.Mouse(MouseButtons.Left, 0.5, 0.3, 0));
				Editor.Raise(editor.RenderPanel, "OnMouseDown", editor.Mouse(MouseButtons.Middle, 0.5, 0.3, 0));
				Editor.Raise(editor.RenderPanel, "OnMouseUp", editor.Mouse(MouseButtons.Middle, 0.5, 0.3, 0));
				Editor.Raise(editor.RenderPanel, "OnMouseUp", editor.Mouse(MouseButtons.Left, 0.5, 0.3, 0));
				double released = editor.Terrain.GetHeight(at.X, at.Y);
				// Half a second with both buttons up gives the timer time to fire if it had not
				// stopped.
				until = DateTime.Now.AddSeconds(0.5);
				while (DateTime.Now < until) Application.DoEvents();
				Assert.Equal(released, editor.Terrain.GetHeight(at.X, at.Y));

				// A brush over the whole map lifts the lowest ground above the Max shown before, twice.
				double peak = editor.Terrain.GetBounds().Max.Z;
				// Size 1000 with no border covers every vertex at weight 1, so each click adds
				// 100: two clicks raise Min from 0 to 200 and Max to peak + 200.
				UseBrush(editor, 0, 100, 1000, 0);
				editor.Click(MouseButtons.Left, 0.5, 0.3);
				editor.Click(MouseButtons.Left, 0.5, 0.3);
				Assert.Equal(200m, Editor.Find<Spinner>(panel, "minHeight").Value);
				Assert.Equal((decimal)(peak + 200), Editor.Find<Spinner>(panel, "maxHeight").Value);
			}
		}

		[Fact]
		public void Brush_panel_shape_size_and_border_reach_the_brush_the_terrain_is_painted_with()
		{
			using (Editor editor = new Editor())
			{
				TerrainPanel panel = UseBrush(editor, 0, 1, 10, 5);
				Editor.Find<ComboBox>(panel, "shapes").SelectedIndex = 1;
				editor.Click(MouseButtons.Left, 0.5, 0.3);

				// A square measures the larger offset: full within 10, falling to 0 across the next 5.
				Vector2 at = Editor.BrushOf(panel).GetPosition();
				int raised = 0;
				ForEachVertex(editor.Terrain, (h, v, height) =>
				{
					double d = Math.Max(Math.Abs(h * U - at.X), Math.Abs(v * U - at.Y));
					// Weight is clamped 1 − (d − 10) / 5, for example d = 12.5 gives 0.5; the
					// height is that weight times the value 1.
					Assert.Equal(Math.Max(0, Math.Min(1, 1 - (d - 10) / 5)), height, 9);
					if (height > 0) raised++;
				});
				Assert.True(raised > 25);
			}
		}

		[Fact]
		public void Leveling_sets_the_ground_under_the_brush_to_the_level_on_a_drag()
		{
			using (Editor editor = new Editor())
			{
				TerrainPanel panel = UseBrush(editor, 1, 7, 5, 0);
				Assert.Equal("Level:", Editor.Find<Label>(panel, "spinnerLabel").Text);
				FUSE.CLI.Brush brush = Editor.BrushOf(panel);

				editor.Move(0.4, 0.3);
				Editor.Raise(editor.RenderPanel, "OnMouseDown", editor.Mouse(MouseButtons.Left, 0.4, 0.3, 0));
				Vector2 first = brush.GetPosition();
				editor.Move(0.6, 0.3, MouseButtons.Left);
				Editor.Raise(editor.RenderPanel, "OnMouseUp", editor.Mouse(MouseButtons.Left, 0.6, 0.3, 0));

				// The level is applied under the brush at the press point and at the single drag
				// point; with no moves in between, every other vertex stays 0.
				FUSE.CLI.Brush start = new CircleBrush(first, 0, 5);
				ForEachVertex(editor.Terrain, (h, v, height) =>
					Assert.Equal(start.IsPointInside(h * U, v * U) || brush.IsPointInside(h * U, v * U) ? 7 : 0, height));
			}
		}

		[Fact]
		public void Smoothing_leaves_flat_ground_flat_and_lowers_a_bump()
		{
			using (Editor editor = new Editor())
			{
				UseBrush(editor, 1, 10, 1000, 0);
				editor.Click(MouseButtons.Left, 0.5, 0.3);
				ForEachVertex(editor.Terrain, (h, v, height) => Assert.Equal(10, height));

				// Smoothing flat ground leaves it at 10.
				editor.Click(MouseButtons.Middle, 0.5, 0.3);
				ForEachVertex(editor.Terrain, (h, v, height) => Assert.Equal(10, height, 9));

				TerrainPanel panel = UseBrush(editor, 0, 5, 5, 0);
				editor.Click(MouseButtons.Left, 0.5, 0.3);
				Assert.Equal(15, editor.Terrain.GetBounds().Max.Z);

				Editor.Find<Spinner>(panel, "size").Value = 1000;
				editor.Click(MouseButtons.Middle, 0.5, 0.3);
				// Smoothing over the whole map lowers the peak below 15 while the lowest ground
				// stays 10.
				Assert.InRange(editor.Terrain.GetBounds().Max.Z, 10.1, 14.9);
				Assert.Equal(10, editor.Terrain.GetBounds().Min.Z, 9);
			}
		}

		[Fact]
		public void Saved_height_map_loads_back_and_another_size_is_refused()
		{
			using (Editor editor = new Editor())
			{
				double[] saved = RaiseBump(editor);
				TerrainPanel panel = editor.Show<TerrainPanel>("terrainTab");

				string path = Path.Combine(Path.GetTempPath(), "HeightMap-" + Guid.NewGuid() + ".png");
				Editor.AnswerFile(path, "Save");
				Editor.Find<Button>(panel, "saveButton").PerformClick();
				// One pixel per vertex, 41 × 41.
				using (Bitmap png = new Bitmap(path)) Assert.Equal(new Size(41, 41), png.Size);

				// Other ground at half height keeps the bounds; the load puts the saved ground back.
				UseBrush(editor, 1, 5, 10, 0);
				editor.Click(MouseButtons.Left, 0.2, 0.3);
				Editor.AnswerFile(path, "Open");
				Editor.Find<Button>(panel, "loadButton").PerformClick();
				// Heights come back within 10 / 255, one grey step of the 0..10 range.
				ForEachVertex(editor.Terrain, (h, v, height) => Assert.Equal(saved[v * 41 + h], height, 10.0 / 255));

				string other = Path.Combine(Path.GetTempPath(), "Other-" + Guid.NewGuid() + ".png");
				new Bitmap(20, 20).Save(other);
				string title = null;
				// A 20 × 20 image does not match the terrain: the load shows a message titled
				// Error and the heights stay as they were.
				Editor.AnswerFile(other, "Open", message => { title = message.Text; message.Close(); });
				Editor.Find<Button>(panel, "loadButton").PerformClick();
				Assert.Equal("Error", title);
				ForEachVertex(editor.Terrain, (h, v, height) => Assert.Equal(saved[v * 41 + h], height, 10.0 / 255));
				File.Delete(path);
				File.Delete(other);
			}
		}

		[Fact]
		public void Recompute_rescales_all_heights_between_min_and_max()
		{
			using (Editor editor = new Editor())
			{
				// The starting map is flat: it has no range to scale, so all of it goes to Min.
				TerrainPanel panel = editor.Show<TerrainPanel>("terrainTab");
				Editor.Find<Spinner>(panel, "maxHeight").Value = 20;
				Editor.Find<Spinner>(panel, "minHeight").Value = 5;
				Editor.Find<Button>(panel, "recomputeButton").PerformClick();
				// Flat ground has no range, so every height goes to Min.
				ForEachVertex(editor.Terrain, (h, v, height) => Assert.Equal(5, height, 9));

				double[] before = RaiseBump(editor);
				Editor.Find<Spinner>(panel, "maxHeight").Value = 30;
				Editor.Find<Spinner>(panel, "minHeight").Value = 10;
				Editor.Find<Button>(panel, "recomputeButton").PerformClick();

				// After the recompute the bump runs from 5 to 15; mapping it onto 10..30 gives 10
				// + 2 × (h − 5), so 15 becomes 30 and 5 becomes 10.
				ForEachVertex(editor.Terrain, (h, v, height) => Assert.Equal(10 + 2 * (before[v * 41 + h] - 5), height, 9));
				Assert.Equal(10m, Editor.Find<Spinner>(panel, "minHeight").Value);
				Assert.Equal(30m, Editor.Find<Spinner>(panel, "maxHeight").Value);
			}
		}
	}
}
