/*
 * Shows a slot's 16 artifact flag words, each in a number box beside a Buyable check box, and
 * writes every change straight into the slot's Artifacts array, so OK has nothing left to apply.
 * The two handlers keep each pair in step. Editing the number refreshes the check box from the
 * buyable bit, and toggling the check box sets or clears that bit and puts the new word back in
 * the box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NorroTor.GenEdit;

namespace Console.Sega.Genesis.Internals.Starflight
{
	/// <summary>
	/// Edits the flag word of each of the 16 artifacts, with the buyable bit on a check box of its
	/// own.
	/// </summary>
	internal sealed class ArtifactFlagEditorUI : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpArtifacts;
		private System.Windows.Forms.Label[] lblArtifacts;
		private NorroTor.GenEdit.IntegerBox[] intArtifacts;
		private System.Windows.Forms.CheckBox[] chkBuyable;
		private System.Windows.Forms.Button btnOK;
		private GameData.SlotInfo Info;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ArtifactFlagEditorUI(GameData.SlotInfo Info)
		{
			this.InitializeComponent();
			this.Icon = NorroTor.GenEdit.Editor.Icon;
			this.Info = Info;

			// Values are set before the handlers are hooked, so filling the form writes nothing
			// back. Tag holds the index as a boxed byte, which the handlers unbox with (byte);
			// storing an int there would make that cast throw.
			for(byte i = 0; i < 16; i++)
			{
				this.lblArtifacts[i].Text = string.Format("{0}:", StringTables.ArtifactNames[i]);
				this.intArtifacts[i].Value = Info.Artifacts[i];
				this.chkBuyable[i].Checked = (Info.Artifacts[i] & GameData.ArtifactBuyable) != 0;
				this.intArtifacts[i].Tag = i;
				this.chkBuyable[i].Tag = i;
				this.intArtifacts[i].ValueChanged += new System.EventHandler(this.intArtifacts_ValueChanged);
				this.chkBuyable[i].CheckedChanged += new System.EventHandler(this.chkBuyable_CheckedChanged);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void intArtifacts_ValueChanged(object sender, System.EventArgs e)
		{
			byte index = (byte)(sender as Control).Tag;
			// The box stops at 65535, so the word always fits a ushort.
			this.Info.Artifacts[index] = (ushort)this.intArtifacts[index].Value;
			this.chkBuyable[index].Checked = (this.Info.Artifacts[index] & GameData.ArtifactBuyable) != 0;
		}

		private void chkBuyable_CheckedChanged(object sender, System.EventArgs e)
		{
			byte index = (byte)(sender as Control).Tag;
			// Clears the bit, then sets it again only if the box is checked. For example, 0x0012
			// becomes 0x0013 when checked and stays 0x0012 when unchecked.
			this.Info.Artifacts[index] &= unchecked((ushort)~GameData.ArtifactBuyable);
			if(this.chkBuyable[index].Checked)
				this.Info.Artifacts[index] |= GameData.ArtifactBuyable;
			this.intArtifacts[index].Value = this.Info.Artifacts[index];
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpArtifacts = new System.Windows.Forms.GroupBox();
			this.lblArtifacts = new System.Windows.Forms.Label[16];
			this.intArtifacts = new NorroTor.GenEdit.IntegerBox[16];
			this.chkBuyable = new System.Windows.Forms.CheckBox[16];
			this.btnOK = new System.Windows.Forms.Button();
			this.grpArtifacts.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpArtifacts
			// 
			this.grpArtifacts.Location = new System.Drawing.Point(8, 8);
			this.grpArtifacts.Name = "grpArtifacts";
			this.grpArtifacts.Size = new System.Drawing.Size(544, 232);
			this.grpArtifacts.TabIndex = 0;
			this.grpArtifacts.TabStop = false;
			this.grpArtifacts.Text = "Artifact Flags";
			// 
			// lblArtifacts, intArtifacts, chkBuyable: two columns of eight
			// 
			for(int i = 0; i < 16; i++)
			{
				int Left = 8 + 268 * (i / 8);
				int Top = 20 + 26 * (i % 8);
				this.lblArtifacts[i] = new System.Windows.Forms.Label();
				this.lblArtifacts[i].FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.lblArtifacts[i].Location = new System.Drawing.Point(Left, Top + 4);
				this.lblArtifacts[i].Name = "lblArtifact" + (i + 1);
				this.lblArtifacts[i].Size = new System.Drawing.Size(100, 16);
				this.intArtifacts[i] = new NorroTor.GenEdit.IntegerBox();
				this.intArtifacts[i].Location = new System.Drawing.Point(Left + 104, Top);
				this.intArtifacts[i].Maximum = 65535;
				this.intArtifacts[i].MaxLength = 5;
				this.intArtifacts[i].Name = "intArtifact" + (i + 1);
				this.intArtifacts[i].Size = new System.Drawing.Size(52, 20);
				this.intArtifacts[i].TabIndex = 2 * i;
				this.intArtifacts[i].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				this.chkBuyable[i] = new System.Windows.Forms.CheckBox();
				this.chkBuyable[i].FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.chkBuyable[i].Location = new System.Drawing.Point(Left + 164, Top + 2);
				this.chkBuyable[i].Name = "chkBuyable" + (i + 1);
				this.chkBuyable[i].Size = new System.Drawing.Size(88, 16);
				this.chkBuyable[i].TabIndex = 2 * i + 1;
				this.chkBuyable[i].Text = "Buyable";
				this.grpArtifacts.Controls.Add(this.lblArtifacts[i]);
				this.grpArtifacts.Controls.Add(this.intArtifacts[i]);
				this.grpArtifacts.Controls.Add(this.chkBuyable[i]);
			}
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(480, 248);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			// 
			// ArtifactFlagEditorUI
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(560, 280);
			this.Controls.Add(this.grpArtifacts);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ArtifactFlagEditorUI";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Artifact Flags";
			this.grpArtifacts.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
