/*
 * Runs a settings dialog that loads the theme list, plug-in directory and recent-file list size
 * from Options into its controls, lets the user edit them, and writes them back in ApplySettings.
 * Themes are edited as clones, so Options is untouched until ApplySettings copies the list back.
 * Each edit enables the Apply button, and applying disables it again. A request to clear the
 * recent files is only recorded as a flag and is carried out at the next apply.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.IO;

namespace NorroTor.GenEdit
{
	public class MainConfigWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TabControl tabPages;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TabPage tabThemes;
		private System.Windows.Forms.TabPage tabMisc;
		private System.Windows.Forms.GroupBox grpRecentFiles;
		private System.Windows.Forms.Label lblRecentSize;
		private System.Windows.Forms.Button btnClearRecent;
		private System.Windows.Forms.NumericUpDown numRecentSize;
		private System.Windows.Forms.PropertyGrid propThemeColors;
		private System.Windows.Forms.ListBox lstThemes;
		private System.Windows.Forms.GroupBox grpPreview;
		private System.Windows.Forms.Panel pnlPreview;
		private System.Windows.Forms.Button btnAddTheme;
		private System.Windows.Forms.Button btnRemoveTheme;
		private System.Windows.Forms.Button btnResetThemes;
		private System.Windows.Forms.GroupBox grpPlugInDir;
		private System.Windows.Forms.TextBox txtPlugInDir;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.FolderBrowserDialog dlgBrowseFolder;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by the Clear button and read only in ApplySettings; once set it stays set, so every
		/// apply after the click clears the list.
		/// </summary>
		private bool ClearRecentFiles = false;

		public MainConfigWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Icon = Configurator.Icon;

			#region Themes tab
			// A null directory is shown as the "<default>" placeholder, which ApplySettings maps
			// back to null.
			if (Options.PlugInDir == null)
				txtPlugInDir.Text = "<default>";
			else
				txtPlugInDir.Text = Options.PlugInDir;

			// A null list counts as size 0; otherwise the array length is taken as the configured
			// size, which must lie within the spinner's range of 0 to 15.
			if (Options.RecentFiles == null)
				numRecentSize.Value = 0;
			else
				numRecentSize.Value = Options.RecentFiles.Length;

			// Clones keep property-grid edits away from Options.Themes until ApplySettings copies
			// them back.
			foreach (ColorTheme c in Options.Themes)
				lstThemes.Items.Add(c.Clone());
			// An out-of-range index leaves nothing selected, and the fallback below then picks the
			// first theme, which needs at least one stored theme.
			if (Options.CurrentTheme < lstThemes.Items.Count)
				lstThemes.SelectedIndex = Options.CurrentTheme;

			if (lstThemes.Items.Count > 1)
				btnRemoveTheme.Enabled = true;

			if (lstThemes.SelectedItem == null)
				lstThemes.SelectedItem = lstThemes.Items[0];
			// Selecting a theme above raised SelectedIndexChanged, which enables Apply; it is
			// reset so the dialog opens with nothing pending.
			btnApply.Enabled = false;
			#endregion
		}

		public void ApplySettings()
		{
			// An empty text box falls through to the default without a warning; a path to a
			// directory that does not exist warns and then reverts.
			if (txtPlugInDir.Text == "<default>")
				Options.PlugInDir = null;
			else if (Directory.Exists(txtPlugInDir.Text))
				Options.PlugInDir = txtPlugInDir.Text;
			else
			{
				if (txtPlugInDir.Text != string.Empty)
				{
					MessageBox.Show(
						this,
						string.Format(
							"Configured plug-in directory ({0}) does not exist.\nReverting to the default setting.",
							txtPlugInDir.Text),
						"Error",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
				}
				Options.PlugInDir = null;
				txtPlugInDir.Text = "<default>";
			}

			// For example, a stored list of 5 and a spinner value of 8 calls ResizeRecentFiles(8);
			// equal sizes skip the resize.
			int CurrentRecentSize = Options.RecentFiles == null ? 0 : Options.RecentFiles.Length;
			// A size change is made first; a pending clear is then carried out on the new list.
			if (CurrentRecentSize != (int)numRecentSize.Value)
				Options.ResizeRecentFiles((int)numRecentSize.Value);
			if (ClearRecentFiles)
				Options.ClearRecentFiles();

			// Clones of the edited themes replace the stored themes, so later edits stay in the
			// dialog, and the selected index becomes the current theme.
			Options.Themes.Clear();
			foreach (ColorTheme c in lstThemes.Items)
				Options.Themes.Add(c.Clone());
			Options.CurrentTheme = lstThemes.SelectedIndex;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnApply = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabPages = new System.Windows.Forms.TabControl();
			this.tabThemes = new System.Windows.Forms.TabPage();
			this.btnResetThemes = new System.Windows.Forms.Button();
			this.btnRemoveTheme = new System.Windows.Forms.Button();
			this.btnAddTheme = new System.Windows.Forms.Button();
			this.grpPreview = new System.Windows.Forms.GroupBox();
			this.pnlPreview = new System.Windows.Forms.Panel();
			this.lstThemes = new System.Windows.Forms.ListBox();
			this.propThemeColors = new System.Windows.Forms.PropertyGrid();
			this.tabMisc = new System.Windows.Forms.TabPage();
			this.grpPlugInDir = new System.Windows.Forms.GroupBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.txtPlugInDir = new System.Windows.Forms.TextBox();
			this.grpRecentFiles = new System.Windows.Forms.GroupBox();
			this.numRecentSize = new System.Windows.Forms.NumericUpDown();
			this.btnClearRecent = new System.Windows.Forms.Button();
			this.lblRecentSize = new System.Windows.Forms.Label();
			this.dlgBrowseFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.tabPages.SuspendLayout();
			this.tabThemes.SuspendLayout();
			this.grpPreview.SuspendLayout();
			this.tabMisc.SuspendLayout();
			this.grpPlugInDir.SuspendLayout();
			this.grpRecentFiles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numRecentSize)).BeginInit();
			this.SuspendLayout();
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.Enabled = false;
			this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnApply.Location = new System.Drawing.Point(372, 320);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(72, 24);
			this.btnApply.TabIndex = 102;
			this.btnApply.Text = "&Apply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(220, 320);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 100;
			this.btnOK.Text = "&OK";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(296, 320);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 101;
			this.btnCancel.Text = "&Cancel";
			// 
			// tabPages
			// 
			this.tabPages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.tabPages.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabPages.Controls.Add(this.tabThemes);
			this.tabPages.Controls.Add(this.tabMisc);
			this.tabPages.Location = new System.Drawing.Point(8, 8);
			this.tabPages.Name = "tabPages";
			this.tabPages.SelectedIndex = 0;
			this.tabPages.Size = new System.Drawing.Size(440, 312);
			this.tabPages.TabIndex = 0;
			// 
			// tabThemes
			// 
			this.tabThemes.BackColor = System.Drawing.SystemColors.Control;
			this.tabThemes.Controls.Add(this.btnResetThemes);
			this.tabThemes.Controls.Add(this.btnRemoveTheme);
			this.tabThemes.Controls.Add(this.btnAddTheme);
			this.tabThemes.Controls.Add(this.grpPreview);
			this.tabThemes.Controls.Add(this.lstThemes);
			this.tabThemes.Controls.Add(this.propThemeColors);
			this.tabThemes.Location = new System.Drawing.Point(4, 25);
			this.tabThemes.Name = "tabThemes";
			this.tabThemes.Size = new System.Drawing.Size(432, 283);
			this.tabThemes.TabIndex = 0;
			this.tabThemes.Text = "Themes";
			// 
			// btnResetThemes
			// 
			this.btnResetThemes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnResetThemes.Location = new System.Drawing.Point(360, 8);
			this.btnResetThemes.Name = "btnResetThemes";
			this.btnResetThemes.Size = new System.Drawing.Size(72, 24);
			this.btnResetThemes.TabIndex = 6;
			this.btnResetThemes.Text = "&Reset List";
			this.btnResetThemes.Click += new System.EventHandler(this.btnResetThemes_Click);
			// 
			// btnRemoveTheme
			// 
			this.btnRemoveTheme.Enabled = false;
			this.btnRemoveTheme.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRemoveTheme.Location = new System.Drawing.Point(260, 8);
			this.btnRemoveTheme.Name = "btnRemoveTheme";
			this.btnRemoveTheme.Size = new System.Drawing.Size(96, 24);
			this.btnRemoveTheme.TabIndex = 5;
			this.btnRemoveTheme.Text = "&Delete Theme";
			this.btnRemoveTheme.Click += new System.EventHandler(this.btnRemoveTheme_Click);
			// 
			// btnAddTheme
			// 
			this.btnAddTheme.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddTheme.Location = new System.Drawing.Point(176, 8);
			this.btnAddTheme.Name = "btnAddTheme";
			this.btnAddTheme.Size = new System.Drawing.Size(80, 24);
			this.btnAddTheme.TabIndex = 4;
			this.btnAddTheme.Text = "&Add Theme";
			this.btnAddTheme.Click += new System.EventHandler(this.btnAddTheme_Click);
			// 
			// grpPreview
			// 
			this.grpPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
				| System.Windows.Forms.AnchorStyles.Bottom)));
			this.grpPreview.Controls.Add(this.pnlPreview);
			this.grpPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpPreview.Location = new System.Drawing.Point(0, 202);
			this.grpPreview.Name = "grpPreview";
			this.grpPreview.Size = new System.Drawing.Size(432, 78);
			this.grpPreview.TabIndex = 3;
			this.grpPreview.TabStop = false;
			this.grpPreview.Text = "Preview";
			// 
			// pnlPreview
			// 
			this.pnlPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.pnlPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlPreview.Location = new System.Drawing.Point(8, 23);
			this.pnlPreview.Name = "pnlPreview";
			this.pnlPreview.Size = new System.Drawing.Size(416, 47);
			this.pnlPreview.TabIndex = 0;
			this.pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPreview_Paint);
			// 
			// lstThemes
			// 
			this.lstThemes.DisplayMember = "Name";
			this.lstThemes.Location = new System.Drawing.Point(0, 10);
			this.lstThemes.Name = "lstThemes";
			this.lstThemes.Size = new System.Drawing.Size(168, 186);
			this.lstThemes.TabIndex = 1;
			this.lstThemes.SelectedIndexChanged += new System.EventHandler(this.lstThemes_SelectedIndexChanged);
			// 
			// propThemeColors
			// 
			this.propThemeColors.CommandsBackColor = System.Drawing.Color.White;
			this.propThemeColors.CommandsVisibleIfAvailable = true;
			this.propThemeColors.HelpVisible = false;
			this.propThemeColors.LargeButtons = false;
			this.propThemeColors.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propThemeColors.Location = new System.Drawing.Point(176, 36);
			this.propThemeColors.Name = "propThemeColors";
			this.propThemeColors.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.propThemeColors.Size = new System.Drawing.Size(256, 160);
			this.propThemeColors.TabIndex = 2;
			this.propThemeColors.Text = "PropertyGrid";
			this.propThemeColors.ToolbarVisible = false;
			this.propThemeColors.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propThemeColors.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propThemeColors.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propThemeColors_PropertyValueChanged);
			// 
			// tabMisc
			// 
			this.tabMisc.Controls.Add(this.grpPlugInDir);
			this.tabMisc.Controls.Add(this.grpRecentFiles);
			this.tabMisc.Location = new System.Drawing.Point(4, 25);
			this.tabMisc.Name = "tabMisc";
			this.tabMisc.Size = new System.Drawing.Size(432, 283);
			this.tabMisc.TabIndex = 1;
			this.tabMisc.Text = "Misc.";
			// 
			// grpPlugInDir
			// 
			this.grpPlugInDir.Controls.Add(this.btnBrowse);
			this.grpPlugInDir.Controls.Add(this.txtPlugInDir);
			this.grpPlugInDir.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpPlugInDir.Location = new System.Drawing.Point(0, 8);
			this.grpPlugInDir.Name = "grpPlugInDir";
			this.grpPlugInDir.Size = new System.Drawing.Size(432, 48);
			this.grpPlugInDir.TabIndex = 1;
			this.grpPlugInDir.TabStop = false;
			this.grpPlugInDir.Text = "Plug-In Directory";
			// 
			// btnBrowse
			// 
			this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBrowse.Location = new System.Drawing.Point(368, 20);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(56, 20);
			this.btnBrowse.TabIndex = 1;
			this.btnBrowse.Text = "&Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// txtPlugInDir
			// 
			this.txtPlugInDir.Location = new System.Drawing.Point(8, 20);
			this.txtPlugInDir.Name = "txtPlugInDir";
			this.txtPlugInDir.Size = new System.Drawing.Size(352, 20);
			this.txtPlugInDir.TabIndex = 0;
			this.txtPlugInDir.Text = "";
			this.txtPlugInDir.TextChanged += new System.EventHandler(this.txtPlugInDir_TextChanged);
			// 
			// grpRecentFiles
			// 
			this.grpRecentFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpRecentFiles.Controls.Add(this.numRecentSize);
			this.grpRecentFiles.Controls.Add(this.btnClearRecent);
			this.grpRecentFiles.Controls.Add(this.lblRecentSize);
			this.grpRecentFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpRecentFiles.Location = new System.Drawing.Point(0, 64);
			this.grpRecentFiles.Name = "grpRecentFiles";
			this.grpRecentFiles.Size = new System.Drawing.Size(432, 48);
			this.grpRecentFiles.TabIndex = 0;
			this.grpRecentFiles.TabStop = false;
			this.grpRecentFiles.Text = "Recent File List";
			// 
			// numRecentSize
			// 
			this.numRecentSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numRecentSize.Location = new System.Drawing.Point(240, 18);
			this.numRecentSize.Maximum = new decimal(new int[] {
																   15,
																   0,
																   0,
																   0});
			this.numRecentSize.Name = "numRecentSize";
			this.numRecentSize.Size = new System.Drawing.Size(48, 20);
			this.numRecentSize.TabIndex = 1;
			this.numRecentSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numRecentSize.ValueChanged += new System.EventHandler(this.numRecentSize_ValueChanged);
			// 
			// btnClearRecent
			// 
			this.btnClearRecent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClearRecent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClearRecent.Location = new System.Drawing.Point(296, 16);
			this.btnClearRecent.Name = "btnClearRecent";
			this.btnClearRecent.Size = new System.Drawing.Size(128, 24);
			this.btnClearRecent.TabIndex = 2;
			this.btnClearRecent.Text = "Clear Recent File List";
			this.btnClearRecent.Click += new System.EventHandler(this.btnClearRecent_Click);
			// 
			// lblRecentSize
			// 
			this.lblRecentSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblRecentSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblRecentSize.Location = new System.Drawing.Point(8, 22);
			this.lblRecentSize.Name = "lblRecentSize";
			this.lblRecentSize.Size = new System.Drawing.Size(224, 16);
			this.lblRecentSize.TabIndex = 0;
			this.lblRecentSize.Text = "Number of entries to keep in the recent file list:";
			// 
			// dlgBrowseFolder
			// 
			this.dlgBrowseFolder.ShowNewFolderButton = false;
			// 
			// MainConfigWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(454, 348);
			this.Controls.Add(this.tabPages);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MainConfigWindow";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Main Program Configuration";
			this.tabPages.ResumeLayout(false);
			this.tabThemes.ResumeLayout(false);
			this.grpPreview.ResumeLayout(false);
			this.tabMisc.ResumeLayout(false);
			this.grpPlugInDir.ResumeLayout(false);
			this.grpRecentFiles.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numRecentSize)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Window events

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			ApplySettings();
			btnApply.Enabled = false;
		}

		#region Themes Tab
		/// <summary>
		/// Binds the grid to the selected clone and repaints the preview group, which includes its
		/// panel.
		/// </summary>
		private void lstThemes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			propThemeColors.SelectedObject = lstThemes.SelectedItem;
			grpPreview.Refresh();
			btnApply.Enabled = true;
		}

		private void propThemeColors_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			// The ListBox does not redraw an item's text when its Name changes, so the item is
			// removed and reinserted at the same index and then reselected.
			if (e.ChangedItem.PropertyDescriptor.DisplayName == "Name")
			{
				int OldIndex = lstThemes.SelectedIndex;
				object CurrTheme = lstThemes.SelectedItem;
				lstThemes.Items.RemoveAt(OldIndex);
				lstThemes.Items.Insert(OldIndex, CurrTheme);
				lstThemes.SelectedIndex = OldIndex;
			}
			else
				grpPreview.Refresh();
			btnApply.Enabled = true;
		}

		private void btnAddTheme_Click(object sender, System.EventArgs e)
		{
			// The new theme keeps ColorTheme's defaults, and selecting it opens it in the grid.
			ColorTheme T = new ColorTheme();
			lstThemes.Items.Add(T);
			lstThemes.SelectedItem = T;
			btnRemoveTheme.Enabled = true;
		}

		private void btnRemoveTheme_Click(object sender, System.EventArgs e)
		{
			// At least one theme is always kept. The theme at the same index is then selected, or
			// the last one if the removed theme was last: removing index 2 of 3 leaves 2 items, so
			// index 1 is selected.
			if (lstThemes.Items.Count > 1)
			{
				ColorTheme T = lstThemes.SelectedItem as ColorTheme;
				int SelectedIndex = lstThemes.SelectedIndex;
				lstThemes.SelectedItem = null;
				lstThemes.Items.Remove(T);
				if (SelectedIndex >= lstThemes.Items.Count)
					lstThemes.SelectedIndex = lstThemes.Items.Count - 1;
				else
					lstThemes.SelectedIndex = SelectedIndex;
			}
			if (lstThemes.Items.Count <= 1)
				btnRemoveTheme.Enabled = false;
		}

		private void btnResetThemes_Click(object sender, System.EventArgs e)
		{
			lstThemes.Items.Clear();
			// Any edits to the list are discarded. Index 0 is read without a count check, so the
			// default list must not be empty.
			ArrayList Themes = Options.CreateDefaultThemes();
			lstThemes.Items.AddRange(Themes.ToArray());
			lstThemes.SelectedItem = lstThemes.Items[0];
			if (lstThemes.Items.Count > 1)
				btnRemoveTheme.Enabled = true;
		}

		/// <summary>
		/// Fills the top half with a horizontal gradient from BlockColor to BackColor, then draws a
		/// 2-pixel band just below it from BlockColor to LineColor. With a panel 47 high, the half
		/// covers rows 0 to 22 and the band covers rows 23 and 24.
		/// </summary>
		private void pnlPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (lstThemes.SelectedItem == null)
				return;
			ColorTheme CTheme = lstThemes.SelectedItem as ColorTheme;
			pnlPreview.BackColor = CTheme.BackColor;
			LinearGradientBrush TempBrush = new LinearGradientBrush(new Rectangle(0, 0, pnlPreview.Width, 1), CTheme.BlockColor, CTheme.BackColor,LinearGradientMode.Horizontal);
			e.Graphics.FillRectangle(TempBrush, new Rectangle(0,0, pnlPreview.Width, pnlPreview.Height / 2));
			TempBrush.Dispose();
			TempBrush = new LinearGradientBrush(new Rectangle(0, 0, pnlPreview.Width, 1), CTheme.BlockColor, CTheme.LineColor,LinearGradientMode.Horizontal);
			e.Graphics.FillRectangle(TempBrush, new Rectangle(0, pnlPreview.Height / 2, pnlPreview.Width, 2));
			TempBrush.Dispose();
		}
		#endregion

		#region Misc Tab
		private void txtPlugInDir_TextChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			dlgBrowseFolder.Description =
				"Select the directory GenEdit should scan for plug-ins (*.element).\nBy default this is a 'PlugIns' folder directly below the directory the executable resides in.";
			// A missing or placeholder path gives a null SelectedPath, so the dialog opens at its
			// own default location.
			if (Directory.Exists(txtPlugInDir.Text))
				dlgBrowseFolder.SelectedPath = txtPlugInDir.Text;
			else
				dlgBrowseFolder.SelectedPath = null;
			DialogResult Result = dlgBrowseFolder.ShowDialog(this);
			// Only a confirmed choice changes the text, and that change enables Apply through
			// TextChanged.
			if (Result == DialogResult.OK)
				txtPlugInDir.Text = dlgBrowseFolder.SelectedPath;
		}

		private void btnClearRecent_Click(object sender, System.EventArgs e)
		{
			ClearRecentFiles = true;
		}

		private void numRecentSize_ValueChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}
		#endregion
		#endregion
	}
}
