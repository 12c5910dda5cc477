/*
 * Wraps GameData as a save editor: Connect keeps the file only when it loads, and ShowDialog runs
 * the editing form on the loaded data, then writes it back.
 */
using Console.Sega.Genesis.Internals.WarriorsOfTheEternalSun;
using System.Windows.Forms;
using NorroTor.GenEdit;

namespace Console.Sega.Genesis
{
	[ComponentName("SaveGame Editor: D&D - Warriors Of The Eternal Sun"),
	ComponentVersion(0, ReleaseState.Alpha)]
	public class WarriorsOfTheEternalSun : Editor
	{
		private FileType FT;
		private GameData GameData;

		public override uint ID { get { return MakeID(0x8005); } }

		public override bool OK { get { return (FT != null && GameData != null); } }

		public override bool Connect(FileType FT)
		{
			GameData = new GameData();

			if(!GameData.LoadFrom(FT))
			{
				GameData = null;
				return false;
			}

			this.FT = FT;

			return true;
		}

		public override void Disconnect()
		{
			FT = null;
			GameData = null;
		}

		public override void ShowDialog(IWin32Window Owner)
		{
			if(!OK)
				return;

			EditorUI UI = new EditorUI(GameData);

			UI.Select();
			UI.ShowDialog(Owner);
			UI.Dispose();

			// Runs after the dialog closes however it was closed, so the file is rewritten on
			// every ShowDialog.
			GameData.SaveTo(FT);
		}
	}
}
