/*
 * Moves and clicks on the render view through its protected mouse methods and reads where the
 * terrain brush lands on the map. Pointer fractions become pixels in the first camera's view, and
 * the brush position stands in for the map point under the pointer in each test.
 */
using System.Windows.Forms;

using FUSE.CLI;
using MapEditor.EditorPanels;
using MapEditor.Forms;
using Xunit;

namespace MapEditor.Tests
{
	public class RenderPanelTests
	{
		[Fact]
		public void Brush_follows_the_pointer_to_the_map_point_under_it()
		{
			using (Editor editor = new Editor())
			{
				FUSE.CLI.Brush brush = Editor.BrushOf(editor.Show<TerrainPanel>("terrainTab"));

				// The first camera's centre ray meets the map at its Target.
				editor.Move(0.5, 0.5);
				Vector2 centre = brush.GetPosition();
				Assert.InRange(centre.X, 99, 101);
				// The centre of the view is expected near map point (100, 0).
				Assert.InRange(centre.Y, -1, 1);

				editor.Move(0.75, 0.5);
				Assert.InRange(brush.GetPosition().X, centre.X + 10, 200);
				Assert.InRange(brush.GetPosition().Y, -1, 1);

				// A smaller fy, higher on screen, gives a larger map Y.
				editor.Move(0.5, 0.25);
				Assert.InRange(brush.GetPosition().X, 99, 101);
				Assert.InRange(brush.GetPosition().Y, centre.Y + 10, 200);
			}
		}

		[Fact]
		public void Panning_keeps_the_grabbed_point_under_the_pointer_and_zooming_shrinks_the_view()
		{
			using (Editor editor = new Editor())
			{
				FUSE.CLI.Brush brush = Editor.BrushOf(editor.Show<TerrainPanel>("terrainTab"));
				editor.Move(0.5, 0.5);
				Vector2 grabbed = brush.GetPosition();

				// A right-button drag pans the view.
				Editor.Raise(editor.RenderPanel, "OnMouseDown", editor.Mouse(MouseButtons.Right, 0.5, 0.5, 0));
				editor.Move(0.6, 0.7, MouseButtons.Right);
				Editor.Raise(editor.RenderPanel, "OnMouseUp", editor.Mouse(MouseButtons.Right, 0.6, 0.7, 0));

				editor.Move(0.6, 0.7);
				Assert.InRange(brush.GetPosition().X, grabbed.X - 1, grabbed.X + 1);
				Assert.InRange(brush.GetPosition().Y, grabbed.Y - 1, grabbed.Y + 1);

				editor.Move(0.8, 0.7);
				double before = brush.GetPosition().X - grabbed.X;
				Editor.Raise(editor.RenderPanel, "OnMouseWheel", editor.Mouse(MouseButtons.None, 0.8, 0.7, 120));
				editor.Move(0.8, 0.7);
				// One wheel notch of 120 should pull the pointer's map offset from the grabbed
				// point to 80–95 % of what it was.
				Assert.InRange(brush.GetPosition().X - grabbed.X, 0.8 * before, 0.95 * before);
			}
		}

		[Fact]
		public void MapMouseMove_is_raised_only_while_the_left_or_middle_button_is_held()
		{
			using (Editor editor = new Editor())
			{
				FUSE.CLI.Brush brush = Editor.BrushOf(editor.Show<TerrainPanel>("terrainTab"));
				int raised = 0;
				MapMouseEventArgs last = null;
				editor.RenderPanel.MapMouseMove += (sender, e) => { raised++; last = e; };

				editor.Move(0.4, 0.3);
				// A move with no button held raises nothing.
				Assert.Equal(0, raised);
				editor.Move(0.4, 0.3, MouseButtons.Left);
				Assert.Equal(1, raised);
				Assert.Equal(MouseButtons.Left, last.Button);
				// The event carries the same map point the brush was moved to.
				Assert.Equal(brush.GetPosition().X, last.Position.X);
				Assert.Equal(brush.GetPosition().Y, last.Position.Y);
				editor.Move(0.4, 0.3, MouseButtons.Middle);
				Assert.Equal(2, raised);
			}
		}
	}
}
