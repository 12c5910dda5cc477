/*
 * Tests the two Game Boy Advance editors on SRAM images built in memory, written to a temporary
 * file and opened as RawSRAM. Each test reads the editor's dialog through Host.Dialogs and then
 * compares the file after Update with what should have been written back. DataUtils keeps the byte
 * order in one shared static flag, so the builders set it themselves, and one test deliberately
 * resets it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Console.Nintendo.GameBoyAdvance;
using NorroTor.GenEdit;
using NorroTor.GenEdit.FileTypes;
using Xunit;
using MLGameData = Console.Nintendo.GameBoyAdvance.Internals.MarioAndLuigi.GameData;

namespace GenEdit.Tests
{
	public class GameBoyAdvanceTests
	{
		/// <summary>
		/// Writes Data to a fresh temporary file and connects a RawSRAM to it, failing the test if
		/// Connect refuses.
		/// </summary>
		private static RawSRAM Image(byte[] Data)
		{
			string Name = Host.TempFile(0);
			File.WriteAllBytes(Name, Data);
			RawSRAM FT = new RawSRAM();
			Assert.True(FT.Connect(Name));
			return FT;
		}

		/// <summary>
		/// Each letter takes two bytes: 0x80, then a code counted from 176 for capitals and from
		/// 202 for small letters. For example, the M of Marche becomes 176 + 12 = 188.
		/// </summary>
		private static void PutName(byte[] Data, int Offset, string Name)
		{
			for (int i = 0; i < Name.Length; i++)
			{
				Data[Offset + 2 * i] = 0x80;
				Data[Offset + 2 * i + 1] = (byte)(char.IsUpper(Name[i]) ? 176 + Name[i] - 'A' : 202 + Name[i] - 'a');
			}
		}

		/// <summary>
		/// A 16 KiB FFTEX000 save for the given slot, spread over the given four blocks of a 64 KiB
		/// image.
		/// </summary>
		private static void PutSave(byte[] Image, short Slot, byte[] Blocks)
		{
			// PutShort and PutInt below follow this shared flag, so it must be set before them.
			DataUtils.IsLittleEndian = true;
			byte[] Save = new byte[16384];
			System.Text.Encoding.ASCII.GetBytes("FFTEX000").CopyTo(Save, 0);
			Blocks.CopyTo(Save, 18);
			DataUtils.PutShort(Save, 16, Slot);
			PutName(Save, 26, "Marche");
			PutName(Save, 7964, "Marche");
			PutName(Save, 82, "Nutsy");
			PutName(Save, 8608, "Nutsy");
			DataUtils.PutShort(Save, 116, 7);
			DataUtils.PutShort(Save, 118, 42);
			Save[128 + 8] = 1;
			Save[128 + 9] = 10;
			Save[128 + 10] = 55;
			DataUtils.PutShort(Save, 128 + 24, 100);
			DataUtils.PutShort(Save, 128 + 214, 99);
			DataUtils.PutShort(Save, 128 + 42, 1);
			DataUtils.PutShort(Save, 0x19C0, 2);
			Save[0x19C2] = 3;
			DataUtils.PutShort(Save, 0x1EE4, 362);
			Save[0x1EE6] = 5;
			DataUtils.PutInt(Save, 0x1F54, 12000);
			if (Slot == 2)
			{
				Save[0x2FC4 + 8] = 1;
				Save[0x2FC4 + 9] = 33;
			}
			// Quarter i of the 16384-byte save goes to 4096-byte block Blocks[i]. With blocks 8 to
			// 11 the save fills offsets 32768 to 49151 of the image.
			for (int i = 0; i < 4; i++)
				Array.Copy(Save, 4096 * i, Image, 4096 * Blocks[i], 4096);
		}

		[Fact]
		public void FinalFantasyTacticsAdvanceShowsEachSlotAndWritesThemBackInTheirBlocks()
		{
			byte[] Data = new byte[65536];
			PutSave(Data, 2, new byte[] { 8, 9, 10, 11 });
			RawSRAM FT = Image(Data);
			FinalFantasyTacticsAdvance Viewer = new FinalFantasyTacticsAdvance();
			Assert.True(Viewer.Connect(FT));
			string Text = null;
			Host.Dialogs(() => Viewer.ShowDialog(), UI =>
			{
				Text = Host.Get<RichTextBox>(UI, "rtfInfo").Text;
				UI.Close();
			});
			Assert.Contains(" Player: Marche\n", Text);
			Assert.Contains(" Clan: Nutsy, Level 7, 12000 Gil, Completed 42 missions\n", Text);
			Assert.Contains(" [ 1] Level 10, 55 XP, 99 JP\n", Text);
			Assert.Contains("Silver Sword", Text);
			Assert.Contains("Potion", Text);
			Assert.Contains("Level 33", Text);
			// Split yields one more piece than there are matches, so the minus one counts the
			// empty-slot lines: two.
			Assert.Equal(2, Text.Split(new[] { " - No data in this slot\n" }, StringSplitOptions.None).Length - 1);

			FT.Update();
			byte[] Saved = File.ReadAllBytes(FT.FileName);
			// After Update the save still starts at 2 * 16384 with its block list intact, and the
			// last 16 KiB stay zero.
			Assert.Equal("FFTEX000", System.Text.Encoding.ASCII.GetString(Saved, 2 * 16384, 8));
			Assert.Equal(new byte[] { 8, 9, 10, 11 }, Saved.Skip(2 * 16384 + 18).Take(4));
			Assert.All(Saved.Skip(49152), B => Assert.Equal(0, B));
			Data = new byte[65536];
			Data[0] = (byte)'F';
			// A zeroed image with only an 'F' at offset 0 is refused.
			Assert.False(Viewer.Connect(Image(Data)));
		}

		/// <summary>
		/// A Mario &amp; Luigi image with slots 1 and 3 used, as GameData describes it.
		/// </summary>
		private static byte[] MarioAndLuigiImage()
		{
			DataUtils.IsLittleEndian = true;
			// Every byte starts as i * 13 cut to a byte. The unused areas therefore hold non-zero
			// values, and the whole-file compare catches any that are rewritten.
			byte[] Data = Enumerable.Range(0, MLGameData.ImageSize).Select(i => (byte)(i * 13)).ToArray();
			foreach (int Slot in new[] { 0, 2 })
			{
				int Offset = MLGameData.SlotSize * Slot;
				DataUtils.PutASCIIText(Data, Offset, MLGameData.SlotMark, 4);
				// The stored value counts 60 per second: 3723 s shows as 01:02:03.
				DataUtils.PutUInt(Data, Offset + 4, 60 * 3723);
				// Slot 1 gets 1234 coins and slot 3 gets 1236, so the shown coins tell which slot
				// is loaded.
				DataUtils.PutUShort(Data, Offset + 8, (ushort)(1234 + Slot));
				DataUtils.PutUInt(Data, Offset + 0x10, 5000);
				DataUtils.PutUInt(Data, Offset + 0x14, 250);
				Data[Offset + 0x18] = 12;
				DataUtils.PutUInt(Data, Offset + 0x30, 4000000);
				Data[Offset + 0x50] = 3;
				Data[Offset + 0x51] = 255;
				Data[Offset + 0x62] = 2;
			}
			Data[MLGameData.SlotSize] = 0;
			return Data;
		}

		[Fact]
		public void MarioAndLuigiShowsTheSlotAndSavesTheCoins()
		{
			byte[] Data = MarioAndLuigiImage();
			RawSRAM FT = Image(Data);
			MarioAndLuigi Editor = new MarioAndLuigi();
			Assert.True(Editor.Connect(FT));
			// The flag is put back to big-endian before the dialog. The expected values appear
			// only if the editor's data sets little-endian itself.
			DataUtils.IsLittleEndian = false;
			Host.Dialogs(() => Editor.ShowDialog(), UI =>
			{
				Assert.False(Host.Get<MenuItem>(UI, "mnuSlot2").Enabled);
				Assert.True(Host.Get<MenuItem>(UI, "mnuSlot1").Checked);
				string Text = Host.Get<RichTextBox>(UI, "rtfInfo").Text;
				Assert.Contains(" Time Played: 01:02:03\n", Text);
				Assert.Contains(" Coins: 1234\n", Text);
				Assert.Contains("  Level 12, 5000 XP (250 TNL)\n", Text);
				Assert.Contains("Mushrooms x 3", Text);
				Assert.DoesNotContain("Super Mushrooms", Text);
				Assert.Contains("Woo Bean x 2", Text);
				Assert.Equal(5000, Host.Get<IntegerBox>(UI, "intMXP").Value);
				Assert.Equal("(level: 12, next: 250)", Host.Get<Label>(UI, "lblMXPInfo").Text);
				Assert.Equal(999999, Host.Get<IntegerBox>(UI, "intLXP").Value);
				// Switching to slot 3 first makes the 60000 land in that slot's coin bytes.
				Host.Call(UI, "mnuSlot3_Click", UI, EventArgs.Empty);
				Host.Get<IntegerBox>(UI, "intCoins").Value = 60000;
				UI.Close();
			});
			FT.Update();
			// The expected image is the original with only slot 3's coins changed; every other
			// byte must come back as it was.
			DataUtils.PutUShort(Data, 2 * MLGameData.SlotSize + 8, 60000);
			Assert.Equal(Data, File.ReadAllBytes(FT.FileName));
		}

		[Fact]
		public void MarioAndLuigiRefusesAnImageWithoutAUsedSlot()
		{
			byte[] Data = MarioAndLuigiImage();
			// With the marks of slots 1 and 3 cleared no slot is used, and an image cut to 4096
			// bytes is refused as well.
			Data[0] = Data[2 * MLGameData.SlotSize] = 0;
			Assert.False(new MarioAndLuigi().Connect(Image(Data)));
			Assert.False(new MarioAndLuigi().Connect(Image(MarioAndLuigiImage().Take(4096).ToArray())));
		}

		[Fact]
		public void MarioAndLuigiOpensWithItsSoundAndWithoutASoundDevice()
		{
			Stream Sound = typeof(MarioAndLuigi).Assembly.GetManifestResourceStream("Console.Nintendo.GameBoyAdvance.Resources.Nintendo.wav");
			Assert.NotNull(Sound);
			// Synchronous play must return; the three-byte stream is no wave, and PlayWave
			// swallows the error instead of throwing.
			NorroTor.Utilities.Audio.PlayWave(Sound, false);
			NorroTor.Utilities.Audio.PlayWave(new MemoryStream(new byte[] { 1, 2, 3 }), false);
		}
	}
}
