/*
 * Drives the hex editor form by calling its key handlers through reflection, then checks its
 * cursor fields and the bytes that reach the file. Pages move by 384 bytes and each row holds 16
 * bytes shown as two nibble controls, 32 columns. Key sends one KeyDown, Type one KeyPress per
 * character.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroTor.GenEdit.FileTypes;
using NorroTor.GenEdit.HexEditor;
using Xunit;

namespace GenEdit.Tests
{
	public class HexEditorTests
	{
		public HexEditorTests()
		{
			// Host loads plug-ins and configuration only on the first call of the run.
			Host.Start();
		}

		private static void Key(Form UI, Keys Key)
		{
			Host.Call(UI, "EditorUI_KeyDown", UI, new KeyEventArgs(Key));
		}

		private static void Type(Form UI, string Text)
		{
			foreach (char C in Text)
				Host.Call(UI, "EditorUI_KeyPress", UI, new KeyPressEventArgs(C));
		}

		[Fact]
		public void EditsOnTheShortLastPageReachTheFile()
		{
			// 2064 bytes, 0x810: the last page starts at 0x780, five pages of 384, and holds 0x90
			// bytes, so the last byte is at position 0x8F.
			string Name = Host.TempFile(2048 + 16);
			GenericFile F = new GenericFile();
			F.Connect(Name);
			HexEditor Hex = new HexEditor();
			Assert.True(Hex.Connect(F));
			Host.Dialogs(() => Hex.ShowDialog(), UI =>
			{
				Key(UI, Keys.Control | Keys.End);
				Assert.Equal(0x780L, Host.Get<long>(UI, "CurrentOffset"));
				Assert.Equal(0x8FL, Host.Get<long>(UI, "CurrentPos"));
				Control[,] Bytes = Host.Get<Control[,]>(UI, "ByteControls");
				// Byte 0x780 holds 0x80, so its high nibble shows 8; row 8, column 31 is the low
				// nibble of byte 0x80F, holding 0x0F; row 9 is past the end.
				Assert.Equal("8", Bytes[0, 0].Text);
				Assert.Equal("F", Bytes[8, 31].Text);
				Assert.Equal("", Bytes[9, 0].Text);
				// The low nibble of the last byte, then the cursor stays on it.
				Type(UI, "a");
				Key(UI, Keys.Tab);
				Type(UI, "Zq");
				UI.Close();
			});
			F.Update();
			F.Disconnect();
			// 0x71 is the code of q, the last character typed after Tab, which wrote the whole
			// last byte.
			Assert.Equal(0x71, File.ReadAllBytes(Name).Last());
		}

		[Fact]
		public void TypingMovesAsRightAndTheKeysMoveAsKeyDownSays()
		{
			GenericFile F = new GenericFile();
			F.Connect(Host.TempFile(1024));
			HexEditor Hex = new HexEditor();
			Hex.Connect(F);
			Host.Dialogs(() => Hex.ShowDialog(), UI =>
			{
				// x is ignored; 1 and 2 fill both nibbles of byte 0, giving 0x12, and the cursor
				// moves to byte 1.
				Type(UI, "1x2");
				Assert.Equal(1L, Host.Get<long>(UI, "CurrentPos"));
				Assert.Equal(0x12, Host.Get<byte[]>(UI, "CurrentData")[0]);
				Key(UI, Keys.End);
				Assert.Equal(15L, Host.Get<long>(UI, "CurrentPos"));
				Key(UI, Keys.Home);
				Key(UI, Keys.Left);
				Assert.Equal(0L, Host.Get<long>(UI, "CurrentPos"));
				Key(UI, Keys.Next);
				Assert.Equal(384L, Host.Get<long>(UI, "CurrentOffset"));
				// While WaitingForAnyKey is set, neither typing nor Page Up changes anything, so
				// the byte at 384 keeps 384 & 0xFF = 128.
				Host.Set(UI, "WaitingForAnyKey", true);
				Type(UI, "F");
				Key(UI, Keys.Prior);
				Assert.Equal(384L, Host.Get<long>(UI, "CurrentOffset"));
				Host.Set(UI, "WaitingForAnyKey", false);
				Key(UI, Keys.Control | Keys.Home);
				Assert.Equal(0L, Host.Get<long>(UI, "CurrentOffset"));
				UI.Close();
			});
			byte[] Buffer = new byte[1];
			F.Read(Buffer, 384);
			Assert.Equal(128, Buffer[0]);
			F.Disconnect();
		}

		[Fact]
		public void TheViewerChangesNothing()
		{
			string Name = Host.TempFile(1024);
			RawSRAM F = new RawSRAM();
			F.Connect(Name, true);
			HexEditor Hex = new HexEditor();
			Assert.True(Hex.Connect(F));
			// Connected read-only, the form is titled as a viewer and typing leaves byte 0 as it
			// was.
			Assert.Equal(new[] { "GenEdit Hex Viewer" }, Host.Dialogs(() => Hex.ShowDialog(), UI =>
			{
				Type(UI, "ff");
				UI.Close();
			}));
			byte[] Buffer = new byte[1];
			F.Read(Buffer, 0);
			Assert.Equal(0, Buffer[0]);
			// A file type that was never connected is refused.
			Assert.False(Hex.Connect(new RawSRAM()));
		}
	}
}
