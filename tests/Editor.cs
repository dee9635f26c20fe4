using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using FUSE.CLI;
using MapEditor.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MapEditor.Tests
{
	/// <summary>
	/// The main window as Program builds it on the sample data, driven through its controls.
	/// </summary>
	public sealed class Editor : IDisposable
	{
		public static readonly string DataFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/Data"));

		public readonly MainForm Form;
		public readonly Map Map;
		public readonly Scene Scene;
		public readonly RenderPanel RenderPanel;

		public Editor()
		{
			Form = new MainForm(DataFolder);
			Form.Show();
			Application.DoEvents();
			Map = (Map)typeof(MainForm).GetField("m_map", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
			Scene = (Scene)typeof(MainForm).GetField("m_scene", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
			RenderPanel = Find<RenderPanel>(Form, "renderPanel");
		}

		public Terrain Terrain { get { return Map.GetTerrain(); } }

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Shows a tab, as a click on it does, and gives its panel.
		/// </summary>
		public T Show<T>(string tab) where T : Control
		{
			TabPage page = Find<TabPage>(Form, tab);
			Find<TabControl>(Form, "tabControl").SelectedTab = page;
			return (T)page.Controls[0];
		}

		/// <summary>
		/// The brush of a panel's brush panel, the one it paints with.
		/// </summary>
		public static FUSE.CLI.Brush BrushOf(Control panel)
		{
			return Find<BrushPanel>(panel, "brushPanel1").GetBrush();
		}

		/// <summary>
		/// Calls one of the control's own protected On… methods, as the window system does.
		/// </summary>
		public static void Raise(Control control, string method, EventArgs e)
		{
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Moves the pointer over the render view to a fraction of its width and height.
		/// </summary>
		public void Move(double fx, double fy, MouseButtons button = MouseButtons.None)
		{
			Raise(RenderPanel, "OnMouseMove", Mouse(button, fx, fy, 0));
		}

		public MouseEventArgs Mouse(MouseButtons button, double fx, double fy, int delta)
		{
			return new MouseEventArgs(button, 1, (int)(fx * RenderPanel.ClientSize.Width), (int)(fy * RenderPanel.ClientSize.Height), delta);
		}

		public void Click(MouseButtons button, double fx, double fy)
		{
			Move(fx, fy);
			Raise(RenderPanel, "OnMouseDown", Mouse(button, fx, fy, 0));
			Raise(RenderPanel, "OnMouseUp", Mouse(button, fx, fy, 0));
		}

		/// <summary>
		/// Answers the next modal dialog from a timer started before the click that opens it.
		/// </summary>
		public static void Answer(Action<Form> answer)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				timer.Stop();
				answer(Application.OpenForms[Application.OpenForms.Count - 1]);
			};
			timer.Start();
		}

		/// <summary>
		/// Types a path into the file dialog and presses its Open or Save button; then answers
		/// the dialog that follows, where one is given.
		/// </summary>
		public static void AnswerFile(string path, string button, Action<Form> then = null)
		{
			Answer(dialog =>
			{
				if (then != null) Answer(then);
				dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
			});
		}

		/// <summary>
		/// Chooses a texture in the library dialog and presses OK.
		/// </summary>
		public static void AnswerLibrary(string texture, bool bumpMap = true)
		{
			Answer(dialog =>
			{
				Find<ListBox>(dialog, "textures").SelectedItem = texture;
				Find<CheckBox>(dialog, "bumpMap").Checked = bumpMap;
				Find<Button>(dialog, "okButton").PerformClick();
			});
		}

		public void Dispose()
		{
			Form.Close();
			Form.Dispose();
		}
	}
}
