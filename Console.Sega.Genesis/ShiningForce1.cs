using System;
using System.Windows.Forms;
using NorroTor.GenEdit;

using Console.Sega.Genesis.Internals.ShiningForce1;

namespace Console.Sega.Genesis
{
	[ComponentName("SaveGame Editor: Shining Force I")]
	public class ShiningForce1 : Editor
	{

		/// <summary>
		///  The Editor's unique identifier
		/// </summary>
		#region ID Property
		public override uint ID
		{
			get
			{
				return MakeID(0x8000);
			}
		}
		#endregion

		/// <summary>
		///  Connected file-type.
		/// </summary>
		private FileType FT=null;

		/// <summary>
		///  Connected game-data.
		/// </summary>
		private GameData GameData=null;

		/// <summary>
		///  The Editor's currently connected state
		/// </summary>
		#region Editor OK Check
		public override bool OK
		{
			get
			{
				return FT!=null && GameData!=null;
			}
		}
		#endregion

		/// <summary>
		///  Connect this editor.
		/// </summary>
		public override bool Connect(FileType FT)
		{
			GameData = new GameData();
			// On a failed load GameData is cleared, so OK reports false even if an earlier FT
			// remains.
			if (!GameData.LoadFrom(FT)) {
				GameData = null;
				return false;
			}

			// Stored only after a successful load, so OK never pairs an FT with missing data.
			this.FT = FT;
			
			return true;
		}

		/// <summary>
		///  Disconnect this editor.
		/// </summary>
		public override void Disconnect()
		{
			FT = null;
			GameData = null;
		}


		/// <summary>
		///  Show the UI for this editor.
		/// </summary>
		public override void ShowDialog(IWin32Window Owner)
		{
			// Without connected data there is nothing to show or write back.
			if (!OK) {
				return;
			}

			EditorUI EditorUI = new EditorUI(GameData);
			EditorUI.Select();
			EditorUI.ShowDialog(Owner);
			EditorUI.Dispose();

			// Runs once the modal dialog closes, however it was closed, writing to the connected
			// file.
			GameData.SaveTo(FT);
		}

	}
}
