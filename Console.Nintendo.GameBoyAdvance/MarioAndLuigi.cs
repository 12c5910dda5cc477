/*
 * Connects a save-game editor to a file. Connect loads GameData and keeps the file only if loading
 * succeeds. ShowDialog edits that data in a modal EditorUI and then writes it back. Disconnect
 * clears both references.
 */
using System.Windows.Forms;
using NorroTor.Utilities;
using NorroTor.GenEdit;
using Console.Nintendo.GameBoyAdvance.Internals.MarioAndLuigi;

namespace Console.Nintendo.GameBoyAdvance
{
   [ComponentName("SaveGame Editor: Mario & Luigi")]
   [ComponentVersion(0, 7, ReleaseState.Beta)]
   public class MarioAndLuigi : Editor
   {
      private FileType FT;
      private GameData GameData;

      #region Editor Members

      public override uint ID { get { return MakeID(0x9002); } }
      public override bool OK { get { return FT != null && GameData != null; } }

      public override bool Connect( FileType FT )
      {
         GameData = new GameData();
         // On a failed load GameData is reset to null and FT keeps its previous value, so OK stays
         // false.
         if( !GameData.LoadFrom( FT ) )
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

      public override void ShowDialog( IWin32Window Owner )
      {
         if( !OK )
         {
            return;
         }

         EditorUI UI = new EditorUI( GameData );
         UI.Select();
         UI.ShowDialog( Owner );
         UI.Dispose();
         // The data is written back however the dialog was closed, because the result of
         // ShowDialog is not checked.
         GameData.SaveTo( FT );
      }

      #endregion
   }
}
