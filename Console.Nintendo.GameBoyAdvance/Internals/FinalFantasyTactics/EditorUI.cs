/*
 * Builds a read-only text report of a parsed save inside the EditorUI constructor. For each slot
 * it writes a numbered header, then either a "No data" line or the player, the clan summary, the
 * members' stats and equipment, the party equipment and items, and any opponents, and ends with a
 * separator line. Item codes are turned into names through GameData.ItemName.
 */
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
		#region Variables
		private System.ComponentModel.Container components = null;		// dialog components
		#endregion

		#region Constructors
		public EditorUI(GameData GameData)
		{
			this.InitializeComponent();
			this.Icon = NorroTor.GenEdit.Editor.Icon;

			// Display some information
			rtfInfo.Text = "";
			// Every slot, null ones included, gets a numbered header (index 0 shows as "Game Slot
			// 1") and a separator.
			for(int i = 0; i < GameData.Slots.Length; i++)
			{
				rtfInfo.Text += String.Format("Game Slot {0}:\n\n", (i + 1));
				if(GameData.Slots[i] != null)	// occupied?
				{
					var C = GameData.Slots[i];
					rtfInfo.Text += String.Format(" Player: {0}\n", C.PlayerName);
					rtfInfo.Text += String.Format(" Clan: {0}, Level {1}, {3} Gil, Completed {2} missions\n",
						C.ClanName, C.ClanLevel, C.ClanMissions, C.ClanFunds);
					rtfInfo.Text += String.Format(" Members:\n");
				
					int MemNr = 0;
					foreach(var M in C.ClanMembers)
					{
						// The member list stops at the first null entry, so later entries are not
						// shown.
						if(M == null) { break; }

						// MemNr is incremented before formatting, so numbering starts at 1; {0,2}
						// right-aligns it to two characters.
						rtfInfo.Text += String.Format(" [{0,2}] Level {1}, {2} XP, {3} JP\n",
							++MemNr, M.Level, M.XP, M.JP);
						rtfInfo.Text += String.Format("      HP: {0,3}/{1,-3}  MP: {2,3}/{3,-3}\n",
							M.HP, M.HPMax, M.MP, M.MPMax);
						rtfInfo.Text += String.Format("      Weapon: {0} Attack, {1} Defense\n", M.WAtt, M.WDef);
						rtfInfo.Text += String.Format("      Magic: {0} Attack, {1} Defense\n", M.MAtt, M.MDef);
						// Equipment is read at indices 0 to 4: the first entry carries the
						// "Items:" label and the other four are indented under it.
						rtfInfo.Text += String.Format("      Items: {0}\n", GameData.ItemName(M.Equipment[0]));
						for(byte j = 1; j < 5; j++)
						{
							rtfInfo.Text += String.Format("             {0}\n", GameData.ItemName(M.Equipment[j]));
						}
					}

					#region Display party equipment...
					rtfInfo.Text += "\nParty Equipment:\n\n";
					// The array index is one below the item code: index 0 shows ItemName(1) and
					// index 360 shows ItemName(361). Null entries are skipped, and each listed
					// entry shows Owned/InUse counts.
					for(short j = 0; j < 361; j++)
					{
						if(C.Equipment[j] != null)
						{
							rtfInfo.Text += String.Format("  - {0,-20} {1,3}/{2,-3}\n",
								GameData.ItemName((short) (j + 1)), C.Equipment[j].Owned, C.Equipment[j].InUse);
						}
					}
					#endregion

					#region Display party items...
					rtfInfo.Text += "\nParty Items:\n\n";
					// Items use codes 362 to 375: index 0 shows ItemName(362) and index 13 shows
					// ItemName(375).
					for(short j = 0; j < 14; j++)
					{
						if(C.Items[j] != null)
						{
							rtfInfo.Text += String.Format("  - {0,-20} {1,3}\n",
								GameData.ItemName((short) (j + 362)), C.Items[j].Owned);
						}
					}
					#endregion

					#region Display opponents...
					// When Opponents is null, the whole section, heading included, is left out.
					if(C.Opponents != null)
					{
						rtfInfo.Text += String.Format("\n Opponents:\n");
					
						int OppNr = 0;
						foreach(var M in C.Opponents)
						{
							if(M == null) { break; }

							rtfInfo.Text += String.Format(" [{0,2}] Level {1}, {2} XP, {3} JP\n",
								++OppNr, M.Level, M.XP, M.JP);
							rtfInfo.Text += String.Format("      HP: {0,3}/{1,-3}  MP: {2,3}/{3,-3}\n",
								M.HP, M.HPMax, M.MP, M.MPMax);
							rtfInfo.Text += String.Format("      Weapon: {0} Attack, {1} Defense\n", M.WAtt, M.WDef);
							rtfInfo.Text += String.Format("      Magic: {0} Attack, {1} Defense\n", M.MAtt, M.MDef);
							rtfInfo.Text += String.Format("      Items: {0}\n", GameData.ItemName(M.Equipment[0]));
							for(byte j = 1; j < 5; j++)
							{
								rtfInfo.Text += String.Format("             {0}\n", GameData.ItemName(M.Equipment[j]));
							}
						}
					}
					#endregion
				}
				else
				{
					rtfInfo.Text += " - No data in this slot\n";
				}
				rtfInfo.Text += "\n---------------------------------------\n\n";
			}
		}
		#endregion
	}
}
