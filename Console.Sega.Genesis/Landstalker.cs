using System;
using System.Windows.Forms;
using NorroTor.GenEdit;

using Console.Sega.Genesis.Internals.LandStalker;

namespace Console.Sega.Genesis
{
	[ComponentName("SaveGame Editor: Landstalker")]
	[ComponentVersion(0, ReleaseState.Alpha)]
	public class Landstalker : Editor
	{

		/// <summary>
		///  The Editor's unique identifier
		/// </summary>
		#region ID Property
		public override uint ID
		{
			get
			{
				return MakeID(0x8002);
			}
		}
		#endregion

		/// <summary>
		///  Connected file-type.
		/// </summary>
		private FileType FT = null;

		/// <summary>
		///  The Editor's currently connected state
		/// </summary>
		#region Editor OK Check
		public override bool OK
		{
			get
			{
				return FT != null;
			}
		}
		#endregion

		/// <summary>
		///  Connect this editor.
		/// </summary>
		public override bool Connect(FileType FT)
		{
			// Always refuses the file and never stores it, so OK stays false for this editor.
			return false;
		}

		/// <summary>
		///  Disconnect this editor.
		/// </summary>
		public override void Disconnect()
		{
			FT = null;
		}


		/// <summary>
		///  Show the UI for this editor.
		/// </summary>
		public override void ShowDialog(IWin32Window Owner)
		{
			// Shown whatever the connection state; nothing is read or written.
			MessageBox.Show(Owner, "This editor has not yet been fully implemented", this.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

	}
}
