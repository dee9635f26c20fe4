/*
 * A swatch control that paints its colour and, when clicked, lets the user pick another through
 * the standard colour dialog. Setting Color, from code or from the dialog, repaints the control
 * and raises ColorChanged with the new value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MapEditor.Controls
{
	public delegate void ColorEventHandler(object sender, ColorEventArgs e);

	public class ColorEventArgs : EventArgs
	{
		private Color m_color;

		public ColorEventArgs(Color color)
		{
			m_color = color;
		}

		public Color Color
		{
			get { return m_color; }
		}
	}

	/// <summary>
	/// Shows its colour; a click opens a ColorDialog on it and takes the one chosen.
	/// </summary>
	public class ColorPicker : UserControl
	{
		private Color m_color = Color.Black;

		[Category("ColorPicker"), Description("Occurs when the colour changes, by code or through the dialog.")]
		public event ColorEventHandler ColorChanged;

		public Color Color
		{
			get { return m_color; }
			set
			{
				// Assigning the current colour again does nothing: there is no repaint and no
				// event.
				if (value != m_color)
				{
					m_color = value;
					Invalidate();
					if (ColorChanged != null) ColorChanged(this, new ColorEventArgs(value));
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Alpha is forced to 255, so a colour whose alpha carries an intensity still shows
			// fully.
			using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, m_color)))
			{
				e.Graphics.FillRectangle(brush, this.ClientRectangle);
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);

			ColorDialog dialog = new ColorDialog();
			dialog.Color = m_color;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				this.Color = dialog.Color;
			}
		}
	}
}
