/*
 * Builds the editor window around a 41 by 41 vertex map. The constructor creates the map, scene,
 * asset loader and logger, lays out the designer controls, gives the scene to the render panel,
 * puts one panel in each tab and activates the selected one. A tab change deactivates the old
 * panel before activating the new one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FUSE.CLI;
using MapEditor.EditorPanels;

namespace MapEditor.Forms
{
	/// <summary>
	/// The editor's window: the render view of the map beside the Terrain, Textures and Nature
	/// panels.
	/// </summary>
	public class MainForm : Form
	{
		private System.ComponentModel.IContainer components = null;

		private RenderPanel renderPanel;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage terrainTab;
		private System.Windows.Forms.TabPage texturesTab;
		private System.Windows.Forms.TabPage natureTab;

		private Map m_map;
		private Scene m_scene;
		private AssetLoader m_assets;
		private Logger m_logger;
		private EditorPanel m_activePanel;

		public MainForm(string assetFolder)
		{
			m_map = new Map(41, 41);
			m_scene = new Scene(m_map);
			m_assets = new AssetLoader(assetFolder);
			m_logger = new Logger();

			InitializeComponent();

			// This call must follow InitializeComponent, which creates renderPanel, and the panels
			// below also receive renderPanel.
			renderPanel.SetScene(m_scene, m_assets, m_logger);

			terrainTab.Controls.Add(new TerrainPanel(m_map.GetTerrain(), renderPanel));
			texturesTab.Controls.Add(new TexturePanel(m_map.GetTerrain(), m_assets, renderPanel));
			natureTab.Controls.Add(new NaturePanel(m_map, m_scene, renderPanel, m_assets));

			// Each tab's first control is cast to EditorPanel, so every tab must hold one as
			// Controls[0].
			m_activePanel = (EditorPanel)tabControl.SelectedTab.Controls[0];
			m_activePanel.Activate();
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_activePanel.Deactivate();
			m_activePanel = (EditorPanel)tabControl.SelectedTab.Controls[0];
			m_activePanel.Activate();
		}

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
			this.renderPanel = new MapEditor.Forms.RenderPanel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.terrainTab = new System.Windows.Forms.TabPage();
			this.texturesTab = new System.Windows.Forms.TabPage();
			this.natureTab = new System.Windows.Forms.TabPage();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// renderPanel
			// 
			this.renderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.renderPanel.Name = "renderPanel";
			this.renderPanel.TabIndex = 0;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.terrainTab);
			this.tabControl.Controls.Add(this.texturesTab);
			this.tabControl.Controls.Add(this.natureTab);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Right;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(310, 760);
			this.tabControl.TabIndex = 1;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// terrainTab
			// 
			this.terrainTab.AutoScroll = true;
			this.terrainTab.Name = "terrainTab";
			this.terrainTab.TabIndex = 0;
			this.terrainTab.Text = "Terrain";
			this.terrainTab.UseVisualStyleBackColor = true;
			// 
			// texturesTab
			// 
			this.texturesTab.AutoScroll = true;
			this.texturesTab.Name = "texturesTab";
			this.texturesTab.TabIndex = 1;
			this.texturesTab.Text = "Textures";
			this.texturesTab.UseVisualStyleBackColor = true;
			// 
			// natureTab
			// 
			this.natureTab.AutoScroll = true;
			this.natureTab.Name = "natureTab";
			this.natureTab.TabIndex = 2;
			this.natureTab.Text = "Nature";
			this.natureTab.UseVisualStyleBackColor = true;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 760);
			this.Controls.Add(this.renderPanel);
			this.Controls.Add(this.tabControl);
			this.Name = "MainForm";
			this.Text = "Map Editor";
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
