/*
 * Drives the texture panel: picking one of the nine layers in the 3 × 3 picker, editing that
 * layer's angles, scale, edge and colours, and choosing textures from the library dialog. Settings
 * are expected to land in the picked terrain layer and come back when that layer is picked again
 * by mouse or arrow keys. A texture chosen for colour brings in the bump map of the matching name
 * where one exists, and painting moves the vertices under the brush into the picked layer.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using FUSE.CLI;
using MapEditor.Controls;
using MapEditor.EditorPanels;
using MapEditor.Forms;
using Xunit;

namespace MapEditor.Tests
{
	public class TexturePanelTests
	{
		/// <summary>
		/// Clicks a cell of the panel's 3 x 3 layer picker.
		/// </summary>
		private static void PickLayer(TexturePanel panel, int column, int row)
		{
			TexturePicker picker = Editor.Find<TexturePicker>(panel, "texturePicker1");
			Size cell = new Size(picker.ClientSize.Width / 3, picker.ClientSize.Height / 3);
			// Presses the centre of the cell; cell (column, row) is layer row × 3 + column, so (1,
			// 0) is 1 and (2, 2) is 8.
			Editor.Raise(picker, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, column * cell.Width + cell.Width / 2, row * cell.Height + cell.Height / 2, 0));
		}

		[Fact]
		public void Layer_settings_are_stored_in_the_picked_layer_and_shown_again()
		{
			using (Editor editor = new Editor())
			{
				TexturePanel panel = editor.Show<TexturePanel>("texturesTab");
				PickLayer(panel, 1, 0);
				Editor.Find<Spinner>(panel, "zAngle").Value = 90;
				Editor.Find<Spinner>(panel, "tilt").Value = 30;
				Editor.Find<Spinner>(panel, "textureScale").Value = 20;
				Editor.Find<CheckBox>(panel, "hardEdge").Checked = true;
				Editor.Find<ColorPicker>(panel, "diffuseColor").Color = Color.Red;
				Editor.Find<ColorPicker>(panel, "specularColor").Color = Color.Blue;

				Terrain.Layer layer = editor.Terrain.GetLayer(1);
				// Degrees from the spinners are stored as radians: 90 as π/2 and 30 as π/6.
				Assert.Equal(Math.PI / 2, layer.ZAngle, 9);
				Assert.Equal(Math.PI / 6, layer.Tilt, 9);
				Assert.Equal(20, layer.Scale);
				Assert.True(layer.HardEdge);
				Assert.Equal(Color.Red, layer.Diffuse);
				Assert.Equal(Color.Blue, layer.Specular);

				// Arrow keys pick the next layer and back; each keeps its own settings and colours.
				TexturePicker picker = Editor.Find<TexturePicker>(panel, "texturePicker1");
				Editor.Raise(picker, "OnKeyDown", new KeyEventArgs(Keys.Right));
				// Right moves from layer 1 to layer 2, whose untouched settings show a 0 angle and
				// white diffuse.
				Assert.Equal(2, picker.SelectedIndex);
				Assert.Equal(0m, Editor.Find<Spinner>(panel, "zAngle").Value);
				Assert.Equal(Color.White, Editor.Find<ColorPicker>(panel, "diffuseColor").Color);
				Editor.Raise(picker, "OnKeyDown", new KeyEventArgs(Keys.Left));
				Assert.Equal(90m, Editor.Find<Spinner>(panel, "zAngle").Value);
				Assert.Equal(Color.Red, Editor.Find<ColorPicker>(panel, "diffuseColor").Color);

				Terrain.Layer other = editor.Terrain.GetLayer(2);
				// An untouched layer keeps white diffuse and black specular.
				Assert.Equal(Color.White, other.Diffuse);
				Assert.Equal(Color.Black, other.Specular);
				Assert.Equal(0, other.ZAngle);
				Assert.Equal(Color.Red, editor.Terrain.GetLayer(1).Diffuse);
				Assert.Equal(Color.Blue, editor.Terrain.GetLayer(1).Specular);

				// The ninth cell of the 3 x 3 picker is a layer too.
				PickLayer(panel, 2, 2);
				Assert.Equal(8, picker.SelectedIndex);
				Editor.Find<Spinner>(panel, "textureScale").Value = 30;
				Assert.Equal(30, editor.Terrain.GetLayer(8).Scale);
			}
		}

		[Fact]
		public void Color_texture_from_the_library_sets_the_bump_map_of_the_same_name_where_one_exists()
		{
			using (Editor editor = new Editor())
			{
				TexturePanel panel = editor.Show<TexturePanel>("texturesTab");
				Button colorTexture = Editor.Find<Button>(panel, "colorTexture");

				Editor.AnswerLibrary("WM_Grass.png");
				colorTexture.PerformClick();
				Assert.Equal("WM_Grass.png", editor.Terrain.GetLayer(0).ColorTexture);
				// The normal texture is the WMB_ file with the same name after the prefix.
				Assert.Equal("WMB_Grass.png", editor.Terrain.GetLayer(0).NormalTexture);
				Assert.Equal("WM_Grass.png", colorTexture.Text);

				// The picker shows the texture in the layer's cell.
				TexturePicker picker = Editor.Find<TexturePicker>(panel, "texturePicker1");
				using (Bitmap shown = new Bitmap(picker.Width, picker.Height))
				{
					picker.DrawToBitmap(shown, new Rectangle(Point.Empty, picker.Size));
					// One sixth of the width and height is the centre of the top-left cell, layer
					// 0's, which should show the grass texture's colour.
					Assert.Equal(Color.FromArgb(60, 140, 50).ToArgb(), shown.GetPixel(picker.Width / 6, picker.Height / 6).ToArgb());
				}

				Editor.AnswerLibrary("WM_Rock.png");
				colorTexture.PerformClick();
				Assert.Equal("WM_Rock.png", editor.Terrain.GetLayer(0).ColorTexture);
				// With no WMB_Rock.png in the folder the normal texture is set to empty.
				Assert.Equal("", editor.Terrain.GetLayer(0).NormalTexture);

				Editor.AnswerLibrary("WM_Sand.png", false);
				colorTexture.PerformClick();
				Assert.Equal("WM_Sand.png", editor.Terrain.GetLayer(0).ColorTexture);
				Assert.Equal("", editor.Terrain.GetLayer(0).NormalTexture);

				Editor.AnswerLibrary("WMB_Grass.png");
				Editor.Find<Button>(panel, "normalTexture").PerformClick();
				// The normal-texture button sets the layer's normal texture directly from the
				// library.
				Assert.Equal("WMB_Grass.png", editor.Terrain.GetLayer(0).NormalTexture);
			}
		}

		[Fact]
		public void Texture_library_lists_the_pattern_and_offers_the_bump_map_only_where_asked()
		{
			AssetLoader assets = new AssetLoader(Editor.DataFolder);
			// The arguments are the loader, the name pattern, the current texture and whether a
			// bump map is offered; InitializeBumpMap reflects the check box.
			using (TextureLibrary library = new TextureLibrary(assets, "WM_*", "WM_Rock.png", true))
			{
				Assert.Equal(new object[] { "WM_Grass.png", "WM_Rock.png", "WM_Sand.png" }, Editor.Find<ListBox>(library, "textures").Items.Cast<object>());
				Assert.Equal("WM_Rock.png", library.GetTextureName());
				Assert.True(library.InitializeBumpMap());
				Editor.Find<CheckBox>(library, "bumpMap").Checked = false;
				Assert.False(library.InitializeBumpMap());
			}
			using (TextureLibrary library = new TextureLibrary(assets, "WC_*", "", false))
			{
				// An empty current name leaves nothing selected until an item is chosen.
				Assert.Equal("", library.GetTextureName());
				Assert.False(library.InitializeBumpMap());
				Editor.Find<ListBox>(library, "textures").SelectedIndex = 0;
				Assert.Equal("WC_Clouds.png", library.GetTextureName());
			}
		}

		[Fact]
		public void Painting_adds_the_vertices_under_the_brush_to_the_picked_layer()
		{
			using (Editor editor = new Editor())
			{
				TexturePanel panel = editor.Show<TexturePanel>("texturesTab");
				PickLayer(panel, 0, 1);
				editor.Click(MouseButtons.Left, 0.5, 0.3);

				FUSE.CLI.Brush brush = Editor.BrushOf(panel);
				int painted = 0;
				for (uint v = 0; v < 41; v++)
				{
					for (uint h = 0; h < 41; h++)
					{
						bool inside = brush.IsPointInside(h * Terrain.NUM_UNITS_PER_VERTEX, v * Terrain.NUM_UNITS_PER_VERTEX);
						// Cell (0, 1) is layer 3; vertex index v × 41 + h is in layer 3 exactly
						// where the brush covers it and 0 elsewhere.
						Assert.Equal(inside ? 3u : 0u, editor.Terrain.GetVertexLayer(v * 41 + h));
						if (inside) painted++;
					}
				}
				Assert.True(painted > 10);
			}
		}
	}
}
