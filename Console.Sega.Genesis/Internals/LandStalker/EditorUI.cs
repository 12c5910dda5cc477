/*
 * Shows one read-only text box anchored to all four edges, so it resizes with the window; the
 * constructor builds the controls, applies the shared editor icon and sets fixed placeholder text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Console.Sega.Genesis.Internals.LandStalker
{
	internal sealed class EditorUI : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RichTextBox rtfInfo;
		private System.ComponentModel.Container components = null;

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		public  EditorUI(GameData GameData)
		{
			// Runs first because it creates rtfInfo; setting its text before this would
			// dereference null.
			InitializeComponent();
			this.Icon = NorroTor.GenEdit.Editor.Icon;
			
			rtfInfo.Text = "<No info has been discovered so far>";
		}

		#region Windows Form Designer generated code
		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
		{
			this.rtfInfo = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// rtfInfo
			// 
			this.rtfInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.rtfInfo.BackColor = System.Drawing.SystemColors.Control;
			this.rtfInfo.Font = new System.Drawing.Font("Lucida Console", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rtfInfo.Location = new System.Drawing.Point(8, 8);
			this.rtfInfo.Name = "rtfInfo";
			this.rtfInfo.ReadOnly = true;
			this.rtfInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.rtfInfo.Size = new System.Drawing.Size(454, 300);
			this.rtfInfo.TabIndex = 0;
			this.rtfInfo.Text = "";
			// 
			// EditorUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(472, 315);
			this.Controls.Add(this.rtfInfo);
			this.Name = "EditorUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "GenEdit - LandStalker";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
