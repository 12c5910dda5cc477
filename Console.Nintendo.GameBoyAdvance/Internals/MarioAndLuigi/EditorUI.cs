/*
 * Shows one save slot at a time from a Mario & Luigi GameData object and lets the coin count be
 * changed. The constructor enables a Slot menu entry for each non-null slot and selects the first
 * one. SetCurrentSlot then rebuilds the read-only summary text and fills the time, coin and
 * experience fields from that slot. The coin box's handler writes into whichever slot CurrentSlot
 * names, so a slot must be selected before any edit. Each time the form is shown, it plays an
 * embedded wave resource.
 */
using System.ComponentModel;
using System.Drawing;
using System;
using System.IO;
using System.Windows.Forms;
using NorroTor.Utilities;
using NorroTor.GenEdit;
using SD = System.Drawing;

namespace Console.Nintendo.GameBoyAdvance.Internals.MarioAndLuigi
{
   internal sealed class EditorUI : Form
   {
      #region Form Designer Stuff
      private System.Windows.Forms.RichTextBox rtfInfo;
      private System.Windows.Forms.MainMenu mnuMain;
      private System.Windows.Forms.MenuItem mnuSlot;
      private System.Windows.Forms.MenuItem mnuSlot1;
      private System.Windows.Forms.MenuItem mnuSlot2;
      private System.Windows.Forms.MenuItem mnuSlot3;
      private System.Windows.Forms.GroupBox grpMario;
      private System.Windows.Forms.GroupBox grpLuigi;
      private System.Windows.Forms.GroupBox grpSlot;
      private System.Windows.Forms.Label lblTimePlayed;
      private System.Windows.Forms.Label lblCoins;
      private System.Windows.Forms.TextBox txtTimePlayed;
      private NorroTor.GenEdit.IntegerBox intCoins;
      private System.Windows.Forms.Label lblMXP;
      private System.Windows.Forms.Label lblMXPInfo;
      private NorroTor.GenEdit.IntegerBox intMXP;
      private NorroTor.GenEdit.IntegerBox intLXP;
      private System.Windows.Forms.Label lblLXPInfo;
      private System.Windows.Forms.Label lblLXP;
      private System.Windows.Forms.PictureBox pictureBox1;
      private System.Windows.Forms.PictureBox pictureBox2;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if( components != null )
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
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditorUI));
         this.rtfInfo = new System.Windows.Forms.RichTextBox();
         this.mnuMain = new System.Windows.Forms.MainMenu();
         this.mnuSlot = new System.Windows.Forms.MenuItem();
         this.mnuSlot1 = new System.Windows.Forms.MenuItem();
         this.mnuSlot2 = new System.Windows.Forms.MenuItem();
         this.mnuSlot3 = new System.Windows.Forms.MenuItem();
         this.grpMario = new System.Windows.Forms.GroupBox();
         this.intMXP = new NorroTor.GenEdit.IntegerBox();
         this.lblMXPInfo = new System.Windows.Forms.Label();
         this.lblMXP = new System.Windows.Forms.Label();
         this.grpLuigi = new System.Windows.Forms.GroupBox();
         this.intLXP = new NorroTor.GenEdit.IntegerBox();
         this.lblLXPInfo = new System.Windows.Forms.Label();
         this.lblLXP = new System.Windows.Forms.Label();
         this.grpSlot = new System.Windows.Forms.GroupBox();
         this.intCoins = new NorroTor.GenEdit.IntegerBox();
         this.txtTimePlayed = new System.Windows.Forms.TextBox();
         this.lblCoins = new System.Windows.Forms.Label();
         this.lblTimePlayed = new System.Windows.Forms.Label();
         this.pictureBox1 = new System.Windows.Forms.PictureBox();
         this.pictureBox2 = new System.Windows.Forms.PictureBox();
         this.grpMario.SuspendLayout();
         this.grpLuigi.SuspendLayout();
         this.grpSlot.SuspendLayout();
         this.SuspendLayout();
         // 
         // rtfInfo
         // 
         this.rtfInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         this.rtfInfo.BackColor = System.Drawing.SystemColors.Control;
         this.rtfInfo.Font = new System.Drawing.Font("Lucida Console", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.rtfInfo.Location = new System.Drawing.Point(8, 232);
         this.rtfInfo.Name = "rtfInfo";
         this.rtfInfo.ReadOnly = true;
         this.rtfInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
         this.rtfInfo.Size = new System.Drawing.Size(492, 223);
         this.rtfInfo.TabIndex = 3;
         this.rtfInfo.Text = "";
         // 
         // mnuMain
         // 
         this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                this.mnuSlot});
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
         this.mnuSlot1.Index = 0;
         this.mnuSlot1.RadioCheck = true;
         this.mnuSlot1.Text = "Slot &1";
         this.mnuSlot1.Click += new System.EventHandler(this.mnuSlot1_Click);
         // 
         // mnuSlot2
         // 
         this.mnuSlot2.Index = 1;
         this.mnuSlot2.RadioCheck = true;
         this.mnuSlot2.Text = "Slot &2";
         this.mnuSlot2.Click += new System.EventHandler(this.mnuSlot2_Click);
         // 
         // mnuSlot3
         // 
         this.mnuSlot3.Index = 2;
         this.mnuSlot3.RadioCheck = true;
         this.mnuSlot3.Text = "Slot &3";
         this.mnuSlot3.Click += new System.EventHandler(this.mnuSlot3_Click);
         // 
         // grpMario
         // 
         this.grpMario.Controls.Add(this.pictureBox2);
         this.grpMario.Controls.Add(this.intMXP);
         this.grpMario.Controls.Add(this.lblMXPInfo);
         this.grpMario.Controls.Add(this.lblMXP);
         this.grpMario.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.grpMario.Location = new System.Drawing.Point(8, 56);
         this.grpMario.Name = "grpMario";
         this.grpMario.Size = new System.Drawing.Size(244, 168);
         this.grpMario.TabIndex = 1;
         this.grpMario.TabStop = false;
         this.grpMario.Text = "Mario";
         // 
         // intMXP
         // 
         this.intMXP.Location = new System.Drawing.Point(68, 16);
         this.intMXP.Maximum = 999999;
         this.intMXP.MaxLength = 6;
         this.intMXP.Name = "intMXP";
         this.intMXP.Size = new System.Drawing.Size(44, 20);
         this.intMXP.TabIndex = 5;
         this.intMXP.Text = "999999";
         this.intMXP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.intMXP.Value = 999999;
         // 
         // lblMXPInfo
         // 
         this.lblMXPInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.lblMXPInfo.Location = new System.Drawing.Point(116, 18);
         this.lblMXPInfo.Name = "lblMXPInfo";
         this.lblMXPInfo.Size = new System.Drawing.Size(116, 16);
         this.lblMXPInfo.TabIndex = 2;
         this.lblMXPInfo.Text = "(level: XX, next: XXXXX)";
         // 
         // lblMXP
         // 
         this.lblMXP.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.lblMXP.Location = new System.Drawing.Point(8, 18);
         this.lblMXP.Name = "lblMXP";
         this.lblMXP.Size = new System.Drawing.Size(60, 16);
         this.lblMXP.TabIndex = 1;
         this.lblMXP.Text = "Experience:";
         // 
         // grpLuigi
         // 
         this.grpLuigi.Controls.Add(this.pictureBox1);
         this.grpLuigi.Controls.Add(this.intLXP);
         this.grpLuigi.Controls.Add(this.lblLXPInfo);
         this.grpLuigi.Controls.Add(this.lblLXP);
         this.grpLuigi.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.grpLuigi.Location = new System.Drawing.Point(256, 56);
         this.grpLuigi.Name = "grpLuigi";
         this.grpLuigi.Size = new System.Drawing.Size(244, 168);
         this.grpLuigi.TabIndex = 2;
         this.grpLuigi.TabStop = false;
         this.grpLuigi.Text = "Luigi";
         // 
         // intLXP
         // 
         this.intLXP.Location = new System.Drawing.Point(68, 16);
         this.intLXP.Maximum = 999999;
         this.intLXP.MaxLength = 6;
         this.intLXP.Name = "intLXP";
         this.intLXP.Size = new System.Drawing.Size(44, 20);
         this.intLXP.TabIndex = 8;
         this.intLXP.Text = "999999";
         this.intLXP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.intLXP.Value = 999999;
         // 
         // lblLXPInfo
         // 
         this.lblLXPInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.lblLXPInfo.Location = new System.Drawing.Point(116, 18);
         this.lblLXPInfo.Name = "lblLXPInfo";
         this.lblLXPInfo.Size = new System.Drawing.Size(116, 16);
         this.lblLXPInfo.TabIndex = 7;
         this.lblLXPInfo.Text = "(level: XX, next: XXXXX)";
         // 
         // lblLXP
         // 
         this.lblLXP.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.lblLXP.Location = new System.Drawing.Point(8, 18);
         this.lblLXP.Name = "lblLXP";
         this.lblLXP.Size = new System.Drawing.Size(60, 16);
         this.lblLXP.TabIndex = 6;
         this.lblLXP.Text = "Experience:";
         // 
         // grpSlot
         // 
         this.grpSlot.Controls.Add(this.intCoins);
         this.grpSlot.Controls.Add(this.txtTimePlayed);
         this.grpSlot.Controls.Add(this.lblCoins);
         this.grpSlot.Controls.Add(this.lblTimePlayed);
         this.grpSlot.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.grpSlot.Location = new System.Drawing.Point(8, 8);
         this.grpSlot.Name = "grpSlot";
         this.grpSlot.Size = new System.Drawing.Size(492, 44);
         this.grpSlot.TabIndex = 0;
         this.grpSlot.TabStop = false;
         this.grpSlot.Text = "Slot Info";
         // 
         // intCoins
         // 
         this.intCoins.Location = new System.Drawing.Point(252, 16);
         this.intCoins.Maximum = 65535;
         this.intCoins.MaxLength = 5;
         this.intCoins.Name = "intCoins";
         this.intCoins.Size = new System.Drawing.Size(60, 20);
         this.intCoins.TabIndex = 3;
         this.intCoins.Text = "";
         this.intCoins.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.intCoins.ValueChanged += new System.EventHandler(this.intCoins_ValueChanged);
         // 
         // txtTimePlayed
         // 
         this.txtTimePlayed.Location = new System.Drawing.Point(80, 16);
         this.txtTimePlayed.Name = "txtTimePlayed";
         this.txtTimePlayed.ReadOnly = true;
         this.txtTimePlayed.Size = new System.Drawing.Size(72, 20);
         this.txtTimePlayed.TabIndex = 1;
         this.txtTimePlayed.Text = "";
         this.txtTimePlayed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // lblCoins
         // 
         this.lblCoins.Location = new System.Drawing.Point(160, 20);
         this.lblCoins.Name = "lblCoins";
         this.lblCoins.Size = new System.Drawing.Size(88, 16);
         this.lblCoins.TabIndex = 2;
         this.lblCoins.Text = "Coins Gathered:";
         // 
         // lblTimePlayed
         // 
         this.lblTimePlayed.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.lblTimePlayed.Location = new System.Drawing.Point(12, 20);
         this.lblTimePlayed.Name = "lblTimePlayed";
         this.lblTimePlayed.Size = new System.Drawing.Size(64, 16);
         this.lblTimePlayed.TabIndex = 0;
         this.lblTimePlayed.Text = "Time Played:";
         // 
         // pictureBox1
         // 
         this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
         this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
         this.pictureBox1.Location = new System.Drawing.Point(8, 40);
         this.pictureBox1.Name = "pictureBox1";
         this.pictureBox1.Size = new System.Drawing.Size(48, 120);
         this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         this.pictureBox1.TabIndex = 9;
         this.pictureBox1.TabStop = false;
         // 
         // pictureBox2
         // 
         this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
         this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
         this.pictureBox2.Location = new System.Drawing.Point(8, 64);
         this.pictureBox2.Name = "pictureBox2";
         this.pictureBox2.Size = new System.Drawing.Size(48, 96);
         this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         this.pictureBox2.TabIndex = 10;
         this.pictureBox2.TabStop = false;
         // 
         // EditorUI
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.BackColor = System.Drawing.SystemColors.Control;
         this.ClientSize = new System.Drawing.Size(508, 465);
         this.Controls.Add(this.grpSlot);
         this.Controls.Add(this.grpLuigi);
         this.Controls.Add(this.grpMario);
         this.Controls.Add(this.rtfInfo);
         this.Menu = this.mnuMain;
         this.Name = "EditorUI";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "GenEdit - Mario & Luigi";
         this.VisibleChanged += new System.EventHandler(this.EditorUI_VisibleChanged);
         this.grpMario.ResumeLayout(false);
         this.grpLuigi.ResumeLayout(false);
         this.grpSlot.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
      #endregion

      #region Fields

      // Required designer variable.
      private System.ComponentModel.Container components = null;
      /// <summary>
      /// Shared with the caller. The coin handler writes into the slot object chosen by
      /// CurrentSlot.
      /// </summary>
      GameData GameData;
      /// <summary>
      /// Index 0..2 into GameData.Slots. Only SetCurrentSlot assigns it.
      /// </summary>
      byte CurrentSlot;
      /// <summary>
      /// Lets the constructor and SetCurrentSlot loop over the three slot entries by index instead
      /// of naming each one.
      /// </summary>
      MenuItem[] SlotMenus;

      #endregion

      #region Methods

      public EditorUI( GameData GameData )
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         SlotMenus = new MenuItem[]{ mnuSlot1, mnuSlot2, mnuSlot3 };
         this.GameData = GameData;

         // 0xFF means no slot has been found yet. The loop keeps the first non-null slot, so slots
         // null, set, set give Slot = 1.
         byte Slot = 0xFF;

         for( byte i = 0; i < 3; i++ )
         {
            SlotMenus[i].Enabled = GameData.Slots[i] != null;
            if( Slot == 0xFF && GameData.Slots[i] != null ) Slot = i;
         }

         if( Slot != 0xFF )
         {
            SetCurrentSlot( Slot );
         }
         else
         {
            // With no slot loaded, CurrentSlot stays 0 and the summary stays empty. Disabling the
            // group also disables intCoins, which it contains, so its handler cannot reach a null
            // slot.
            grpSlot.Enabled = false;
         }

         Icon = Editor.Icon;
      }

      private void SetCurrentSlot( byte slot )
      {
         CurrentSlot = slot;
         // Works like a radio group: only the entry for the chosen slot is checked.
         for( byte i = 0; i < 3; i++ )
         {
            SlotMenus[i].Checked = slot == i;
         }

         GameData.SlotInfo SI = GameData.Slots[CurrentSlot];

         // Assigning rather than appending clears the previous slot's summary before the new one
         // is built.
         rtfInfo.Text = $"Game Slot {slot + 1}:\n\n";
         // TimePlayed is divided by 60 and the result is used as seconds. For example, 216000
         // gives 3600 seconds, shown as 01:00:00. The same value fills the text box on the next
         // line.
         rtfInfo.Text += $" Time Played: {new TimeSpan( 0, 0, 0, (int)( SI.TimePlayed / 60 ) )}\n";
         txtTimePlayed.Text = $"{new TimeSpan( 0, 0, 0, (int)( SI.TimePlayed / 60 ) )}";

         rtfInfo.Text += $" Coins: {SI.Coins}\n";
         intCoins.Value = SI.Coins;

         GameData.CharInfo MI = SI.Mario;
         rtfInfo.Text += $" Mario:\n";
         // The experience boxes have a Maximum of 999999, so a larger XP is clamped in the box.
         // The summary line below still prints the full value.
         if( MI.XP > 999999 )
         {
            intMXP.Value = 999999;
         }
         else
         {
            intMXP.Value = (int)MI.XP;
         }
         lblMXPInfo.Text = $"(level: {MI.Level}, next: {MI.Next})";
         rtfInfo.Text += $"  Level {MI.Level}, {MI.XP} XP ({MI.Next} TNL)\n";
         rtfInfo.Text += $"  HP: {MI.CurHP,3}/{MI.MaxHP,-3}\n";
         rtfInfo.Text += $"  BP: {MI.CurBP,3}/{MI.MaxBP,-3}\n";
         rtfInfo.Text += $"  Power   : {MI.Power,3}\n";
         rtfInfo.Text += $"  Defense : {MI.Defense,3}\n";
         rtfInfo.Text += $"  Speed   : {MI.Speed,3}\n";
         rtfInfo.Text += $"  Stache  : {MI.Stache,3}\n";

         GameData.CharInfo LI = SI.Luigi;
         rtfInfo.Text += $" Luigi:\n";
         if( LI.XP > 999999 )
         {
            intLXP.Value = 999999;
         }
         else
         {
            intLXP.Value = (int)LI.XP;
         }
         lblLXPInfo.Text = $"(level: {LI.Level}, next: {LI.Next})";
         rtfInfo.Text += $"  Level {LI.Level}, {LI.XP} XP ({LI.Next} TNL)\n";
         rtfInfo.Text += $"  HP: {LI.CurHP,3}/{LI.MaxHP,-3}\n";
         rtfInfo.Text += $"  BP: {LI.CurBP,3}/{LI.MaxBP,-3}\n";
         rtfInfo.Text += $"  Power   : {LI.Power,3}\n";
         rtfInfo.Text += $"  Defense : {LI.Defense,3}\n";
         rtfInfo.Text += $"  Speed   : {LI.Speed,3}\n";
         rtfInfo.Text += $"  Stache  : {LI.Stache,3}\n";

         // Each count goes through AddItemInfo, which may leave the item out of the summary.
         GameData.ItemCounts II = SI.Items;
         rtfInfo.Text += $" Items:\n";
         AddItemInfo( "Mushrooms", II.Mushrooms );
         AddItemInfo( "Super Mushrooms", II.SuperMushrooms );
         AddItemInfo( "Ultra Mushrooms", II.UltraMushrooms );
         AddItemInfo( "Max Mushrooms", II.MaxMushrooms );
         AddItemInfo( "Syrup", II.Syrup );
         AddItemInfo( "Super Syrup", II.SuperSyrup );
         AddItemInfo( "Ultra Syrup", II.UltraSyrup );
         AddItemInfo( "Max Syrup", II.MaxSyrup );
         AddItemInfo( "Nuts", II.Nuts );
         AddItemInfo( "Super Nuts", II.SuperNuts );
         AddItemInfo( "Ultra Nuts", II.UltraNuts );
         AddItemInfo( "Max Nuts", II.MaxNuts );
         AddItemInfo( "1-Up Mushrooms", II.OneUpMushrooms );
         AddItemInfo( "1-Up Supers", II.OneUpSupers );
         AddItemInfo( "Refreshing Herbs", II.RefreshingHerbs );
         AddItemInfo( "Green Peppers", II.GreenPeppers );
         AddItemInfo( "Red Peppers", II.RedPeppers );
         AddItemInfo( "Golden Mushrooms", II.GoldenMushrooms );

         GameData.BeanCounts BI = SI.Beans;
         rtfInfo.Text += $" Beans:\n";
         AddItemInfo( "Woo Bean", BI.Woo );
         AddItemInfo( "Hoo Bean", BI.Hoo );
         AddItemInfo( "Chuckle Bean", BI.Chuckle );
         AddItemInfo( "Hee Bean", BI.Hee );

         rtfInfo.Text += $"\n---------------------------------------\n\n";
      }

      private void AddItemInfo( string itemname, byte itemcount )
      {
         // A count of 255 leaves the item out entirely. Any other count, zero included, adds a
         // line with the name right-aligned to 20 characters.
         if( itemcount != 255 )
         {
            rtfInfo.Text += $"  {itemname,20} x {itemcount}\n";
         }
      }

      #region Event Handlers

      private void mnuSlot1_Click( object sender, System.EventArgs e )
      {
         SetCurrentSlot( 0 );
      }

      private void mnuSlot2_Click( object sender, System.EventArgs e )
      {
         SetCurrentSlot( 1 );
      }

      private void mnuSlot3_Click( object sender, System.EventArgs e )
      {
         SetCurrentSlot( 2 );
      }

      private void EditorUI_VisibleChanged( object sender, EventArgs e )
      {
         // Runs on every show, not only the first, so the sound plays again each time the form
         // reappears. SetOwner is called before PlayWave.
         if( Visible )
         {
            Audio.SetOwner( this );
            Stream Sound = this.GetType().Assembly.GetManifestResourceStream( "Console.Nintendo.GameBoyAdvance.Resources.Nintendo.wav" );
            Audio.PlayWave( Sound, true );
         }
      }

      #endregion

      private void intCoins_ValueChanged( object sender, System.EventArgs e )
      {
         // intCoins has a Maximum of 65535, the top of the ushort range that the cast on the next
         // line uses. The summary text is not rebuilt, so it shows the old count until a slot is
         // selected again.
         GameData.SlotInfo SI = GameData.Slots[CurrentSlot];
         SI.Coins = (ushort)intCoins.Value;
      }
      #endregion
   }
}
