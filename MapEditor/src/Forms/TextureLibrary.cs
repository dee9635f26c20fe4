/*
 * A dialog that lists the textures matching a pattern and preselects the current one. When asked,
 * it also offers a checkbox for initialising a bump map. After the dialog closes, callers read the
 * chosen name and the checkbox result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FUSE.CLI;

namespace MapEditor.Forms
{
	/// <summary>
	/// Lists the textures that match a pattern and lets the user choose one.
	/// </summary>
	public class TextureLibrary : Form
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.ListBox textures;
		private System.Windows.Forms.CheckBox bumpMap;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		private bool m_bumpMapOption;

		public TextureLibrary(AssetLoader assets, string pattern, string current, bool bumpMapOption)
		{
			InitializeComponent();

			textures.Items.AddRange(assets.FindTextures(pattern));
			// A name that is not listed leaves nothing selected.
			textures.SelectedItem = current;

			m_bumpMapOption = bumpMapOption;
			// The checkbox is shown and ticked only when the option is offered. Otherwise it stays
			// hidden and unticked.
			bumpMap.Visible = bumpMap.Checked = bumpMapOption;
		}

		/// <summary>
		/// The chosen texture, or "" when none is chosen.
		/// </summary>
		public string GetTextureName()
		{
			// Items come from FindTextures, so a selected item is a string.
			return textures.SelectedItem == null ? "" : (string)textures.SelectedItem;
		}

		public bool InitializeBumpMap()
		{
			// The result is true only if the option was offered and the box is still ticked.
			return m_bumpMapOption && bumpMap.Checked;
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
			this.textures = new System.Windows.Forms.ListBox();
			this.bumpMap = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textures
			// 
			this.textures.FormattingEnabled = true;
			this.textures.Location = new System.Drawing.Point(12, 12);
			this.textures.Name = "textures";
			this.textures.Size = new System.Drawing.Size(260, 212);
			this.textures.TabIndex = 0;
			// 
			// bumpMap
			// 
			this.bumpMap.AutoSize = true;
			this.bumpMap.Location = new System.Drawing.Point(12, 234);
			this.bumpMap.Name = "bumpMap";
			this.bumpMap.Size = new System.Drawing.Size(121, 17);
			this.bumpMap.TabIndex = 1;
			this.bumpMap.Text = "Initialize bump map";
			this.bumpMap.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(116, 261);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(197, 261);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// TextureLibrary
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(284, 296);
			this.Controls.Add(this.textures);
			this.Controls.Add(this.bumpMap);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TextureLibrary";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Texture Library";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
