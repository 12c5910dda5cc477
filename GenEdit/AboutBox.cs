/*
 * Shows a fixed-size about dialog centred on its parent: the constructor lays out the controls,
 * then fills the label with product name and version and shows the editor's icon.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorroTor.GenEdit;

namespace NorroTor.GenEdit
{
	/// <summary>
	/// Summary description for AboutBox.
	/// </summary>
	public class AboutBox : System.Windows.Forms.Form
	{
        #region Windows Form Designer generated code
		private System.ComponentModel.Container components = null;

		public AboutBox()
		{
			// Must run first, since the controls set below are created here and are null before
			// it.
			InitializeComponent();
            // Name and version come from the application's assembly attributes, so the label
            // follows whatever the build stamps.
            lblAbout.Text=Application.ProductName+" "+Application.ProductVersion
                +"\nCopyright (c) 2003, 2004 Alex Sample";
            txtAbout.Text="";
            // Reuses the editor's icon as a bitmap.
            picAbout.Image=Editor.Icon.ToBitmap();

        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Contained components are released only on explicit disposal, not on the finalizer
			// path.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        #endregion

		/// <summary>
		/// Set as both AcceptButton and CancelButton with DialogResult.Cancel, so Enter, Escape and
		/// a click all close the dialog with Cancel.
		/// </summary>
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblAbout;
		private System.Windows.Forms.TextBox txtAbout;
		private System.Windows.Forms.PictureBox picAbout;

        private void InitializeComponent()
        {
            this.lblAbout = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtAbout = new System.Windows.Forms.TextBox();
            this.picAbout = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            //
            // lblAbout
            //
            this.lblAbout.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAbout.Location = new System.Drawing.Point(60, 12);
            this.lblAbout.Name = "lblAbout";
            this.lblAbout.Size = new System.Drawing.Size(292, 36);
            this.lblAbout.TabIndex = 0;
            //
            // btnOK
            //
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(288, 128);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(64, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            //
            // txtAbout
            //
            this.txtAbout.Location = new System.Drawing.Point(60, 60);
            this.txtAbout.Multiline = true;
            this.txtAbout.Name = "txtAbout";
            this.txtAbout.ReadOnly = true;
            this.txtAbout.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAbout.Size = new System.Drawing.Size(292, 64);
            this.txtAbout.TabIndex = 2;
            this.txtAbout.Text = "";
            //
            // picAbout
            //
            this.picAbout.Location = new System.Drawing.Point(4, 4);
            this.picAbout.Name = "picAbout";
            this.picAbout.Size = new System.Drawing.Size(52, 148);
            this.picAbout.TabIndex = 3;
            this.picAbout.TabStop = false;
            //
            // AboutBox
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(360, 158);
            this.Controls.Add(this.picAbout);
            this.Controls.Add(this.txtAbout);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblAbout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AboutBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About GenEdit";
            this.ResumeLayout(false);

        }
	}
}
