/*
 * Shows and edits the characters of one save slot in a Windows Forms window. The constructor
 * enables a Slot menu entry for each set header flag bit and starts on the lowest enabled one.
 * RefreshData then loads that slot's chapter, money and character list. Picking a character runs
 * SetCharInfo, which fills every control while SettingData is set. After that, each change handler
 * writes its control's value straight into the selected GameData.CharacterInfo object. Item and
 * spell rows are packed bytes. Four shared handlers decode and encode them, and each finds its row
 * from the sender's Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorroTor.GenEdit;

namespace Console.Sega.Genesis.Internals.ShiningForce1
{
	/// <summary>
	/// This is the main editor interface for Shining Force
	/// </summary>
	sealed internal partial class EditorUI : Form
	{
		private MainMenu	mnuMain;
		private MenuItem	mnuSlot;
		private MenuItem	mnuSlot1;
		private MenuItem	mnuSlot2;
		private MenuItem	mnuSlot3;
		private GroupBox	grpCharacter;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Index 0 to 2 into GameData.Slots, or -1 while no slot flag is set. Every slot handler
		/// indexes Slots with it directly.
		/// </summary>
		private int			CurrentSlot = -1;
		/// <summary>
		/// The field has the same name as its type, and C# allows both uses. GameData.Header reads
		/// this instance, while GameData.SlotInfo and GameData.CharacterInfo name nested types.
		/// </summary>
		private GameData	GameData;

		/// <summary>
		/// Positions in these lists are the codes stored in the save data. The last spell and item
		/// entries stand for an empty slot, and the handlers rely on them staying last.
		/// </summary>
		static readonly private string[] SpellNames = new string[]{"Heal", "Aura", "Detox", "Quick", "Slow", "Boost", "Dispel", "Shield", "Muddle", "Blaze", "Freeze", "Bolt", "Desoul", "Egress", "Dummy Spell", "Sleep", "No Spell"};
		/// <summary>
		/// The class byte is used directly as SelectedIndex and written back the same way, so
		/// positions matter more than names; "SKNT" appears at both 3 and 24.
		/// </summary>
		static readonly private string[] ClassNames = new string[]{"SDMN","KNT","WARR","SKNT","MAGE","MONK","HEAL","ACHR","ASKT","BDMN","WKNT","DRGN","RBT","WRWF","SMR","NINJ","HERO","PLDN","GLDR","SBRN","WIZD","MSMK","VICR","BWMS","SKNT","SKYW","SKYL","GRDR","CYBG","WFBN","YGRT","MGCR"};
		/// <summary>
		/// 64 entries, so "Empty" sits at index 63. Item codes 64 to 127 fall past the list and
		/// show as "Empty".
		/// </summary>
		static readonly private string[] ItemNames = new string[]{"Medical Herb","Healing Seed","Antidote","Shower of Cure","Angel Wing","Power Potion","Defense Potion","Legs of Haste","Turbo Pepper","Bread of Life","Power Ring","Shield Ring","Speed Ring","Mobility Ring","White Ring","Black Ring","Evil Ring","Sugoi Mizugi","Orb of Light","Moon Stone","Lunar Dew","Kitui Huku","Domingo Egg","Kenji","Teppou","Kaku-chan","Youji","Great Axe","Kindan NoHako","Short Sword","Middle Sword","Long Sword","Steel Sword","Broad Sword","Doom Blade","Katana","Elven Arrow","Sword of Darkness","Sword of Light","Chaos Breaker","Bronze Lance","Steel Lance","Chrome Lance","Devil Lance","Halberd","Spear","Power Spear","Valkyrie","Hand Axe","Middle Axe","Battle Axe","Heat Axe","Atlas","Wooden Staff","Guardian Staff","Holy Staff","Power Staff","Demon Rod","Yogurt Ring","Wooden Arrow","Steel Arrow","Assault Shell","Buster Shot","Empty"};

		/// <summary>
		/// Position i in each of these four arrays is row i of the screen. The constructor builds
		/// them in the same order as the Tag values it assigns.
		/// </summary>
		private ComboBox[]		cmbItems;
		private CheckBox[]		chkItems;
		private ComboBox[]		cmbSpells;
		private IntegerBox[]	intSpells;
		private GroupBox		grpStats;
		private IntegerBox intMOV;
		private IntegerBox intAGI;
		private IntegerBox intDEF;
		private IntegerBox intATT;
		private Label lblAGI;
		private Label lblMOV;
		private Label lblDEF;
		private Label lblATT;
		private GroupBox grpItems;
		private CheckBox chkItem4;
		private CheckBox chkItem3;
		private CheckBox chkItem2;
		private CheckBox chkItem1;
		private ComboBox cmbItem4;
		private ComboBox cmbItem2;
		private ComboBox cmbItem3;
		private ComboBox cmbItem1;
		private GroupBox grpSpells;
		private System.Windows.Forms.Label lblSpell1;
		private System.Windows.Forms.Label lblSpell2;
		private System.Windows.Forms.Label lblSpell3;
		private System.Windows.Forms.Label lblSpell4;
		private IntegerBox intSpell1;
		private IntegerBox intSpell2;
		private IntegerBox intSpell3;
		private IntegerBox intSpell4;
		private ComboBox cmbSpell4;
		private ComboBox cmbSpell2;
		private ComboBox cmbSpell3;
		private ComboBox cmbSpell1;
		private ComboBox cmbClass;
		private Label lblHP;
		private Label lblMP;
		private Label lblLevel;
		private Label lblExp;
		private Label lblHPSep;
		private Label lblMPSep;
		private IntegerBox intCurHP;
		private IntegerBox intMaxHP;
		private IntegerBox intMaxMP;
		private IntegerBox intLevel;
		private IntegerBox intCurMP;
		private IntegerBox intExp;
		private Panel pnlMain;
		private Label lblMoney;
		private IntegerBox intMoney;
		private Button btnParty;
		private TextBox txtChapter;
		private Label lblChapter;
		private Label lblHealth;
		private TextBox txtHealth;
		private Button btnHealth;
		private ComboBox cmbCharacter;
		private TextBox txtName;
		private MenuItem mnuActions;
		private MenuItem mnuActionsHeal;
		private MenuItem mnuActionsHealAll;
		private MenuItem mnuActionsHealParty;
		private MenuItem mnuActionsHealCurrent;
		private Label lblClass;
		/// <summary>
		/// Stays false except during SetCharInfo. The item and spell handlers still update enabled
		/// states before they test it.
		/// </summary>
		private bool SettingData = false;

		public EditorUI(GameData GameData)
		{
			InitializeComponent();

			// These arrays can only be built after InitializeComponent, because the control fields
			// are null until it runs.
			cmbItems = new ComboBox[]{cmbItem1, cmbItem2, cmbItem3, cmbItem4};
			chkItems = new CheckBox[]{chkItem1, chkItem2, chkItem3, chkItem4};
			cmbSpells = new ComboBox[]{cmbSpell1, cmbSpell2, cmbSpell3, cmbSpell4};
			intSpells = new IntegerBox[]{intSpell1, intSpell2, intSpell3, intSpell4};

			// Each Tag is a boxed byte because the loop variable is a byte. The shared handlers
			// unbox it with (byte) to find their row, and that cast only succeeds on a boxed byte.
			for (byte i = 0; i < 4; i++)
			{
				cmbItems[i].Tag = i;
				chkItems[i].Tag = i;
				cmbSpells[i].Tag = i;
				intSpells[i].Tag = i;
			}

			this.Icon = Editor.Icon;

			// Initialize the various comboboxes
			cmbClass.Items.AddRange(ClassNames);
			// The lists must be filled before any character is shown, since SetCharInfo selects
			// entries by index.
			foreach (ComboBox cmb in cmbSpells)
				cmb.Items.AddRange(SpellNames);

			foreach (ComboBox cmb in cmbItems)
				cmb.Items.AddRange(ItemNames);

			// Stored before the slot flags are read and before RefreshData, which reads
			// GameData.Slots.
			this.GameData = GameData;

			// Flags are tested from slot 3 down to slot 1, so CurrentSlot ends on the lowest
			// enabled slot. If no flag is set it stays -1, and RefreshData shows the "no active
			// slots" message instead.
			if ((GameData.Header.SlotFlag1 & 0x08) != 0) { mnuSlot3.Enabled = true; CurrentSlot = 2; }
			if ((GameData.Header.SlotFlag1 & 0x04) != 0) { mnuSlot2.Enabled = true; CurrentSlot = 1; }
			// For example, SlotFlag1 = 0x0C enables Slot 3 and Slot 2, and CurrentSlot ends at 1.
			// Bit 0x01 and bits above 0x08 are never tested.
			if ((GameData.Header.SlotFlag1 & 0x02) != 0) { mnuSlot1.Enabled = true; CurrentSlot = 0; }
			RefreshData();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Runs from the constructor and from each Slot menu click. It either fills the slot-wide
		/// fields and character list, or replaces the editor with a message.
		/// </summary>
		private void RefreshData()
		{
			// Any slot outside 0..2 hides the editor and the Actions menu and shows a message in
			// their place.
			if ((CurrentSlot < 0) || (CurrentSlot > 2))
			{
				// No valid save games...
				this.pnlMain.Visible = false;
				this.grpCharacter.Visible = false;
				mnuActions.Enabled = false;

				// Docked to fill, the label takes the client area left by the hidden panel and
				// group.
				Label lbl = new Label();
				lbl.Dock = System.Windows.Forms.DockStyle.Fill;
				lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				lbl.Text = "There are no active slots - save a game first, then try again.";

				this.Controls.Add(lbl);

				return;
			}

			// The radio checks mirror CurrentSlot, so exactly one Slot entry is checked.
			this.mnuSlot1.Checked = (this.CurrentSlot == 0);
			this.mnuSlot2.Checked = (this.CurrentSlot == 1);
			this.mnuSlot3.Checked = (this.CurrentSlot == 2);

			GameData.SlotInfo CurrentSlotInfo = GameData.Slots[CurrentSlot];

			// For example, Chapter 3 and SubChapter 2 display as "3.2".
			txtChapter.Text = String.Format("{0}.{1}", CurrentSlotInfo.Chapter, CurrentSlotInfo.SubChapter);
			intMoney.Value = CurrentSlotInfo.Money;

			this.cmbCharacter.Items.Clear();
			// The CharacterInfo objects themselves go into the list. SelectedItem is therefore the
			// live object that every handler edits, and the shown text comes from its ToString.
			this.cmbCharacter.Items.AddRange(CurrentSlotInfo.Characters);

			// Clear resets the selection to -1, so this always raises SelectedIndexChanged, which
			// runs SetCharInfo for the first character.
			cmbCharacter.SelectedIndex = 0;
		}

		/// <summary>
		/// Sets current HP and MP to their maximums and the health state to Healthy on the given
		/// object.
		/// </summary>
		private void HealCharacter(GameData.CharacterInfo CI)
		{
			CI.CurHP = CI.MaxHP;
			CI.CurMP = CI.MaxMP;
			CI.Health = Health.Healthy;

			// The controls are refreshed only when the healed character is the one on screen.
			// Other characters change only in data.
			if (cmbCharacter.SelectedItem as GameData.CharacterInfo == CI)
				SetCharInfo();

			// Returns focus to the character list after a heal.
			cmbCharacter.Select();
		}

		/// <summary>
		/// Updates all the controls to correctly show the information for the currently selected player
		/// </summary>
		private void SetCharInfo()
		{
			// While this flag is set, every change handler skips writing back, so filling the
			// controls does not rewrite the character being shown.
			SettingData = true;
			// All fields below are read from this one object, and SettingData keeps the triggered
			// handlers from writing them back.
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;

			this.txtName.Text	= CI.Name;

			this.intLevel.Value = CI.Level;
			this.intExp.Value	= CI.Exp;
			
			this.intCurHP.Value	= CI.CurHP ;
			this.intMaxHP.Value	= CI.MaxHP;

			this.intCurMP.Value	= CI.CurMP;
			this.intMaxMP.Value	= CI.MaxMP;

			this.intATT.Value	= CI.ATT;
			this.intDEF.Value	= CI.DEF;
			this.intAGI.Value	= CI.AGI;
			this.intMOV.Value	= CI.MOV;

			this.txtHealth.Text = CI.Health.ToString();

			// Setting this raises cmbClass_SelectedIndexChanged, which returns early because
			// SettingData is set.
			this.cmbClass.SelectedIndex = CI.Class;

			for (int i = 0; i < 4; i++)
			{
				// The low 6 bits of a spell byte select the spell and the top 2 bits hold level
				// minus one. For example, 0x49 gives spell 9 at level 2. Any code past the list,
				// such as 0xFF (63), shows the last entry, "No Spell", and leaves the level box
				// untouched.
				if ((CI.Spells[i] % 64) >= SpellNames.Length)
					this.cmbSpells[i].SelectedIndex = (SpellNames.Length - 1);
				else
				{
					// This raises cmbSpells_SelectedIndexChanged, which enables the level box
					// before its SettingData check.
					this.cmbSpells[i].SelectedIndex = (CI.Spells[i] % 64);
					// The mask and shift give 0 to 3, and adding 1 gives the 1 to 4 range of the
					// level box. For example, 0xC5 gives 3 + 1 = 4.
					this.intSpells[i].Value = (1 + ((CI.Spells[i] & 0xC0) >> 6 & 0x03));
				}

				// The low 7 bits of an item byte select the item and bit 7 is the equipped flag.
				// For example, 0x9E is item 30, equipped. 0xFF (127) is past the list, so it shows
				// the last entry, "Empty", unequipped.
				if ((CI.Items[i] % 128) >= ItemNames.Length)
				{
					// Selecting "Empty" makes cmbItems_SelectedIndexChanged disable this row's
					// checkbox.
					this.cmbItems[i].SelectedIndex = (ItemNames.Length - 1);
					chkItems[i].Checked = false;
				}
				else
				{
					this.cmbItems[i].SelectedIndex = (CI.Items[i] % 128);
					chkItems[i].Checked = ((CI.Items[i] & 0x80) == 0x80);
				}
			}

			// Cleared only after every control is filled, so later user edits write back.
			SettingData = false;
		}

		/// <summary>
		/// The Slot entries start disabled and are enabled only for flagged slots, so this index
		/// always names a flagged slot.
		/// </summary>
		private void mnuSlot1_Click(object sender, System.EventArgs e)
		{
			CurrentSlot = 0;
			RefreshData();
		}

		private void mnuSlot2_Click(object sender, System.EventArgs e)
		{
			CurrentSlot = 1;
			RefreshData();
		}

		private void mnuSlot3_Click(object sender, System.EventArgs e)
		{
			CurrentSlot = 2;
			RefreshData();
		}

		private void mnuActionsHealAll_Click(object sender, System.EventArgs e)
		{
			// CurrentSlot is -1 only when no slot is active, and in that case the Actions menu is
			// disabled, so this index is in range.
			GameData.SlotInfo CurrentSlotInfo = GameData.Slots[CurrentSlot];

			// HealCharacter refreshes the controls only for the character on screen. The rest
			// change in data only.
			foreach (GameData.CharacterInfo CI in CurrentSlotInfo.Characters)
				HealCharacter(CI);
		}

		private void mnuActionsHealParty_Click(object sender, System.EventArgs e)
		{
			GameData.SlotInfo CurrentSlotInfo = GameData.Slots[CurrentSlot];

			// Party entries of 30 or above are skipped rather than used as an index into
			// Characters.
			foreach (byte i in CurrentSlotInfo.Party)
				if (i < 30)
					HealCharacter(CurrentSlotInfo.Characters[i]);
		}

		private void mnuActionsHealCurrent_Click(object sender, System.EventArgs e)
		{
			// Heals the shown character, so HealCharacter always refreshes the controls here.
			HealCharacter(cmbCharacter.SelectedItem as GameData.CharacterInfo);
		}

		private void intMoney_ValueChanged(object sender, System.EventArgs e)
		{
			// Unlike the character handlers, this one has no SettingData guard. It writes to
			// whichever slot CurrentSlot names.
			GameData.Slots[CurrentSlot].Money = this.intMoney.Value;
		}

		private void btnParty_Click(object sender, System.EventArgs e)
		{
			// The dialog gets the slot object itself, so its edits apply to GameData without
			// copying back. The using block disposes it.
			using (PartyCompositionEditorUI dlg = new PartyCompositionEditorUI(GameData.Slots[CurrentSlot]))
				dlg.ShowDialog();
		}

		private void cmbCharacter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Renaming removes the selected item for a moment, leaving nothing to show.
			if (cmbCharacter.SelectedItem == null) return;
			// Also runs when txtName_TextChanged restores the selection after reinserting the
			// renamed item.
			SetCharInfo();
		}

		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			if (SettingData) return;
			// txtName has MaxLength 10, which limits what can be assigned here.
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			CI.Name = txtName.Text;
			// The item is removed and reinserted at the same index so the list shows the new name.
			// Restoring the selection reloads the controls, with SettingData guarding against
			// re-entry.
			int Index = cmbCharacter.SelectedIndex;
			cmbCharacter.Items.RemoveAt(Index);
			cmbCharacter.Items.Insert(Index, CI);
			cmbCharacter.SelectedIndex = Index;
		}

		private void intCurHP_ValueChanged(object sender, System.EventArgs e)
		{
			if (SettingData) return;
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			// Both HP boxes are capped at 30000, which fits in a short.
			CI.CurHP = (short)intCurHP.Value;
		}

		private void intMaxHP_ValueChanged(object sender, System.EventArgs e)
		{
			if (SettingData) return;
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			CI.MaxHP = (short)intMaxHP.Value;
		}

		private void intCurMP_ValueChanged(object sender, System.EventArgs e)
		{
			if (SettingData) return;
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			CI.CurMP = (byte)intCurMP.Value;
		}

		private void intMaxMP_ValueChanged(object sender, System.EventArgs e)
		{
			if (SettingData) return;
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			CI.MaxMP = (byte)intMaxMP.Value;
		}

		private void intExp_ValueChanged(object sender, System.EventArgs e)
		{
			if (SettingData) return;
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			// The Exp box is capped at 99, and all other byte fields at 255, so these casts never
			// truncate.
			CI.Exp = (byte)intExp.Value;
		}

		private void intLevel_ValueChanged(object sender, System.EventArgs e)
		{
			if (SettingData) return;
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			CI.Level = (byte)intLevel.Value;
		}

		private void cmbClass_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (SettingData) return;
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			// The list is DropDownList, so the selected index is always a position in ClassNames
			// and fits a byte.
			CI.Class = (byte)cmbClass.SelectedIndex;
		}

		private void intATT_ValueChanged(object sender, System.EventArgs e)
		{
			if (SettingData) return;
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			CI.ATT = (byte)intATT.Value;
		}

		private void intDEF_ValueChanged(object sender, System.EventArgs e)
		{
			if (SettingData) return;
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			CI.DEF = (byte)intDEF.Value;
		}

		private void intAGI_ValueChanged(object sender, System.EventArgs e)
		{
			if (SettingData) return;
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			CI.AGI = (byte)intAGI.Value;
		}

		private void intMOV_ValueChanged(object sender, System.EventArgs e)
		{
			if (SettingData) return;
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			CI.MOV = (byte)intMOV.Value;
		}

		private void btnHealth_Click(object sender, System.EventArgs e)
		{
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			// The dialog is shown modally, so CI is only re-read after the user closes it.
			HealthEditorUI dlg = new HealthEditorUI(CI);
			dlg.ShowDialog();
			dlg.Dispose();

			// The dialog edits CI directly, so the text is re-read once it closes.
			this.txtHealth.Text = CI.Health.ToString();
		}

		private void cmbItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The Tag is a boxed byte set in the constructor. It gives the row shared by all four
			// item arrays.
			byte index = (byte)(sender as Control).Tag;

			// If the selected item is the last ("Empty"), then disable the "Equipped" checkbox
			bool Empty = (cmbItems[index].SelectedIndex == cmbItems[index].Items.Count - 1);
			// This runs even while SettingData is set, so loading a character also disables the
			// checkbox of each empty row.
			chkItems[index].Enabled = !Empty;

			if (SettingData) return;

			// For example, 0x9E with index 5 selected gives 0x80 | 5 = 0x85, still equipped.
			// Starting from 0xFF, the same choice gives 0x05.
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			// An empty slot is written as 0xFF. Otherwise the equipped bit is kept, unless the slot
			// was empty, and the new index fills the low 7 bits, which holds since indexes are at
			// most 63.
			if (Empty)
				CI.Items[index] = 0xFF;
			else
				CI.Items[index] = (byte)((CI.Items[index] == 0xFF ? 0 : CI.Items[index] & 0x80) | cmbItems[index].SelectedIndex);
		}

		private void cmbSpells_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			byte index = (byte)(sender as Control).Tag;

			// The last entry is "No Spell", at index 16.
			bool Empty = (cmbSpells[index].SelectedIndex == cmbSpells[index].Items.Count - 1);
			if (Empty)
			{
				intSpells[index].Enabled = false;
				// The level box is blanked because an empty spell has no level.
				intSpells[index].Text = "";
			}
			else
				intSpells[index].Enabled = true;

			if (SettingData) return;

			// For example, 0x49 (Blaze, level 2) with Freeze (index 10) selected gives 0x40 | 10 =
			// 0x4A, and level 2 is kept.
			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			// An empty spell is written as 0xFF. Otherwise the two level bits are kept, unless the
			// slot was empty and the spell starts at level 1, and only the spell index is replaced.
			if (Empty)
				CI.Spells[index] = 0xFF;
			else
				CI.Spells[index] = (byte)((CI.Spells[index] == 0xFF ? 0 : CI.Spells[index] & 0xC0) | cmbSpells[index].SelectedIndex);
		}

		/// <summary>
		/// For example, spell byte 0x09 with the level box set to 3 gives 0x09 | (2 &lt;&lt; 6) =
		/// 0x89.
		/// </summary>
		private void intSpells_ValueChanged(object sender, System.EventArgs e)
		{
			if (SettingData) return;
			byte index = (byte)(sender as Control).Tag;

			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			// The level box runs 1 to 4 and the top two bits hold level minus one; the spell
			// index in the low 6 bits is kept.
			CI.Spells[index] = (byte)((CI.Spells[index] & 0x3F) | ((intSpells[index].Value - 1) << 6));
		}

		/// <summary>
		/// For example, 0x1E becomes 0x9E when checked and returns to 0x1E when cleared. The box is
		/// disabled while the row shows "Empty".
		/// </summary>
		private void chkItems_CheckedChanged(object sender, System.EventArgs e)
		{
			if (SettingData) return;
			byte index = (byte)(sender as Control).Tag;

			GameData.CharacterInfo CI = cmbCharacter.SelectedItem as GameData.CharacterInfo;
			// Bit 7 is the equipped flag; the item index in the low 7 bits is kept.
			if (chkItems[index].Checked)
				CI.Items[index] |= 0x80;
			else
				CI.Items[index] &= 0x7F;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mnuMain = new System.Windows.Forms.MainMenu();
			this.mnuSlot = new System.Windows.Forms.MenuItem();
			this.mnuSlot1 = new System.Windows.Forms.MenuItem();
			this.mnuSlot2 = new System.Windows.Forms.MenuItem();
			this.mnuSlot3 = new System.Windows.Forms.MenuItem();
			this.mnuActions = new System.Windows.Forms.MenuItem();
			this.mnuActionsHeal = new System.Windows.Forms.MenuItem();
			this.mnuActionsHealAll = new System.Windows.Forms.MenuItem();
			this.mnuActionsHealParty = new System.Windows.Forms.MenuItem();
			this.mnuActionsHealCurrent = new System.Windows.Forms.MenuItem();
			this.grpCharacter = new System.Windows.Forms.GroupBox();
			this.btnHealth = new System.Windows.Forms.Button();
			this.txtHealth = new System.Windows.Forms.TextBox();
			this.lblHealth = new System.Windows.Forms.Label();
			this.intExp = new NorroTor.GenEdit.IntegerBox();
			this.intCurMP = new NorroTor.GenEdit.IntegerBox();
			this.intLevel = new NorroTor.GenEdit.IntegerBox();
			this.intMaxMP = new NorroTor.GenEdit.IntegerBox();
			this.intMaxHP = new NorroTor.GenEdit.IntegerBox();
			this.intCurHP = new NorroTor.GenEdit.IntegerBox();
			this.cmbCharacter = new System.Windows.Forms.ComboBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.cmbClass = new System.Windows.Forms.ComboBox();
			this.grpStats = new System.Windows.Forms.GroupBox();
			this.intMOV = new NorroTor.GenEdit.IntegerBox();
			this.intAGI = new NorroTor.GenEdit.IntegerBox();
			this.intDEF = new NorroTor.GenEdit.IntegerBox();
			this.intATT = new NorroTor.GenEdit.IntegerBox();
			this.lblAGI = new System.Windows.Forms.Label();
			this.lblMOV = new System.Windows.Forms.Label();
			this.lblDEF = new System.Windows.Forms.Label();
			this.lblATT = new System.Windows.Forms.Label();
			this.grpItems = new System.Windows.Forms.GroupBox();
			this.chkItem4 = new System.Windows.Forms.CheckBox();
			this.chkItem3 = new System.Windows.Forms.CheckBox();
			this.chkItem2 = new System.Windows.Forms.CheckBox();
			this.chkItem1 = new System.Windows.Forms.CheckBox();
			this.cmbItem4 = new System.Windows.Forms.ComboBox();
			this.cmbItem2 = new System.Windows.Forms.ComboBox();
			this.cmbItem3 = new System.Windows.Forms.ComboBox();
			this.cmbItem1 = new System.Windows.Forms.ComboBox();
			this.grpSpells = new System.Windows.Forms.GroupBox();
			this.intSpell4 = new NorroTor.GenEdit.IntegerBox();
			this.intSpell3 = new NorroTor.GenEdit.IntegerBox();
			this.intSpell2 = new NorroTor.GenEdit.IntegerBox();
			this.intSpell1 = new NorroTor.GenEdit.IntegerBox();
			this.cmbSpell4 = new System.Windows.Forms.ComboBox();
			this.cmbSpell2 = new System.Windows.Forms.ComboBox();
			this.cmbSpell3 = new System.Windows.Forms.ComboBox();
			this.cmbSpell1 = new System.Windows.Forms.ComboBox();
			this.lblSpell4 = new System.Windows.Forms.Label();
			this.lblSpell3 = new System.Windows.Forms.Label();
			this.lblSpell2 = new System.Windows.Forms.Label();
			this.lblSpell1 = new System.Windows.Forms.Label();
			this.lblMPSep = new System.Windows.Forms.Label();
			this.lblHPSep = new System.Windows.Forms.Label();
			this.lblExp = new System.Windows.Forms.Label();
			this.lblLevel = new System.Windows.Forms.Label();
			this.lblMP = new System.Windows.Forms.Label();
			this.lblHP = new System.Windows.Forms.Label();
			this.lblClass = new System.Windows.Forms.Label();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.intMoney = new NorroTor.GenEdit.IntegerBox();
			this.btnParty = new System.Windows.Forms.Button();
			this.txtChapter = new System.Windows.Forms.TextBox();
			this.lblChapter = new System.Windows.Forms.Label();
			this.lblMoney = new System.Windows.Forms.Label();
			this.grpCharacter.SuspendLayout();
			this.grpStats.SuspendLayout();
			this.grpItems.SuspendLayout();
			this.grpSpells.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// mnuMain
			// 
			this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuSlot,
																					this.mnuActions});
			// 
			// mnuSlot
			// 
			this.mnuSlot.Index = 0;
			this.mnuSlot.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuSlot1,
																					this.mnuSlot2,
																					this.mnuSlot3});
			this.mnuSlot.Text = "&Slot";
			// 
			// mnuSlot1
			// 
			this.mnuSlot1.Enabled = false;
			this.mnuSlot1.Index = 0;
			this.mnuSlot1.RadioCheck = true;
			this.mnuSlot1.Text = "Slot &1";
			this.mnuSlot1.Click += new System.EventHandler(this.mnuSlot1_Click);
			// 
			// mnuSlot2
			// 
			this.mnuSlot2.Enabled = false;
			this.mnuSlot2.Index = 1;
			this.mnuSlot2.RadioCheck = true;
			this.mnuSlot2.Text = "Slot &2";
			this.mnuSlot2.Click += new System.EventHandler(this.mnuSlot2_Click);
			// 
			// mnuSlot3
			// 
			this.mnuSlot3.Enabled = false;
			this.mnuSlot3.Index = 2;
			this.mnuSlot3.RadioCheck = true;
			this.mnuSlot3.Text = "Slot &3";
			this.mnuSlot3.Click += new System.EventHandler(this.mnuSlot3_Click);
			// 
			// mnuActions
			// 
			this.mnuActions.Index = 1;
			this.mnuActions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuActionsHeal});
			this.mnuActions.Text = "&Actions";
			// 
			// mnuActionsHeal
			// 
			this.mnuActionsHeal.Index = 0;
			this.mnuActionsHeal.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.mnuActionsHealAll,
																						   this.mnuActionsHealParty,
																						   this.mnuActionsHealCurrent});
			this.mnuActionsHeal.Text = "&Heal";
			// 
			// mnuActionsHealAll
			// 
			this.mnuActionsHealAll.Index = 0;
			this.mnuActionsHealAll.Text = "&All Characters";
			this.mnuActionsHealAll.Click += new System.EventHandler(this.mnuActionsHealAll_Click);
			// 
			// mnuActionsHealParty
			// 
			this.mnuActionsHealParty.Index = 1;
			this.mnuActionsHealParty.Text = "&Party";
			this.mnuActionsHealParty.Click += new System.EventHandler(this.mnuActionsHealParty_Click);
			// 
			// mnuActionsHealCurrent
			// 
			this.mnuActionsHealCurrent.Index = 2;
			this.mnuActionsHealCurrent.Text = "&Current Character";
			this.mnuActionsHealCurrent.Click += new System.EventHandler(this.mnuActionsHealCurrent_Click);
			// 
			// grpCharacter
			// 
			this.grpCharacter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.grpCharacter.Controls.Add(this.btnHealth);
			this.grpCharacter.Controls.Add(this.txtHealth);
			this.grpCharacter.Controls.Add(this.lblHealth);
			this.grpCharacter.Controls.Add(this.intExp);
			this.grpCharacter.Controls.Add(this.intCurMP);
			this.grpCharacter.Controls.Add(this.intLevel);
			this.grpCharacter.Controls.Add(this.intMaxMP);
			this.grpCharacter.Controls.Add(this.intMaxHP);
			this.grpCharacter.Controls.Add(this.intCurHP);
			this.grpCharacter.Controls.Add(this.cmbCharacter);
			this.grpCharacter.Controls.Add(this.txtName);
			this.grpCharacter.Controls.Add(this.cmbClass);
			this.grpCharacter.Controls.Add(this.grpStats);
			this.grpCharacter.Controls.Add(this.grpItems);
			this.grpCharacter.Controls.Add(this.grpSpells);
			this.grpCharacter.Controls.Add(this.lblMPSep);
			this.grpCharacter.Controls.Add(this.lblHPSep);
			this.grpCharacter.Controls.Add(this.lblExp);
			this.grpCharacter.Controls.Add(this.lblLevel);
			this.grpCharacter.Controls.Add(this.lblMP);
			this.grpCharacter.Controls.Add(this.lblHP);
			this.grpCharacter.Controls.Add(this.lblClass);
			this.grpCharacter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpCharacter.Location = new System.Drawing.Point(8, 33);
			this.grpCharacter.Name = "grpCharacter";
			this.grpCharacter.Size = new System.Drawing.Size(404, 275);
			this.grpCharacter.TabIndex = 0;
			this.grpCharacter.TabStop = false;
			this.grpCharacter.Text = "Character Information";
			// 
			// btnHealth
			// 
			this.btnHealth.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnHealth.Location = new System.Drawing.Point(340, 124);
			this.btnHealth.Name = "btnHealth";
			this.btnHealth.Size = new System.Drawing.Size(56, 20);
			this.btnHealth.TabIndex = 19;
			this.btnHealth.Text = "Adjust";
			this.btnHealth.Click += new System.EventHandler(this.btnHealth_Click);
			// 
			// txtHealth
			// 
			this.txtHealth.Location = new System.Drawing.Point(48, 124);
			this.txtHealth.Name = "txtHealth";
			this.txtHealth.ReadOnly = true;
			this.txtHealth.Size = new System.Drawing.Size(288, 20);
			this.txtHealth.TabIndex = 18;
			this.txtHealth.TabStop = false;
			this.txtHealth.Text = "";
			// 
			// lblHealth
			// 
			this.lblHealth.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblHealth.Location = new System.Drawing.Point(8, 128);
			this.lblHealth.Name = "lblHealth";
			this.lblHealth.Size = new System.Drawing.Size(40, 16);
			this.lblHealth.TabIndex = 17;
			this.lblHealth.Text = "Health:";
			// 
			// intExp
			// 
			this.intExp.Location = new System.Drawing.Point(160, 56);
			this.intExp.Maximum = 99;
			this.intExp.MaxLength = 2;
			this.intExp.Name = "intExp";
			this.intExp.Size = new System.Drawing.Size(32, 20);
			this.intExp.TabIndex = 11;
			this.intExp.Text = "";
			this.intExp.ValueChanged += new System.EventHandler(this.intExp_ValueChanged);
			// 
			// intCurMP
			// 
			this.intCurMP.Location = new System.Drawing.Point(320, 24);
			this.intCurMP.Maximum = 255;
			this.intCurMP.MaxLength = 3;
			this.intCurMP.Name = "intCurMP";
			this.intCurMP.Size = new System.Drawing.Size(32, 20);
			this.intCurMP.TabIndex = 6;
			this.intCurMP.Text = "";
			this.intCurMP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.intCurMP.ValueChanged += new System.EventHandler(this.intCurMP_ValueChanged);
			// 
			// intLevel
			// 
			this.intLevel.Location = new System.Drawing.Point(40, 88);
			this.intLevel.Maximum = 255;
			this.intLevel.MaxLength = 3;
			this.intLevel.Name = "intLevel";
			this.intLevel.Size = new System.Drawing.Size(32, 20);
			this.intLevel.TabIndex = 13;
			this.intLevel.Text = "";
			this.intLevel.ValueChanged += new System.EventHandler(this.intLevel_ValueChanged);
			// 
			// intMaxMP
			// 
			this.intMaxMP.Location = new System.Drawing.Point(360, 24);
			this.intMaxMP.Maximum = 255;
			this.intMaxMP.MaxLength = 3;
			this.intMaxMP.Name = "intMaxMP";
			this.intMaxMP.Size = new System.Drawing.Size(32, 20);
			this.intMaxMP.TabIndex = 8;
			this.intMaxMP.Text = "";
			this.intMaxMP.ValueChanged += new System.EventHandler(this.intMaxMP_ValueChanged);
			// 
			// intMaxHP
			// 
			this.intMaxHP.Location = new System.Drawing.Point(240, 24);
			this.intMaxHP.Maximum = 30000;
			this.intMaxHP.MaxLength = 5;
			this.intMaxHP.Name = "intMaxHP";
			this.intMaxHP.Size = new System.Drawing.Size(48, 20);
			this.intMaxHP.TabIndex = 4;
			this.intMaxHP.Text = "";
			this.intMaxHP.ValueChanged += new System.EventHandler(this.intMaxHP_ValueChanged);
			// 
			// intCurHP
			// 
			this.intCurHP.Location = new System.Drawing.Point(184, 24);
			this.intCurHP.Maximum = 30000;
			this.intCurHP.MaxLength = 5;
			this.intCurHP.Name = "intCurHP";
			this.intCurHP.Size = new System.Drawing.Size(48, 20);
			this.intCurHP.TabIndex = 2;
			this.intCurHP.Text = "";
			this.intCurHP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.intCurHP.ValueChanged += new System.EventHandler(this.intCurHP_ValueChanged);
			// 
			// cmbCharacter
			// 
			this.cmbCharacter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCharacter.Location = new System.Drawing.Point(8, 24);
			this.cmbCharacter.Name = "cmbCharacter";
			this.cmbCharacter.Size = new System.Drawing.Size(144, 21);
			this.cmbCharacter.TabIndex = 0;
			this.cmbCharacter.SelectedIndexChanged += new System.EventHandler(this.cmbCharacter_SelectedIndexChanged);
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(8, 56);
			this.txtName.MaxLength = 10;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(120, 20);
			this.txtName.TabIndex = 9;
			this.txtName.Text = "";
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// cmbClass
			// 
			this.cmbClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbClass.Location = new System.Drawing.Point(122, 88);
			this.cmbClass.Name = "cmbClass";
			this.cmbClass.Size = new System.Drawing.Size(72, 21);
			this.cmbClass.TabIndex = 15;
			this.cmbClass.SelectedIndexChanged += new System.EventHandler(this.cmbClass_SelectedIndexChanged);
			// 
			// grpStats
			// 
			this.grpStats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpStats.Controls.Add(this.intMOV);
			this.grpStats.Controls.Add(this.intAGI);
			this.grpStats.Controls.Add(this.intDEF);
			this.grpStats.Controls.Add(this.intATT);
			this.grpStats.Controls.Add(this.lblAGI);
			this.grpStats.Controls.Add(this.lblMOV);
			this.grpStats.Controls.Add(this.lblDEF);
			this.grpStats.Controls.Add(this.lblATT);
			this.grpStats.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpStats.Location = new System.Drawing.Point(204, 48);
			this.grpStats.Name = "grpStats";
			this.grpStats.Size = new System.Drawing.Size(192, 68);
			this.grpStats.TabIndex = 16;
			this.grpStats.TabStop = false;
			this.grpStats.Text = "Stats";
			// 
			// intMOV
			// 
			this.intMOV.Location = new System.Drawing.Point(152, 40);
			this.intMOV.Maximum = 255;
			this.intMOV.MaxLength = 3;
			this.intMOV.Name = "intMOV";
			this.intMOV.Size = new System.Drawing.Size(32, 20);
			this.intMOV.TabIndex = 7;
			this.intMOV.Text = "";
			this.intMOV.ValueChanged += new System.EventHandler(this.intMOV_ValueChanged);
			// 
			// intAGI
			// 
			this.intAGI.Location = new System.Drawing.Point(48, 40);
			this.intAGI.Maximum = 255;
			this.intAGI.MaxLength = 3;
			this.intAGI.Name = "intAGI";
			this.intAGI.Size = new System.Drawing.Size(32, 20);
			this.intAGI.TabIndex = 5;
			this.intAGI.Text = "";
			this.intAGI.ValueChanged += new System.EventHandler(this.intAGI_ValueChanged);
			// 
			// intDEF
			// 
			this.intDEF.Location = new System.Drawing.Point(152, 16);
			this.intDEF.Maximum = 255;
			this.intDEF.MaxLength = 3;
			this.intDEF.Name = "intDEF";
			this.intDEF.Size = new System.Drawing.Size(32, 20);
			this.intDEF.TabIndex = 3;
			this.intDEF.Text = "";
			this.intDEF.ValueChanged += new System.EventHandler(this.intDEF_ValueChanged);
			// 
			// intATT
			// 
			this.intATT.Location = new System.Drawing.Point(48, 16);
			this.intATT.Maximum = 255;
			this.intATT.MaxLength = 3;
			this.intATT.Name = "intATT";
			this.intATT.Size = new System.Drawing.Size(32, 20);
			this.intATT.TabIndex = 1;
			this.intATT.Text = "";
			this.intATT.ValueChanged += new System.EventHandler(this.intATT_ValueChanged);
			// 
			// lblAGI
			// 
			this.lblAGI.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblAGI.Location = new System.Drawing.Point(8, 44);
			this.lblAGI.Name = "lblAGI";
			this.lblAGI.Size = new System.Drawing.Size(32, 16);
			this.lblAGI.TabIndex = 4;
			this.lblAGI.Text = "Agility:";
			// 
			// lblMOV
			// 
			this.lblMOV.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMOV.Location = new System.Drawing.Point(96, 44);
			this.lblMOV.Name = "lblMOV";
			this.lblMOV.Size = new System.Drawing.Size(56, 16);
			this.lblMOV.TabIndex = 6;
			this.lblMOV.Text = "Movement:";
			// 
			// lblDEF
			// 
			this.lblDEF.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDEF.Location = new System.Drawing.Point(104, 20);
			this.lblDEF.Name = "lblDEF";
			this.lblDEF.Size = new System.Drawing.Size(48, 16);
			this.lblDEF.TabIndex = 2;
			this.lblDEF.Text = "Defense:";
			// 
			// lblATT
			// 
			this.lblATT.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblATT.Location = new System.Drawing.Point(8, 20);
			this.lblATT.Name = "lblATT";
			this.lblATT.Size = new System.Drawing.Size(40, 16);
			this.lblATT.TabIndex = 0;
			this.lblATT.Text = "Attack:";
			// 
			// grpItems
			// 
			this.grpItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.grpItems.Controls.Add(this.chkItem4);
			this.grpItems.Controls.Add(this.chkItem3);
			this.grpItems.Controls.Add(this.chkItem2);
			this.grpItems.Controls.Add(this.chkItem1);
			this.grpItems.Controls.Add(this.cmbItem4);
			this.grpItems.Controls.Add(this.cmbItem2);
			this.grpItems.Controls.Add(this.cmbItem3);
			this.grpItems.Controls.Add(this.cmbItem1);
			this.grpItems.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpItems.Location = new System.Drawing.Point(8, 147);
			this.grpItems.Name = "grpItems";
			this.grpItems.Size = new System.Drawing.Size(208, 120);
			this.grpItems.TabIndex = 20;
			this.grpItems.TabStop = false;
			this.grpItems.Text = "Items";
			// 
			// chkItem4
			// 
			this.chkItem4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkItem4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkItem4.Location = new System.Drawing.Point(132, 95);
			this.chkItem4.Name = "chkItem4";
			this.chkItem4.Size = new System.Drawing.Size(72, 16);
			this.chkItem4.TabIndex = 7;
			this.chkItem4.Text = "Equipped";
			this.chkItem4.CheckedChanged += new System.EventHandler(this.chkItems_CheckedChanged);
			// 
			// chkItem3
			// 
			this.chkItem3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkItem3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkItem3.Location = new System.Drawing.Point(132, 71);
			this.chkItem3.Name = "chkItem3";
			this.chkItem3.Size = new System.Drawing.Size(72, 16);
			this.chkItem3.TabIndex = 5;
			this.chkItem3.Text = "Equipped";
			this.chkItem3.CheckedChanged += new System.EventHandler(this.chkItems_CheckedChanged);
			// 
			// chkItem2
			// 
			this.chkItem2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkItem2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkItem2.Location = new System.Drawing.Point(132, 47);
			this.chkItem2.Name = "chkItem2";
			this.chkItem2.Size = new System.Drawing.Size(72, 16);
			this.chkItem2.TabIndex = 3;
			this.chkItem2.Text = "Equipped";
			this.chkItem2.CheckedChanged += new System.EventHandler(this.chkItems_CheckedChanged);
			// 
			// chkItem1
			// 
			this.chkItem1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkItem1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkItem1.Location = new System.Drawing.Point(132, 23);
			this.chkItem1.Name = "chkItem1";
			this.chkItem1.Size = new System.Drawing.Size(72, 16);
			this.chkItem1.TabIndex = 1;
			this.chkItem1.Text = "Equipped";
			this.chkItem1.CheckedChanged += new System.EventHandler(this.chkItems_CheckedChanged);
			// 
			// cmbItem4
			// 
			this.cmbItem4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbItem4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbItem4.Location = new System.Drawing.Point(8, 92);
			this.cmbItem4.Name = "cmbItem4";
			this.cmbItem4.Size = new System.Drawing.Size(116, 21);
			this.cmbItem4.TabIndex = 6;
			this.cmbItem4.SelectedIndexChanged += new System.EventHandler(this.cmbItems_SelectedIndexChanged);
			// 
			// cmbItem2
			// 
			this.cmbItem2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbItem2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbItem2.Location = new System.Drawing.Point(8, 44);
			this.cmbItem2.Name = "cmbItem2";
			this.cmbItem2.Size = new System.Drawing.Size(116, 21);
			this.cmbItem2.TabIndex = 2;
			this.cmbItem2.SelectedIndexChanged += new System.EventHandler(this.cmbItems_SelectedIndexChanged);
			// 
			// cmbItem3
			// 
			this.cmbItem3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbItem3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbItem3.Location = new System.Drawing.Point(8, 68);
			this.cmbItem3.Name = "cmbItem3";
			this.cmbItem3.Size = new System.Drawing.Size(116, 21);
			this.cmbItem3.TabIndex = 4;
			this.cmbItem3.SelectedIndexChanged += new System.EventHandler(this.cmbItems_SelectedIndexChanged);
			// 
			// cmbItem1
			// 
			this.cmbItem1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbItem1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbItem1.Location = new System.Drawing.Point(8, 20);
			this.cmbItem1.Name = "cmbItem1";
			this.cmbItem1.Size = new System.Drawing.Size(116, 21);
			this.cmbItem1.TabIndex = 0;
			this.cmbItem1.SelectedIndexChanged += new System.EventHandler(this.cmbItems_SelectedIndexChanged);
			// 
			// grpSpells
			// 
			this.grpSpells.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.grpSpells.Controls.Add(this.intSpell4);
			this.grpSpells.Controls.Add(this.intSpell3);
			this.grpSpells.Controls.Add(this.intSpell2);
			this.grpSpells.Controls.Add(this.intSpell1);
			this.grpSpells.Controls.Add(this.cmbSpell4);
			this.grpSpells.Controls.Add(this.cmbSpell2);
			this.grpSpells.Controls.Add(this.cmbSpell3);
			this.grpSpells.Controls.Add(this.cmbSpell1);
			this.grpSpells.Controls.Add(this.lblSpell4);
			this.grpSpells.Controls.Add(this.lblSpell3);
			this.grpSpells.Controls.Add(this.lblSpell2);
			this.grpSpells.Controls.Add(this.lblSpell1);
			this.grpSpells.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSpells.Location = new System.Drawing.Point(220, 147);
			this.grpSpells.Name = "grpSpells";
			this.grpSpells.Size = new System.Drawing.Size(176, 120);
			this.grpSpells.TabIndex = 21;
			this.grpSpells.TabStop = false;
			this.grpSpells.Text = "Spells";
			// 
			// intSpell4
			// 
			this.intSpell4.Location = new System.Drawing.Point(144, 92);
			this.intSpell4.Maximum = 4;
			this.intSpell4.MaxLength = 1;
			this.intSpell4.Minimum = 1;
			this.intSpell4.Name = "intSpell4";
			this.intSpell4.Size = new System.Drawing.Size(24, 20);
			this.intSpell4.TabIndex = 11;
			this.intSpell4.Text = "1";
			this.intSpell4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.intSpell4.Value = 1;
			this.intSpell4.ValueChanged += new System.EventHandler(this.intSpells_ValueChanged);
			// 
			// intSpell3
			// 
			this.intSpell3.Location = new System.Drawing.Point(144, 68);
			this.intSpell3.Maximum = 4;
			this.intSpell3.MaxLength = 1;
			this.intSpell3.Minimum = 1;
			this.intSpell3.Name = "intSpell3";
			this.intSpell3.Size = new System.Drawing.Size(24, 20);
			this.intSpell3.TabIndex = 8;
			this.intSpell3.Text = "1";
			this.intSpell3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.intSpell3.Value = 1;
			this.intSpell3.ValueChanged += new System.EventHandler(this.intSpells_ValueChanged);
			// 
			// intSpell2
			// 
			this.intSpell2.Location = new System.Drawing.Point(144, 44);
			this.intSpell2.Maximum = 4;
			this.intSpell2.MaxLength = 1;
			this.intSpell2.Minimum = 1;
			this.intSpell2.Name = "intSpell2";
			this.intSpell2.Size = new System.Drawing.Size(24, 20);
			this.intSpell2.TabIndex = 5;
			this.intSpell2.Text = "1";
			this.intSpell2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.intSpell2.Value = 1;
			this.intSpell2.ValueChanged += new System.EventHandler(this.intSpells_ValueChanged);
			// 
			// intSpell1
			// 
			this.intSpell1.Location = new System.Drawing.Point(144, 20);
			this.intSpell1.Maximum = 4;
			this.intSpell1.MaxLength = 1;
			this.intSpell1.Minimum = 1;
			this.intSpell1.Name = "intSpell1";
			this.intSpell1.Size = new System.Drawing.Size(24, 20);
			this.intSpell1.TabIndex = 2;
			this.intSpell1.Text = "1";
			this.intSpell1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.intSpell1.Value = 1;
			this.intSpell1.ValueChanged += new System.EventHandler(this.intSpells_ValueChanged);
			// 
			// cmbSpell4
			// 
			this.cmbSpell4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSpell4.Location = new System.Drawing.Point(8, 92);
			this.cmbSpell4.Name = "cmbSpell4";
			this.cmbSpell4.Size = new System.Drawing.Size(96, 21);
			this.cmbSpell4.TabIndex = 9;
			this.cmbSpell4.SelectedIndexChanged += new System.EventHandler(this.cmbSpells_SelectedIndexChanged);
			// 
			// cmbSpell2
			// 
			this.cmbSpell2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSpell2.Location = new System.Drawing.Point(8, 44);
			this.cmbSpell2.Name = "cmbSpell2";
			this.cmbSpell2.Size = new System.Drawing.Size(96, 21);
			this.cmbSpell2.TabIndex = 3;
			this.cmbSpell2.SelectedIndexChanged += new System.EventHandler(this.cmbSpells_SelectedIndexChanged);
			// 
			// cmbSpell3
			// 
			this.cmbSpell3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSpell3.Location = new System.Drawing.Point(8, 68);
			this.cmbSpell3.Name = "cmbSpell3";
			this.cmbSpell3.Size = new System.Drawing.Size(96, 21);
			this.cmbSpell3.TabIndex = 6;
			this.cmbSpell3.SelectedIndexChanged += new System.EventHandler(this.cmbSpells_SelectedIndexChanged);
			// 
			// cmbSpell1
			// 
			this.cmbSpell1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSpell1.Location = new System.Drawing.Point(8, 20);
			this.cmbSpell1.Name = "cmbSpell1";
			this.cmbSpell1.Size = new System.Drawing.Size(96, 21);
			this.cmbSpell1.TabIndex = 0;
			this.cmbSpell1.SelectedIndexChanged += new System.EventHandler(this.cmbSpells_SelectedIndexChanged);
			// 
			// lblSpell4
			// 
			this.lblSpell4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSpell4.Location = new System.Drawing.Point(112, 96);
			this.lblSpell4.Name = "lblSpell4";
			this.lblSpell4.Size = new System.Drawing.Size(24, 16);
			this.lblSpell4.TabIndex = 10;
			this.lblSpell4.Text = "level";
			// 
			// lblSpell3
			// 
			this.lblSpell3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSpell3.Location = new System.Drawing.Point(112, 72);
			this.lblSpell3.Name = "lblSpell3";
			this.lblSpell3.Size = new System.Drawing.Size(24, 16);
			this.lblSpell3.TabIndex = 7;
			this.lblSpell3.Text = "level";
			// 
			// lblSpell2
			// 
			this.lblSpell2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSpell2.Location = new System.Drawing.Point(112, 48);
			this.lblSpell2.Name = "lblSpell2";
			this.lblSpell2.Size = new System.Drawing.Size(24, 16);
			this.lblSpell2.TabIndex = 4;
			this.lblSpell2.Text = "level";
			// 
			// lblSpell1
			// 
			this.lblSpell1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSpell1.Location = new System.Drawing.Point(112, 24);
			this.lblSpell1.Name = "lblSpell1";
			this.lblSpell1.Size = new System.Drawing.Size(24, 16);
			this.lblSpell1.TabIndex = 1;
			this.lblSpell1.Text = "level";
			// 
			// lblMPSep
			// 
			this.lblMPSep.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMPSep.Location = new System.Drawing.Point(354, 28);
			this.lblMPSep.Name = "lblMPSep";
			this.lblMPSep.Size = new System.Drawing.Size(8, 16);
			this.lblMPSep.TabIndex = 7;
			this.lblMPSep.Text = "/";
			// 
			// lblHPSep
			// 
			this.lblHPSep.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblHPSep.Location = new System.Drawing.Point(234, 28);
			this.lblHPSep.Name = "lblHPSep";
			this.lblHPSep.Size = new System.Drawing.Size(8, 16);
			this.lblHPSep.TabIndex = 3;
			this.lblHPSep.Text = "/";
			// 
			// lblExp
			// 
			this.lblExp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblExp.Location = new System.Drawing.Point(136, 60);
			this.lblExp.Name = "lblExp";
			this.lblExp.Size = new System.Drawing.Size(24, 16);
			this.lblExp.TabIndex = 10;
			this.lblExp.Text = "Exp:";
			// 
			// lblLevel
			// 
			this.lblLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblLevel.Location = new System.Drawing.Point(8, 92);
			this.lblLevel.Name = "lblLevel";
			this.lblLevel.Size = new System.Drawing.Size(32, 16);
			this.lblLevel.TabIndex = 12;
			this.lblLevel.Text = "Level:";
			// 
			// lblMP
			// 
			this.lblMP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMP.Location = new System.Drawing.Point(296, 28);
			this.lblMP.Name = "lblMP";
			this.lblMP.Size = new System.Drawing.Size(24, 16);
			this.lblMP.TabIndex = 5;
			this.lblMP.Text = "MP:";
			// 
			// lblHP
			// 
			this.lblHP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblHP.Location = new System.Drawing.Point(160, 28);
			this.lblHP.Name = "lblHP";
			this.lblHP.Size = new System.Drawing.Size(24, 16);
			this.lblHP.TabIndex = 1;
			this.lblHP.Text = "HP:";
			// 
			// lblClass
			// 
			this.lblClass.Location = new System.Drawing.Point(84, 92);
			this.lblClass.Name = "lblClass";
			this.lblClass.Size = new System.Drawing.Size(40, 16);
			this.lblClass.TabIndex = 14;
			this.lblClass.Text = "Class:";
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.intMoney);
			this.pnlMain.Controls.Add(this.btnParty);
			this.pnlMain.Controls.Add(this.txtChapter);
			this.pnlMain.Controls.Add(this.lblChapter);
			this.pnlMain.Controls.Add(this.lblMoney);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(418, 32);
			this.pnlMain.TabIndex = 1;
			// 
			// intMoney
			// 
			this.intMoney.Location = new System.Drawing.Point(205, 8);
			this.intMoney.Maximum = 999999999;
			this.intMoney.MaxLength = 9;
			this.intMoney.Name = "intMoney";
			this.intMoney.Size = new System.Drawing.Size(91, 20);
			this.intMoney.TabIndex = 3;
			this.intMoney.Text = "";
			this.intMoney.ValueChanged += new System.EventHandler(this.intMoney_ValueChanged);
			// 
			// btnParty
			// 
			this.btnParty.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnParty.Location = new System.Drawing.Point(300, 8);
			this.btnParty.Name = "btnParty";
			this.btnParty.Size = new System.Drawing.Size(112, 20);
			this.btnParty.TabIndex = 4;
			this.btnParty.Text = "Party Composition";
			this.btnParty.Click += new System.EventHandler(this.btnParty_Click);
			// 
			// txtChapter
			// 
			this.txtChapter.Location = new System.Drawing.Point(88, 8);
			this.txtChapter.MaxLength = 7;
			this.txtChapter.Name = "txtChapter";
			this.txtChapter.ReadOnly = true;
			this.txtChapter.Size = new System.Drawing.Size(46, 20);
			this.txtChapter.TabIndex = 1;
			this.txtChapter.Text = "";
			this.txtChapter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblChapter
			// 
			this.lblChapter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblChapter.Location = new System.Drawing.Point(8, 12);
			this.lblChapter.Name = "lblChapter";
			this.lblChapter.Size = new System.Drawing.Size(80, 16);
			this.lblChapter.TabIndex = 0;
			this.lblChapter.Text = "Current Chapter:";
			// 
			// lblMoney
			// 
			this.lblMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMoney.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMoney.Location = new System.Drawing.Point(150, 12);
			this.lblMoney.Name = "lblMoney";
			this.lblMoney.Size = new System.Drawing.Size(56, 16);
			this.lblMoney.TabIndex = 2;
			this.lblMoney.Text = "Party Gold:";
			// 
			// EditorUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(418, 315);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.grpCharacter);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Menu = this.mnuMain;
			this.Name = "EditorUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "GenEdit - Shining Force I";
			this.grpCharacter.ResumeLayout(false);
			this.grpStats.ResumeLayout(false);
			this.grpItems.ResumeLayout(false);
			this.grpSpells.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
