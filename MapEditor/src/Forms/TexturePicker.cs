/*
 * Shows a grid of images, HorzItems by VertItems cells, and lets the user select one cell with the
 * left mouse button or the arrow keys, raising SelectionChanged when the user's choice changes.
 * Images are held in one flat row-major array indexed y * width + x, while the selection is held
 * as a cell point. GetStep turns the client size and border into a cell size, and both painting
 * and hit-testing use it, so clicks land on the drawn cells. Changing the grid size reallocates
 * the array and keeps its leading entries.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

#endregion

namespace MapEditor.Forms
{
    public class TexturePicker : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Row-major image slots; after any resize its length equals width * height, and empty
        /// slots are null.
        /// </summary>
        private Image[] m_images = null;
        private Size m_size = new Size(8, 8);
        private int m_borderSize = 2;
        private Pen m_borderPen = new Pen(Color.Lime);
        /// <summary>
        /// (-1, -1) means no selection: no cell equals it, so OnPaint draws no frame.
        /// </summary>
        private Point m_selected = new Point(-1, -1);
        private IContainer components = null;

        #endregion

        #region Public Fields

        /// <summary>
        /// The border color of the currently selected texture.
        /// </summary>
        [DefaultValue(typeof(Color), "Lime"),
        Category("Appearance"),
        Description("The border color of the currently selected texture.")]
        public Color BorderColor
        {
            get { return m_borderPen.Color; }
            set
            {
                // The old pen is disposed before it is replaced, because the control owns it.
                m_borderPen.Dispose();
                m_borderPen = new Pen(value);
                Refresh();
            }
        }

        /// <summary>
        /// Size of the border between items.
        /// </summary>
        [DefaultValue(2), Category("Appearance"),
        Description("Size of the border between items.")]
        public int BorderSize
        {
            get { return m_borderSize; }
            set
            {
                m_borderSize = value;
                Refresh();
            }
        }

        /// <summary>
        /// Number of elements horizontally.
        /// </summary>
        [DefaultValue(8), Category("Data"),
        Description("Number of elements horizontally.")]
        public int HorzItems
        {
            get { return m_size.Width; }
            set
            {
                this.SetSize(value, m_size.Height);
                Refresh();
            }
        }
        /// <summary>
        /// Number of elements vertically.
        /// </summary>
        [DefaultValue(8), Category("Data"),
        Description("Number of elements vertically.")]
        public int VertItems
        {
            get { return m_size.Height; }
            set
            {
                this.SetSize(m_size.Width, value);
                Refresh();
            }
        }

        public int SelectedIndex
        {
            // With no selection this gives -width - 1, for example -9 on the default 8-wide grid,
            // not -1.
            get { return m_selected.Y * m_size.Width + m_selected.X; }
        }

        public event EventHandler SelectionChanged;

        #endregion

        public TexturePicker()
        {
            this.InitializeComponent();

            m_images = new Image[m_size.Width * m_size.Height];
        }

        /// <summary>
        /// An index outside the grid is ignored without any error.
        /// </summary>
        public void SetTexture(int index, Image image)
        {
            if(index >= 0 && index < m_images.Length)
            {
                m_images[index] = image;
                Refresh();
            }
        }

        public void SelectItem(int index)
        {
            if(index >= 0 && index < m_images.Length)
            {
                // For example, index 10 on an 8-wide grid becomes cell (2, 1). This path does not
                // raise SelectionChanged.
                m_selected = new Point(index % m_size.Width, index / m_size.Width);
                Refresh();
            }
        }

        private void SetSize(int width, int height)
        {
            // Equal dimensions skip reallocation. Otherwise the flat prefix is copied, so a width
            // change moves images to other cells: index 9 is cell (1, 1) at width 8 but cell (1,
            // 2) at width 4.
            if(m_size.Width != width || m_size.Height != height)
            {
                Image[] temp = new Image[width * height];
                // Math.Min drops trailing images when the grid shrinks, and new slots stay null
                // when it grows.
                Array.Copy(m_images, temp, Math.Min(m_images.Length, width * height));
                m_images = temp;

                m_size.Width = width;
                m_size.Height = height;
            }
        }

        /// <summary>
        /// Calculates the Size of one step.
        /// </summary>
        private Size GetStep()
        {
            Size size = this.ClientSize;

            // Each dimension takes off the width + 1 borders and then divides by the cell count.
            // For example, (258 - 9 * 2) / 8 = 30, and integer division drops leftover pixels.
            return new Size(
                (size.Width - (m_size.Width + 1) * m_borderSize) / m_size.Width,
                (this.ClientSize.Height - (m_size.Height + 1) * m_borderSize) / m_size.Height);
        }

        #region Event Handlers

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            pe.Graphics.Clear(BackColor);
            pe.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

            Size size = GetStep();

            Point pos = new Point(0, 0);
            for(pos.Y = 0; pos.Y < m_size.Height; pos.Y++)
            {
                for(pos.X = 0; pos.X < m_size.Width; pos.X++)
                {
                    // A cell starts one border in, then steps by cell plus border; column 1 with
                    // 30-pixel cells and border 2 starts at 34.
                    Rectangle rect = new Rectangle(
                        pos.X * (size.Width + m_borderSize) + m_borderSize,
                        pos.Y * (size.Height + m_borderSize) + m_borderSize,
                        size.Width, size.Height);

                    Image image = m_images[pos.Y * m_size.Width + pos.X];
                    if(image != null)
                    {
                        pe.Graphics.DrawImage(image, rect.Left, rect.Top, size.Width, size.Height);
                    }

                    if(pos.Equals(m_selected))
                    {
                        // The two rectangles, nested one pixel apart, outline the selected cell
                        // with a frame in its surrounding border gap; the -1 and -3 allow for
                        // DrawRectangle covering width + 1 pixels.
                        pe.Graphics.DrawRectangle(m_borderPen, rect.Left - m_borderSize, rect.Top - m_borderSize, rect.Width + 2 * m_borderSize - 1, rect.Height + 2 * m_borderSize - 1);
                        pe.Graphics.DrawRectangle(m_borderPen, rect.Left - m_borderSize + 1, rect.Top - m_borderSize + 1, rect.Width + 2 * m_borderSize - 3, rect.Height + 2 * m_borderSize - 3);
                    }
                }
            }
        }

        private void TexturePicker_MouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                Size size = GetStep();
                // The column is the pointer position divided by cell plus border, so x = 70 with a
                // stride of 32 gives column 2; Math.Min keeps clicks past the last cell inside the
                // grid.
                Point item = new Point(
                    Math.Min(m_size.Width - 1, e.X / (size.Width + m_borderSize)),
                    Math.Min(m_size.Height - 1, e.Y / (size.Height + m_borderSize)));
                
                // The event and repaint happen only when a different cell is chosen.
                if(!item.Equals(m_selected))
                {
                    m_selected = item;
                    if(SelectionChanged != null)
                        SelectionChanged(this, new EventArgs());
                    Refresh();
                }
            }
            // The control takes focus so that later arrow keys reach TexturePicker_KeyDown.
            this.Focus();
        }

        /// <summary>
        /// Arrow keys would normally move focus between controls; returning true sends them to
        /// KeyDown instead.
        /// </summary>
        protected override bool IsInputKey(Keys key)
        {
            switch(key)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(key);
        }

        private void TexturePicker_KeyDown(object sender, KeyEventArgs e)
        {
            Point offset = new Point(0, 0);
            switch(e.KeyCode)
            {
                case Keys.Right: offset.X = 1; break;
                case Keys.Left: offset.X = -1; break;
                case Keys.Up: offset.Y = -1; break;
                case Keys.Down: offset.Y = 1; break;
                default: return;
            }

            // Starting with no selection, (-1, -1) plus an offset is clamped into the grid, so
            // Right gives (0, 0).
            Point point = new Point(m_selected.X, m_selected.Y);
            point.Offset(offset);
            point.X = Math.Max(0, Math.Min(m_size.Width - 1, point.X));
            point.Y = Math.Max(0, Math.Min(m_size.Height - 1, point.Y));

            if(!point.Equals(m_selected))
            {
                m_selected = point;
                if(SelectionChanged != null)
                    SelectionChanged(this, new EventArgs());
                Refresh();
            }
        }

        #endregion

        /// <summary>
        /// Besides the designer components, this disposes the border pen that the control created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            if(disposing)
            {
                m_borderPen.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default look and size and attaches the mouse and key handlers that drive
        /// selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.Name = "TexturePicker";
            this.Size = new Size(262, 262);
            this.MouseDown += new MouseEventHandler(this.TexturePicker_MouseDown);
            this.KeyDown += new KeyEventHandler(this.TexturePicker_KeyDown);

            this.ResumeLayout(false);
        }
    }
}
