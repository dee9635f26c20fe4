/*
 * Lets the user pick a brush shape, size and border width, and keeps one FUSE.CLI.Brush that
 * matches them. A shape change builds a new brush at the previous brush's position and raises
 * BrushChanged. Size and border changes edit the current brush in place and do not raise the
 * event. The size also becomes the border's maximum, so the border cannot exceed it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using FUSE.CLI;

namespace MapEditor.Forms
{
	public class BrushPanel : UserControl
	{
		private System.ComponentModel.IContainer components;

		private Controls.Spinner border;
		private Controls.Spinner size;
		private System.Windows.Forms.ComboBox shapes;

		private BrushEventHandler m_brushChanged;

		private FUSE.CLI.Brush m_brush;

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
			this.border = new MapEditor.Controls.Spinner();
			this.size = new MapEditor.Controls.Spinner();
			this.shapes = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.border)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.size)).BeginInit();
			this.SuspendLayout();
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(-3, 55);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(41, 13);
			label4.TabIndex = 13;
			label4.Text = "Border:";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(-3, 29);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(30, 13);
			label3.TabIndex = 10;
			label3.Text = "Size:";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(-3, 3);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(41, 13);
			label1.TabIndex = 8;
			label1.Text = "Shape:";
			// 
			// border
			// 
			this.border.Location = new System.Drawing.Point(62, 53);
			this.border.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.border.Name = "border";
			this.border.Size = new System.Drawing.Size(52, 20);
			this.border.TabIndex = 12;
			this.border.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.border.ValueChanged += new System.EventHandler(this.border_ValueChanged);
			// 
			// size
			// 
			this.size.Location = new System.Drawing.Point(62, 27);
			this.size.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.size.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.size.Name = "size";
			this.size.Size = new System.Drawing.Size(52, 20);
			this.size.TabIndex = 11;
			this.size.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.size.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.size.ValueChanged += new System.EventHandler(this.size_ValueChanged);
			// 
			// shapes
			// 
			this.shapes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.shapes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.shapes.FormattingEnabled = true;
			this.shapes.Items.AddRange(new object[] {
            "Circle",
            "Square"});
			this.shapes.Location = new System.Drawing.Point(62, 0);
			this.shapes.Name = "shapes";
			this.shapes.Size = new System.Drawing.Size(185, 21);
			this.shapes.TabIndex = 9;
			this.shapes.SelectedIndexChanged += new System.EventHandler(this.shapes_SelectedIndexChanged);
			// 
			// BrushPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(label4);
			this.Controls.Add(this.border);
			this.Controls.Add(this.size);
			this.Controls.Add(label3);
			this.Controls.Add(this.shapes);
			this.Controls.Add(label1);
			this.Name = "BrushPanel";
			this.Size = new System.Drawing.Size(247, 75);
			((System.ComponentModel.ISupportInitialize)(this.border)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.size)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		[Category("BrushPanel"), Description("Occurs when the user selects a different brush.")]
		public event BrushEventHandler BrushChanged
		{
			add { m_brushChanged += value; }
			remove { m_brushChanged -= value; }
		}

		public BrushPanel()
		{
			InitializeComponent();

			// Selecting the first shape fires shapes_SelectedIndexChanged, so a brush exists
			// before the size assignment below reaches size_ValueChanged, which uses it.
			shapes.SelectedIndex = 0;
			this.border.Maximum = this.size.Value = 5 * Map.NUM_UNITS_PER_VERTEX;

			OnBrushChanged();
		}

		public FUSE.CLI.Brush GetBrush()
		{
			return m_brush;
		}

		private void OnBrushChanged()
		{
			// The first brush starts at the origin, and each later brush keeps the previous
			// brush's position.
			Vector2 pos = m_brush == null ? new Vector2(0, 0) : m_brush.GetPosition();
            switch (shapes.SelectedIndex)
			{
				// Indexes 0 and 1 follow the order of the items added in InitializeComponent.
				case 0: m_brush = new CircleBrush(pos, (double)border.Value, (double)size.Value); break;
				case 1: m_brush = new SquareBrush(pos, (double)border.Value, (double)size.Value); break;
			}

			if (m_brushChanged != null) m_brushChanged(this, new EventArgs());
		}

		private void shapes_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnBrushChanged();
		}

		private void size_ValueChanged(object sender, EventArgs e)
		{
            m_brush.SetSize((double)size.Value);
			this.border.Maximum = this.size.Value;
		}

		private void border_ValueChanged(object sender, EventArgs e)
		{
            m_brush.SetBorder((double)border.Value);
		}
	}
}
