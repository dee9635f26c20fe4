/*
 * Hosts a DirectX9 render surface for a scene and turns mouse input into camera moves and
 * map-space events. SetScene creates the surface on first use and resets an orthographic camera;
 * given null, it disposes the surface. Paint, mouse moves and wheel turns redraw through Render.
 * When no drag is under way, each move projects the pointer onto the Z = 0 plane, moves the brush
 * there and, for the left or middle button, raises MapMouseMove. A right-button press starts
 * panning (or rotating, with Ctrl held) and captures the mouse until release.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using FUSE.CLI;

namespace MapEditor.Forms
{
	public partial class RenderPanel : UserControl
	{
		private System.ComponentModel.IContainer components;

		[Category("RenderPanel"), Description("Occurs when the user clicks the left mouse button.")]
		public event MapMouseEventHandler MapMouseDown;

		[Category("RenderPanel"), Description("Occurs when the user releases the left mouse button.")]
		public event MapMouseEventHandler MapMouseUp;

		[Category("RenderPanel"), Description("Occurs when the user moves the mouse with the left mouse button pressed.")]
		public event MapMouseEventHandler MapMouseMove;

		private enum DragState { None, Panning, Rotating }
		/// <summary>
		/// Snapshot taken at the right-button press; pan and rotate are computed from Start and
		/// Camera rather than from the previous move.
		/// </summary>
		private struct CameraDragInfo
		{
			public DragState State;
			public Point Start;
			public Camera Camera, CameraPrev;
		}

		private RenderSurface m_renderer = null;
		private Scene m_scene = null;
		private FUSE.CLI.Brush m_brush = null;
		private Camera m_camera = new Camera();
		private CameraDragInfo m_dragging = new CameraDragInfo();
		private Vector3 m_mousePosition;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.Name = "RenderPanel";
			this.Size = new System.Drawing.Size(589, 495);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.RenderPanel_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RenderPanel_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RenderPanel_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RenderPanel_MouseUp);
			this.ClientSizeChanged += new System.EventHandler(this.RenderPanel_ClientSizeChanged);
            this.ResumeLayout(false);
		}

		public RenderPanel()
		{
			InitializeComponent();
			this.MouseWheel += new MouseEventHandler(RenderPanel_MouseWheel);
			m_dragging.State = DragState.None;
		}

		public void SetCursor(Cursor cursor)
		{
			if (cursor == null) cursor = Cursors.Default;

			this.Cursor = cursor;
		}

		/// <summary>
		/// Returns the surface, or null once the scene is cleared. The camera is reset on every
		/// non-null call, so switching scenes discards the current view.
		/// </summary>
		public RenderSurface SetScene(Scene scene, AssetLoader assets, Logger logger)
		{
			m_scene = scene;

			if (scene == null)
			{
				if (m_renderer != null) m_renderer.Dispose();
				m_renderer = null;
			}
			else
			{
				if (m_renderer == null)
				{
					RenderSettings settings = new RenderSettings();

					settings.Mode.Width = 0;
					settings.Mode.Height = 0;
					settings.Mode.BitDepth = 0;
					settings.Mode.RefreshRate = 0;
					settings.Mode.AntiAliasLevel = -1;

					settings.HDR = false;
					settings.VSync = false;
					settings.ShaderDetail = ShaderDetail.Medium;

					m_renderer = DirectX9.CreateRenderSurface(this.Handle, settings, assets, logger);
				}

				m_camera = new Camera();

				m_camera.Type = Camera.Projection.Ortho;
				m_camera.Position = new Vector3(100, -300, 200);
				m_camera.Target = new Vector3(100, 0, 0);
				m_camera.Up = new Vector3(0, 0, 1);
				m_camera.FoV = Radians.FromDegrees(45);
				// Aspect is width over height; a 589 by 495 client gives about 1.19.
				m_camera.Aspect = (float)this.ClientSize.Width / this.ClientSize.Height;

				m_renderer.SetScene(m_scene);
			}

			Refresh();

			return m_renderer;
		}

		/// <summary>
		/// The brush is kept so mouse moves can reposition it; the surface receives it only if it
		/// already exists.
		/// </summary>
		public void SetBrush(FUSE.CLI.Brush brush)
		{
			m_brush = brush;
			if (m_renderer != null) m_renderer.SetBrush(brush);
		}

		public bool Render()
		{
			if (m_renderer != null)
			{
				m_renderer.Render(m_camera);
				return true;
			}
			else return false;
		}

		/// <summary>
		/// Without a surface, the clip area is filled dark gray instead.
		/// </summary>
		private void RenderPanel_Paint(object sender, PaintEventArgs e)
		{
			if (!Render())
			{
				e.Graphics.FillRectangle(Brushes.DarkGray, e.ClipRectangle);
			}
		}

		private void RenderPanel_ClientSizeChanged(object sender, EventArgs e)
		{
			if (m_renderer != null)
			{
				RenderSettings settings = m_renderer.GetSettings();
				settings.Mode.Width = this.ClientRectangle.Width;
				settings.Mode.Height = this.ClientRectangle.Height;

				m_renderer.SetSettings(settings);

				m_camera.Aspect = (float)this.ClientSize.Width / this.ClientSize.Height;
			}
		}

		/// <summary>
		/// The map point under a point of the view: where the camera's ray through it meets Z = 0.
		/// </summary>
		private Vector3 GetMapPosition(Camera camera, Point point)
		{
			// Maps pixels to -1..1 with Y flipped: X = 0 gives -1, X = Width gives 1, and Y = 0
			// gives 1 at the top. Stepping from From by -(From.Z / Dir.Z) Dirs lands on Z = 0;
			// from (100, -300, 200) with Dir (0, 1.5, -1) that is 200 steps, reaching (100, 0, 0).
			Ray ray = camera.GetRay(2.0 * point.X / this.ClientSize.Width - 1, 1 - 2.0 * point.Y / this.ClientSize.Height);
			Vector3 from = (Vector3)ray.From;
			Vector3 dir = (Vector3)ray.Dir;

			return from - dir * (from.Z / dir.Z);
		}

		private void RenderPanel_MouseMove(object sender, MouseEventArgs e)
		{
			// Keys such as Ctrl reach the panels through this control's KeyDown and KeyUp.
			this.Focus();

			switch (m_dragging.State)
			{
				case DragState.None:
					// The pointer's map position is refreshed only when not dragging; MouseDown
					// and MouseUp report this stored value.
					m_mousePosition = GetMapPosition(m_camera, e.Location);
					if (m_brush != null) m_brush.SetPosition(new Vector2(m_mousePosition.X, m_mousePosition.Y));

					switch (e.Button)
					{
						case MouseButtons.Middle:
						case MouseButtons.Left:
							if(MapMouseMove != null)
							{
								MapMouseEventArgs args = new MapMouseEventArgs();
								args.Position = m_mousePosition;
								args.Button = e.Button;
								MapMouseMove(this, args);
							}
							break;
					}
					break;

				case DragState.Panning:
				{
					// The map point grabbed at the press stays under the pointer.
					Vector3 offset = GetMapPosition(m_dragging.Camera, m_dragging.Start) - GetMapPosition(m_dragging.Camera, e.Location);
					m_camera.Position = m_dragging.Camera.Position + offset;
					// Target moves by the same offset, so the view direction is unchanged.
					m_camera.Target = m_dragging.Camera.Target + offset;
					break;
				}

				case DragState.Rotating:
				{
					// Turns around the Target about the Z axis, a degree every two pixels sideways.
					double angle = Radians.FromDegrees((e.X - m_dragging.Start.X) / 2.0);
					Vector3 arm = m_dragging.Camera.Position - m_dragging.Camera.Target;
					// The arm from Target to camera is rotated in the XY plane with its height
					// kept, so the camera orbits at a fixed elevation; 180 pixels to the right
					// turns it 90 degrees.
					m_camera.Position = m_dragging.Camera.Target + new Vector3(
						arm.X * Math.Cos(angle) - arm.Y * Math.Sin(angle),
						arm.X * Math.Sin(angle) + arm.Y * Math.Cos(angle),
						arm.Z);
					break;
				}
			}

			Render();
		}

		private void RenderPanel_MouseWheel(object sender, MouseEventArgs e)
		{
			// Each notch forward brings the camera a tenth closer to its Target; back moves it away.
			double scale = Math.Pow(0.9, e.Delta / 120.0);
			// One notch forward (Delta 120) scales the arm by 0.9 and one notch back by 1/0.9,
			// about 1.11, so a notch each way returns to the start.
			m_camera.Position = m_camera.Target + (m_camera.Position - m_camera.Target) * scale;

			Render();
		}

		private void RenderPanel_MouseDown(object sender, MouseEventArgs e)
		{
			this.Focus();

			// Presses are ignored while a drag is under way or when no surface exists.
			if (m_dragging.State == DragState.None && m_renderer != null)
			{
				switch (e.Button)
				{
					case MouseButtons.Middle:
					case MouseButtons.Left:
						if(MapMouseDown != null)
						{
							MapMouseEventArgs args = new MapMouseEventArgs();
							args.Position = m_mousePosition;
							args.Button = e.Button;
							MapMouseDown(this, args);
						}
						break;

					case MouseButtons.Right:
						m_dragging.State = (Form.ModifierKeys & Keys.Control) != Keys.None ? DragState.Rotating : DragState.Panning;
						m_dragging.Start = e.Location;
						m_dragging.Camera = m_camera;
						m_dragging.CameraPrev = m_dragging.Camera;

						// Capture keeps moves and the release arriving while the pointer is
						// outside the panel.
						this.Capture = true;
						break;

				}
			}
		}

		private void RenderPanel_MouseUp(object sender, MouseEventArgs e)
		{
			// Any button's release ends a drag, and left or middle releases raise MapMouseUp even
			// without a surface.
			if (m_dragging.State != DragState.None)
			{
				m_dragging.State = DragState.None;
				this.Capture = false;
			}

			switch (e.Button)
			{
				case MouseButtons.Middle:
				case MouseButtons.Left:
					if(MapMouseUp != null)
					{
						MapMouseEventArgs args = new MapMouseEventArgs();
						args.Position = m_mousePosition;
						args.Button = e.Button;
						MapMouseUp(this, args);
					}
					break;
			}
		}
	}
}
