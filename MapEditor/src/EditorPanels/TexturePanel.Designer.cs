namespace MapEditor.EditorPanels
{
	partial class TexturePanel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            this.hardEdge = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            this.tilt = new MapEditor.Controls.Spinner();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            this.zAngle = new MapEditor.Controls.Spinner();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            this.shininess = new MapEditor.Controls.Spinner();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            this.textureScale = new MapEditor.Controls.Spinner();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            this.specularColor = new MapEditor.Controls.ColorPicker();
            this.diffuseColor = new MapEditor.Controls.ColorPicker();
            this.surfaceType = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            this.normalTexture = new System.Windows.Forms.Button();
            this.colorTexture = new System.Windows.Forms.Button();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
            this.texturePicker1 = new MapEditor.Forms.TexturePicker();
            this.saveButton = new System.Windows.Forms.Button();
            this.loadButton = new System.Windows.Forms.Button();
            System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
            this.brushPanel1 = new MapEditor.Forms.BrushPanel();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tilt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shininess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textureScale)).BeginInit();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.hardEdge);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(this.tilt);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(this.zAngle);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(this.shininess);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(this.textureScale);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(this.specularColor);
            groupBox1.Controls.Add(this.diffuseColor);
            groupBox1.Controls.Add(this.surfaceType);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(this.normalTexture);
            groupBox1.Controls.Add(this.colorTexture);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Location = new System.Drawing.Point(3, 322);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(274, 280);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Material";
            // 
            // hardEdge
            // 
            this.hardEdge.AutoSize = true;
            this.hardEdge.Location = new System.Drawing.Point(183, 76);
            this.hardEdge.Name = "hardEdge";
            this.hardEdge.Size = new System.Drawing.Size(77, 17);
            this.hardEdge.TabIndex = 4;
            this.hardEdge.Text = "Hard Edge";
            this.hardEdge.UseVisualStyleBackColor = true;
            this.hardEdge.CheckedChanged += new System.EventHandler(this.OnLayerPropertyChanged);
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(260, 153);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(11, 13);
            label11.TabIndex = 12;
            label11.Text = "°";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(260, 127);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(11, 13);
            label10.TabIndex = 9;
            label10.Text = "°";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(6, 155);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(24, 13);
            label9.TabIndex = 10;
            label9.Text = "Tilt:";
            // 
            // tilt
            // 
            this.tilt.Location = new System.Drawing.Point(194, 151);
            this.tilt.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.tilt.Name = "tilt";
            this.tilt.Size = new System.Drawing.Size(60, 20);
            this.tilt.TabIndex = 11;
            this.tilt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tilt.ValueChanged += new System.EventHandler(this.OnLayerPropertyChanged);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(6, 129);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(47, 13);
            label8.TabIndex = 7;
            label8.Text = "Z Angle:";
            // 
            // zAngle
            // 
            this.zAngle.Location = new System.Drawing.Point(194, 125);
            this.zAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.zAngle.Name = "zAngle";
            this.zAngle.Size = new System.Drawing.Size(60, 20);
            this.zAngle.TabIndex = 8;
            this.zAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.zAngle.ValueChanged += new System.EventHandler(this.OnLayerPropertyChanged);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(6, 231);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(55, 13);
            label7.TabIndex = 17;
            label7.Text = "Shininess:";
            // 
            // shininess
            // 
            this.shininess.Enabled = false;
            this.shininess.Location = new System.Drawing.Point(208, 227);
            this.shininess.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.shininess.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.shininess.Name = "shininess";
            this.shininess.Size = new System.Drawing.Size(46, 20);
            this.shininess.TabIndex = 18;
            this.shininess.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shininess.Value = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.shininess.ValueChanged += new System.EventHandler(this.OnLayerPropertyChanged);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(6, 103);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(76, 13);
            label6.TabIndex = 5;
            label6.Text = "Texture Scale:";
            // 
            // textureScale
            // 
            this.textureScale.DecimalPlaces = 2;
            this.textureScale.Location = new System.Drawing.Point(183, 99);
            this.textureScale.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.textureScale.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.textureScale.Name = "textureScale";
            this.textureScale.Size = new System.Drawing.Size(71, 20);
            this.textureScale.TabIndex = 6;
            this.textureScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textureScale.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.textureScale.ValueChanged += new System.EventHandler(this.OnLayerPropertyChanged);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 205);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(79, 13);
            label5.TabIndex = 15;
            label5.Text = "Specular Color:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 180);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(70, 13);
            label4.TabIndex = 13;
            label4.Text = "Diffuse Color:";
            // 
            // specularColor
            // 
            this.specularColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.specularColor.Color = System.Drawing.Color.White;
            this.specularColor.Location = new System.Drawing.Point(208, 202);
            this.specularColor.Name = "specularColor";
            this.specularColor.Size = new System.Drawing.Size(46, 19);
            this.specularColor.TabIndex = 16;
            this.specularColor.ColorChanged += new MapEditor.Controls.ColorEventHandler(this.OnColorChanged);
            // 
            // diffuseColor
            // 
            this.diffuseColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.diffuseColor.Color = System.Drawing.Color.White;
            this.diffuseColor.Location = new System.Drawing.Point(208, 177);
            this.diffuseColor.Name = "diffuseColor";
            this.diffuseColor.Size = new System.Drawing.Size(46, 19);
            this.diffuseColor.TabIndex = 14;
            this.diffuseColor.ColorChanged += new MapEditor.Controls.ColorEventHandler(this.OnColorChanged);
            // 
            // surfaceType
            // 
            this.surfaceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.surfaceType.FormattingEnabled = true;
            this.surfaceType.Location = new System.Drawing.Point(94, 253);
            this.surfaceType.Name = "surfaceType";
            this.surfaceType.Size = new System.Drawing.Size(160, 21);
            this.surfaceType.TabIndex = 20;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 257);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(74, 13);
            label3.TabIndex = 19;
            label3.Text = "Surface Type:";
            // 
            // normalTexture
            // 
            this.normalTexture.Location = new System.Drawing.Point(94, 47);
            this.normalTexture.Name = "normalTexture";
            this.normalTexture.Size = new System.Drawing.Size(160, 23);
            this.normalTexture.TabIndex = 3;
            this.normalTexture.UseVisualStyleBackColor = true;
            this.normalTexture.Click += new System.EventHandler(this.normalTexture_Click);
            // 
            // colorTexture
            // 
            this.colorTexture.Location = new System.Drawing.Point(94, 19);
            this.colorTexture.Name = "colorTexture";
            this.colorTexture.Size = new System.Drawing.Size(160, 23);
            this.colorTexture.TabIndex = 1;
            this.colorTexture.UseVisualStyleBackColor = true;
            this.colorTexture.Click += new System.EventHandler(this.colorTexture_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 52);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(82, 13);
            label2.TabIndex = 2;
            label2.Text = "Normal Texture:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 24);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(73, 13);
            label1.TabIndex = 0;
            label1.Text = "Color Texture:";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.texturePicker1);
            groupBox2.Controls.Add(this.saveButton);
            groupBox2.Controls.Add(this.loadButton);
            groupBox2.Location = new System.Drawing.Point(3, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(274, 316);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            groupBox2.Text = "Material Set";
            // 
            // texturePicker1
            // 
            this.texturePicker1.BackColor = System.Drawing.Color.Black;
            this.texturePicker1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.texturePicker1.Location = new System.Drawing.Point(6, 20);
            this.texturePicker1.Name = "texturePicker1";
            this.texturePicker1.Size = new System.Drawing.Size(262, 262);
            this.texturePicker1.TabIndex = 0;
            this.texturePicker1.SelectionChanged += new System.EventHandler(this.texturePicker1_SelectionChanged);
            // 
            // saveButton
            // 
            this.saveButton.Enabled = false;
            this.saveButton.Location = new System.Drawing.Point(140, 287);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            // 
            // loadButton
            // 
            this.loadButton.Enabled = false;
            this.loadButton.Location = new System.Drawing.Point(59, 287);
            this.loadButton.Name = "loadButton";
            this.loadButton.Size = new System.Drawing.Size(75, 23);
            this.loadButton.TabIndex = 1;
            this.loadButton.Text = "Load";
            this.loadButton.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            groupBox3.Controls.Add(this.brushPanel1);
            groupBox3.Location = new System.Drawing.Point(3, 608);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(274, 100);
            groupBox3.TabIndex = 3;
            groupBox3.TabStop = false;
            groupBox3.Text = "Brush";
            // 
            // brushPanel1
            // 
            this.brushPanel1.Location = new System.Drawing.Point(9, 18);
            this.brushPanel1.Name = "brushPanel1";
            this.brushPanel1.Size = new System.Drawing.Size(245, 82);
            this.brushPanel1.TabIndex = 3;
            this.brushPanel1.BrushChanged += new MapEditor.Forms.BrushEventHandler(this.brushPanel1_BrushChanged);
            // 
            // TexturePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(groupBox3);
            this.Controls.Add(groupBox2);
            this.Controls.Add(groupBox1);
            this.Name = "TexturePanel";
            this.Size = new System.Drawing.Size(280, 713);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tilt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shininess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textureScale)).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button colorTexture;
		private System.Windows.Forms.ComboBox surfaceType;
		private System.Windows.Forms.Button normalTexture;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button loadButton;
        private Forms.TexturePicker texturePicker1;
        private Controls.ColorPicker diffuseColor;
        private Controls.ColorPicker specularColor;
        private Controls.Spinner textureScale;
        private Controls.Spinner shininess;
        private Controls.Spinner tilt;
        private Controls.Spinner zAngle;
        private System.Windows.Forms.CheckBox hardEdge;
        private Forms.BrushPanel brushPanel1;
	}
}
