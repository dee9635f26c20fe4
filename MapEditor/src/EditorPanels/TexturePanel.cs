/*
 * Edits the terrain's texture layers: each layer is read from the terrain into the panel's
 * controls, control edits are written back with SetLayer, and the selected layer is painted onto
 * terrain vertices under the brush. The constructor builds the picker thumbnails and shows layer 0
 * before setting m_initialized, so control events fired while the controls are first filled write
 * nothing back. Painting happens only between Activate and Deactivate, which attach and detach the
 * renderer's map mouse handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using FreeImageAPI;

using FUSE.CLI;
using MapEditor.Forms;
using MapEditor.Controls;

using Brush = FUSE.CLI.Brush;

namespace MapEditor.EditorPanels
{
	public partial class TexturePanel : UserControl, EditorPanel
	{
		private Terrain m_terrain;
		private AssetLoader m_assets;
		private RenderPanel m_renderer;
		private Cursor m_cursor;
        /// <summary>
        /// Stays false until the constructor finishes; OnLayerPropertyChanged ignores control
        /// events until then.
        /// </summary>
        private bool m_initialized = false;

        public TexturePanel( Terrain terrain, AssetLoader assets, RenderPanel renderer )
		{
			m_terrain = terrain;
			m_assets = assets;
			m_renderer = renderer;

			InitializeComponent();

            m_cursor = new Cursor(this.GetType(), "PaintBrush.cur");

            // Setup the texture picker.
			texturePicker1.HorzItems = texturePicker1.VertItems = ( int )Math.Ceiling( Math.Sqrt( terrain.GetNumLayers() ) );

            // The grid set above has ceil(sqrt(count)) cells per side, so 5 layers gives a 3 by 3
            // grid with four cells left empty.
            for( int i = 0; i < terrain.GetNumLayers(); ++i )
            {
                UpdateTexturePicker( i );
            }
            
            // Select and show the first layer.
			texturePicker1.SelectItem( 0 );
			// Assumes the terrain has at least one layer.
			ShowLayer( m_terrain.GetLayer( 0 ) );

            m_initialized = true;
		}

		#region EditorPanel

		public void Activate()
		{
    		m_renderer.SetBrush( brushPanel1.GetBrush() );
    		m_renderer.SetCursor( m_cursor );
    		// Handlers are added on each Activate; the matching removals in Deactivate work on new
    		// delegate instances because delegates compare equal by target and method.
    		m_renderer.MapMouseMove += new MapMouseEventHandler( renderPanel_MouseMove );
    		m_renderer.MapMouseDown += new MapMouseEventHandler( renderPanel_MouseDown );
		}

		public void Deactivate()
		{
    		m_renderer.SetBrush( null );
    		m_renderer.SetCursor( null );
    		m_renderer.MapMouseMove -= new MapMouseEventHandler( renderPanel_MouseMove );
    		m_renderer.MapMouseDown -= new MapMouseEventHandler( renderPanel_MouseDown );
		}

		#endregion

		private Rect GetBrushBounds( Brush brush, Vector3 pos )
		{
			// The brush's reach in world units, counting its border.
			double size = brush.GetSize() + brush.GetBorder();

			// Converts the reach to vertex indices and clamps them to the grid. For example, with
			// 4 units per vertex, pos.X 10 and size 3, Left is floor(7/4) = 1 and Right is
			// ceil(13/4) = 4.
			Rect bounds = new Rect
			{
				Left = Math.Max( ( int )Math.Floor( ( pos.X - size ) / Terrain.NUM_UNITS_PER_VERTEX ), 0 ),
				Top = Math.Max( ( int )Math.Floor( ( pos.Y - size ) / Terrain.NUM_UNITS_PER_VERTEX ), 0 ),
				Right = Math.Min( ( int )Math.Ceiling( ( pos.X + size ) / Terrain.NUM_UNITS_PER_VERTEX ), m_terrain.GetNumVerticesHorz() - 1 ),
				Bottom = Math.Min( ( int )Math.Ceiling( ( pos.Y + size ) / Terrain.NUM_UNITS_PER_VERTEX ), m_terrain.GetNumVerticesVert() - 1 )
			};

			return bounds;
		}

		private void ApplyBrush( Vector3 position )
		{
			Brush brush = brushPanel1.GetBrush();

			Rect bounds = GetBrushBounds( brush, position );
			List<uint> verts = new List<uint>();

			// Figure out which vertices are inside the brush.
			for( int y = bounds.Top; y <= bounds.Bottom; ++y )
			{
				for( int x = bounds.Left; x <= bounds.Right; ++x )
				{
					// Each candidate vertex is tested at its world position, not its grid index.
					if( brush.IsPointInside( x * Terrain.NUM_UNITS_PER_VERTEX, y * Terrain.NUM_UNITS_PER_VERTEX ) )
					{
						// Vertex index is row-major: y times the row width plus x.
						verts.Add( ( uint )( y * m_terrain.GetNumVerticesHorz() + x ) );
					}
				}
			}

			// Add the vertices to the selected layer.
			m_terrain.AddVerticesToLayer( ( uint )texturePicker1.SelectedIndex, verts.ToArray() );

			// Update the preview.
			m_renderer.Render();
		}

        /// <summary>
        /// Rebuilds one picker thumbnail from the layer's color texture. The image stays null when
        /// the layer has no color texture or the asset can't be opened.
        /// </summary>
        private void UpdateTexturePicker( int i )
        {
            Terrain.Layer layer = m_terrain.GetLayer( i );

            Image image = null;

            if( layer.ColorTexture.Length > 0 )
            {
                Stream stream = m_assets.OpenTexture( layer.ColorTexture );

                if( stream != null )
                {
                    using( stream )
                    using( FreeImageBitmap bitmap = new FreeImageBitmap( stream ) )
                    {
                        image = Image.FromHbitmap( bitmap.GetHbitmap() );
                    }
                }
            }

            texturePicker1.SetTexture( i, image );
        }

		private void ShowLayer( Terrain.Layer layer )
		{
			colorTexture.Enabled = normalTexture.Enabled = zAngle.Enabled = tilt.Enabled = textureScale.Enabled = true;

			colorTexture.Text = Path.GetFileNameWithoutExtension( layer.ColorTexture );
			normalTexture.Text = Path.GetFileNameWithoutExtension( layer.NormalTexture );

			// Layers hold angles in radians, while the spinners show degrees in the range 0 to
			// 360.
			zAngle.Value = ( decimal )Radians.ToDegrees( layer.ZAngle );
			tilt.Value = ( decimal )Radians.ToDegrees( layer.Tilt );
			textureScale.Value = ( decimal )layer.Scale;
			
			hardEdge.Checked = layer.HardEdge;

			diffuseColor.Color = layer.Diffuse;
			specularColor.Color = layer.Specular;
		}

		private void colorTexture_Click(object sender, EventArgs e)
		{
			int index = texturePicker1.SelectedIndex;
			Terrain.Layer layer = m_terrain.GetLayer( index );

			TextureLibrary tl = new TextureLibrary( m_assets, "WM_*", layer.ColorTexture, true );
			if( tl.ShowDialog() == DialogResult.OK )
			{
				string colorTextureName = tl.GetTextureName();

				layer.ColorTexture = colorTexture.Text = colorTextureName;

				// The normal map name is derived by swapping the prefix, so "WM_Grass" becomes
				// "WMB_Grass". A name without the WM_ prefix, or a derived name with no matching
				// asset, leaves the normal texture empty.
				if( tl.InitializeBumpMap() )
				{
					string normalTextureName = "";

					if( colorTextureName.StartsWith( "WM_", StringComparison.OrdinalIgnoreCase ) )
					{
						// A normal map follows a very specific naming convention.
						normalTextureName = "WMB_" + colorTextureName.Substring( 3 );

						// Make sure this normal map exists.
						using( Stream normalStream = m_assets.OpenTexture( normalTextureName ) )
						{
							// A null stream is allowed in a using statement, so a missing asset
							// reaches this check without error.
							if( normalStream == null )
							{
								// No such normal map exists.
								normalTextureName = "";
							}
						}
					}

					layer.NormalTexture = normalTexture.Text = normalTextureName;
				}

				// The edited layer has to be written back with SetLayer before the thumbnail is
				// rebuilt, because UpdateTexturePicker reads the layer from the terrain.
				m_terrain.SetLayer( index, layer );
            
                UpdateTexturePicker( index );
			}
		}

		private void normalTexture_Click(object sender, EventArgs e)
		{
			int index = texturePicker1.SelectedIndex;
			Terrain.Layer layer = m_terrain.GetLayer( index );

			TextureLibrary tl = new TextureLibrary( m_assets, "WMB_*", layer.NormalTexture, false );
			if( tl.ShowDialog() == DialogResult.OK )
			{
				layer.NormalTexture = normalTexture.Text = tl.GetTextureName();

				m_terrain.SetLayer( index, layer );

                UpdateTexturePicker( index );
			}
		}

		/// <summary>
		/// Reads all six controls, not just the sender, and overwrites those properties on the
		/// selected layer. Degrees are converted back to radians.
		/// </summary>
		private void OnLayerPropertyChanged(object sender, EventArgs e)
		{
		    if (m_initialized)
		    {
		        int index = texturePicker1.SelectedIndex;
		        Terrain.Layer layer = m_terrain.GetLayer(index);

		        layer.ZAngle = Radians.FromDegrees((double) zAngle.Value);
		        layer.Tilt = Radians.FromDegrees((double) tilt.Value);
		        layer.Scale = (double) textureScale.Value;
		        layer.HardEdge = hardEdge.Checked;
		        layer.Diffuse = diffuseColor.Color;
		        layer.Specular = specularColor.Color;

		        m_terrain.SetLayer(index, layer);
		        m_renderer.Render();
		    }
		}

		/// <summary>
		/// The color pickers raise ColorEventArgs, so their changes are forwarded to the shared
		/// handler.
		/// </summary>
		private void OnColorChanged(object sender, ColorEventArgs e)
		{
			OnLayerPropertyChanged( sender, e );
		}

		private void texturePicker1_SelectionChanged(object sender, EventArgs e)
		{
			ShowLayer( m_terrain.GetLayer( texturePicker1.SelectedIndex ) );
		}

		private void brushPanel1_BrushChanged(object sender, EventArgs e)
		{
			m_renderer.SetBrush( brushPanel1.GetBrush() );
		}

		private void renderPanel_MouseMove(object sender, MapMouseEventArgs e)
		{
			// Paints at the event position in the same way as a mouse down.
			ApplyBrush( e.Position );
		}

		private void renderPanel_MouseDown(object sender, MapMouseEventArgs e)
		{
			ApplyBrush( e.Position );
		}
	}
}
