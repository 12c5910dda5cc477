using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Console.Nintendo.GameBoyAdvance.Internals.FinalFantasyTactics
{
	/// <summary>
	/// <para>Editor Interface.</para>
	/// </summary>
	internal sealed partial class EditorUI : Form
	{
		private RichTextBox rtfInfo;

		#region Disposal...
		/// <summary>Clean up any resources.</summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing) { if(components != null) { components.Dispose(); } }
			base.Dispose(disposing);
		}
		#endregion

		#region Initialise Interface (disable formatting if using a GUI Editor)...
		/// <summary>Required method for Designer support - do not modify the contents of this method with the code editor</summary>
		private void InitializeComponent()
		{
			this.rtfInfo = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// rtfInfo
			// 
			this.rtfInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rtfInfo.BackColor = SystemColors.Control;
			this.rtfInfo.Font = new System.Drawing.Font("Lucida Console", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtfInfo.Location = new System.Drawing.Point(8, 8);
			this.rtfInfo.Name = "rtfInfo";
			this.rtfInfo.ReadOnly = true;
			this.rtfInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.rtfInfo.Size = new System.Drawing.Size(400, 300);
			this.rtfInfo.TabIndex = 0;
			this.rtfInfo.Text = "";
			// 
			// EditorUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(418, 315);
			this.Controls.Add(this.rtfInfo);
			this.Name = "EditorUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "GenEdit - Final Fantasy Tactics Advance";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
