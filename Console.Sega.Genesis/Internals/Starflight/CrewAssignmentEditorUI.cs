using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Console.Sega.Genesis.Internals.Starflight
{
	/// <summary>
	/// Assigns each of the five posts to one of the slot's crew members, in SlotInfo.Jobs.
	/// </summary>
	internal sealed class CrewAssignmentEditorUI : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpJobs;
		private System.Windows.Forms.Label[] lblJobs;
		private System.Windows.Forms.ComboBox[] cmbJobs;
		private System.Windows.Forms.Button btnOK;
		private GameData.SlotInfo Info;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CrewAssignmentEditorUI(GameData.SlotInfo Info)
		{
			this.InitializeComponent();
			this.Icon = NorroTor.GenEdit.Editor.Icon;
			this.Info = Info;

			for(byte i = 0; i < 5; i++)
			{
				this.lblJobs[i].Text = string.Format("{0}:", StringTables.JobNames[i]);

				// The crew are listed in order up to the first empty entry, as the main editor
				// lists them, so a list index is a Crew index.
				foreach(GameData.CrewInfo Crew in Info.Crew)
				{
					if(Crew == null)
						break;
					this.cmbJobs[i].Items.Add(Crew.Name);
				}
				if(Info.Jobs[i] < this.cmbJobs[i].Items.Count)
					this.cmbJobs[i].SelectedIndex = Info.Jobs[i];

				this.cmbJobs[i].Tag = i;
				this.cmbJobs[i].SelectedIndexChanged += new System.EventHandler(this.cmbJobs_SelectedIndexChanged);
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

		private void cmbJobs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cmb = sender as ComboBox;
			this.Info.Jobs[(byte)cmb.Tag] = (byte)cmb.SelectedIndex;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpJobs = new System.Windows.Forms.GroupBox();
			this.lblJobs = new System.Windows.Forms.Label[5];
			this.cmbJobs = new System.Windows.Forms.ComboBox[5];
			this.btnOK = new System.Windows.Forms.Button();
			this.grpJobs.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpJobs
			// 
			this.grpJobs.Location = new System.Drawing.Point(8, 8);
			this.grpJobs.Name = "grpJobs";
			this.grpJobs.Size = new System.Drawing.Size(272, 156);
			this.grpJobs.TabIndex = 0;
			this.grpJobs.TabStop = false;
			this.grpJobs.Text = "Crew Assignments";
			// 
			// lblJobs, cmbJobs: one row a post
			// 
			for(int i = 0; i < 5; i++)
			{
				this.lblJobs[i] = new System.Windows.Forms.Label();
				this.lblJobs[i].FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.lblJobs[i].Location = new System.Drawing.Point(8, 24 + 26 * i);
				this.lblJobs[i].Name = "lblJob" + (i + 1);
				this.lblJobs[i].Size = new System.Drawing.Size(112, 16);
				this.lblJobs[i].TabIndex = 2 * i;
				this.cmbJobs[i] = new System.Windows.Forms.ComboBox();
				this.cmbJobs[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.cmbJobs[i].Location = new System.Drawing.Point(124, 20 + 26 * i);
				this.cmbJobs[i].Name = "cmbJob" + (i + 1);
				this.cmbJobs[i].Size = new System.Drawing.Size(136, 21);
				this.cmbJobs[i].TabIndex = 2 * i + 1;
				this.grpJobs.Controls.Add(this.lblJobs[i]);
				this.grpJobs.Controls.Add(this.cmbJobs[i]);
			}
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(208, 172);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			// 
			// CrewAssignmentEditorUI
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(288, 204);
			this.Controls.Add(this.grpJobs);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CrewAssignmentEditorUI";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Crew Assignments";
			this.grpJobs.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
