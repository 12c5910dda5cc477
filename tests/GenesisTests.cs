/*
 * Builds Genesis save images in memory and checks the editors, file types and helpers against
 * them. ShiningForceSRAM and the Warriors test lay out game data, and Gens wraps 8192 SRAM bytes
 * into a 16384-byte file. SRAMOf flushes a file type and reads its SRAM back through a second
 * connection, so the asserts see what really reached the file. The file-type test writes one
 * pattern in four interleaved layouts and checks reading, writing back and which sizes are
 * refused. DataUtils.IsLittleEndian is one static flag shared by the tests, so builders set it
 * first and tests that flip it set it back; Host turns off parallel runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Console.Sega.Genesis;
using Console.Sega.Genesis.Internals.ShiningForce1;
using NorroTor.GenEdit;
using Xunit;
using SFEditorUI = Console.Sega.Genesis.Internals.ShiningForce1.EditorUI;

namespace GenEdit.Tests
{
	/// <summary>
	/// Gens and SRAMOf are also used by the Starflight tests.
	/// </summary>
	public class GenesisTests
	{
		/// <summary>
		/// A Shining Force SRAM: every slot holds 30 characters; the party is the first six.
		/// </summary>
		internal static byte[] ShiningForceSRAM(byte Flags)
		{
			// The shared flag may have been left little-endian by another test, and this game's
			// numbers are big-endian.
			DataUtils.IsLittleEndian = false;
			byte[] SRAM = new byte[8192];
			// LoadFrom checks this 22-byte header text: changing its first byte in
			// ShiningForceWithoutASlotFlagSaysSo makes loading fail.
			DataUtils.PutASCIIText(SRAM, 0x100, "YASUHIROHIROKOinSERA b", 22);
			// Both flag bytes get the same value; with 0x06 the first two slots are enabled, with
			// 0x02 only the first, with 0 none.
			SRAM[0x116] = SRAM[0x117] = Flags;
			for (int Slot = 0; Slot < 3; Slot++)
			{
				// Three slots of 0x8FC bytes from 0x118: slot 1 starts at 0xA14, slot 2 at 0x1310,
				// and the last ends at 0x1C0C, inside 8192.
				int Base = 0x118 + Slot * 0x8FC;
				SRAM[Base] = 3;
				DataUtils.PutInt(SRAM, Base + 0x8E, 12345 + Slot);
				for (int C = 0; C < 30; C++)
				{
					// Thirty 0x28-byte records from Base+0x92, so character 2 starts at Base+0xE2.
					int Offset = Base + 0x92 + C * 0x28;
					DataUtils.PutASCIIText(SRAM, Offset, "Hero" + C, 10);
					SRAM[Offset + 0x0B] = 5;
					// The edit test expects the short at 0x14 to read 400 after Heal Party, and to
					// stay 150 for character 6, outside the party.
					DataUtils.PutShort(SRAM, Offset + 0x12, 300);
					DataUtils.PutShort(SRAM, Offset + 0x14, 150);
					SRAM[Offset + 0x16] = 40;
					DataUtils.PutUShort(SRAM, Offset + 0x18, (ushort)Health.Poisoned);
					// Bytes 0x1A to 0x1D hold four items and 0x1E to 0x21 four spells; 0xFF marks
					// an empty place, so each record ends with one empty item and one empty spell.
					SRAM[Offset + 0x1A] = 0x9E;
					SRAM[Offset + 0x1E] = 0x49;
					SRAM[Offset + 0x1D] = SRAM[Offset + 0x21] = 0xFF;
				}
				// Twelve party bytes at Base+0x58A: characters 0 to 5, then 0xFF for each empty
				// place.
				for (int P = 0; P < 12; P++)
					SRAM[Base + 0x58A + P] = (byte)(P < 6 ? P : 0xFF);
			}
			return SRAM;
		}

		internal static GensSaveGame Gens(byte[] SRAM)
		{
			byte[] File = new byte[16384];
			// Each SRAM byte goes to the odd byte of a pair and the even bytes stay zero, the
			// layout the Gens case below also checks.
			for (int i = 0; i < 8192; i++)
				File[1 + 2 * i] = SRAM[i];
			string Name = Host.TempFile(0);
			System.IO.File.WriteAllBytes(Name, File);
			GensSaveGame FT = new GensSaveGame();
			Assert.True(FT.Connect(Name));
			return FT;
		}

		internal static byte[] SRAMOf(FileType FT)
		{
			// Update writes pending edits to the file first; without it the copy would read the
			// old bytes.
			FT.Update();
			GensSaveGame Copy = new GensSaveGame();
			// As in the hex viewer test, the second argument opens the file without writing, so
			// reading cannot change it.
			Copy.Connect(FT.FileName, true);
			byte[] SRAM = new byte[8192];
			Copy.Read(SRAM);
			return SRAM;
		}

		/// <summary>
		/// Puts Count SRAM bytes on every second byte from First in a zeroed Length-byte file; with
		/// First 0 the data sits on even bytes.
		/// </summary>
		private static string Layout(int Length, int First, int Count, byte[] SRAM)
		{
			byte[] File = new byte[Length];
			for (int i = 0; i < Count; i++)
				File[First + 2 * i] = SRAM[i];
			string Name = Host.TempFile(0);
			System.IO.File.WriteAllBytes(Name, File);
			return Name;
		}

		[Fact]
		public void GenesisFileTypesGiveTheSRAMAndWriteItBackInTheirLayout()
		{
			// Byte i is i*7+1, so bytes 0, 1, 2 are 1, 8, 15; a shift or a swapped pair in any
			// layout breaks the compare.
			byte[] SRAM = Enumerable.Range(0, 8192).Select(i => (byte)(i * 7 + 1)).ToArray();
			// Each case: file type, file length, first data byte, SRAM bytes the file holds, and
			// length after SRAM byte 8191 is written. Kega holds only 2048 bytes, so that write
			// grows it to 16384.
			var Cases = new[]
			{
				Tuple.Create((FileType)new GensSaveGame(), 16384, 1, 8192, 16384),
				Tuple.Create((FileType)new GenecystSaveGame(), 16383, 0, 8192, 16383),
				Tuple.Create((FileType)new GenEmSaveGame(), 24574, 1, 8192, 24574),
				Tuple.Create((FileType)new KegaSaveGame(), 4096, 1, 2048, 16384),
			};
			foreach (var Case in Cases)
			{
				string Name = Layout(Case.Item2, Case.Item3, Case.Item4, SRAM);
				FileType FT = Case.Item1;
				// A file one byte longer than the layout is refused.
				Assert.False(FT.Connect(Host.TempFile(Case.Item2 + 1)));
				Assert.True(FT.Connect(Name), FT.Name);
				byte[] Read = new byte[8192];
				Assert.True(FT.Read(Read));
				Assert.Equal(SRAM.Take(Case.Item4), Read.Take(Case.Item4));
				Assert.True(FT.Write(new byte[] { 0xAB }, 8191));
				Assert.True(FT.Update());
				byte[] File = System.IO.File.ReadAllBytes(Name);
				Assert.Equal(Case.Item5, File.Length);
				// SRAM byte 8191 lands at First + 16382; for Kega that is 16383, the last byte of
				// the grown file.
				Assert.Equal(0xAB, File[Case.Item3 + 2 * 8191]);
				// 1 - First is the other byte of the first pair, which stays zero.
				Assert.Equal(0, File[1 - Case.Item3]);
			}
			// A nonzero byte at 2, an even byte and so outside Kega's data bytes, makes the file
			// refused, as does a 131074-byte file.
			byte[] Odd = new byte[4096];
			Odd[2] = 1;
			string Dirty = Host.TempFile(0);
			File.WriteAllBytes(Dirty, Odd);
			Assert.False(new KegaSaveGame().Connect(Dirty));
			Assert.False(new KegaSaveGame().Connect(Host.TempFile(131074)));
		}

		[Fact]
		public void ShiningForceEditsEverythingAndSavesWithFreshChecksums()
		{
			FileType FT = Gens(ShiningForceSRAM(0x06));
			ShiningForce1 Editor = new ShiningForce1();
			Assert.True(Editor.Connect(FT));
			Host.Dialogs(() => Editor.ShowDialog(), UI =>
			{
				Assert.True(Host.Get<MenuItem>(UI, "mnuSlot2").Enabled);
				Assert.False(Host.Get<MenuItem>(UI, "mnuSlot3").Enabled);
				Assert.True(Host.Get<MenuItem>(UI, "mnuSlot1").Checked);
				Host.Get<IntegerBox>(UI, "intMoney").Value = 999;
				ComboBox Character = Host.Get<ComboBox>(UI, "cmbCharacter");
				Character.SelectedIndex = 2;
				Host.Get<TextBox>(UI, "txtName").Text = "Mae";
				Host.Get<IntegerBox>(UI, "intLevel").Value = 9;
				Host.Get<IntegerBox>(UI, "intMaxHP").Value = 400;
				Host.Get<IntegerBox[]>(UI, "intSpells")[0].Value = 4;
				Host.Get<CheckBox[]>(UI, "chkItems")[0].Checked = false;
				Host.Get<ComboBox[]>(UI, "cmbItems")[1].SelectedIndex = 3;
				Host.Get<ComboBox[]>(UI, "cmbItems")[3].SelectedIndex = 5;
				Host.Get<ComboBox[]>(UI, "cmbSpells")[3].SelectedIndex = 2;
				Host.Call(UI, "mnuActionsHealParty_Click", UI, EventArgs.Empty);
				Assert.Equal("400", Host.Get<IntegerBox>(UI, "intCurHP").Text);
				UI.Close();
			});
			byte[] SRAM = SRAMOf(FT);
			int Base = 0x118;
			Assert.Equal(999, DataUtils.GetInt(SRAM, Base + 0x8E));
			// Character 2's record: 0x118 + 0x92 + 0x50 = 0x1FA.
			int Mae = Base + 0x92 + 2 * 0x28;
			Assert.Equal("Mae", DataUtils.GetASCIIText(SRAM, Mae, 10));
			Assert.Equal(9, SRAM[Mae + 0x0B]);
			Assert.Equal(400, DataUtils.GetShort(SRAM, Mae + 0x14));
			// Heal Party clears the Poisoned status the builder set.
			Assert.Equal(0, DataUtils.GetUShort(SRAM, Mae + 0x18));
			// Unchecking item 0 takes bit 0x80 off its byte, 0x9E to 0x1E; item 1 set to index 3
			// gives 3.
			Assert.Equal(new byte[] { 0x1E, 0x03 }, SRAM.Skip(Mae + 0x1A).Take(2));
			// Spell level 4 turns the top two bits of 0x49 from 01 into 11, giving 0xC9, while the
			// low six bits stay 0x09.
			Assert.Equal(0xC9, SRAM[Mae + 0x1E]);
			// An item or spell picked for an empty place is neither equipped nor above level 1.
			Assert.Equal(5, SRAM[Mae + 0x1D]);
			Assert.Equal(2, SRAM[Mae + 0x21]);
			// Heal Party leaves those outside the party alone.
			Assert.Equal(150, DataUtils.GetShort(SRAM, Base + 0x92 + 6 * 0x28 + 0x14));
			for (int Slot = 0; Slot < 3; Slot++)
			{
				int Start = 0x118 + Slot * 0x8FC;
				// Each slot's byte at 0x8B6 is the low byte of the sum of its first 0x8B6 bytes,
				// the third slot included though its flag is off.
				Assert.Equal((byte)SRAM.Skip(Start).Take(0x8B6).Sum(b => b), SRAM[Start + 0x8B6]);
			}
		}

		[Fact]
		public void ShiningForcePartyDialogPicksCharactersOrAnEmptyPlace()
		{
			GameData Data = new GameData();
			Assert.True(Data.LoadFrom(Gens(ShiningForceSRAM(0x02))));
			GameData.SlotInfo Slot = Data.Slots[0];
			PartyCompositionEditorUI UI = new PartyCompositionEditorUI(Slot);
			ComboBox[] Members = Host.Get<ComboBox[]>(UI, "cmbMembers");
			Assert.Equal("Hero0", Members[0].Text);
			// Party byte 6 is 0xFF and shows as index 30, the empty entry after the 30 characters.
			Assert.Equal(30, Members[6].SelectedIndex);
			Members[6].SelectedIndex = 29;
			Members[0].SelectedIndex = 30;
			// The combos write straight into the slot's party list; the empty entry stores some
			// value of 30 or more.
			Assert.Equal(29, Slot.Party[6]);
			Assert.True(Slot.Party[0] >= 30);
			UI.Dispose();
		}

		[Fact]
		public void ShiningForceWithoutASlotFlagSaysSo()
		{
			GameData Data = new GameData();
			Assert.True(Data.LoadFrom(Gens(ShiningForceSRAM(0x00))));
			SFEditorUI UI = new SFEditorUI(Data);
			Assert.Contains("There are no active slots - save a game first, then try again.", UI.Controls.Cast<Control>().Select(C => C.Text));
			Assert.False(Host.Get<MenuItem>(UI, "mnuActions").Enabled);
			UI.Dispose();

			byte[] SRAM = ShiningForceSRAM(0x02);
			SRAM[0x100] = (byte)'Y' + 1;
			Assert.False(new GameData().LoadFrom(Gens(SRAM)));
		}

		[Fact]
		public void ShiningForceKeepsTheGenesisByteOrderAfterAGBAEditor()
		{
			FileType FT = Gens(ShiningForceSRAM(0x02));
			// With the flag left little-endian, LoadFrom and SaveTo still use big-endian, so money
			// reads and writes back as 12345.
			DataUtils.IsLittleEndian = true;
			GameData Data = new GameData();
			Assert.True(Data.LoadFrom(FT));
			Assert.Equal(12345, Data.Slots[0].Money);
			DataUtils.IsLittleEndian = true;
			Data.SaveTo(FT);
			Assert.Equal(12345, DataUtils.GetInt(SRAMOf(FT), 0x118 + 0x8E));
		}

		[Fact]
		public void WarriorsOfTheEternalSunEditsGoldAndStatsOfUsedSlots()
		{
			DataUtils.IsLittleEndian = false;
			byte[] SRAM = new byte[8192];
			DataUtils.PutASCIIText(SRAM, 2, "WESTWOOD", 8);
			DataUtils.PutUInt(SRAM, 10, 117575424);
			// Slots 1 and 3 get four characters each; slots 0 and 2 stay zero.
			foreach (int Slot in new[] { 1, 3 })
				for (int i = 0; i < 4; i++)
				{
					// Slot s, character i starts at 14 + 1794*s + 1193 + 150*i; slot 1, character
					// 2 is at 3301.
					int Offset = 14 + 1794 * Slot + 1193 + i * 150;
					DataUtils.PutASCIIText(SRAM, Offset + 2, "Fighter" + i, 16);
					DataUtils.PutUShort(SRAM, Offset + 42, (ushort)(500 + i));
				}
			FileType FT = Gens(SRAM);
			Console.Sega.Genesis.WarriorsOfTheEternalSun Editor = new Console.Sega.Genesis.WarriorsOfTheEternalSun();
			Assert.True(Editor.Connect(FT));
			Host.Dialogs(() => Editor.ShowDialog(), UI =>
			{
				// Slot 0 is blank, so its menu item is off and slot 1 opens checked.
				Assert.False(Host.Get<MenuItem>(UI, "mnuSlot1").Enabled);
				Assert.True(Host.Get<MenuItem>(UI, "mnuSlot2").Checked);
				Host.Get<ComboBox>(UI, "cmbCharacters").SelectedIndex = 2;
				// The ushort at 42 of character 2 is 500 + 2.
				Assert.Equal(502, Host.Get<IntegerBox>(UI, "intGold").Value);
				Host.Get<IntegerBox>(UI, "intGold").Value = 60000;
				Host.Get<IntegerBox>(UI, "intSTR").Value = 18;
				UI.Close();
			});
			SRAM = SRAMOf(FT);
			int Char2 = 14 + 1794 + 1193 + 2 * 150;
			Assert.Equal(60000, DataUtils.GetUShort(SRAM, Char2 + 42));
			Assert.Equal(18, SRAM[Char2 + 82]);
			// Slot 3's first character keeps its 500.
			Assert.Equal(500, DataUtils.GetUShort(SRAM, 14 + 1794 * 3 + 1193 + 42));
		}

		[Fact]
		public void LandstalkerRefusesEveryFile()
		{
			Assert.False(new Landstalker().Connect(Gens(ShiningForceSRAM(0x02))));
		}

		[Fact]
		public void DataUtilsReadsAndWritesInEitherByteOrder()
		{
			byte[] Data = new byte[8];
			DataUtils.IsLittleEndian = false;
			DataUtils.PutInt(Data, 0, 0x01020304);
			DataUtils.PutShort(Data, 4, -2);
			// Big-endian puts the high byte first; -2 is stored as 0xFF 0xFE.
			Assert.Equal(new byte[] { 1, 2, 3, 4, 0xFF, 0xFE }, Data.Take(6));
			Assert.Equal(-2, DataUtils.GetShort(Data, 4));
			Assert.Equal(0xFFFE, DataUtils.GetUShort(Data, 4));
			DataUtils.IsLittleEndian = true;
			// The same four bytes read little-endian come out reversed.
			Assert.Equal(0x04030201u, DataUtils.GetUInt(Data, 0));
			DataUtils.PutUShort(Data, 6, 0x1234);
			Assert.Equal(new byte[] { 0x34, 0x12 }, Data.Skip(6));
			// The flag is static and shared, so it is set back for the other tests.
			DataUtils.IsLittleEndian = false;
		}

		[Fact]
		public void DataUtilsTextStopsAtNulAndIsCutOrPadded()
		{
			byte[] Data = new byte[12];
			DataUtils.PutASCIIText(Data, 1, "AB C", 6, ' ');
			Assert.Equal("AB C  ", DataUtils.GetASCIIText(Data, 1, 6));
			// Only four bytes are written; bytes 5 and 6 keep the spaces from before.
			DataUtils.PutASCIIText(Data, 1, "TOOLONGTEXT", 4);
			Assert.Equal("TOOL  ", DataUtils.GetASCIIText(Data, 1, 6));
			// With no pad character the rest of the six bytes become NUL, so reading stops after
			// XY; byte 7, past the field, stays 0.
			DataUtils.PutASCIIText(Data, 1, "XY", 6);
			Assert.Equal("XY", DataUtils.GetASCIIText(Data, 1, 6));
			Assert.Equal(0, Data[7]);
		}

		[Fact]
		public void IntegerBoxTakesDigitsWithinItsRange()
		{
			IntegerBox Box = new IntegerBox();
			Box.Minimum = 1;
			Box.Maximum = 4;
			int Raised = 0;
			Box.ValueChanged += delegate { Raised++; };
			// 9 is above Maximum and becomes 4, raising the first ValueChanged.
			Box.Value = 9;
			Assert.Equal(4, Box.Value);
			Assert.Equal("4", Box.Text);
			Box.Text = "2";
			Assert.Equal(2, Box.Value);
			Assert.Equal(2, Raised);
			// Setting the value it already has raises nothing.
			Box.Value = 2;
			Assert.Equal(2, Raised);
			// Text that is not a number is rejected and the old text kept; empty text leaves the
			// value and raises nothing.
			Box.Text = "x";
			Assert.Equal("2", Box.Text);
			Box.Text = "";
			Assert.Equal(2, Box.Value);
			Assert.Equal(2, Raised);
			KeyPressEventArgs Letter = new KeyPressEventArgs('a');
			// A letter is marked handled, so the box never takes it; a digit passes.
			Host.Call(Box, "OnKeyPress", Letter);
			Assert.True(Letter.Handled);
			KeyPressEventArgs Digit = new KeyPressEventArgs('3');
			Host.Call(Box, "OnKeyPress", Digit);
			Assert.False(Digit.Handled);
		}
	}
}
