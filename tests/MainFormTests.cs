/*
 * Switching tabs moves the render view's cursor and pointer tracking to the new panel: terrain and
 * textures each show their own cursor and keep their own brush, and nature shows the default
 * cursor.
 */
using System.Windows.Forms;

using MapEditor.EditorPanels;
using Xunit;

namespace MapEditor.Tests
{
	public class MainFormTests
	{
		[Fact]
		public void Changing_tabs_moves_the_brush_and_cursor_to_the_new_panel()
		{
			using (Editor editor = new Editor())
			{
				TerrainPanel terrain = editor.Show<TerrainPanel>("terrainTab");
				Cursor terrainCursor = editor.RenderPanel.Cursor;
				Assert.NotEqual(Cursors.Default, terrainCursor);
				editor.Move(0.3, 0.4);
				FUSE.CLI.Vector2 terrainBrushAt = Editor.BrushOf(terrain).GetPosition();

				TexturePanel textures = editor.Show<TexturePanel>("texturesTab");
				Assert.NotEqual(Cursors.Default, editor.RenderPanel.Cursor);
				Assert.NotEqual(terrainCursor, editor.RenderPanel.Cursor);
				editor.Move(0.6, 0.5);
				// A move made while the textures tab is shown leaves the terrain brush where it
				// was.
				Assert.Equal(terrainBrushAt.X, Editor.BrushOf(terrain).GetPosition().X);
				Assert.NotEqual(terrainBrushAt.X, Editor.BrushOf(textures).GetPosition().X);

				Assert.IsType<NaturePanel>(editor.Show<NaturePanel>("natureTab"));
				Assert.Equal(Cursors.Default, editor.RenderPanel.Cursor);
			}
		}
	}
}
