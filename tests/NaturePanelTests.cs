/*
 * Drives the nature panel through its controls and checks that the environment list box, the map's
 * environments and the scene's current environment stay in step. Adding, renaming and deleting an
 * environment change all three together. Each spinner, colour picker and check box is expected to
 * write into the selected environment, and reselecting that environment reads the same values back
 * into the controls, including angles past 180 degrees and light intensities kept as colour alpha.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using FUSE.CLI;
using MapEditor.Controls;
using MapEditor.EditorPanels;
using Xunit;

using Environment = FUSE.CLI.Environment;

namespace MapEditor.Tests
{
	public class NaturePanelTests
	{
		[Fact]
		public void Add_rename_and_delete_keep_the_box_and_the_map_in_step()
		{
			using (Editor editor = new Editor())
			{
				NaturePanel panel = editor.Show<NaturePanel>("natureTab");
				ComboBox box = Editor.Find<ComboBox>(panel, "environmentNames");
				Button delete = Editor.Find<Button>(panel, "deleteEnvironmentButton");
				// With only the Default environment, delete is disabled.
				Assert.False(delete.Enabled);

				Editor.Find<Button>(panel, "addEnvironmentButton").PerformClick();
				Assert.Equal(2, editor.Map.GetNumEnvironments());
				Assert.Equal(new object[] { "Default", "New Environment" }, box.Items.Cast<object>());
				Assert.Equal(1, box.SelectedIndex);
				// The newly added environment becomes both the selected item and the scene's
				// environment.
				Assert.Same(editor.Map.GetEnvironment(1), editor.Scene.GetEnvironment());
				Assert.True(delete.Enabled);

				box.Text = "Dusk";
				// Setting Text in code does not raise TextUpdate, so the test raises it as typing
				// would.
				Editor.Raise(box, "OnTextUpdate", System.EventArgs.Empty);
				Assert.Equal("Dusk", box.Items[1]);
				Assert.Equal("Dusk", editor.Map.GetEnvironment(1).Name);

				// A change of the settings keeps the name and the lights' untouched intensities.
				Editor.Find<Spinner>(panel, "windSpeed").Value = 50;
				Assert.Equal("Dusk", editor.Map.GetEnvironment(1).Name);
				// Alphas are compared with a freshly made Environment's defaults, so rewriting the
				// settings must not reset the light intensities.
				Environment.LightingDesc made = new Environment().Lighting, kept = editor.Map.GetEnvironment(1).Lighting;
				Assert.Equal(new[] { made.Sun.Color.A, made.Fill1.Color.A, made.Fill2.Color.A }, new[] { kept.Sun.Color.A, kept.Fill1.Color.A, kept.Fill2.Color.A });

				delete.PerformClick();
				Assert.Equal(1, editor.Map.GetNumEnvironments());
				Assert.Equal(new object[] { "Default" }, box.Items.Cast<object>());
				Assert.Equal("Default", editor.Map.GetEnvironment(0).Name);
				Assert.Equal(0, box.SelectedIndex);
				Assert.False(delete.Enabled);
			}
		}

		[Fact]
		public void Settings_reach_the_environment_and_the_scene_and_show_again()
		{
			using (Editor editor = new Editor())
			{
				NaturePanel panel = editor.Show<NaturePanel>("natureTab");
				Editor.Find<Spinner>(panel, "zAngleSun").Value = 181;
				Editor.Find<Spinner>(panel, "tiltSun").Value = 30;
				Editor.Find<Spinner>(panel, "intensitySun").Value = 0.5m;
				Editor.Find<ColorPicker>(panel, "colorSun").Color = Color.Orange;
				Editor.Find<Spinner>(panel, "tiltFill1").Value = -30;
				Editor.Find<Spinner>(panel, "intensityFill2").Value = 0.25m;
				Editor.Find<ColorPicker>(panel, "colorBackground").Color = Color.Navy;
				Editor.Find<ColorPicker>(panel, "colorAmbient").Color = Color.Gray;
				Editor.Find<Spinner>(panel, "windSpeed").Value = 70;
				Editor.Find<Spinner>(panel, "windHeading").Value = 181;
				Editor.Find<Spinner>(panel, "cloudsSize").Value = 100;
				Editor.Find<CheckBox>(panel, "fogEnabled").Checked = true;
				Editor.Find<Spinner>(panel, "fogBegin").Value = 10;
				Editor.Find<Spinner>(panel, "fogEnd").Value = 500;
				// The modal library dialog blocks PerformClick, so its answer is queued on a timer
				// before the click.
				Editor.AnswerLibrary("WC_Clouds.png");
				Editor.Find<Button>(panel, "cloudsButton").PerformClick();

				Environment env = editor.Map.GetEnvironment(0);
				Assert.Same(env, editor.Scene.GetEnvironment());
				Assert.Equal(Vector3.FromZAngleTilt(Radians.FromDegrees(181), Radians.FromDegrees(30)), env.Lighting.Sun.Direction);
				// Intensity 0.5 is stored as the light colour's alpha: 0.5 × 255 = 127.5, kept as
				// 127.
				Assert.Equal(Color.FromArgb(127, Color.Orange).ToArgb(), env.Lighting.Sun.Color.ToArgb());
				Assert.Equal(-30, Radians.ToDegrees(env.Lighting.Fill1.Direction.Tilt()), 9);
				// Likewise 0.25 × 255 = 63.75 becomes 63.
				Assert.Equal(63, env.Lighting.Fill2.Color.A);
				Assert.Equal(Color.Navy.ToArgb(), env.Lighting.Background.ToArgb());
				Assert.Equal(Color.Gray.ToArgb(), env.Lighting.Ambient.ToArgb());
				Assert.Equal(70, env.Wind.Speed);
				Assert.Equal(181, (env.Wind.Heading.Angle() + 360) % 360, 9);
				Assert.Equal(100, env.Wind.CloudsSize);
				Assert.Equal("WC_Clouds.png", env.Wind.CloudsTexture);
				Assert.True(env.Fog.Enabled);
				Assert.Equal(10, env.Fog.Begin);
				Assert.Equal(500, env.Fog.End);

				// Away to a new environment and back, the panel shows the same degrees.
				Editor.Find<Button>(panel, "addEnvironmentButton").PerformClick();
				// Checks the assignment's own value; the 30 goes to the new environment, and
				// reading 100 after switching back shows each environment keeps its own clouds
				// size.
				Assert.Equal(30m, Editor.Find<Spinner>(panel, "cloudsSize").Value = 30);
				Editor.Find<ComboBox>(panel, "environmentNames").SelectedIndex = 0;
				// 181 degrees survives the round trip through cos, sin and Angle() without turning
				// into -179.
				Assert.Equal(181m, Editor.Find<Spinner>(panel, "zAngleSun").Value);
				Assert.Equal(30m, Editor.Find<Spinner>(panel, "tiltSun").Value);
				Assert.Equal(-30m, Editor.Find<Spinner>(panel, "tiltFill1").Value);
				Assert.Equal(181m, Editor.Find<Spinner>(panel, "windHeading").Value);
				Assert.Equal(100m, Editor.Find<Spinner>(panel, "cloudsSize").Value);
				Assert.Equal("WC_Clouds.png", Editor.Find<Button>(panel, "cloudsButton").Text);
				Assert.Equal(0.5m, Editor.Find<Spinner>(panel, "intensitySun").Value);
				Assert.Equal(0.25m, Editor.Find<Spinner>(panel, "intensityFill2").Value);
				Editor.Find<Spinner>(panel, "windSpeed").Value = 20;
				// Writing a setting back for environment 0 keeps the alphas from earlier, 127 and
				// 63.
				Assert.Equal(127, editor.Map.GetEnvironment(0).Lighting.Sun.Color.A);
				Assert.Equal(63, editor.Map.GetEnvironment(0).Lighting.Fill2.Color.A);
				Assert.Same(editor.Map.GetEnvironment(0), editor.Scene.GetEnvironment());
			}
		}
	}
}
