/*
 * Shows and edits the gold, hit points and six stats of each character in the save slots of a
 * GameData object, writing every change straight back into that object. The constructor enables
 * one slot menu item per non-null slot and clicks the first enabled one; the click handler marks
 * that item and calls ShowSlotInfo, which refills the character list and selects its first entry,
 * so the selection handler loads that character into the boxes. Each box's ValueChanged handler
 * then copies the edited value into the selected character, using CurrentSlot and CurrentChar as
 * the shared position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorroTor.GenEdit;

namespace Console.Sega.Genesis.Internals.WarriorsOfTheEternalSun
{
  internal sealed partial class EditorUI : Form
  {
    #region Data Members = INTERNAL
    private MainMenu    mnuMain;
    private MenuItem      mnuSlots;
    private MenuItem        mnuSlot1;
    private MenuItem        mnuSlot2;
    private MenuItem        mnuSlot3;
    private MenuItem        mnuSlot4;
    private GroupBox          grpPartyInfo;
    private Label               lblCharacter;
    private ComboBox            cmbCharacters;
    private Label               lblGold;
    private IntegerBox          intGold;
    private Label               lblCurHP;
    private Label               lblMaxHP;
    private IntegerBox          intSTR;
    private Label               lblSTR;
    private IntegerBox          intINT;
    private Label               lblINT;
    private IntegerBox          intWIS;
    private Label               lblWIS;
    private IntegerBox          intCON;
    private Label               lblCON;
    private IntegerBox          intDEX;
    private Label               lblDEX;
    private Label               lblCHR;
    private IntegerBox          intCHR;
    private IntegerBox          intMaxHP;
    private IntegerBox          intCurHP;
    #endregion
    /// <summary>
    /// Shared with the caller; edits land in this object, and this form does not save it.
    /// </summary>
    private GameData        GameData;
    private int             CurrentSlot = 0;
    /// <summary>
    /// Starts at -1 so the write-back handlers ignore any changes before a character is selected.
    /// </summary>
    private int             CurrentChar = -1;
    /// <summary>
    /// True while ShowSlotInfo fills the controls, so that values loaded from the data are not
    /// written back.
    /// </summary>
    private bool            SettingData = false;

    protected override void Dispose(bool disposing)
    {
      if(disposing)
        if(null != components)
          components.Dispose();
      
      base.Dispose(disposing);
    }

    // Required designer variable.
    System.ComponentModel.Container components = null;

    /// <summary>
    /// Load
    /// </summary>
    public EditorUI(GameData GameData)
    {
      InitializeComponent();

      Icon                 = NorroTor.GenEdit.Editor.Icon;
      this.GameData         = GameData;

      #region Slots
      // Menu item Index 0 to 3 doubles as the slot number, so Slots needs at least four entries; a
      // null entry leaves that slot unselectable.
      foreach(MenuItem Item in mnuSlots.MenuItems)
        Item.Enabled = (null != GameData.Slots[Item.Index]);

      // Select first available
      foreach(MenuItem Item in mnuSlots.MenuItems)
        if(Item.Enabled)
        {
          // Runs mnuSlotX_Click as if the user had chosen the slot. If every slot is null, nothing
          // is clicked and the boxes stay as the designer set them.
          Item.PerformClick();
          break;
        }
      #endregion
    }

    private void mnuSlotX_Click(object sender, EventArgs e)
    {
      MenuItem Selected = sender as MenuItem;

      // Leaves exactly one slot checked, matching the radio-style items.
      foreach(MenuItem Item in mnuSlots.MenuItems)
        Item.Checked = Item.Equals(Selected);

      ShowSlotInfo(Selected.Index);
    }

    private void ShowSlotInfo(int Slot)
    {
      CurrentSlot           = Slot;
      SettingData          = true;

      cmbCharacters.Items.Clear();
      // Resetting to -1 makes the selection handler clear every box, so no values from the old
      // slot remain on display.
      cmbCharacters.SelectedIndex = -1;
      foreach(GameData.CharacterInfo Info in GameData.Slots[Slot].Characters)
        cmbCharacters.Items.Add(Info.Name);

      // Raises SelectedIndexChanged, which loads the first character while SettingData is still
      // true.
      cmbCharacters.SelectedIndex = 0;
      SettingData                   = false;
    }

    private void cmbCharacters_SelectedIndexChanged(object sender, EventArgs e)
    {
      CurrentChar = cmbCharacters.SelectedIndex;

      // A negative index (-1) means no character is selected, so the boxes are emptied rather than
      // filled.
      if(0 > CurrentChar)
      {
        intGold.Clear();
        intCurHP.Clear();
        intMaxHP.Clear();
        intSTR.Clear();
        intINT.Clear();
        intWIS.Clear();
        intDEX.Clear();
        intCON.Clear();
        intCHR.Clear();

        return;
      }

      // Any ValueChanged raised by these assignments writes the same values back, or is skipped
      // while SettingData is set.
      var C           = GameData.Slots[CurrentSlot].Characters[CurrentChar];
      intGold.Value   = C.Gold;
      intCurHP.Value  = C.CurHP;
      intMaxHP.Value  = C.MaxHP;
      intSTR.Value    = C.STR;
      intINT.Value    = C.INT;
      intWIS.Value    = C.WIS;
      intDEX.Value    = C.DEX;
      intCON.Value    = C.CON;
      intCHR.Value    = C.CHR;
    }

    private void intGold_ValueChanged(object sender, EventArgs e)
    {
      if(SettingData || 0 > CurrentSlot || 0 > CurrentChar)
        return;

      // The box caps Gold at 65535, so the ushort cast keeps the value unchanged; for example,
      // 65535 stays 65535.
      GameData.Slots[CurrentSlot].Characters[CurrentChar].Gold = (ushort)intGold.Value;
    }

    private void intCurHP_ValueChanged(object sender, EventArgs e)
    {
      if(SettingData || 0 > CurrentSlot || 0 > CurrentChar)
        return;

      // The HP and stat boxes cap input at 255, so each byte cast in these handlers keeps the
      // entered value; for example, 200 is stored as 200.
      GameData.Slots[CurrentSlot].Characters[CurrentChar].CurHP = (byte)intCurHP.Value;
    }

    private void intMaxHP_ValueChanged(object sender, EventArgs e)
    {
      if(SettingData || 0 > CurrentSlot || 0 > CurrentChar)
        return;

      GameData.Slots[CurrentSlot].Characters[CurrentChar].MaxHP = (byte)intMaxHP.Value;
    }

    private void intSTR_ValueChanged(object sender, EventArgs e)
    {
      if(SettingData || 0 > CurrentSlot || 0 > CurrentChar)
        return;

      GameData.Slots[CurrentSlot].Characters[CurrentChar].STR = (byte)intSTR.Value;
    }

    private void intINT_ValueChanged(object sender, EventArgs e)
    {
      if(SettingData || 0 > CurrentSlot || 0 > CurrentChar)
        return;

      GameData.Slots[CurrentSlot].Characters[CurrentChar].INT = (byte)intINT.Value;
    }

    private void intWIS_ValueChanged(object sender, EventArgs e)
    {
      if(SettingData || 0 > CurrentSlot || 0 > CurrentChar)
        return;

      GameData.Slots[CurrentSlot].Characters[CurrentChar].WIS = (byte)intWIS.Value;
    }

    private void intDEX_ValueChanged(object sender, EventArgs e)
    {
      if(SettingData || 0 > CurrentSlot || 0 > CurrentChar)
        return;

      GameData.Slots[CurrentSlot].Characters[CurrentChar].DEX = (byte)intDEX.Value;
    }

    private void intCON_ValueChanged(object sender, EventArgs e)
    {
      if(SettingData || 0 > CurrentSlot || 0 > CurrentChar)
        return;

      GameData.Slots[CurrentSlot].Characters[CurrentChar].CON = (byte)intCON.Value;
    }

    private void intCHR_ValueChanged(object sender, EventArgs e)
    {
      if(SettingData || 0 > CurrentSlot || 0 > CurrentChar)
        return;

      GameData.Slots[CurrentSlot].Characters[CurrentChar].CHR = (byte)intCHR.Value;
    }
  }
}
