/*
 * Loads a save file into GameData, shows it in a modal window, and writes the data back to the
 * same file. Connect keeps the file only if loading succeeds, and OK needs both fields set, so
 * ShowDialog does nothing until Connect has succeeded.
 */
using System;
using System.Windows.Forms;
using NorroTor.GenEdit;

namespace Console.Nintendo.GameBoyAdvance
{
	using Internals.FinalFantasyTactics;

	///<summary> Editor for Final Fantasy Tactics Advance.</summary>
	[ComponentName("SaveGame Editor: Final Fantasy Tactics Advance"), ComponentVersion(0,5,ReleaseState.Prototype)]
	public class FinalFantasyTacticsAdvance : Editor
	{
		private FileType			FT = null;
		private GameData			GameData = null;

		public override uint ID { get { return MakeID(0x9000); } }
		public override bool OK { get { return FT != null && GameData != null; } }

		public override bool Connect(FileType FT)
		{
			GameData = new GameData();
			// GameData is cleared on failure so OK reports false.
			if(GameData.LoadFrom(FT) == false) { GameData = null; return false; }	// failed?

			this.FT = FT;
			return true;
		}
		public override void	Disconnect()
		{
			FT = null;
			GameData = null;
		}
		public override void ShowDialog(IWin32Window Owner)
		{
			if(OK == false) { return; }
			EditorUI UI = new EditorUI(GameData);
			UI.Select();
			UI.ShowDialog(Owner);
			UI.Dispose();
			// Runs only after the modal window has closed and been disposed.
			GameData.SaveTo(FT);
		}
	}
}
