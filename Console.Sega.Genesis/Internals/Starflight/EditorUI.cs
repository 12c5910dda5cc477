/*
 * Edits one Starflight save slot at a time through this form. The constructor sets the captions
 * and picks the first slot that exists, then SetupSlot copies that slot into the controls while
 * SettingData is true. After that, each change handler writes its control's value straight back
 * into the SlotInfo object at GameData.Slots[CurrentSlot], so edits land in the shared GameData at
 * once and there is no separate apply step. The Actions menu items change every crew member or
 * artifact of the slot in one step, and the three buttons open modal sub-editors on the same
 * SlotInfo object. SetupSlot has to pick a valid slot before any handler runs, because the
 * handlers index Slots[CurrentSlot] without checking it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NorroTor.GenEdit;

namespace Console.Sega.Genesis.Internals.Starflight
{
    /// <summary>
    /// Summary description for EditorUI.
    /// </summary>
    internal sealed partial class EditorUI : System.Windows.Forms.Form
    {
		/// <summary>
		/// True while SetupSlot or RefreshCrewInfo copy save data into the controls. Every change
		/// handler checks it, so the values being shown are not written straight back into the
		/// slot.
		/// </summary>
		private bool SettingData = false;

		/// <summary>
		/// Fills the label and check box captions from StringTables, then opens slot 0 if present,
		/// otherwise slot 1, otherwise shows the no-slot message.
		/// </summary>
		public EditorUI(GameData GameData)
		{
            //
            // Required for Windows Form Designer support
            //
			this.InitializeComponent();

			// Pairs with the ResumeLayout below, so the caption changes in between trigger only
			// one layout pass.
			this.SuspendLayout();

			// The species list is filled here rather than in the designer, so a combo index is a
			// SpeciesNames index, and RefreshCrewInfo and cmbSpecies_SelectedIndexChanged use
			// Crew.Species directly as that index.
			this.cmbSpecies.Items.AddRange(StringTables.SpeciesNames);

			// Array position i stands for bit i of Ship.Weapons, so SetupSlot can test each bit in
			// a loop; reordering these boxes would shift which bit each one shows.
			this.WeaponFlags = new CheckBox[]{
				this.chkWeapon1,
				this.chkWeapon2,
				this.chkWeapon3,
				this.chkWeapon4,
				this.chkWeapon5,
				this.chkWeapon6,
				this.chkWeapon7,
				this.chkWeapon8
												};
			// WeaponNames needs at least 8 entries, TVItemNames 9 and SkillNames 5, or these loops
			// throw IndexOutOfRangeException.
			for(byte i = 0; i < WeaponFlags.Length; i++)
				this.WeaponFlags[i].Text = StringTables.WeaponNames[i];


			// As with the weapons, position i stands for bit i of TV.Equipment, and the ninth box
			// covers bit 8.
			this.TVItemFlags = new CheckBox[]{
				this.chkTVItem1,
				this.chkTVItem2,
				this.chkTVItem3,
				this.chkTVItem4,
				this.chkTVItem5,
				this.chkTVItem6,
				this.chkTVItem7,
				this.chkTVItem8,
				this.chkTVItem9
												};
			for(byte i = 0; i < this.TVItemFlags.Length; i++)
				this.TVItemFlags[i].Text = StringTables.TVItemNames[i];

			this.SkillLabels = new Label[]{
				this.lblCrewSkill1,
				this.lblCrewSkill2,
				this.lblCrewSkill3,
				this.lblCrewSkill4,
				this.lblCrewSkill5
												};
			for(byte i = 0; i < SkillLabels.Length; i++)
				this.SkillLabels[i].Text = string.Format("{0}:", StringTables.SkillNames[i]);

			// Position i must match Crew.Skills[i], because RefreshCrewInfo fills SkillFields[i]
			// from Skills[i] while intCrewSkill1 to 5 write back with the fixed indexes 0 to 4.
			this.SkillFields = new IntegerBox[]{
				this.intCrewSkill1,
				this.intCrewSkill2,
				this.intCrewSkill3,
				this.intCrewSkill4,
				this.intCrewSkill5
												};

			this.ResumeLayout();

			this.Icon = Editor.Icon;

			// Starting at -1 means that a null Slots array, or two null entries, leaves the form
			// in its no-slot state.
			this.CurrentSlot = -1;
			// Stored before SetupSlot runs, because SetupSlot reads this.GameData.
			this.GameData = GameData;

			// Slot 1 is tested first so that slot 0, tested second, wins when both exist. If
			// neither exists, CurrentSlot stays -1.
			if(GameData.Slots != null)
			{
				// Disabling the menu item for a null slot stops mnuSlot2_Click from choosing a
				// slot that SetupSlot would then index as null.
				if(GameData.Slots[1] != null)
					this.CurrentSlot = 1;
				else
					this.mnuSlot2.Enabled = false;

				if(GameData.Slots[0] != null)
					this.CurrentSlot = 0;
				else
					this.mnuSlot1.Enabled = false;
			}

			// Runs in every case; with CurrentSlot still -1 it only replaces the form's contents
			// with the message.
			this.SetupSlot();
		}
		/// <summary>
		/// -1 means no usable slot. Otherwise it is 0 or 1 and indexes GameData.Slots.
		/// </summary>
		private int CurrentSlot;
		private GameData GameData;
		private Label[] SkillLabels;
		private IntegerBox[] SkillFields;
		private CheckBox[] WeaponFlags;
		private CheckBox[] TVItemFlags;

		private void SetupSlot()
		{
			// Returns before Slots is indexed, with the menus disabled and the fields and buttons
			// hidden, so no handler on this path ever reads Slots[-1].
			if(this.CurrentSlot < 0 || this.CurrentSlot >= 2)
			{
					//Disable a bunch of stuff.
				this.mnuSlots.Enabled = false;
				this.mnuActions.Enabled = false;
				// Hides the group boxes and buttons, so no edit handler can be reached while
				// CurrentSlot is -1.
				foreach(Control C in this.Controls)
					C.Visible = false;
				Label lbl = new Label();
				lbl.Dock = DockStyle.Fill;
				lbl.TextAlign = ContentAlignment.MiddleCenter;
				lbl.Text = "There are no active slots - save a game first, then try again.";
				// Added after the hiding loop, so the label is the only visible control.
				this.Controls.Add(lbl);
				return;
			}

			// Only one of the two slot menu items is checked at a time, the one that matches
			// CurrentSlot.
			this.mnuSlot1.Checked = this.CurrentSlot == 0;
			this.mnuSlot2.Checked = this.CurrentSlot == 1;

			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			this.SettingData = true;

			// Clearing drops the list of the slot shown before; any SelectedIndexChanged it raises
			// returns at once, because SettingData is already true.
			this.cmbCrew.Items.Clear();
			{
				byte Slot = 0;
				// The list ends at the first null entry. Combo item n is shown as n and maps to
				// Crew[n - 1], so SelectedIndex can be used directly as the Crew index.
				foreach(GameData.CrewInfo Crew in Info.Crew)
				{
					if(Crew == null)
						break;
					
					this.cmbCrew.Items.Add(++Slot);
				}
			}

			// With no crew, SelectedIndex stays -1, RefreshCrewInfo clears the crew fields and
			// they are disabled.
			bool AnyCrew = this.cmbCrew.Items.Count > 0;
			if(AnyCrew)
				this.cmbCrew.SelectedIndex = 0;
			this.grpCrewInfo.Enabled = AnyCrew;

			this.txtCaptain.Text = Info.Captain;
			this.txtShip.Text = Info.Ship.Name;
			// SettingData is true here, so the ValueChanged this raises does not write the same
			// value back into Info.
			this.intMoney.Value = Info.Money;

			// The stored byte is used as the combo index. It must be 0..5, with 0 shown as "--",
			// or SelectedIndex throws ArgumentOutOfRangeException.
			this.cmbEngine.SelectedIndex = Info.Ship.Engine;
			// Shield and Armor follow the same 0..5 index rule as Engine.
			this.cmbShield.SelectedIndex = Info.Ship.Shield;
			this.cmbArmor.SelectedIndex = Info.Ship.Armor;
			// The designer limits this box to 2..16.
			this.intCargoPods.Value = Info.Ship.CargoPods;

			// Bit i of Weapons drives WeaponFlags[i]. For example, Weapons = 0x05 checks boxes 1
			// and 3.
			for(byte i = 0; i < 8; i++)
				this.WeaponFlags[i].Checked = (Info.Ship.Weapons & (1 << i)) != 0;

			// Equipment uses nine bits, so bit 8 (0x100) drives chkTVItem9.
			for(byte i = 0; i < 9; i++)
				this.TVItemFlags[i].Checked = (Info.TV.Equipment & (1 << i)) != 0;
			// CheckedChanged fires only on an actual change. Its handler sets the upgrade boxes'
			// Enabled state before its SettingData check, so it has to run even while loading.
			this.chkTVOwned.Checked = !Info.TV.Owned;	//Cheeze: Force event handler to fire.
			// The second assignment sets the real value. Because the first one flipped it,
			// CheckedChanged fires again, and this last firing sets the upgrade boxes' Enabled
			// state to match Info.TV.Owned.
			this.chkTVOwned.Checked = Info.TV.Owned;

			// RefreshCrewInfo clears SettingData when it ends, so any field loaded after this call
			// would be written straight back by its handler; new fields belong above it.
			this.RefreshCrewInfo();

			this.SettingData = false;
		}

		/// <summary>
		/// Shows the crew member selected in cmbCrew, or blanks the fields when nothing is
		/// selected.
		/// </summary>
		private void RefreshCrewInfo()
		{
			// Reached only once a valid slot is chosen, because with no slot the Actions menu is
			// disabled and the crew controls are hidden.
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			// This is a plain flag and not a counter, so the false at the end also ends the guard
			// that SetupSlot set.
			this.SettingData = true;

			if(this.cmbCrew.SelectedIndex >= 0)
			{
				// No null check is needed here, because cmbCrew lists only entries before the
				// first null.
				GameData.CrewInfo Crew = Info.Crew[this.cmbCrew.SelectedIndex];

				this.txtCrewName.Text = Crew.Name;
				// Species must be below the number of SpeciesNames entries.
				this.cmbSpecies.SelectedIndex = Crew.Species;
				// Reads Skills[0] to Skills[4], so each crew member needs at least five skill
				// entries.
				for(byte i = 0; i < 5; i++)
					this.SkillFields[i].Value = Crew.Skills[i];
				this.intCrewVitality.Value = Crew.Vitality;
			}
			else
			{
				this.txtCrewName.Text = "";
				// Clearing the selection leaves SelectedIndex at -1, which
				// cmbSpecies_SelectedIndexChanged refuses to store.
				this.cmbSpecies.SelectedItem = null;
				// Text is set instead of Value so that the boxes show blank rather than 0 when no
				// crew member is selected.
				for(byte i = 0; i < 5; i++)
					this.SkillFields[i].Text = "";
				this.intCrewVitality.Text = "";
			}
			this.SettingData = false;
		}

		#region Controls and Event Handlers
		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.MenuItem mnuSlots;
		private System.Windows.Forms.MenuItem mnuSlot1;
		private System.Windows.Forms.MenuItem mnuSlot2;
		private System.Windows.Forms.MenuItem mnuActions;
		private System.Windows.Forms.MenuItem mnuHealCrew;
		private System.Windows.Forms.GroupBox grpCrewInfo;
		private System.Windows.Forms.ComboBox cmbCrew;
		private System.Windows.Forms.TextBox txtShip;
		private System.Windows.Forms.TextBox txtCaptain;
		private System.Windows.Forms.Label lblShip;
		private System.Windows.Forms.Label lblCaptain;
		private NorroTor.GenEdit.IntegerBox intMoney;
		private System.Windows.Forms.Label lblMoney;
		private System.Windows.Forms.TextBox txtCrewName;
		private System.Windows.Forms.Label lblCrewName;
		private NorroTor.GenEdit.IntegerBox intCrewVitality;
		private System.Windows.Forms.Label lblCrewVitality;
		private NorroTor.GenEdit.IntegerBox intCrewSkill1;
		private NorroTor.GenEdit.IntegerBox intCrewSkill2;
		private NorroTor.GenEdit.IntegerBox intCrewSkill3;
		private NorroTor.GenEdit.IntegerBox intCrewSkill4;
		private NorroTor.GenEdit.IntegerBox intCrewSkill5;
		private System.Windows.Forms.Label lblCrewSkill1;
		private System.Windows.Forms.Label lblCrewSkill2;
		private System.Windows.Forms.Label lblCrewSkill3;
		private System.Windows.Forms.Label lblCrewSkill4;
		private System.Windows.Forms.Label lblCrewSkill5;
		private System.Windows.Forms.ComboBox cmbSpecies;
		private System.Windows.Forms.MenuItem mnuMaxOutCrewSkills;
		private System.Windows.Forms.Button btnEditCrewAssignments;
		private System.Windows.Forms.Button btnEditCargo;
		private System.Windows.Forms.MenuItem mnuMakeArtifactsBuyable;
		private System.Windows.Forms.Button btnEditArtifactFlags;
		private System.Windows.Forms.GroupBox grpShipInfo;
		private System.Windows.Forms.ComboBox cmbEngine;
		private System.Windows.Forms.ComboBox cmbShield;
		private System.Windows.Forms.ComboBox cmbArmor;
		private System.Windows.Forms.Label lblEngine;
		private System.Windows.Forms.Label lblShield;
		private System.Windows.Forms.Label lblArmor;
		private NorroTor.GenEdit.IntegerBox intCargoPods;
		private System.Windows.Forms.Label lblCargoPods;
		private System.Windows.Forms.Label lblWeapons;
		private System.Windows.Forms.CheckBox chkWeapon3;
		private System.Windows.Forms.CheckBox chkWeapon2;
		private System.Windows.Forms.CheckBox chkWeapon1;
		private System.Windows.Forms.CheckBox chkWeapon6;
		private System.Windows.Forms.CheckBox chkWeapon5;
		private System.Windows.Forms.CheckBox chkWeapon4;
		private System.Windows.Forms.CheckBox chkWeapon8;
		private System.Windows.Forms.CheckBox chkWeapon7;
		private System.Windows.Forms.GroupBox grpTerrainVehicle;
		private System.Windows.Forms.CheckBox chkTVOwned;
		private System.Windows.Forms.CheckBox chkTVItem9;
		private System.Windows.Forms.CheckBox chkTVItem8;
		private System.Windows.Forms.CheckBox chkTVItem7;
		private System.Windows.Forms.CheckBox chkTVItem6;
		private System.Windows.Forms.CheckBox chkTVItem5;
		private System.Windows.Forms.CheckBox chkTVItem4;
		private System.Windows.Forms.CheckBox chkTVItem3;
		private System.Windows.Forms.CheckBox chkTVItem2;
		private System.Windows.Forms.CheckBox chkTVItem1;
		private System.Windows.Forms.Label lblTVItems;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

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
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mnuMain = new System.Windows.Forms.MainMenu();
			this.mnuSlots = new System.Windows.Forms.MenuItem();
			this.mnuSlot1 = new System.Windows.Forms.MenuItem();
			this.mnuSlot2 = new System.Windows.Forms.MenuItem();
			this.mnuActions = new System.Windows.Forms.MenuItem();
			this.mnuHealCrew = new System.Windows.Forms.MenuItem();
			this.mnuMaxOutCrewSkills = new System.Windows.Forms.MenuItem();
			this.mnuMakeArtifactsBuyable = new System.Windows.Forms.MenuItem();
			this.grpCrewInfo = new System.Windows.Forms.GroupBox();
			this.cmbSpecies = new System.Windows.Forms.ComboBox();
			this.lblCrewSkill5 = new System.Windows.Forms.Label();
			this.lblCrewSkill4 = new System.Windows.Forms.Label();
			this.lblCrewSkill3 = new System.Windows.Forms.Label();
			this.lblCrewSkill2 = new System.Windows.Forms.Label();
			this.lblCrewSkill1 = new System.Windows.Forms.Label();
			this.intCrewSkill5 = new NorroTor.GenEdit.IntegerBox();
			this.intCrewSkill4 = new NorroTor.GenEdit.IntegerBox();
			this.intCrewSkill3 = new NorroTor.GenEdit.IntegerBox();
			this.intCrewSkill2 = new NorroTor.GenEdit.IntegerBox();
			this.intCrewSkill1 = new NorroTor.GenEdit.IntegerBox();
			this.intCrewVitality = new NorroTor.GenEdit.IntegerBox();
			this.lblCrewVitality = new System.Windows.Forms.Label();
			this.txtCrewName = new System.Windows.Forms.TextBox();
			this.lblCrewName = new System.Windows.Forms.Label();
			this.cmbCrew = new System.Windows.Forms.ComboBox();
			this.grpShipInfo = new System.Windows.Forms.GroupBox();
			this.chkWeapon8 = new System.Windows.Forms.CheckBox();
			this.chkWeapon7 = new System.Windows.Forms.CheckBox();
			this.chkWeapon6 = new System.Windows.Forms.CheckBox();
			this.chkWeapon5 = new System.Windows.Forms.CheckBox();
			this.chkWeapon4 = new System.Windows.Forms.CheckBox();
			this.chkWeapon3 = new System.Windows.Forms.CheckBox();
			this.chkWeapon2 = new System.Windows.Forms.CheckBox();
			this.chkWeapon1 = new System.Windows.Forms.CheckBox();
			this.lblWeapons = new System.Windows.Forms.Label();
			this.lblCargoPods = new System.Windows.Forms.Label();
			this.intCargoPods = new NorroTor.GenEdit.IntegerBox();
			this.lblArmor = new System.Windows.Forms.Label();
			this.lblShield = new System.Windows.Forms.Label();
			this.lblEngine = new System.Windows.Forms.Label();
			this.cmbArmor = new System.Windows.Forms.ComboBox();
			this.cmbShield = new System.Windows.Forms.ComboBox();
			this.cmbEngine = new System.Windows.Forms.ComboBox();
			this.intMoney = new NorroTor.GenEdit.IntegerBox();
			this.lblMoney = new System.Windows.Forms.Label();
			this.txtShip = new System.Windows.Forms.TextBox();
			this.txtCaptain = new System.Windows.Forms.TextBox();
			this.lblShip = new System.Windows.Forms.Label();
			this.lblCaptain = new System.Windows.Forms.Label();
			this.btnEditCrewAssignments = new System.Windows.Forms.Button();
			this.btnEditCargo = new System.Windows.Forms.Button();
			this.btnEditArtifactFlags = new System.Windows.Forms.Button();
			this.grpTerrainVehicle = new System.Windows.Forms.GroupBox();
			this.lblTVItems = new System.Windows.Forms.Label();
			this.chkTVOwned = new System.Windows.Forms.CheckBox();
			this.chkTVItem9 = new System.Windows.Forms.CheckBox();
			this.chkTVItem8 = new System.Windows.Forms.CheckBox();
			this.chkTVItem7 = new System.Windows.Forms.CheckBox();
			this.chkTVItem6 = new System.Windows.Forms.CheckBox();
			this.chkTVItem5 = new System.Windows.Forms.CheckBox();
			this.chkTVItem4 = new System.Windows.Forms.CheckBox();
			this.chkTVItem3 = new System.Windows.Forms.CheckBox();
			this.chkTVItem2 = new System.Windows.Forms.CheckBox();
			this.chkTVItem1 = new System.Windows.Forms.CheckBox();
			this.grpCrewInfo.SuspendLayout();
			this.grpShipInfo.SuspendLayout();
			this.grpTerrainVehicle.SuspendLayout();
			this.SuspendLayout();
			// 
			// mnuMain
			// 
			this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuSlots,
																					this.mnuActions});
			// 
			// mnuSlots
			// 
			this.mnuSlots.Index = 0;
			this.mnuSlots.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnuSlot1,
																					 this.mnuSlot2});
			this.mnuSlots.Text = "&Slots";
			// 
			// mnuSlot1
			// 
			this.mnuSlot1.Index = 0;
			this.mnuSlot1.Text = "Slot &1";
			this.mnuSlot1.Click += new System.EventHandler(this.mnuSlot1_Click);
			// 
			// mnuSlot2
			// 
			this.mnuSlot2.Index = 1;
			this.mnuSlot2.Text = "Slot &2";
			this.mnuSlot2.Click += new System.EventHandler(this.mnuSlot2_Click);
			// 
			// mnuActions
			// 
			this.mnuActions.Index = 1;
			this.mnuActions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuHealCrew,
																					   this.mnuMaxOutCrewSkills,
																					   this.mnuMakeArtifactsBuyable});
			this.mnuActions.Text = "&Actions";
			// 
			// mnuHealCrew
			// 
			this.mnuHealCrew.Index = 0;
			this.mnuHealCrew.Text = "&Heal Crew";
			this.mnuHealCrew.Click += new System.EventHandler(this.mnuHealCrew_Click);
			// 
			// mnuMaxOutCrewSkills
			// 
			this.mnuMaxOutCrewSkills.Index = 1;
			this.mnuMaxOutCrewSkills.Text = "&Max Out Crew Skills";
			this.mnuMaxOutCrewSkills.Click += new System.EventHandler(this.mnuMaxOutCrewSkills_Click);
			// 
			// mnuMakeArtifactsBuyable
			// 
			this.mnuMakeArtifactsBuyable.Index = 2;
			this.mnuMakeArtifactsBuyable.Text = "Make All &Artifacts Buyable";
			this.mnuMakeArtifactsBuyable.Click += new System.EventHandler(this.mnuMakeArtifactsBuyable_Click);
			// 
			// grpCrewInfo
			// 
			this.grpCrewInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.grpCrewInfo.Controls.Add(this.cmbSpecies);
			this.grpCrewInfo.Controls.Add(this.lblCrewSkill5);
			this.grpCrewInfo.Controls.Add(this.lblCrewSkill4);
			this.grpCrewInfo.Controls.Add(this.lblCrewSkill3);
			this.grpCrewInfo.Controls.Add(this.lblCrewSkill2);
			this.grpCrewInfo.Controls.Add(this.lblCrewSkill1);
			this.grpCrewInfo.Controls.Add(this.intCrewSkill5);
			this.grpCrewInfo.Controls.Add(this.intCrewSkill4);
			this.grpCrewInfo.Controls.Add(this.intCrewSkill3);
			this.grpCrewInfo.Controls.Add(this.intCrewSkill2);
			this.grpCrewInfo.Controls.Add(this.intCrewSkill1);
			this.grpCrewInfo.Controls.Add(this.intCrewVitality);
			this.grpCrewInfo.Controls.Add(this.lblCrewVitality);
			this.grpCrewInfo.Controls.Add(this.txtCrewName);
			this.grpCrewInfo.Controls.Add(this.lblCrewName);
			this.grpCrewInfo.Controls.Add(this.cmbCrew);
			this.grpCrewInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpCrewInfo.Location = new System.Drawing.Point(8, 136);
			this.grpCrewInfo.Name = "grpCrewInfo";
			this.grpCrewInfo.Size = new System.Drawing.Size(260, 116);
			this.grpCrewInfo.TabIndex = 0;
			this.grpCrewInfo.TabStop = false;
			this.grpCrewInfo.Text = "Crew Information";
			// 
			// cmbSpecies
			// 
			this.cmbSpecies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSpecies.Location = new System.Drawing.Point(176, 16);
			this.cmbSpecies.MaxDropDownItems = 5;
			this.cmbSpecies.Name = "cmbSpecies";
			this.cmbSpecies.Size = new System.Drawing.Size(76, 21);
			this.cmbSpecies.TabIndex = 102;
			this.cmbSpecies.SelectedIndexChanged += new System.EventHandler(this.cmbSpecies_SelectedIndexChanged);
			// 
			// lblCrewSkill5
			// 
			this.lblCrewSkill5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCrewSkill5.Location = new System.Drawing.Point(8, 92);
			this.lblCrewSkill5.Name = "lblCrewSkill5";
			this.lblCrewSkill5.Size = new System.Drawing.Size(80, 16);
			this.lblCrewSkill5.TabIndex = 0;
			this.lblCrewSkill5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblCrewSkill4
			// 
			this.lblCrewSkill4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCrewSkill4.Location = new System.Drawing.Point(136, 68);
			this.lblCrewSkill4.Name = "lblCrewSkill4";
			this.lblCrewSkill4.Size = new System.Drawing.Size(80, 16);
			this.lblCrewSkill4.TabIndex = 0;
			this.lblCrewSkill4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblCrewSkill3
			// 
			this.lblCrewSkill3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCrewSkill3.Location = new System.Drawing.Point(8, 68);
			this.lblCrewSkill3.Name = "lblCrewSkill3";
			this.lblCrewSkill3.Size = new System.Drawing.Size(80, 16);
			this.lblCrewSkill3.TabIndex = 0;
			this.lblCrewSkill3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblCrewSkill2
			// 
			this.lblCrewSkill2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCrewSkill2.Location = new System.Drawing.Point(136, 44);
			this.lblCrewSkill2.Name = "lblCrewSkill2";
			this.lblCrewSkill2.Size = new System.Drawing.Size(80, 16);
			this.lblCrewSkill2.TabIndex = 0;
			this.lblCrewSkill2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblCrewSkill1
			// 
			this.lblCrewSkill1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCrewSkill1.Location = new System.Drawing.Point(8, 44);
			this.lblCrewSkill1.Name = "lblCrewSkill1";
			this.lblCrewSkill1.Size = new System.Drawing.Size(80, 16);
			this.lblCrewSkill1.TabIndex = 0;
			this.lblCrewSkill1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// intCrewSkill5
			// 
			this.intCrewSkill5.Location = new System.Drawing.Point(92, 88);
			this.intCrewSkill5.Maximum = 255;
			this.intCrewSkill5.MaxLength = 3;
			this.intCrewSkill5.Name = "intCrewSkill5";
			this.intCrewSkill5.Size = new System.Drawing.Size(32, 20);
			this.intCrewSkill5.TabIndex = 107;
			this.intCrewSkill5.Text = "0";
			this.intCrewSkill5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.intCrewSkill5.Value = 0;
			this.intCrewSkill5.ValueChanged += new System.EventHandler(this.intCrewSkill5_ValueChanged);
			// 
			// intCrewSkill4
			// 
			this.intCrewSkill4.Location = new System.Drawing.Point(220, 64);
			this.intCrewSkill4.Maximum = 255;
			this.intCrewSkill4.MaxLength = 3;
			this.intCrewSkill4.Name = "intCrewSkill4";
			this.intCrewSkill4.Size = new System.Drawing.Size(32, 20);
			this.intCrewSkill4.TabIndex = 106;
			this.intCrewSkill4.Text = "0";
			this.intCrewSkill4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.intCrewSkill4.Value = 0;
			this.intCrewSkill4.ValueChanged += new System.EventHandler(this.intCrewSkill4_ValueChanged);
			// 
			// intCrewSkill3
			// 
			this.intCrewSkill3.Location = new System.Drawing.Point(92, 64);
			this.intCrewSkill3.Maximum = 255;
			this.intCrewSkill3.MaxLength = 3;
			this.intCrewSkill3.Name = "intCrewSkill3";
			this.intCrewSkill3.Size = new System.Drawing.Size(32, 20);
			this.intCrewSkill3.TabIndex = 105;
			this.intCrewSkill3.Text = "0";
			this.intCrewSkill3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.intCrewSkill3.Value = 0;
			this.intCrewSkill3.ValueChanged += new System.EventHandler(this.intCrewSkill3_ValueChanged);
			// 
			// intCrewSkill2
			// 
			this.intCrewSkill2.Location = new System.Drawing.Point(220, 40);
			this.intCrewSkill2.Maximum = 255;
			this.intCrewSkill2.MaxLength = 3;
			this.intCrewSkill2.Name = "intCrewSkill2";
			this.intCrewSkill2.Size = new System.Drawing.Size(32, 20);
			this.intCrewSkill2.TabIndex = 104;
			this.intCrewSkill2.Text = "0";
			this.intCrewSkill2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.intCrewSkill2.Value = 0;
			this.intCrewSkill2.ValueChanged += new System.EventHandler(this.intCrewSkill2_ValueChanged);
			// 
			// intCrewSkill1
			// 
			this.intCrewSkill1.Location = new System.Drawing.Point(92, 40);
			this.intCrewSkill1.Maximum = 255;
			this.intCrewSkill1.MaxLength = 3;
			this.intCrewSkill1.Name = "intCrewSkill1";
			this.intCrewSkill1.Size = new System.Drawing.Size(32, 20);
			this.intCrewSkill1.TabIndex = 103;
			this.intCrewSkill1.Text = "0";
			this.intCrewSkill1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.intCrewSkill1.Value = 0;
			this.intCrewSkill1.ValueChanged += new System.EventHandler(this.intCrewSkill1_ValueChanged);
			// 
			// intCrewVitality
			// 
			this.intCrewVitality.Location = new System.Drawing.Point(220, 88);
			this.intCrewVitality.MaxLength = 3;
			this.intCrewVitality.Name = "intCrewVitality";
			this.intCrewVitality.Size = new System.Drawing.Size(32, 20);
			this.intCrewVitality.TabIndex = 108;
			this.intCrewVitality.Text = "0";
			this.intCrewVitality.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.intCrewVitality.Value = 0;
			this.intCrewVitality.ValueChanged += new System.EventHandler(this.intCrewVitality_ValueChanged);
			// 
			// lblCrewVitality
			// 
			this.lblCrewVitality.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCrewVitality.Location = new System.Drawing.Point(180, 92);
			this.lblCrewVitality.Name = "lblCrewVitality";
			this.lblCrewVitality.Size = new System.Drawing.Size(36, 16);
			this.lblCrewVitality.TabIndex = 0;
			this.lblCrewVitality.Text = "Vitality:";
			this.lblCrewVitality.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtCrewName
			// 
			this.txtCrewName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtCrewName.Location = new System.Drawing.Point(92, 16);
			this.txtCrewName.MaxLength = 8;
			this.txtCrewName.Name = "txtCrewName";
			this.txtCrewName.Size = new System.Drawing.Size(80, 20);
			this.txtCrewName.TabIndex = 101;
			this.txtCrewName.Text = "";
			this.txtCrewName.TextChanged += new System.EventHandler(this.txtCrewName_TextChanged);
			// 
			// lblCrewName
			// 
			this.lblCrewName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCrewName.Location = new System.Drawing.Point(52, 20);
			this.lblCrewName.Name = "lblCrewName";
			this.lblCrewName.Size = new System.Drawing.Size(36, 16);
			this.lblCrewName.TabIndex = 0;
			this.lblCrewName.Text = "Name:";
			this.lblCrewName.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cmbCrew
			// 
			this.cmbCrew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCrew.Location = new System.Drawing.Point(8, 16);
			this.cmbCrew.MaxDropDownItems = 5;
			this.cmbCrew.Name = "cmbCrew";
			this.cmbCrew.Size = new System.Drawing.Size(36, 21);
			this.cmbCrew.TabIndex = 100;
			this.cmbCrew.SelectedIndexChanged += new System.EventHandler(this.cmbCrew_SelectedIndexChanged);
			// 
			// grpShipInfo
			// 
			this.grpShipInfo.Controls.Add(this.chkWeapon8);
			this.grpShipInfo.Controls.Add(this.chkWeapon7);
			this.grpShipInfo.Controls.Add(this.chkWeapon6);
			this.grpShipInfo.Controls.Add(this.chkWeapon5);
			this.grpShipInfo.Controls.Add(this.chkWeapon4);
			this.grpShipInfo.Controls.Add(this.chkWeapon3);
			this.grpShipInfo.Controls.Add(this.chkWeapon2);
			this.grpShipInfo.Controls.Add(this.chkWeapon1);
			this.grpShipInfo.Controls.Add(this.lblWeapons);
			this.grpShipInfo.Controls.Add(this.lblCargoPods);
			this.grpShipInfo.Controls.Add(this.intCargoPods);
			this.grpShipInfo.Controls.Add(this.lblArmor);
			this.grpShipInfo.Controls.Add(this.lblShield);
			this.grpShipInfo.Controls.Add(this.lblEngine);
			this.grpShipInfo.Controls.Add(this.cmbArmor);
			this.grpShipInfo.Controls.Add(this.cmbShield);
			this.grpShipInfo.Controls.Add(this.cmbEngine);
			this.grpShipInfo.Controls.Add(this.intMoney);
			this.grpShipInfo.Controls.Add(this.lblMoney);
			this.grpShipInfo.Controls.Add(this.txtShip);
			this.grpShipInfo.Controls.Add(this.txtCaptain);
			this.grpShipInfo.Controls.Add(this.lblShip);
			this.grpShipInfo.Controls.Add(this.lblCaptain);
			this.grpShipInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpShipInfo.Location = new System.Drawing.Point(8, 4);
			this.grpShipInfo.Name = "grpShipInfo";
			this.grpShipInfo.Size = new System.Drawing.Size(404, 128);
			this.grpShipInfo.TabIndex = 0;
			this.grpShipInfo.TabStop = false;
			this.grpShipInfo.Text = "Ship Information";
			// 
			// chkWeapon8
			// 
			this.chkWeapon8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkWeapon8.Location = new System.Drawing.Point(184, 104);
			this.chkWeapon8.Name = "chkWeapon8";
			this.chkWeapon8.Size = new System.Drawing.Size(100, 16);
			this.chkWeapon8.TabIndex = 18;
			this.chkWeapon8.CheckedChanged += new System.EventHandler(this.chkWeapon8_CheckedChanged);
			// 
			// chkWeapon7
			// 
			this.chkWeapon7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkWeapon7.Location = new System.Drawing.Point(68, 104);
			this.chkWeapon7.Name = "chkWeapon7";
			this.chkWeapon7.Size = new System.Drawing.Size(100, 16);
			this.chkWeapon7.TabIndex = 17;
			this.chkWeapon7.CheckedChanged += new System.EventHandler(this.chkWeapon7_CheckedChanged);
			// 
			// chkWeapon6
			// 
			this.chkWeapon6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkWeapon6.Location = new System.Drawing.Point(300, 86);
			this.chkWeapon6.Name = "chkWeapon6";
			this.chkWeapon6.Size = new System.Drawing.Size(100, 16);
			this.chkWeapon6.TabIndex = 16;
			this.chkWeapon6.CheckedChanged += new System.EventHandler(this.chkWeapon6_CheckedChanged);
			// 
			// chkWeapon5
			// 
			this.chkWeapon5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkWeapon5.Location = new System.Drawing.Point(184, 86);
			this.chkWeapon5.Name = "chkWeapon5";
			this.chkWeapon5.Size = new System.Drawing.Size(100, 16);
			this.chkWeapon5.TabIndex = 15;
			this.chkWeapon5.CheckedChanged += new System.EventHandler(this.chkWeapon5_CheckedChanged);
			// 
			// chkWeapon4
			// 
			this.chkWeapon4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkWeapon4.Location = new System.Drawing.Point(68, 86);
			this.chkWeapon4.Name = "chkWeapon4";
			this.chkWeapon4.Size = new System.Drawing.Size(100, 16);
			this.chkWeapon4.TabIndex = 14;
			this.chkWeapon4.CheckedChanged += new System.EventHandler(this.chkWeapon4_CheckedChanged);
			// 
			// chkWeapon3
			// 
			this.chkWeapon3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkWeapon3.Location = new System.Drawing.Point(300, 68);
			this.chkWeapon3.Name = "chkWeapon3";
			this.chkWeapon3.Size = new System.Drawing.Size(100, 16);
			this.chkWeapon3.TabIndex = 13;
			this.chkWeapon3.CheckedChanged += new System.EventHandler(this.chkWeapon3_CheckedChanged);
			// 
			// chkWeapon2
			// 
			this.chkWeapon2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkWeapon2.Location = new System.Drawing.Point(184, 68);
			this.chkWeapon2.Name = "chkWeapon2";
			this.chkWeapon2.Size = new System.Drawing.Size(100, 16);
			this.chkWeapon2.TabIndex = 12;
			this.chkWeapon2.CheckedChanged += new System.EventHandler(this.chkWeapon2_CheckedChanged);
			// 
			// chkWeapon1
			// 
			this.chkWeapon1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkWeapon1.Location = new System.Drawing.Point(68, 68);
			this.chkWeapon1.Name = "chkWeapon1";
			this.chkWeapon1.Size = new System.Drawing.Size(100, 16);
			this.chkWeapon1.TabIndex = 11;
			this.chkWeapon1.CheckedChanged += new System.EventHandler(this.chkWeapon1_CheckedChanged);
			// 
			// lblWeapons
			// 
			this.lblWeapons.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblWeapons.Location = new System.Drawing.Point(8, 68);
			this.lblWeapons.Name = "lblWeapons";
			this.lblWeapons.Size = new System.Drawing.Size(52, 16);
			this.lblWeapons.TabIndex = 0;
			this.lblWeapons.Text = "Weapons:";
			// 
			// lblCargoPods
			// 
			this.lblCargoPods.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCargoPods.Location = new System.Drawing.Point(296, 44);
			this.lblCargoPods.Name = "lblCargoPods";
			this.lblCargoPods.Size = new System.Drawing.Size(60, 16);
			this.lblCargoPods.TabIndex = 0;
			this.lblCargoPods.Text = "Cargo Pods:";
			// 
			// intCargoPods
			// 
			this.intCargoPods.Location = new System.Drawing.Point(360, 40);
			this.intCargoPods.Maximum = 16;
			this.intCargoPods.MaxLength = 2;
			this.intCargoPods.Minimum = 2;
			this.intCargoPods.Name = "intCargoPods";
			this.intCargoPods.Size = new System.Drawing.Size(32, 20);
			this.intCargoPods.TabIndex = 7;
			this.intCargoPods.Text = "2";
			this.intCargoPods.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.intCargoPods.Value = 2;
			this.intCargoPods.ValueChanged += new System.EventHandler(this.intCargoPods_ValueChanged);
			// 
			// lblArmor
			// 
			this.lblArmor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblArmor.Location = new System.Drawing.Point(204, 44);
			this.lblArmor.Name = "lblArmor";
			this.lblArmor.Size = new System.Drawing.Size(44, 16);
			this.lblArmor.TabIndex = 0;
			this.lblArmor.Text = "Armor #:";
			// 
			// lblShield
			// 
			this.lblShield.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblShield.Location = new System.Drawing.Point(108, 44);
			this.lblShield.Name = "lblShield";
			this.lblShield.Size = new System.Drawing.Size(44, 16);
			this.lblShield.TabIndex = 0;
			this.lblShield.Text = "Shield #:";
			// 
			// lblEngine
			// 
			this.lblEngine.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblEngine.Location = new System.Drawing.Point(8, 44);
			this.lblEngine.Name = "lblEngine";
			this.lblEngine.Size = new System.Drawing.Size(48, 16);
			this.lblEngine.TabIndex = 0;
			this.lblEngine.Text = "Engine #:";
			// 
			// cmbArmor
			// 
			this.cmbArmor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbArmor.Items.AddRange(new object[] {
														  "--",
														  "1",
														  "2",
														  "3",
														  "4",
														  "5"});
			this.cmbArmor.Location = new System.Drawing.Point(248, 40);
			this.cmbArmor.MaxDropDownItems = 5;
			this.cmbArmor.Name = "cmbArmor";
			this.cmbArmor.Size = new System.Drawing.Size(40, 21);
			this.cmbArmor.TabIndex = 6;
			this.cmbArmor.SelectedIndexChanged += new System.EventHandler(this.cmbArmor_SelectedIndexChanged);
			// 
			// cmbShield
			// 
			this.cmbShield.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbShield.Items.AddRange(new object[] {
														   "--",
														   "1",
														   "2",
														   "3",
														   "4",
														   "5"});
			this.cmbShield.Location = new System.Drawing.Point(156, 40);
			this.cmbShield.MaxDropDownItems = 5;
			this.cmbShield.Name = "cmbShield";
			this.cmbShield.Size = new System.Drawing.Size(40, 21);
			this.cmbShield.TabIndex = 5;
			this.cmbShield.SelectedIndexChanged += new System.EventHandler(this.cmbShield_SelectedIndexChanged);
			// 
			// cmbEngine
			// 
			this.cmbEngine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEngine.Items.AddRange(new object[] {
														   "--",
														   "1",
														   "2",
														   "3",
														   "4",
														   "5"});
			this.cmbEngine.Location = new System.Drawing.Point(60, 40);
			this.cmbEngine.MaxDropDownItems = 5;
			this.cmbEngine.Name = "cmbEngine";
			this.cmbEngine.Size = new System.Drawing.Size(40, 21);
			this.cmbEngine.TabIndex = 4;
			this.cmbEngine.SelectedIndexChanged += new System.EventHandler(this.cmbEngine_SelectedIndexChanged);
			// 
			// intMoney
			// 
			this.intMoney.Location = new System.Drawing.Point(304, 16);
			this.intMoney.Maximum = 1999999999;
			this.intMoney.MaxLength = 10;
			this.intMoney.Name = "intMoney";
			this.intMoney.Size = new System.Drawing.Size(88, 20);
			this.intMoney.TabIndex = 3;
			this.intMoney.Text = "0";
			this.intMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.intMoney.Value = 0;
			this.intMoney.ValueChanged += new System.EventHandler(this.intMoney_ValueChanged);
			// 
			// lblMoney
			// 
			this.lblMoney.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMoney.Location = new System.Drawing.Point(264, 20);
			this.lblMoney.Name = "lblMoney";
			this.lblMoney.Size = new System.Drawing.Size(36, 16);
			this.lblMoney.TabIndex = 0;
			this.lblMoney.Text = "Money:";
			// 
			// txtShip
			// 
			this.txtShip.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtShip.Location = new System.Drawing.Point(172, 16);
			this.txtShip.MaxLength = 8;
			this.txtShip.Name = "txtShip";
			this.txtShip.Size = new System.Drawing.Size(80, 20);
			this.txtShip.TabIndex = 2;
			this.txtShip.Text = "";
			this.txtShip.TextChanged += new System.EventHandler(this.txtShip_TextChanged);
			// 
			// txtCaptain
			// 
			this.txtCaptain.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtCaptain.Location = new System.Drawing.Point(52, 16);
			this.txtCaptain.MaxLength = 8;
			this.txtCaptain.Name = "txtCaptain";
			this.txtCaptain.Size = new System.Drawing.Size(80, 20);
			this.txtCaptain.TabIndex = 1;
			this.txtCaptain.Text = "";
			this.txtCaptain.TextChanged += new System.EventHandler(this.txtCaptain_TextChanged);
			// 
			// lblShip
			// 
			this.lblShip.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblShip.Location = new System.Drawing.Point(140, 20);
			this.lblShip.Name = "lblShip";
			this.lblShip.Size = new System.Drawing.Size(32, 16);
			this.lblShip.TabIndex = 0;
			this.lblShip.Text = "Ship:";
			// 
			// lblCaptain
			// 
			this.lblCaptain.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCaptain.Location = new System.Drawing.Point(8, 20);
			this.lblCaptain.Name = "lblCaptain";
			this.lblCaptain.Size = new System.Drawing.Size(44, 16);
			this.lblCaptain.TabIndex = 0;
			this.lblCaptain.Text = "Captain:";
			// 
			// btnEditCrewAssignments
			// 
			this.btnEditCrewAssignments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditCrewAssignments.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEditCrewAssignments.Location = new System.Drawing.Point(272, 144);
			this.btnEditCrewAssignments.Name = "btnEditCrewAssignments";
			this.btnEditCrewAssignments.Size = new System.Drawing.Size(140, 24);
			this.btnEditCrewAssignments.TabIndex = 500;
			this.btnEditCrewAssignments.Text = "Edit Crew Assignments";
			this.btnEditCrewAssignments.Click += new System.EventHandler(this.btnEditCrewAssignments_Click);
			// 
			// btnEditCargo
			// 
			this.btnEditCargo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditCargo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEditCargo.Location = new System.Drawing.Point(272, 172);
			this.btnEditCargo.Name = "btnEditCargo";
			this.btnEditCargo.Size = new System.Drawing.Size(140, 24);
			this.btnEditCargo.TabIndex = 501;
			this.btnEditCargo.Text = "Edit Cargo Contents";
			this.btnEditCargo.Click += new System.EventHandler(this.btnEditCargo_Click);
			// 
			// btnEditArtifactFlags
			// 
			this.btnEditArtifactFlags.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditArtifactFlags.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEditArtifactFlags.Location = new System.Drawing.Point(272, 200);
			this.btnEditArtifactFlags.Name = "btnEditArtifactFlags";
			this.btnEditArtifactFlags.Size = new System.Drawing.Size(140, 24);
			this.btnEditArtifactFlags.TabIndex = 503;
			this.btnEditArtifactFlags.Text = "Edit Artifact Flags";
			this.btnEditArtifactFlags.Click += new System.EventHandler(this.btnEditArtifactFlags_Click);
			// 
			// grpTerrainVehicle
			// 
			this.grpTerrainVehicle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpTerrainVehicle.Controls.Add(this.lblTVItems);
			this.grpTerrainVehicle.Controls.Add(this.chkTVOwned);
			this.grpTerrainVehicle.Controls.Add(this.chkTVItem9);
			this.grpTerrainVehicle.Controls.Add(this.chkTVItem8);
			this.grpTerrainVehicle.Controls.Add(this.chkTVItem7);
			this.grpTerrainVehicle.Controls.Add(this.chkTVItem6);
			this.grpTerrainVehicle.Controls.Add(this.chkTVItem5);
			this.grpTerrainVehicle.Controls.Add(this.chkTVItem4);
			this.grpTerrainVehicle.Controls.Add(this.chkTVItem3);
			this.grpTerrainVehicle.Controls.Add(this.chkTVItem2);
			this.grpTerrainVehicle.Controls.Add(this.chkTVItem1);
			this.grpTerrainVehicle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpTerrainVehicle.Location = new System.Drawing.Point(8, 256);
			this.grpTerrainVehicle.Name = "grpTerrainVehicle";
			this.grpTerrainVehicle.Size = new System.Drawing.Size(404, 100);
			this.grpTerrainVehicle.TabIndex = 0;
			this.grpTerrainVehicle.TabStop = false;
			this.grpTerrainVehicle.Text = "Terrain Vehicle";
			// 
			// lblTVItems
			// 
			this.lblTVItems.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTVItems.Location = new System.Drawing.Point(12, 20);
			this.lblTVItems.Name = "lblTVItems";
			this.lblTVItems.Size = new System.Drawing.Size(96, 16);
			this.lblTVItems.TabIndex = 0;
			this.lblTVItems.Text = "Installed Upgrades:";
			// 
			// chkTVOwned
			// 
			this.chkTVOwned.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTVOwned.Location = new System.Drawing.Point(240, 16);
			this.chkTVOwned.Name = "chkTVOwned";
			this.chkTVOwned.Size = new System.Drawing.Size(152, 20);
			this.chkTVOwned.TabIndex = 200;
			this.chkTVOwned.Text = "Terrain Vehicle Is Available";
			this.chkTVOwned.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkTVOwned.CheckedChanged += new System.EventHandler(this.chkTVOwned_CheckedChanged);
			// 
			// chkTVItem9
			// 
			this.chkTVItem9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTVItem9.Location = new System.Drawing.Point(272, 76);
			this.chkTVItem9.Name = "chkTVItem9";
			this.chkTVItem9.Size = new System.Drawing.Size(120, 16);
			this.chkTVItem9.TabIndex = 209;
			this.chkTVItem9.CheckedChanged += new System.EventHandler(this.chkTVItem9_CheckedChanged);
			// 
			// chkTVItem8
			// 
			this.chkTVItem8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTVItem8.Location = new System.Drawing.Point(144, 76);
			this.chkTVItem8.Name = "chkTVItem8";
			this.chkTVItem8.Size = new System.Drawing.Size(120, 16);
			this.chkTVItem8.TabIndex = 208;
			this.chkTVItem8.CheckedChanged += new System.EventHandler(this.chkTVItem8_CheckedChanged);
			// 
			// chkTVItem7
			// 
			this.chkTVItem7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTVItem7.Location = new System.Drawing.Point(12, 76);
			this.chkTVItem7.Name = "chkTVItem7";
			this.chkTVItem7.Size = new System.Drawing.Size(120, 16);
			this.chkTVItem7.TabIndex = 207;
			this.chkTVItem7.CheckedChanged += new System.EventHandler(this.chkTVItem7_CheckedChanged);
			// 
			// chkTVItem6
			// 
			this.chkTVItem6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTVItem6.Location = new System.Drawing.Point(272, 58);
			this.chkTVItem6.Name = "chkTVItem6";
			this.chkTVItem6.Size = new System.Drawing.Size(120, 16);
			this.chkTVItem6.TabIndex = 206;
			this.chkTVItem6.CheckedChanged += new System.EventHandler(this.chkTVItem6_CheckedChanged);
			// 
			// chkTVItem5
			// 
			this.chkTVItem5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTVItem5.Location = new System.Drawing.Point(144, 58);
			this.chkTVItem5.Name = "chkTVItem5";
			this.chkTVItem5.Size = new System.Drawing.Size(120, 16);
			this.chkTVItem5.TabIndex = 205;
			this.chkTVItem5.CheckedChanged += new System.EventHandler(this.chkTVItem5_CheckedChanged);
			// 
			// chkTVItem4
			// 
			this.chkTVItem4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTVItem4.Location = new System.Drawing.Point(12, 58);
			this.chkTVItem4.Name = "chkTVItem4";
			this.chkTVItem4.Size = new System.Drawing.Size(120, 16);
			this.chkTVItem4.TabIndex = 204;
			this.chkTVItem4.CheckedChanged += new System.EventHandler(this.chkTVItem4_CheckedChanged);
			// 
			// chkTVItem3
			// 
			this.chkTVItem3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTVItem3.Location = new System.Drawing.Point(272, 40);
			this.chkTVItem3.Name = "chkTVItem3";
			this.chkTVItem3.Size = new System.Drawing.Size(120, 16);
			this.chkTVItem3.TabIndex = 203;
			this.chkTVItem3.CheckedChanged += new System.EventHandler(this.chkTVItem3_CheckedChanged);
			// 
			// chkTVItem2
			// 
			this.chkTVItem2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTVItem2.Location = new System.Drawing.Point(144, 40);
			this.chkTVItem2.Name = "chkTVItem2";
			this.chkTVItem2.Size = new System.Drawing.Size(120, 16);
			this.chkTVItem2.TabIndex = 202;
			this.chkTVItem2.CheckedChanged += new System.EventHandler(this.chkTVItem2_CheckedChanged);
			// 
			// chkTVItem1
			// 
			this.chkTVItem1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTVItem1.Location = new System.Drawing.Point(12, 40);
			this.chkTVItem1.Name = "chkTVItem1";
			this.chkTVItem1.Size = new System.Drawing.Size(120, 16);
			this.chkTVItem1.TabIndex = 201;
			this.chkTVItem1.CheckedChanged += new System.EventHandler(this.chkTVItem1_CheckedChanged);
			// 
			// EditorUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(418, 363);
			this.Controls.Add(this.grpTerrainVehicle);
			this.Controls.Add(this.btnEditArtifactFlags);
			this.Controls.Add(this.btnEditCargo);
			this.Controls.Add(this.btnEditCrewAssignments);
			this.Controls.Add(this.grpShipInfo);
			this.Controls.Add(this.grpCrewInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Menu = this.mnuMain;
			this.Name = "EditorUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "GenEdit - Starflight";
			this.grpCrewInfo.ResumeLayout(false);
			this.grpShipInfo.ResumeLayout(false);
			this.grpTerrainVehicle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Switching slots reloads every field from the newly chosen slot.
		/// </summary>
		private void mnuSlot1_Click(object sender, System.EventArgs e)
		{
			// CurrentSlot is set first because SetupSlot reads it; the constructor disables this
			// item when slot 0 is null.
			this.CurrentSlot = 0;
			this.SetupSlot();
		}

		private void mnuSlot2_Click(object sender, System.EventArgs e)
		{
			this.CurrentSlot = 1;
			this.SetupSlot();
		}

		private void mnuHealCrew_Click(object sender, System.EventArgs e)
		{
			// Unlike the crew list, this visits every non-null entry, including any after a null
			// gap. The refresh then shows the new value for the selected member.
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			foreach(GameData.CrewInfo Crew in Info.Crew)
			{
				if(Crew != null)
					Crew.Vitality = 100;
			}
			// Without this refresh the vitality box would keep showing the old value of the
			// selected member.
			this.RefreshCrewInfo();
		}

		private void mnuMaxOutCrewSkills_Click(object sender, System.EventArgs e)
		{
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			foreach(GameData.CrewInfo Crew in Info.Crew)
			{
				if(Crew != null)
				{
					// 255 is also the Maximum of each skill box, so the refreshed fields can show
					// it.
					for(byte i = 0; i < 5; i++)
						Crew.Skills[i] = 255;
				}
			}
			// The refresh shows 255 in all five skill boxes for the selected member.
			this.RefreshCrewInfo();
		}

		/// <summary>
		/// Sets the ArtifactBuyable bits in every artifact entry, and the OR keeps each entry's
		/// other bits. Nothing is refreshed afterwards, because this form shows no artifact data.
		/// </summary>
		private void mnuMakeArtifactsBuyable_Click(object sender, System.EventArgs e)
		{
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			for(byte i = 0; i < Info.Artifacts.Length; i++)
				Info.Artifacts[i] |= GameData.ArtifactBuyable;
		}

		/// <summary>
		/// Each keystroke replaces Info.Captain, so the slot always holds the current box text.
		/// </summary>
		private void txtCaptain_TextChanged(object sender, System.EventArgs e)
		{
			if(this.SettingData)
				return;
			
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			Info.Captain = this.txtCaptain.Text;
		}

		private void txtShip_TextChanged(object sender, System.EventArgs e)
		{
			if(this.SettingData)
				return;
			
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			Info.Ship.Name = this.txtShip.Text;
		}

		private void intMoney_ValueChanged(object sender, System.EventArgs e)
		{
			if(this.SettingData)
				return;
			
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			// The designer caps this box at 1999999999, which fits the int.
			Info.Money = this.intMoney.Value;
		}

		private void cmbEngine_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.SettingData)
				return;
			
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			// Index 0, shown as "--", is stored as 0, so the stored byte matches the index that
			// SetupSlot reads back.
			Info.Ship.Engine = (byte)this.cmbEngine.SelectedIndex;
		}

		private void cmbShield_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.SettingData)
				return;
			
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			Info.Ship.Shield = (byte)this.cmbShield.SelectedIndex;
		}

		private void cmbArmor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.SettingData)
				return;
			
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			Info.Ship.Armor = (byte)this.cmbArmor.SelectedIndex;
		}

		private void intCargoPods_ValueChanged(object sender, System.EventArgs e)
		{
			if(this.SettingData)
				return;
			
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			// The designer limits this box to 2..16, so the byte cast keeps the value unchanged.
			Info.Ship.CargoPods = (byte)this.intCargoPods.Value;
		}

		/// <summary>
		/// Shared by the eight weapon boxes, which differ only in the bit index they pass.
		/// </summary>
		private void chkWeapon_CheckedChanged(byte index, bool Checked)
		{
			if(this.SettingData)
				return;
			
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			// Clears the bit, then sets it again only if checked. For example, index 2 gives mask
			// 0x04, and ~mask gives 0xFB. The cast is needed because ~ yields an int.
			byte Mask = (byte)(1 << index);
			Info.Ship.Weapons &= (byte)~Mask;
			if(Checked)
				Info.Ship.Weapons |= Mask;
		}

		/// <summary>
		/// Each box passes its own zero-based position, so chkWeapon1 drives bit 0 and chkWeapon8
		/// drives bit 7.
		/// </summary>
		private void chkWeapon1_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkWeapon_CheckedChanged(0, (sender as CheckBox).Checked);
		}

		private void chkWeapon2_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkWeapon_CheckedChanged(1, (sender as CheckBox).Checked);
		}

		private void chkWeapon3_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkWeapon_CheckedChanged(2, (sender as CheckBox).Checked);
		}

		private void chkWeapon4_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkWeapon_CheckedChanged(3, (sender as CheckBox).Checked);
		}

		private void chkWeapon5_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkWeapon_CheckedChanged(4, (sender as CheckBox).Checked);
		}

		private void chkWeapon6_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkWeapon_CheckedChanged(5, (sender as CheckBox).Checked);
		}

		private void chkWeapon7_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkWeapon_CheckedChanged(6, (sender as CheckBox).Checked);
		}

		private void chkWeapon8_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkWeapon_CheckedChanged(7, (sender as CheckBox).Checked);
		}

		private void chkTVOwned_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs before the SettingData check so that loading a slot also enables or disables
			// the upgrade boxes.
			for(byte i = 0; i < 9; i++)
				this.TVItemFlags[i].Enabled = this.chkTVOwned.Checked;
			
			if(this.SettingData)
				return;
			
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			Info.TV.Owned = this.chkTVOwned.Checked;
		}

		/// <summary>
		/// Shared by the nine upgrade boxes; it works like the weapon helper, but on a 16-bit
		/// field.
		/// </summary>
		private void chkTVItem_CheckedChanged(byte index, bool Checked)
		{
			if(this.SettingData)
				return;
			
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			// ushort because index 8 needs 0x100, which does not fit in a byte.
			ushort Mask = (ushort)(1 << index);
			Info.TV.Equipment &= (ushort)~Mask;
			if(Checked)
				Info.TV.Equipment |= Mask;
		}

		/// <summary>
		/// chkTVItem1 drives bit 0 and chkTVItem9 drives bit 8, matching the TVItemFlags order.
		/// </summary>
		private void chkTVItem1_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkTVItem_CheckedChanged(0, (sender as CheckBox).Checked);
		}

		private void chkTVItem2_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkTVItem_CheckedChanged(1, (sender as CheckBox).Checked);
		}

		private void chkTVItem3_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkTVItem_CheckedChanged(2, (sender as CheckBox).Checked);
		}

		private void chkTVItem4_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkTVItem_CheckedChanged(3, (sender as CheckBox).Checked);
		}

		private void chkTVItem5_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkTVItem_CheckedChanged(4, (sender as CheckBox).Checked);
		}

		private void chkTVItem6_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkTVItem_CheckedChanged(5, (sender as CheckBox).Checked);
		}

		private void chkTVItem7_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkTVItem_CheckedChanged(6, (sender as CheckBox).Checked);
		}

		private void chkTVItem8_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkTVItem_CheckedChanged(7, (sender as CheckBox).Checked);
		}

		private void chkTVItem9_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkTVItem_CheckedChanged(8, (sender as CheckBox).Checked);
		}

		private void cmbCrew_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SetupSlot sets SelectedIndex while SettingData is true and calls RefreshCrewInfo
			// itself afterwards, so this guard avoids a second refresh.
			if(this.SettingData)
				return;
			
			this.RefreshCrewInfo();
		}

		private void txtCrewName_TextChanged(object sender, System.EventArgs e)
		{
			if(this.SettingData)
				return;
			
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			// SelectedIndex is at least 0 here, because the crew group is disabled when the list
			// is empty and RefreshCrewInfo blanks this box only while SettingData is true.
			GameData.CrewInfo Crew = Info.Crew[this.cmbCrew.SelectedIndex];
			if(Crew == null)
				return;
			Crew.Name = this.txtCrewName.Text;
		}

		private void cmbSpecies_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A cleared species selection gives -1, which would wrap to 255 in the byte cast, so
			// it is not stored.
			if(this.SettingData || this.cmbSpecies.SelectedIndex < 0)
				return;
			
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			GameData.CrewInfo Crew = Info.Crew[this.cmbCrew.SelectedIndex];
			if(Crew == null)
				return;
			// Stores the combo index, which lines up with SpeciesNames because the list was filled
			// from that table alone.
			Crew.Species = (byte)this.cmbSpecies.SelectedIndex;
		}

		/// <summary>
		/// field is the box that raised the event, and index picks the Crew.Skills entry it edits.
		/// </summary>
		private void intCrewSkill_ValueChanged(IntegerBox field, int index)
		{
			if(this.SettingData)
				return;
			
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			GameData.CrewInfo Crew = Info.Crew[this.cmbCrew.SelectedIndex];
			if(Crew == null)
				return;
			// The designer caps skill boxes at 255, which fits the byte.
			Crew.Skills[index] = (byte)field.Value;
		}

		/// <summary>
		/// Index 0 matches SkillFields[0], the box that RefreshCrewInfo fills from Skills[0].
		/// </summary>
		private void intCrewSkill1_ValueChanged(object sender, System.EventArgs e)
		{
			this.intCrewSkill_ValueChanged(sender as IntegerBox, 0);
		}

		private void intCrewSkill2_ValueChanged(object sender, System.EventArgs e)
		{
			this.intCrewSkill_ValueChanged(sender as IntegerBox, 1);
		}

		private void intCrewSkill3_ValueChanged(object sender, System.EventArgs e)
		{
			this.intCrewSkill_ValueChanged(sender as IntegerBox, 2);
		}

		private void intCrewSkill4_ValueChanged(object sender, System.EventArgs e)
		{
			this.intCrewSkill_ValueChanged(sender as IntegerBox, 3);
		}

		private void intCrewSkill5_ValueChanged(object sender, System.EventArgs e)
		{
			this.intCrewSkill_ValueChanged(sender as IntegerBox, 4);
		}

		private void intCrewVitality_ValueChanged(object sender, System.EventArgs e)
		{
			if(this.SettingData)
				return;
			
			GameData.SlotInfo Info = this.GameData.Slots[this.CurrentSlot];
			GameData.CrewInfo Crew = Info.Crew[this.cmbCrew.SelectedIndex];
			if(Crew == null)
				return;
			// Writes to the crew member selected in cmbCrew, the one RefreshCrewInfo last loaded
			// into these boxes.
			Crew.Vitality = (byte)this.intCrewVitality.Value;
		}

		private void btnEditCrewAssignments_Click(object sender, System.EventArgs e)
		{
			// The sub-editor receives the current slot's SlotInfo object rather than a copy made
			// here.
			CrewAssignmentEditorUI EditorUI = new CrewAssignmentEditorUI(this.GameData.Slots[this.CurrentSlot]);
			// ShowDialog blocks until the sub-editor closes, and its edits go straight into the
			// slot's SlotInfo.
			EditorUI.ShowDialog(this);
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			EditorUI.Dispose();
		}

		private void btnEditCargo_Click(object sender, System.EventArgs e)
		{
			// Same pattern as the crew assignments: the cargo editor gets the current SlotInfo
			// object and is disposed after its modal run.
			CargoEditorUI EditorUI = new CargoEditorUI(this.GameData.Slots[this.CurrentSlot]);
			EditorUI.ShowDialog(this);
			EditorUI.Dispose();
		}

		private void btnEditArtifactFlags_Click(object sender, System.EventArgs e)
		{
			// The artifact flag editor works on the current SlotInfo object in the same way.
			ArtifactFlagEditorUI EditorUI = new ArtifactFlagEditorUI(this.GameData.Slots[this.CurrentSlot]);
			EditorUI.ShowDialog(this);
			EditorUI.Dispose();
		}
		#endregion
    }

}
