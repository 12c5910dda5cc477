/*
 * Hooks the hex editor into the program's editor framework and opens EditorUI as a modal dialog on
 * the connected file.
 */
using System.Windows.Forms;

namespace NorroTor.GenEdit.HexEditor
{
	[ComponentVersion(0,5,ReleaseState.Beta)]
	[ComponentName("Hex Editor")]
	public class HexEditor : Editor
	{
		private FileType FT=null;
		public override uint ID
		{
			get { return MakeID(0xFFF0); }
		}

		/// <summary>
		/// OK is true only between a successful Connect and the next Disconnect.
		/// </summary>
		public override bool OK { get { return (FT!=null);}}
		public override bool Connect(FileType FT)
		{
			if(!FT.OK) return false;
			// Files that are not OK or that have no bytes are refused.
			if(FT.Size<=0) return false;
			this.FT = FT;
			return true;
		}
		public override void Disconnect()
		{
			FT = null;
		}
		public override void ShowDialog(System.Windows.Forms.IWin32Window Owner)
		{
			EditorUI EUI = new EditorUI(FT);
			EUI.Select();
			EUI.ShowDialog(Owner);
			// The dialog is disposed once it closes.
			EUI.Dispose();
		}
	}
}
