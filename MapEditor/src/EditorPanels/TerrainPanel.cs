namespace MapEditor.EditorPanels
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using FUSE.CLI;
    using MapEditor.Forms;

    public class TerrainPanel : UserControl, EditorPanel
    {
        private Container components;

        #region Private Fields
        private GroupBox groupBox1;
        private PictureBox heightMap;
        private Button saveButton;
        private Button loadButton;
        private ComboBox types;
        private Controls.Spinner heightSpinner;
        private GroupBox groupBox3;
        private Button recomputeButton;
        private Controls.Spinner maxHeight;
        private Controls.Spinner minHeight;
        private Forms.BrushPanel brushPanel1;
        private Label spinnerLabel;

        // Brushes
        private BrushPair[] Brushes =
            new BrushPair[] {
                new BrushPair("Additive / Subtractive",
                    new BrushInfo(BrushType.Additive, "Additive.cur", true),
                    new BrushInfo(BrushType.Subtractive, "Subtractive.cur", true),
                    "Weight"),
                new BrushPair("Leveling",
                    new BrushInfo(BrushType.Level, "Leveling.cur", false),
                    null,
                    "Level"),
            };
        private BrushPair SmoothingBrush = new BrushPair( "Smoothing",
            new BrushInfo(BrushType.Smoothing, "Smoothing.cur", true),
            null,
            null );

        private Terrain                m_terrain           = null;
        private RenderPanel            m_renderer          = null;
        private Bitmap                 m_heightMap         = null;
        private Timer                  m_timer             = null;
        private BrushPair              m_pair;
        private BrushInfo              m_brush;
        #endregion
        #region Constructors
        //------------------------
        //  D'tor
        //------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Private Methods
        #region  Initialize Component  ///////////////////////////////////////////////////////////

        //------------------------
        //  InitializeComponent
        //------------------------
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.brushPanel1 = new MapEditor.Forms.BrushPanel();
			this.heightSpinner = new Controls.Spinner();
			this.spinnerLabel = new System.Windows.Forms.Label();
			this.types = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.heightMap = new System.Windows.Forms.PictureBox();
			this.saveButton = new System.Windows.Forms.Button();
			this.loadButton = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.recomputeButton = new System.Windows.Forms.Button();
			this.maxHeight = new Controls.Spinner();
			this.minHeight = new Controls.Spinner();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.heightSpinner)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.heightMap)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.maxHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(this.brushPanel1);
			groupBox2.Controls.Add(this.heightSpinner);
			groupBox2.Controls.Add(this.spinnerLabel);
			groupBox2.Controls.Add(this.types);
			groupBox2.Controls.Add(label1);
			groupBox2.Location = new System.Drawing.Point(3, 403);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(274, 163);
			groupBox2.TabIndex = 4;
			groupBox2.TabStop = false;
			groupBox2.Text = "Brush";
			// 
			// brushPanel1
			// 
			this.brushPanel1.Location = new System.Drawing.Point(9, 81);
			this.brushPanel1.Name = "brushPanel1";
			this.brushPanel1.Size = new System.Drawing.Size(259, 75);
			this.brushPanel1.TabIndex = 8;
			this.brushPanel1.BrushChanged += new MapEditor.Forms.BrushEventHandler(this.brushPanel1_BrushChanged);
			// 
			// heightSpinner
			// 
			this.heightSpinner.DecimalPlaces = 2;
			this.heightSpinner.Location = new System.Drawing.Point(70, 55);
			this.heightSpinner.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.heightSpinner.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.heightSpinner.Name = "heightSpinner";
			this.heightSpinner.Size = new System.Drawing.Size(71, 20);
			this.heightSpinner.TabIndex = 7;
			this.heightSpinner.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// spinnerLabel
			// 
			this.spinnerLabel.AutoSize = true;
			this.spinnerLabel.Location = new System.Drawing.Point(6, 57);
			this.spinnerLabel.Name = "spinnerLabel";
			this.spinnerLabel.Size = new System.Drawing.Size(41, 13);
			this.spinnerLabel.TabIndex = 6;
			this.spinnerLabel.Text = "Height:";
			// 
			// types
			// 
			this.types.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.types.FormattingEnabled = true;
			this.types.Location = new System.Drawing.Point(70, 28);
			this.types.Name = "types";
			this.types.Size = new System.Drawing.Size(198, 21);
			this.types.TabIndex = 5;
			this.types.SelectedIndexChanged += new System.EventHandler(this.types_SelectedIndexChanged);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(6, 31);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(34, 13);
			label1.TabIndex = 4;
			label1.Text = "Type:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.heightMap);
			this.groupBox1.Controls.Add(this.saveButton);
			this.groupBox1.Controls.Add(this.loadButton);
			this.groupBox1.Location = new System.Drawing.Point(3, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(274, 316);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Height Map";
			// 
			// heightMap
			// 
			this.heightMap.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.heightMap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.heightMap.Location = new System.Drawing.Point(6, 20);
			this.heightMap.Name = "heightMap";
			this.heightMap.Size = new System.Drawing.Size(262, 262);
			this.heightMap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.heightMap.TabIndex = 2;
			this.heightMap.TabStop = false;
			// 
			// saveButton
			// 
			this.saveButton.Location = new System.Drawing.Point(140, 287);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(75, 23);
			this.saveButton.TabIndex = 1;
			this.saveButton.Text = "&Save";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// loadButton
			// 
			this.loadButton.Location = new System.Drawing.Point(59, 287);
			this.loadButton.Name = "loadButton";
			this.loadButton.Size = new System.Drawing.Size(75, 23);
			this.loadButton.TabIndex = 0;
			this.loadButton.Text = "&Load";
			this.loadButton.UseVisualStyleBackColor = true;
			this.loadButton.Click += new System.EventHandler(this.loadButton_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.recomputeButton);
			this.groupBox3.Controls.Add(this.maxHeight);
			this.groupBox3.Controls.Add(label4);
			this.groupBox3.Controls.Add(this.minHeight);
			this.groupBox3.Controls.Add(label3);
			this.groupBox3.Location = new System.Drawing.Point(3, 322);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(274, 75);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Bounds";
			// 
			// recomputeButton
			// 
			this.recomputeButton.Location = new System.Drawing.Point(59, 45);
			this.recomputeButton.Name = "recomputeButton";
			this.recomputeButton.Size = new System.Drawing.Size(156, 23);
			this.recomputeButton.TabIndex = 4;
			this.recomputeButton.Text = "Recompute Height Map";
			this.recomputeButton.UseVisualStyleBackColor = true;
			this.recomputeButton.Click += new System.EventHandler(this.recomputeButton_Click);
			// 
			// maxHeight
			// 
			this.maxHeight.DecimalPlaces = 2;
			this.maxHeight.Location = new System.Drawing.Point(190, 19);
			this.maxHeight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.maxHeight.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.maxHeight.Name = "maxHeight";
			this.maxHeight.Size = new System.Drawing.Size(78, 20);
			this.maxHeight.TabIndex = 3;
			this.maxHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.maxHeight.ValueChanged += new System.EventHandler(this.maxHeight_ValueChanged);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(154, 21);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(30, 13);
			label4.TabIndex = 2;
			label4.Text = "Max:";
			// 
			// minHeight
			// 
			this.minHeight.DecimalPlaces = 2;
			this.minHeight.Location = new System.Drawing.Point(42, 19);
			this.minHeight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.minHeight.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this.minHeight.Name = "minHeight";
			this.minHeight.Size = new System.Drawing.Size(78, 20);
			this.minHeight.TabIndex = 1;
			this.minHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.minHeight.ValueChanged += new System.EventHandler(this.minHeight_ValueChanged);
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(9, 21);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(27, 13);
			label3.TabIndex = 0;
			label3.Text = "Min:";
			// 
			// TerrainPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "TerrainPanel";
			this.Size = new System.Drawing.Size(280, 569);
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.heightSpinner)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.heightMap)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.maxHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minHeight)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion ////////////////////////////////////////////////////////////////////////////////

        //------------------------
        //  UpdateHeightMap
        //------------------------
        /// <summary>
        /// Updates the height map with the data from the terrain.
        /// </summary>
        private void UpdateHeightMap()
        {
            // Rebuilds the whole preview from the terrain on every call, including after each
            // brush application.
            int		numVertsX	 = m_terrain.GetNumVerticesHorz();
            int		numVertsY	 = m_terrain.GetNumVerticesVert();
            BoundingBox terrBounds = m_terrain.GetBounds();

            // Create the base image, in place of the last one
            if( m_heightMap != null )
            {
                m_heightMap.Dispose();
            }
            m_heightMap = new Bitmap( numVertsX, numVertsY );

            // Color the bitmap based on the terrain heights
            BitmapData bd = m_heightMap.LockBits(
                new Rectangle(0, 0, numVertsX, numVertsY),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb );
            
            // Get a copy of the data
            byte[] data = new byte[ bd.Stride * bd.Height ];
            // Copies the locked pixels in first so the padding bytes past each row's pixels keep
            // their values when the buffer is copied back.
            Marshal.Copy( bd.Scan0, data, 0, data.Length );

            for( int v = 0; v < numVertsY; v++ )
            {
                for( int h = 0; h < numVertsX; h++ )
                {
                    byte val = 0x00;
                    // A flat terrain has no height range to divide by, so every pixel stays black
                    // (0) instead of dividing by zero.
                    if( terrBounds.Max.Z > terrBounds.Min.Z )
                    {
                        double height = m_terrain.GetHeight(
                            h * Terrain.NUM_UNITS_PER_VERTEX,
                            v * Terrain.NUM_UNITS_PER_VERTEX );
                        double scaled = (height - terrBounds.Min.Z)
                            / (terrBounds.Max.Z - terrBounds.Min.Z);
                        // Maps the lowest height to 0 and the highest to 255. Example: bounds
                        // 0..40 and height 10 gives 0.25 * 255 = 63.75, truncated to 63.
                        val = (byte)(scaled * 255);
                    }

                    // Bitmap rows run top-down, so vertex row 0 is written to the bottom image
                    // row. This keeps terrain Y pointing up in the preview. The loader flips rows
                    // the same way, so a saved map loads back upright.
                    int startY = (numVertsY - 1 - v) * bd.Stride;
                    // Each pixel is 3 bytes in 24bpp. All three channels get the same value, so
                    // channel order does not matter here. Rows are addressed by Stride, which can
                    // exceed width * 3 because of row padding.
                    int offset = startY + (h * 3);
                    data[ offset+0 ] = val;
                    data[ offset+1 ] = val;
                    data[ offset+2 ] = val;
                }
            }

            // Finish
            Marshal.Copy( data, 0, bd.Scan0, data.Length );
            m_heightMap.UnlockBits( bd );

            // Scale to the new image
            Size pbSize = new Size( m_heightMap.Width, m_heightMap.Height );
            // Fits the longer side to the picture box and scales the other side to keep the aspect
            // ratio. Example: a 100x50 map in a 200-pixel-wide client area shows as 200x100.
            if( m_heightMap.Width > m_heightMap.Height )
            {
                pbSize.Width = heightMap.ClientSize.Width;
                pbSize.Height = (m_heightMap.Height * pbSize.Width) / m_heightMap.Width;
            }
            else
            {
                pbSize.Height = heightMap.ClientSize.Height;
                pbSize.Width = (m_heightMap.Width * pbSize.Height) / m_heightMap.Height;
            }
            // The display gets a resized copy. m_heightMap stays at one pixel per vertex, and that
            // is what Save writes.
            Image shown = heightMap.Image;
            heightMap.Image = new Bitmap( m_heightMap, pbSize.Width, pbSize.Height );
            if( shown != null )
            {
                shown.Dispose();
            }

            // Update the bounds
            minHeight.Maximum = Math.Max( minHeight.Maximum, (decimal)terrBounds.Max.Z );
            minHeight.Value = (decimal)terrBounds.Min.Z;
            // Each assignment fires a ValueChanged handler that moves the other spinner's limit.
            // Min is set before max, once min's limit has taken the new max (so a new min above
            // the old max is not refused).
            maxHeight.Value = (decimal)terrBounds.Max.Z;
        }
        #endregion
        #region Constructors
        //------------------------
        //  C'tor
        //------------------------
        /// <summary>
        /// Initialize a new instance of the TerrainPanel.
        /// </summary>
        public TerrainPanel( Terrain terrain, RenderPanel renderer )
        {
            m_terrain = terrain;
            m_renderer = renderer;

            // Cursors are loaded from resources named after each brush, relative to this type.
            // This runs before InitializeComponent. BrushInfo is a class, so the cursor set here
            // is seen through every copy of the BrushPair struct.
            for( int t = 0; t < Brushes.Length; t++ )
            {
                Brushes[t].MainBrush.Cursor = new Cursor(GetType(), Brushes[t].MainBrush.Name );
                if( Brushes[t].AltBrush != null )
                {
                    Brushes[t].AltBrush.Cursor = new Cursor(GetType(), Brushes[t].AltBrush.Name );
                }
            }
            // The smoothing pair is not in Brushes, so the combo box never lists it. Only the
            // middle mouse button selects it.
            SmoothingBrush.MainBrush.Cursor = new Cursor(GetType(), SmoothingBrush.MainBrush.Name );

            // Required for Windows Form Designer support
            InitializeComponent();

            // Must follow InitializeComponent because it writes to the picture box and the bounds
            // spinners.
            UpdateHeightMap();

            // Select an initial brush
            if( Brushes.Length > 0 )
            {
                foreach( BrushPair type in Brushes )
                {
                    types.Items.Add( type.Name );
                }
                // Setting SelectedIndex raises types_SelectedIndexChanged, which also calls
                // SetBrushPair.
                types.SelectedIndex = 0;
                SetBrushPair( Brushes[0] );
            }
        }
        #endregion

        #region EditorPanel Members

        //------------------------
        //  Activate
        //------------------------
        /// <summary>
        /// Event fired when the panel is activated.
        /// </summary>
        public void Activate()
        {
            // Set the material
            m_renderer.SetBrush( brushPanel1.GetBrush() );

            // m_brush is set in the constructor only when Brushes is non-empty. Activate relies on
            // that.
            m_renderer.SetCursor( m_brush.Cursor );

            // Hook up to the events
            m_renderer.MapMouseMove += new MapMouseEventHandler( renderPanel_MouseMove );
            m_renderer.MapMouseDown += new MapMouseEventHandler( renderPanel_MouseDown );
            m_renderer.MapMouseUp += new MapMouseEventHandler( renderPanel_MouseUp );
            m_renderer.KeyDown += new KeyEventHandler( renderPanel_KeyDown );
            m_renderer.KeyUp += new KeyEventHandler( renderPanel_KeyUp );
        }

        //------------------------
        //  Deactivate
        //------------------------
        /// <summary>
        /// Event fired when the panel is deactivated.
        /// </summary>
        public void Deactivate()
        {
            m_renderer.SetBrush( null );
            m_renderer.SetCursor( null );

            // Unhook events
            m_renderer.MapMouseMove -= new MapMouseEventHandler( renderPanel_MouseMove );
            m_renderer.MapMouseDown -= new MapMouseEventHandler( renderPanel_MouseDown );
            m_renderer.MapMouseUp -= new MapMouseEventHandler( renderPanel_MouseUp );
            m_renderer.KeyDown -= new KeyEventHandler( renderPanel_KeyDown );
            m_renderer.KeyUp -= new KeyEventHandler( renderPanel_KeyUp );
        }
        #endregion
        #region Private Methods

        //------------------------
        //  GetBrushBounds
        //------------------------
        /// <summary>
        /// Gets the region of influence for the specified brush.
        /// </summary>
        /// <param name="brush">Brush to use</param>
        private Rect GetBrushBounds( FUSE.CLI.Brush brush )
        {
            // The influence radius includes the border, so vertices in the falloff band are
            // covered too.
            double totalSize = brush.GetSize() + brush.GetBorder();
            Vector2 pos = brush.GetPosition();

            Rect area = new Rect();
            // Floor and ceiling widen the world-space box to whole vertices. Right and Bottom are
            // exclusive, hence the +1, and all edges are clamped to the grid. Example with 2 units
            // per vertex, pos.X 10 and totalSize 3: Left = floor(7/2) = 3, Right = ceil(13/2) + 1
            // = 8, which covers vertices 3..7.
            area.Left   = Math.Max( (int)Math.Floor(   ( pos.X - totalSize ) / Terrain.NUM_UNITS_PER_VERTEX ), 0 );
            area.Top    = Math.Max( (int)Math.Floor(   ( pos.Y - totalSize ) / Terrain.NUM_UNITS_PER_VERTEX ), 0 );
            area.Right  = Math.Min( (int)Math.Ceiling( ( pos.X + totalSize ) / Terrain.NUM_UNITS_PER_VERTEX ) + 1, m_terrain.GetNumVerticesHorz() );
            area.Bottom = Math.Min( (int)Math.Ceiling( ( pos.Y + totalSize ) / Terrain.NUM_UNITS_PER_VERTEX ) + 1, m_terrain.GetNumVerticesVert() );

            return area;
        }

        //------------------------
        //  ApplyBrush
        //------------------------
        /// <summary>
        /// Applies the brush to the terrain at its current location.
        /// </summary>
        private void ApplyBrush()
        {
            FUSE.CLI.Brush brush = brushPanel1.GetBrush();
            Rect area = GetBrushBounds( brush );
            double weight = (double)heightSpinner.Value;
            // Enumerate through the brush's area copying things out.
            double[] data = new double[ (area.Right - area.Left) * (area.Bottom - area.Top) ];
            int i = 0;
            for( int v = area.Top; v < area.Bottom; v++ )
            {
                for( int h = area.Left; h < area.Right; h++ )
                {
                    // Get the height at this position
                    double val = m_terrain.GetHeight( 
                        h * Terrain.NUM_UNITS_PER_VERTEX, 
                        v * Terrain.NUM_UNITS_PER_VERTEX );

                    // Get the distance from the top of the brush
                    double distance = brush.GetBorderDistance(
                        h * Terrain.NUM_UNITS_PER_VERTEX,
                        v * Terrain.NUM_UNITS_PER_VERTEX );
                    
                    // Vertices with zero or negative distance keep their height but are still
                    // written back, because the whole rectangle is passed to SetHeights.
                    if( distance > 0.0 )
                    {
                        switch( m_brush.Type )
                        {
                            case BrushType.Additive:
                                // Add the weight to the terrain value
                                val += (distance * weight);
                                break;
                            case BrushType.Subtractive:
                                // Subtract the weight from the terrain value
                                val -= (distance * weight);
                                break;
                            case BrushType.Level:
                                // Set this vertex to the weight
                                val = weight;
                                break;
                            case BrushType.Smoothing:
                            {
                                double avg = 0.0;
                                int samples = 0;
                                // Get the average of the 5x5 grid centered here
                                for( int sy = Math.Max(v-SMOOTH_NEIGHBOURHOOD,area.Top);
                                     sy < Math.Min(v+SMOOTH_NEIGHBOURHOOD+1,area.Bottom);
                                     sy++ )
                                {
                                    for( int sx = Math.Max(h-SMOOTH_NEIGHBOURHOOD,area.Left);
                                         sx < Math.Min(h+SMOOTH_NEIGHBOURHOOD+1,area.Right);
                                         sx++ )
                                    {
                                        // Reads terrain heights, not values already changed in
                                        // data. Every vertex is therefore smoothed against the
                                        // heights from before this application, whatever the loop
                                        // order.
                                        avg += m_terrain.GetHeight(
                                            sx * Terrain.NUM_UNITS_PER_VERTEX,
                                            sy * Terrain.NUM_UNITS_PER_VERTEX );
                                        samples++;
                                    }
                                }
                                // The window is clipped to the brush area and can hold fewer
                                // samples than the full grid.
                                avg /= samples;
                                // Apply the average to a smoothing factor
                                double smoothingFactor = distance * 0.1;
                                // Blends toward the average. Example: distance 0.5 gives factor
                                // 0.05, so height 10 with average 20 becomes 10.5.
                                val = val  * (1.0 - smoothingFactor) + avg * smoothingFactor;
                                break;
                            }
                        }
                    }
                    data[ i++ ] = val;
                }
            }
            // A single write of the whole area after all reads keeps the smoothing reads
            // consistent.
            m_terrain.SetHeights( area, data );

            // Force a height map refresh
            UpdateHeightMap();

            // Instant render in the render panel
            m_renderer.Render();
        }
        #endregion
        #region Behaviors
        //------------------------
        //  renderPanel_MouseMove
        //------------------------
        /// <summary>
        /// Event fired when the mouse moves while over the render panel.
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Information about the event</param>
        private void renderPanel_MouseMove( object sender, MapMouseEventArgs e )
        {
            // Timed brushes act only on timer ticks. An untimed brush (Level) applies on every map
            // mouse move.
            if( m_brush.Timed )
            {
                // We'll do all changes on a timer
                return;
            }

            ApplyBrush();
        }

        //------------------------
        //  timer_Tick
        //------------------------
        /// <summary>
        /// Event fired when the editor timer has hit its tick.
        /// </summary>
        public void timer_Tick( object sender, EventArgs eArgs )
        {
            ApplyBrush();
        }

        //------------------------
        //  SetBrushPair
        //------------------------
        /// <summary>
        /// Sets the cursor based on the selected brush.
        /// </summary>
        private void SetBrushPair( BrushPair pair )
        {
            m_pair = pair;

            // Set the spinner label
            if( m_pair.SpinnerLabel != null )
            {            
                // Pairs without a label (smoothing) leave the previous label text in place.
                spinnerLabel.Text = m_pair.SpinnerLabel + ":";
            }

            SetBrush( m_pair.MainBrush );
        }

        //------------------------
        //  SetBrush
        //------------------------
        /// <summary>
        /// Sets the cursor based on the selected brush.
        /// </summary>
        private void SetBrush( BrushInfo info )
        {
            m_brush = info;
            m_renderer.SetCursor( m_brush.Cursor );
        }

        //------------------------
        //  renderPanel_MouseDown
        //------------------------
        /// <summary>
        /// Event fired when a mouse button is depressed over the render panel.
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Information about the event</param>
        private void renderPanel_MouseDown( object sender, MapMouseEventArgs e )
        {
            // The switch happens before ApplyBrush, so the first application with the middle
            // button already smooths.
            if( e.Button == MouseButtons.Middle )
            {
                // Middle mouse button switches to the smoothing brush
                SetBrushPair( SmoothingBrush );
            }

            // Apply the brush now
            ApplyBrush();

            // A new timer is created for each press, in place of one that a button still held
            // runs. Mouse up stops it.
            if( m_brush.Timed )
            {
                if( m_timer != null )
                {
                    m_timer.Stop();
                }
                // Create the brush timer
                m_timer = new Timer();
                // 100 ms gives 10 applications per second while the button is held.
                m_timer.Interval = 1000 / BRUSH_FREQUENCY;
                m_timer.Tick += new EventHandler( this.timer_Tick );
                m_timer.Start();  
            }
        }

        //------------------------
        //  renderPanel_KeyUp
        //------------------------
        /// <summary>
        /// Event fired when a key has been released over the render panel.
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Information about the event</param>
        private void renderPanel_KeyUp( object sender, KeyEventArgs e )
        {
            // Releasing any key while Ctrl is no longer held returns to the main brush.
            if( !e.Control )
            {
                SetBrush( m_pair.MainBrush );
            }
        }

        //------------------------
        //  renderPanel_KeyDown
        //------------------------
        /// <summary>
        /// Event fired when a key has been down over the render panel.
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Information about the event</param>
        private void renderPanel_KeyDown( object sender, KeyEventArgs e )
        {
            // Holding Ctrl picks the alternate brush. Pairs without one ignore Ctrl.
            if( e.Control && (m_pair.AltBrush != null) )
            {
                SetBrush( m_pair.AltBrush );
            }
        }

        //------------------------
        //  renderPanel_MouseUp
        //------------------------
        /// <summary>
        /// Event fired when the mouse button is released over the render panel.
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Information about the event</param>
        private void renderPanel_MouseUp( object sender, MapMouseEventArgs e )
        {
            // Stop the timer
            if( m_timer != null )
            {
                // Stop the timer
                m_timer.Stop();
                // Clearing the field lets a later mouse up without a running timer skip the stop.
                m_timer = null;
            }
            if( e.Button == MouseButtons.Middle )
            {
                // Restore the tool
                SetBrushPair( Brushes[ types.SelectedIndex ] );
            }
        }
        #endregion

        //------------------------
        //  types_SelectedIndexChanged
        //------------------------
        /// <summary>
        /// Event fired when a different brush type is selected.
        /// </summary>
        private void types_SelectedIndexChanged( object sender, EventArgs e )
        {
            SetBrushPair( Brushes[ types.SelectedIndex ] );
        }

        //------------------------
        //  brushPanel1_BrushChanged
        //------------------------
        /// <summary>
        /// Event fired when the brush has been changed
        /// </summary>
        private void brushPanel1_BrushChanged( object sender, EventArgs e )
        {
            // Update the main brush with the new settings
            m_renderer.SetBrush( brushPanel1.GetBrush() );
        }

        #region Bounds Events

        //------------------------
        //  minHeight_ValueChanged
        //------------------------
        /// <summary>
        /// Event fired when the value in the spinner has been modified.
        /// </summary>
        private void minHeight_ValueChanged( object sender, EventArgs e )
        {
            // Together with maxHeight_ValueChanged this keeps min <= max in the bounds spinners.
            maxHeight.Minimum = minHeight.Value;
        }

        //------------------------
        //  maxHeight_ValueChanged
        //------------------------
        /// <summary>
        /// Event fired when the value in the spinner has been modified.
        /// </summary>
        private void maxHeight_ValueChanged( object sender, EventArgs e )
        {
            minHeight.Maximum = maxHeight.Value;
        }

        //------------------------
        //  recomputeButton_Click
        //------------------------
        /// <summary>
        /// Event fired when the rescale height map button is pressed
        /// </summary>
        private void recomputeButton_Click( object sender, EventArgs e )
        {
            // Scale all values in the range
            double min = (double)minHeight.Value;
            double max = (double)maxHeight.Value;
            BoundingBox bounds = m_terrain.GetBounds();
            // If there's no Z, set it to a low amount over the minimum
            if( bounds.Min.Z == bounds.Max.Z )
            {
                bounds.Max.Z = bounds.Min.Z + 10.0;
            }

            Rect area = new Rect();
            area.Left = 0;
            area.Right = m_terrain.GetNumVerticesHorz();
            area.Top = 0;
            area.Bottom = m_terrain.GetNumVerticesVert();
            double[] data = new double[ (area.Right - area.Left) * (area.Bottom - area.Top) ];
            int i = 0;
            for( int v = area.Top; v < area.Bottom; v++ )
            {
                for( int h = area.Left; h < area.Right; h++ )
                {
                    // Get the height at this position
                    double val = m_terrain.GetHeight( 
                        h * Terrain.NUM_UNITS_PER_VERTEX, 
                        v * Terrain.NUM_UNITS_PER_VERTEX );

                    // Scale between min and max
                    val = (((val - bounds.Min.Z) / (bounds.Max.Z - bounds.Min.Z))
                        * (max - min))
                        + min;
                    data[ i++ ] = val;
                }
            }
            m_terrain.SetHeights( area, data );

            // Force a height map refresh
            UpdateHeightMap();

            // Instant render in the render panel
            m_renderer.Render();
        }
        #endregion

        #region Height Map Events

        //------------------------
        //  loadButton_Click
        //------------------------
        /// <summary>
        /// Event fired when the load button has been pressed.
        /// </summary>
        private void loadButton_Click( object sender, EventArgs e )
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.DefaultExt = "tga";
                ofd.Filter = "PNG files (*.png)|*.PNG|All files (*.*)|*.*";
                if( ofd.ShowDialog() == DialogResult.OK )
                {
                    // Load as FI, convert to bitmap
                    FreeImageAPI.FreeImageBitmap fi = new FreeImageAPI.FreeImageBitmap( ofd.FileName );
                    Bitmap imagePart = fi.ToBitmap();
                    fi.Dispose();

                    // Ensure that the dimensions match
                    if( imagePart.Width != m_terrain.GetNumVerticesHorz()
                        || imagePart.Height != m_terrain.GetNumVerticesVert() )
                    {
                        imagePart.Dispose();
                        throw new Exception( "Image dimensions do not match terrain dimensions" );
                    }

                    Rect area = new Rect();
                    area.Left = 0;
                    area.Right = imagePart.Width;
                    area.Top = 0;
                    area.Bottom = imagePart.Height;

                    // Get a copy of the data
                    BitmapData bd = imagePart.LockBits(
                        new Rectangle(0, 0, imagePart.Width, imagePart.Height),
                        ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb );
                    byte[] data = new byte[ bd.Stride * bd.Height ];
                    Marshal.Copy( bd.Scan0, data, 0, data.Length );
                    // Unlocked right after copying. Later reads use the copy, and bd only supplies
                    // Stride.
                    imagePart.UnlockBits( bd );

                    BoundingBox bounds = m_terrain.GetBounds();
                    // If there's no Z, set it to a low amount over the minimum
                    if( bounds.Min.Z == bounds.Max.Z )
                    {
                        bounds.Max.Z = bounds.Min.Z + 10.0;
                    }

                    // Update the terrain
                    double[] values = new double[ imagePart.Width * imagePart.Height ];
                    int i = 0;
                    for( int py = 0; py < imagePart.Height; py++ )
                    {
                        for( int px = 0; px < imagePart.Width; px++ )
                        {
                            // Copy color info into terrain
                            int index = (((imagePart.Height - 1) - py) * bd.Stride) + (px * 3);
                            // The three weights sum to 1, so a gray pixel maps to its byte / 255.
                            // Example: 128 gives about 0.502.
                            // 24bpp pixels are stored blue, green, red.
                            double val =  ((data[ index     ] / 255.0) * 0.0722)
                                        + ((data[ index + 1 ] / 255.0) * 0.7152)
                                        + ((data[ index + 2 ] / 255.0) * 0.2126);
                            // Scale between min and max
                            val = (val * (bounds.Max.Z - bounds.Min.Z)) + bounds.Min.Z;
                            values[ i++ ] = val;
                        }
                    }
                    m_terrain.SetHeights( area, values );
                    imagePart.Dispose();

                    // Force a height map refresh
                    UpdateHeightMap();
                }
            }
            catch( Exception ex )
            {
                MessageBox.Show( ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        //------------------------
        //  saveButton_Click
        //------------------------
        /// <summary>
        /// Event fired when the save button has been pressed.
        /// </summary>
        private void saveButton_Click( object sender, EventArgs e )
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.DefaultExt = "tga";
                sfd.FileName = "HeightMap.png";
                sfd.Filter = "PNG files (*.png)|*.PNG|All files (*.*)|*.*";
                if( sfd.ShowDialog() == DialogResult.OK )
                {
                    // Save the height map to the file
                    FreeImageAPI.FreeImageBitmap fi = new FreeImageAPI.FreeImageBitmap( m_heightMap );
                    fi.Save( sfd.FileName, FreeImageAPI.FREE_IMAGE_FORMAT.FIF_PNG );
                    fi.Dispose();
                }
            }
            catch( Exception ex )
            {
                MessageBox.Show( ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
        #endregion

        #region Private Members
        //------------------------
        //  BrushType
        //------------------------
        /// <summary>
        /// Different functions of the terrain brush.
        /// </summary>
        private enum BrushType
        {
            Additive,
            Subtractive,
            Level,
            Smoothing
        }

        //------------------------
        //  BrushInfo
        //------------------------
        /// <summary>
        /// What kind of functionality and cursor does the brush have.
        /// </summary>
        private class BrushInfo
        {
            public BrushType Type;
            public string    Name;
            /// <summary>
            /// True brushes repeat on the timer while the button is held. False brushes apply on
            /// each mouse move.
            /// </summary>
            public bool      Timed;
            public Cursor    Cursor;

            public BrushInfo( BrushType type, string name, bool timed )
            {
                Type = type;
                Name = name;
                Timed = timed;
                Cursor = null;
            }
        }

        //------------------------
        //  BrushPair
        //------------------------
        /// <summary>
        /// Holds a brush pair and related information.
        /// </summary>
        private struct BrushPair
        {
            public string   Name;
            public BrushInfo MainBrush, AltBrush;
            public string   SpinnerLabel;

            public BrushPair( string name, BrushInfo main, BrushInfo alt, string label )
            {
                Name = name;
                MainBrush = main;
                AltBrush = alt;
                SpinnerLabel = label;
            }
        }

        private const int BRUSH_FREQUENCY = 10;
        private const int SMOOTH_NEIGHBOURHOOD = 2;
        #endregion
    }
}
