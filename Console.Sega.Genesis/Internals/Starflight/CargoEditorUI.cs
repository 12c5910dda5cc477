/*
 * Shows a slot's 22 mineral amounts and 20 creature amounts as two groups of named number boxes,
 * and writes each change straight into the slot's Minerals or Creatures array. PlaceRow lays out
 * each name and box pair from its column and row. The box limits set in InitializeComponent match
 * the width of the array each box writes to: two bytes for minerals and one for creatures.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NorroTor.GenEdit;

namespace Console.Sega.Genesis.Internals.Starflight
{
	/// <summary>
	/// Edits the amounts of the 22 minerals and 20 creatures in the slot's cargo hold.
	/// </summary>
	internal sealed class CargoEditorUI : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpMinerals;
		private System.Windows.Forms.GroupBox grpCreatures;
		private System.Windows.Forms.Label[] lblMinerals;
		private NorroTor.GenEdit.IntegerBox[] intMinerals;
		private System.Windows.Forms.Label[] lblCreatures;
		private NorroTor.GenEdit.IntegerBox[] intCreatures;
		private System.Windows.Forms.Button btnOK;
		private GameData.SlotInfo Info;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CargoEditorUI(GameData.SlotInfo Info)
		{
			this.InitializeComponent();
			this.Icon = NorroTor.GenEdit.Editor.Icon;
			this.Info = Info;

			// Values are filled before the handlers are hooked, so building the form writes
			// nothing back. Tag holds the index as a boxed byte, which the handlers unbox with
			// (byte).
			for(byte i = 0; i < 22; i++)
			{
				this.lblMinerals[i].Text = string.Format("{0}:", StringTables.MineralNames[i]);
				this.intMinerals[i].Value = Info.Minerals[i];
				this.intMinerals[i].Tag = i;
				this.intMinerals[i].ValueChanged += new System.EventHandler(this.intMinerals_ValueChanged);
			}
			for(byte i = 0; i < 20; i++)
			{
				this.lblCreatures[i].Text = string.Format("{0}:", StringTables.CreatureNames[i]);
				this.intCreatures[i].Value = Info.Creatures[i];
				this.intCreatures[i].Tag = i;
				this.intCreatures[i].ValueChanged += new System.EventHandler(this.intCreatures_ValueChanged);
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

		private void intMinerals_ValueChanged(object sender, System.EventArgs e)
		{
			IntegerBox field = sender as IntegerBox;
			// Mineral boxes stop at 65535, so the cast to ushort is exact.
			this.Info.Minerals[(byte)field.Tag] = (ushort)field.Value;
		}

		private void intCreatures_ValueChanged(object sender, System.EventArgs e)
		{
			IntegerBox field = sender as IntegerBox;
			// Creature boxes stop at 255, so the cast to byte is exact.
			this.Info.Creatures[(byte)field.Tag] = (byte)field.Value;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpMinerals = new System.Windows.Forms.GroupBox();
			this.grpCreatures = new System.Windows.Forms.GroupBox();
			this.lblMinerals = new System.Windows.Forms.Label[22];
			this.intMinerals = new NorroTor.GenEdit.IntegerBox[22];
			this.lblCreatures = new System.Windows.Forms.Label[20];
			this.intCreatures = new NorroTor.GenEdit.IntegerBox[20];
			this.btnOK = new System.Windows.Forms.Button();
			this.grpMinerals.SuspendLayout();
			this.grpCreatures.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpMinerals
			// 
			this.grpMinerals.Location = new System.Drawing.Point(8, 8);
			this.grpMinerals.Name = "grpMinerals";
			this.grpMinerals.Size = new System.Drawing.Size(368, 312);
			this.grpMinerals.TabIndex = 0;
			this.grpMinerals.TabStop = false;
			this.grpMinerals.Text = "Minerals";
			// 
			// grpCreatures
			// 
			this.grpCreatures.Location = new System.Drawing.Point(384, 8);
			this.grpCreatures.Name = "grpCreatures";
			this.grpCreatures.Size = new System.Drawing.Size(368, 312);
			this.grpCreatures.TabIndex = 1;
			this.grpCreatures.TabStop = false;
			this.grpCreatures.Text = "Creatures";
			// 
			// lblMinerals, intMinerals: two columns of eleven
			// 
			for(int i = 0; i < 22; i++)
			{
				this.lblMinerals[i] = new System.Windows.Forms.Label();
				this.intMinerals[i] = new NorroTor.GenEdit.IntegerBox();
				this.PlaceRow(this.grpMinerals, this.lblMinerals[i], this.intMinerals[i], i / 11, i % 11);
				this.intMinerals[i].Maximum = 65535;
				this.intMinerals[i].MaxLength = 5;
				this.intMinerals[i].Name = "intMineral" + (i + 1);
			}
			// 
			// lblCreatures, intCreatures: two columns of ten
			// 
			for(int i = 0; i < 20; i++)
			{
				this.lblCreatures[i] = new System.Windows.Forms.Label();
				this.intCreatures[i] = new NorroTor.GenEdit.IntegerBox();
				this.PlaceRow(this.grpCreatures, this.lblCreatures[i], this.intCreatures[i], i / 10, i % 10);
				this.intCreatures[i].Maximum = 255;
				this.intCreatures[i].MaxLength = 3;
				this.intCreatures[i].Name = "intCreature" + (i + 1);
			}
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(680, 328);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&OK";
			// 
			// CargoEditorUI
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(760, 360);
			this.Controls.Add(this.grpMinerals);
			this.Controls.Add(this.grpCreatures);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CargoEditorUI";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Cargo Contents";
			this.grpMinerals.ResumeLayout(false);
			this.grpCreatures.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Lays out one name and amount in a column of a group.
		/// </summary>
		private void PlaceRow(GroupBox Group, Label Name, IntegerBox Amount, int Column, int Row)
		{
			Name.FlatStyle = System.Windows.Forms.FlatStyle.System;
			// Columns are 180 apart and rows 26 apart, and each label sits 4 lower than its box so
			// the text lines up. For example, mineral 13 is column 1, row 2, so its label goes at
			// (188, 76) and its box at (300, 72).
			Name.Location = new System.Drawing.Point(8 + 180 * Column, 24 + 26 * Row);
			Name.Size = new System.Drawing.Size(112, 16);
			Amount.Location = new System.Drawing.Point(120 + 180 * Column, 20 + 26 * Row);
			Amount.Size = new System.Drawing.Size(52, 20);
			// Tab order runs down each column. With ten creature rows, the second column starts at
			// 11 rather than 10, and the order is still kept.
			Amount.TabIndex = 11 * Column + Row;
			Amount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			Group.Controls.Add(Name);
			Group.Controls.Add(Amount);
		}
		#endregion
	}
}
