using System;
using System.Windows.Forms;
using NorroTor.GenEdit;

namespace Console.Sega.Genesis.Internals.WarriorsOfTheEternalSun
{
  sealed partial class EditorUI
  {
    #region Form Designer Code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      #region Init
      mnuMain         = new MainMenu();
      mnuSlots        = new MenuItem();
      mnuSlot1        = new MenuItem();
      mnuSlot2        = new MenuItem();
      mnuSlot3        = new MenuItem();
      mnuSlot4        = new MenuItem();
      grpPartyInfo    = new GroupBox();
      lblCharacter    = new Label();
      cmbCharacters   = new ComboBox();
      lblGold         = new Label();
      intGold         = new IntegerBox();
      lblCurHP        = new Label();
      lblMaxHP        = new Label();
      intSTR          = new IntegerBox();
      lblSTR          = new Label();
      intINT          = new IntegerBox();
      lblINT          = new Label();
      intWIS          = new IntegerBox();
      lblWIS          = new Label();
      intCON          = new IntegerBox();
      lblCON          = new Label();
      intDEX          = new IntegerBox();
      lblDEX          = new Label();
      lblCHR          = new Label();
      intCHR          = new IntegerBox();
      intMaxHP        = new IntegerBox();
      intCurHP        = new IntegerBox();
      grpPartyInfo.SuspendLayout();
      SuspendLayout();
      #endregion
      mnuMain.MenuItems.AddRange(new MenuItem[] { mnuSlots});

      mnuSlots.Index = 0;
      mnuSlots.MenuItems.AddRange(new MenuItem[] {
        this.mnuSlot1,this.mnuSlot2,this.mnuSlot3,this.mnuSlot4});
      mnuSlots.Text = "&Slot";

      mnuSlot1.Index = 0;
      mnuSlot1.RadioCheck = true;
      mnuSlot1.Text = "Slot &1";
      mnuSlot1.Click += new EventHandler(mnuSlotX_Click);

      mnuSlot2.Index = 1;
      mnuSlot2.RadioCheck = true;
      mnuSlot2.Text = "Slot &2";
      mnuSlot2.Click += new EventHandler(mnuSlotX_Click);

      mnuSlot3.Index = 2;
      mnuSlot3.RadioCheck = true;
      mnuSlot3.Text = "Slot &3";
      mnuSlot3.Click += new EventHandler(mnuSlotX_Click);

      mnuSlot4.Index = 3;
      mnuSlot4.RadioCheck = true;
      mnuSlot4.Text = "Slot &4";
      mnuSlot4.Click += new EventHandler(mnuSlotX_Click);

      grpPartyInfo.Anchor = (AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
      grpPartyInfo.Controls.Add(this.intCurHP);
      grpPartyInfo.Controls.Add(this.intMaxHP);
      grpPartyInfo.Controls.Add(this.intCHR);
      grpPartyInfo.Controls.Add(this.lblCHR);
      grpPartyInfo.Controls.Add(this.intCON);
      grpPartyInfo.Controls.Add(this.lblCON);
      grpPartyInfo.Controls.Add(this.intDEX);
      grpPartyInfo.Controls.Add(this.lblDEX);
      grpPartyInfo.Controls.Add(this.intWIS);
      grpPartyInfo.Controls.Add(this.lblWIS);
      grpPartyInfo.Controls.Add(this.intINT);
      grpPartyInfo.Controls.Add(this.lblINT);
      grpPartyInfo.Controls.Add(this.intSTR);
      grpPartyInfo.Controls.Add(this.lblSTR);
      grpPartyInfo.Controls.Add(this.lblMaxHP);
      grpPartyInfo.Controls.Add(this.lblCurHP);
      grpPartyInfo.Controls.Add(this.intGold);
      grpPartyInfo.Controls.Add(this.lblGold);
      grpPartyInfo.Controls.Add(this.cmbCharacters);
      grpPartyInfo.Controls.Add(this.lblCharacter);
      grpPartyInfo.FlatStyle = FlatStyle.System;
      grpPartyInfo.Location = new System.Drawing.Point(4, 4);
      grpPartyInfo.Name = "grpPartyInfo";
      grpPartyInfo.Size = new System.Drawing.Size(206, 124);
      grpPartyInfo.TabIndex = 0;
      grpPartyInfo.TabStop = false;
      grpPartyInfo.Text = "Party Info";

      intCurHP.Location = new System.Drawing.Point(136, 48);
      intCurHP.Maximum = ((byte)(255));
      intCurHP.MaxLength = 3;
      intCurHP.Name = "intCurHP";
      intCurHP.Size = new System.Drawing.Size(28, 20);
      intCurHP.TabIndex = 2;
      intCurHP.Text = "0";
      intCurHP.TextAlign = HorizontalAlignment.Right;
      intCurHP.ValueChanged += new EventHandler(intCurHP_ValueChanged);

      intMaxHP.Location = new System.Drawing.Point(172, 48);
      intMaxHP.Maximum = ((byte)(255));
      intMaxHP.MaxLength = 3;
      intMaxHP.Name = "intMaxHP";
      intMaxHP.Size = new System.Drawing.Size(28, 20);
      intMaxHP.TabIndex = 3;
      intMaxHP.Text = "0";
      intMaxHP.TextAlign = HorizontalAlignment.Right;
      intMaxHP.ValueChanged += new EventHandler(intMaxHP_ValueChanged);

      intCHR.Location = new System.Drawing.Point(172, 96);
      intCHR.Maximum = ((byte)(255));
      intCHR.MaxLength = 3;
      intCHR.Name = "intCHR";
      intCHR.Size = new System.Drawing.Size(28, 20);
      intCHR.TabIndex = 9;
      intCHR.Text = "0";
      intCHR.TextAlign = HorizontalAlignment.Right;
      intCHR.ValueChanged += new EventHandler(intCHR_ValueChanged);

      lblCHR.Location = new System.Drawing.Point(140, 100);
      lblCHR.Name = "lblCHR";
      lblCHR.Size = new System.Drawing.Size(32, 12);
      lblCHR.TabIndex = 0;
      lblCHR.Text = "CHR:";

      intCON.Location = new System.Drawing.Point(104, 96);
      intCON.Maximum = ((byte)(255));
      intCON.MaxLength = 3;
      intCON.Name = "intCON";
      intCON.Size = new System.Drawing.Size(28, 20);
      intCON.TabIndex = 8;
      intCON.Text = "0";
      intCON.TextAlign = HorizontalAlignment.Right;
      intCON.ValueChanged += new EventHandler(intCON_ValueChanged);

      lblCON.Location = new System.Drawing.Point(72, 100);
      lblCON.Name = "lblCON";
      lblCON.Size = new System.Drawing.Size(32, 12);
      lblCON.TabIndex = 0;
      lblCON.Text = "CON:";

      intDEX.Location = new System.Drawing.Point(36, 96);
      intDEX.Maximum = ((byte)(255));
      intDEX.MaxLength = 3;
      intDEX.Name = "intDEX";
      intDEX.Size = new System.Drawing.Size(28, 20);
      intDEX.TabIndex = 7;
      intDEX.Text = "0";
      intDEX.TextAlign = HorizontalAlignment.Right;
      intDEX.ValueChanged += new EventHandler(intDEX_ValueChanged);

      lblDEX.Location = new System.Drawing.Point(4, 100);
      lblDEX.Name = "lblDEX";
      lblDEX.Size = new System.Drawing.Size(32, 12);
      lblDEX.TabIndex = 0;
      lblDEX.Text = "DEX:";

      intWIS.Location = new System.Drawing.Point(172, 72);
      intWIS.Maximum = ((byte)(255));
      intWIS.MaxLength = 3;
      intWIS.Name = "intWIS";
      intWIS.Size = new System.Drawing.Size(28, 20);
      intWIS.TabIndex = 6;
      intWIS.Text = "0";
      intWIS.TextAlign = HorizontalAlignment.Right;
      intWIS.ValueChanged += new EventHandler(intWIS_ValueChanged);

      lblWIS.Location = new System.Drawing.Point(140, 76);
      lblWIS.Name = "lblWIS";
      lblWIS.Size = new System.Drawing.Size(32, 12);
      lblWIS.TabIndex = 0;
      lblWIS.Text = "WIS:";

      intINT.Location = new System.Drawing.Point(104, 72);
      intINT.Maximum = ((byte)(255));
      intINT.MaxLength = 3;
      intINT.Name = "intINT";
      intINT.Size = new System.Drawing.Size(28, 20);
      intINT.TabIndex = 5;
      intINT.Text = "0";
      intINT.TextAlign = HorizontalAlignment.Right;
      intINT.ValueChanged += new EventHandler(intINT_ValueChanged);

      lblINT.Location = new System.Drawing.Point(72, 76);
      lblINT.Name = "lblINT";
      lblINT.Size = new System.Drawing.Size(32, 12);
      lblINT.TabIndex = 0;
      lblINT.Text = "INT:";

      intSTR.Location = new System.Drawing.Point(36, 72);
      intSTR.Maximum = ((byte)(255));
      intSTR.MaxLength = 3;
      intSTR.Name = "intSTR";
      intSTR.Size = new System.Drawing.Size(28, 20);
      intSTR.TabIndex = 4;
      intSTR.Text = "0";
      intSTR.TextAlign = HorizontalAlignment.Right;
      intSTR.ValueChanged += new EventHandler(intSTR_ValueChanged);

      lblSTR.Location = new System.Drawing.Point(4, 76);
      lblSTR.Name = "lblSTR";
      lblSTR.Size = new System.Drawing.Size(32, 12);
      lblSTR.TabIndex = 0;
      lblSTR.Text = "STR:";

      lblMaxHP.FlatStyle = FlatStyle.System;
      lblMaxHP.Location = new System.Drawing.Point(165, 52);
      lblMaxHP.Name = "lblMaxHP";
      lblMaxHP.Size = new System.Drawing.Size(8, 16);
      lblMaxHP.TabIndex = 0;
      lblMaxHP.Text = "/";

      lblCurHP.FlatStyle = FlatStyle.System;
      lblCurHP.Location = new System.Drawing.Point(116, 52);
      lblCurHP.Name = "lblCurHP";
      lblCurHP.Size = new System.Drawing.Size(20, 16);
      lblCurHP.TabIndex = 0;
      lblCurHP.Text = "HP:";

      intGold.Location = new System.Drawing.Point(36, 48);
      intGold.Maximum = ((ushort)(65535));
      intGold.MaxLength = 5;
      intGold.Name = "intGold";
      intGold.Size = new System.Drawing.Size(64, 20);
      intGold.TabIndex = 2;
      intGold.Text = "0";
      intGold.TextAlign = HorizontalAlignment.Right;
      intGold.ValueChanged += new EventHandler(intGold_ValueChanged);

      lblGold.Location = new System.Drawing.Point(4, 52);
      lblGold.Name = "lblGold";
      lblGold.Size = new System.Drawing.Size(32, 12);
      lblGold.TabIndex = 0;
      lblGold.Text = "Gold:";

      cmbCharacters.DropDownStyle = ComboBoxStyle.DropDownList;
      cmbCharacters.Location = new System.Drawing.Point(64, 20);
      cmbCharacters.MaxDropDownItems = 4;
      cmbCharacters.MaxLength = 15;
      cmbCharacters.Name = "cmbCharacters";
      cmbCharacters.Size = new System.Drawing.Size(136, 21);
      cmbCharacters.TabIndex = 1;
      cmbCharacters.SelectedIndexChanged += new EventHandler(cmbCharacters_SelectedIndexChanged);

      lblCharacter.FlatStyle = FlatStyle.System;
      lblCharacter.Location = new System.Drawing.Point(8, 24);
      lblCharacter.Name = "lblCharacter";
      lblCharacter.Size = new System.Drawing.Size(56, 12);
      lblCharacter.TabIndex = 0;
      lblCharacter.Text = "Character:";

      #region Form
      AutoScaleBaseSize  = new System.Drawing.Size(5, 13);
      BackColor          = System.Drawing.SystemColors.Control;
      ClientSize         = new System.Drawing.Size(214, 131);
      Controls.Add(grpPartyInfo);
      FormBorderStyle    = FormBorderStyle.FixedSingle;
      Menu               = mnuMain;
      Name               = "EditorUI";
      StartPosition      = FormStartPosition.CenterParent;
      Text               = "GenEdit - D & D - Warriors Of The Eternal Sun";
      #endregion

      grpPartyInfo.ResumeLayout(false);
      ResumeLayout(false);
    }
    #endregion
  }
}
