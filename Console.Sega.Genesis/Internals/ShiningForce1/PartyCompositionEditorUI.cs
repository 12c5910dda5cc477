using System;
using System.ComponentModel;
using System.Windows.Forms;

using SlotInfo = Console.Sega.Genesis.Internals.ShiningForce1.GameData.SlotInfo;

namespace Console.Sega.Genesis.Internals.ShiningForce1
{
    /// <summary>
    /// Edits a slot's party in place: twelve places, each holding a character's index (0 to 29)
    /// or left empty.
    /// </summary>
    internal sealed class PartyCompositionEditorUI : Form
    {
        private GroupBox grpParty;
        private ComboBox[] cmbMembers;
        private Button btnOK;
        private SlotInfo Slot;

        /// <summary>
        /// An empty place is stored as 0xFF, as the other empty codes of the save are; Heal Party
        /// skips every value from 30 up.
        /// </summary>
        private const byte EmptyPlace = 0xFF;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpParty = new GroupBox();
            this.btnOK = new Button();
            this.cmbMembers = new ComboBox[12];
            this.grpParty.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpParty
            // 
            this.grpParty.Location = new System.Drawing.Point(8, 8);
            this.grpParty.Name = "grpParty";
            this.grpParty.Size = new System.Drawing.Size(280, 184);
            this.grpParty.TabIndex = 0;
            this.grpParty.TabStop = false;
            this.grpParty.Text = "Party";
            // 
            // cmbMembers: two columns of six
            // 
            for (int i = 0; i < 12; i++)
            {
                this.cmbMembers[i] = new ComboBox();
                this.cmbMembers[i].DropDownStyle = ComboBoxStyle.DropDownList;
                this.cmbMembers[i].Location = new System.Drawing.Point(8 + 136 * (i / 6), 20 + 26 * (i % 6));
                this.cmbMembers[i].Name = "cmbMember" + (i + 1);
                this.cmbMembers[i].Size = new System.Drawing.Size(128, 21);
                this.cmbMembers[i].TabIndex = i;
                this.grpParty.Controls.Add(this.cmbMembers[i]);
            }
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.FlatStyle = FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(216, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(72, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            // 
            // PartyCompositionEditorUI
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(296, 232);
            this.Controls.Add(this.grpParty);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "PartyCompositionEditorUI";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Party Composition";
            this.grpParty.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private Container components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="PartyCompositionEditorUI"/> class.
        /// </summary>
        /// <param name="Slot">The slot whose party is edited.</param>
        public PartyCompositionEditorUI(SlotInfo Slot)
        {
            this.InitializeComponent();
            this.Icon = NorroTor.GenEdit.Editor.Icon;
            this.Slot = Slot;

            // Each place lists the slot's characters, in index order, then the empty place.
            for (byte Place = 0; Place < 12; Place++)
            {
                ComboBox cmb = this.cmbMembers[Place];
                cmb.Items.AddRange(Slot.Characters);
                cmb.Items.Add("(Empty)");
                cmb.SelectedIndex = Math.Min((int)Slot.Party[Place], 30);
                cmb.Tag = Place;
                cmb.SelectedIndexChanged += new EventHandler(this.cmbMembers_SelectedIndexChanged);
            }
        }

        private void cmbMembers_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox objSender = sender as ComboBox;

            this.Slot.Party[(byte)objSender.Tag] =
                (objSender.SelectedIndex < 30) ? (byte)objSender.SelectedIndex : EmptyPlace;
        }
    }
}
