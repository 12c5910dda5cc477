/*
 * Builds Starflight save images from 2048-byte slot copies with a checksum computed here, then
 * checks the editor, its dialogs and the loader against them. Each slot has two copies, at
 * 4096*slot and 2048 bytes after it; Image places copies and leaves null ones zero. After a save,
 * AssertCopiesMatchWithFreshChecksums requires the first copy of a slot to carry a correct
 * checksum and the second to equal it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Console.Sega.Genesis.Internals.Starflight;
using NorroTor.GenEdit;
using NorroTor.GenEdit.FileTypes;
using Xunit;

namespace GenEdit.Tests
{
	public class StarflightTests
	{
		/// <summary>
		/// One 2048-byte slot copy with a captain, a ship and three crew, its checksum set.
		/// </summary>
		private static byte[] Slot(string Captain, byte Engine)
		{
			DataUtils.IsLittleEndian = false;
			byte[] Data = new byte[2048];
			DataUtils.PutASCIIText(Data, 2, Captain, 8, ' ');
			// Crew count 3; member j has five skill bytes from 14+5j, a vitality byte at 39+j, a
			// byte at 44+j and an 8-byte name at 49+8j.
			Data[13] = 3;
			for (int j = 0; j < 3; j++)
			{
				Data[14 + 5 * j] = (byte)(10 + j);
				Data[39 + j] = (byte)(50 + j);
				Data[44 + j] = (byte)j;
				DataUtils.PutASCIIText(Data, 49 + 8 * j, "CREW" + j, 8, ' ');
			}
			// Ship fields packed into one uint; the engine class is bits 21 to 23, so Engine 2
			// puts 0x400000 there.
			DataUtils.PutUInt(Data, 93, (uint)(Engine << 21 | 3 << 18 | 1 << 15 | 5 << 7 | 4 << 2));
			DataUtils.PutASCIIText(Data, 97, "ISS", 8, ' ');
			DataUtils.PutInt(Data, 106, 4321);
			SetCheckSum(Data);
			return Data;
		}

		private static void SetCheckSum(byte[] Data)
		{
			// Sums even and odd bytes from byte 2 apart, adds the odd sum's second byte into the
			// even sum, and stores the low bytes at 0 and 1; odd bytes summing to 0x1F0 add 1 to
			// the even sum and store 0xF0 at byte 1.
			int SumL = 0, SumH = 0;
			for (int i = 2; i < 2048; i += 2)
			{
				SumL += Data[i];
				SumH += Data[i + 1];
			}
			SumL += (SumH >> 8) & 0xff;
			Data[0] = (byte)SumL;
			Data[1] = (byte)SumH;
		}

		private static byte[] Image(params byte[][] Copies)
		{
			byte[] SRAM = new byte[8192];
			for (int i = 0; i < Copies.Length; i++)
				if (Copies[i] != null)
					Copies[i].CopyTo(SRAM, 2048 * i);
			return SRAM;
		}

		private static void AssertCopiesMatchWithFreshChecksums(byte[] SRAM, int Slot)
		{
			// Slot n's copies are at 4096*n and 4096*n + 2048.
			byte[] First = SRAM.Skip(4096 * Slot).Take(2048).ToArray();
			byte[] Check = (byte[])First.Clone();
			SetCheckSum(Check);
			Assert.Equal(Check, First);
			Assert.Equal(First, SRAM.Skip(4096 * Slot + 2048).Take(2048));
		}

		[Fact]
		public void StarflightEditsTheShipAndCrewAndSavesBothCopies()
		{
			byte[] Copy = Slot("KIRK", 2);
			FileType FT = GenesisTests.Gens(Image(Copy, Copy));
			Console.Sega.Genesis.Starflight Editor = new Console.Sega.Genesis.Starflight();
			Assert.True(Editor.Connect(FT));
			Host.Dialogs(() => Editor.ShowDialog(), UI =>
			{
				Assert.Equal("KIRK", Host.Get<TextBox>(UI, "txtCaptain").Text);
				Assert.Equal(2, Host.Get<ComboBox>(UI, "cmbEngine").SelectedIndex);
				// Copies 2 and 3 are zero, so slot 2 stays off.
				Assert.False(Host.Get<MenuItem>(UI, "mnuSlot2").Enabled);
				Host.Get<TextBox>(UI, "txtCaptain").Text = "SPOCK";
				Host.Get<IntegerBox>(UI, "intMoney").Value = 99999;
				Host.Get<ComboBox>(UI, "cmbEngine").SelectedIndex = 5;
				Host.Get<ComboBox>(UI, "cmbCrew").SelectedIndex = 1;
				Assert.Equal("CREW1", Host.Get<TextBox>(UI, "txtCrewName").Text);
				Host.Get<IntegerBox>(UI, "intCrewVitality").Value = 7;
				UI.Close();
			});
			byte[] SRAM = GenesisTests.SRAMOf(FT);
			// The new name is padded with spaces to 8 bytes.
			Assert.Equal("SPOCK   ", DataUtils.GetASCIIText(SRAM, 2, 8));
			Assert.Equal(99999, DataUtils.GetInt(SRAM, 106));
			Assert.Equal(5u, DataUtils.GetUInt(SRAM, 93) >> 21 & 7);
			// Crew 1's vitality is the byte at 39 + 1.
			Assert.Equal(7, SRAM[40]);
			AssertCopiesMatchWithFreshChecksums(SRAM, 0);
		}

		[Fact]
		public void StarflightActionsHealMaxOutAndMakeArtifactsBuyable()
		{
			byte[] Copy = Slot("KIRK", 1);
			string Name = Host.TempFile(0);
			// A 4096-byte raw file holds one slot, both copies.
			System.IO.File.WriteAllBytes(Name, Image(Copy, Copy).Take(4096).ToArray());
			RawSRAM FT = new RawSRAM();
			Assert.True(FT.Connect(Name));
			Console.Sega.Genesis.Starflight Editor = new Console.Sega.Genesis.Starflight();
			Assert.True(Editor.Connect(FT));
			Host.Dialogs(() => Editor.ShowDialog(), UI =>
			{
				Host.Call(UI, "mnuHealCrew_Click", UI, EventArgs.Empty);
				Host.Call(UI, "mnuMaxOutCrewSkills_Click", UI, EventArgs.Empty);
				Host.Call(UI, "mnuMakeArtifactsBuyable_Click", UI, EventArgs.Empty);
				Assert.Equal("255", Host.Get<IntegerBox>(UI, "intCrewSkill1").Text);
				UI.Close();
			});
			FT.Update();
			byte[] SRAM = System.IO.File.ReadAllBytes(Name);
			// Heal sets every vitality to 100; max out sets all 15 skill bytes to 255.
			Assert.Equal(new byte[] { 100, 100, 100 }, SRAM.Skip(39).Take(3));
			Assert.All(SRAM.Skip(14).Take(15), Skill => Assert.Equal(255, Skill));
			for (int j = 0; j < 16; j++)
				Assert.Equal(GameData.ArtifactBuyable, DataUtils.GetUShort(SRAM, 1976 + 2 * j));
			AssertCopiesMatchWithFreshChecksums(SRAM, 0);
		}

		[Fact]
		public void StarflightDialogsChangeTheSlot()
		{
			GameData Data = new GameData();
			byte[] Copy = Slot("KIRK", 1);
			Assert.True(Data.LoadFrom(GenesisTests.Gens(Image(Copy, Copy))));
			GameData.SlotInfo Info = Data.Slots[0];

			CrewAssignmentEditorUI Crew = new CrewAssignmentEditorUI(Info);
			ComboBox[] Jobs = Host.Get<ComboBox[]>(Crew, "cmbJobs");
			// Job choices list the crew by name; index 2 is the third member.
			Assert.Equal(new[] { "CREW0", "CREW1", "CREW2" }, Jobs[4].Items.Cast<string>());
			Jobs[4].SelectedIndex = 2;
			Assert.Equal(2, Info.Jobs[4]);

			CargoEditorUI Cargo = new CargoEditorUI(Info);
			Host.Get<IntegerBox[]>(Cargo, "intMinerals")[21].Value = 500;
			Host.Get<IntegerBox[]>(Cargo, "intCreatures")[19].Value = 9;
			Assert.Equal(500, Info.Minerals[21]);
			Assert.Equal(9, Info.Creatures[19]);

			ArtifactFlagEditorUI Artifacts = new ArtifactFlagEditorUI(Info);
			Host.Get<IntegerBox[]>(Artifacts, "intArtifacts")[3].Value = 0x40;
			Host.Get<CheckBox[]>(Artifacts, "chkBuyable")[3].Checked = true;
			// Checking buyable ORs the flag into the value and the number box shows the result.
			Assert.Equal(0x40 | GameData.ArtifactBuyable, Info.Artifacts[3]);
			Assert.Equal(0x40 | GameData.ArtifactBuyable, Host.Get<IntegerBox[]>(Artifacts, "intArtifacts")[3].Value);

			// Saving into a blank image shows the slot's bytes come from Info alone.
			FileType FT = GenesisTests.Gens(new byte[8192]);
			Data.SaveTo(FT);
			byte[] SRAM = GenesisTests.SRAMOf(FT);
			// Job 4's choice sits in bits 1 to 3 of the ushort at 90; mineral 21 is the ushort at
			// 133 + 2*21 = 175.
			Assert.Equal(2, DataUtils.GetUShort(SRAM, 90) >> 1 & 7);
			Assert.Equal(500, DataUtils.GetUShort(SRAM, 133 + 42));
			Assert.Equal(9, SRAM[131]);
			Crew.Dispose();
			Cargo.Dispose();
			Artifacts.Dispose();
		}

		[Fact]
		public void StarflightSlotsLoadEmptyAsNullReadTheBackupAndRefuseBadValues()
		{
			GameData Data = new GameData();
			byte[] Broken = Slot("KIRK", 1);
			Broken[0]++;
			// Slot 0's copies are zero and load as null; slot 1's first copy fails its checksum,
			// so its second, SULU, is read.
			Assert.True(Data.LoadFrom(GenesisTests.Gens(Image(null, null, Broken, Slot("SULU", 1)))));
			Assert.Null(Data.Slots[0]);
			Assert.Equal("SULU", Data.Slots[1].Captain);

			// With bytes 0 to 255 repeating no slot loads, as the message shows, yet LoadFrom
			// succeeds and SaveTo leaves the image byte for byte.
			byte[] Other = Enumerable.Range(0, 8192).Select(i => (byte)i).ToArray();
			FileType FT = GenesisTests.Gens(Other);
			Assert.True(Data.LoadFrom(FT));
			Assert.Null(Data.Slots[1]);
			Data.SaveTo(FT);
			Assert.Equal(Other, GenesisTests.SRAMOf(FT));
			EditorUI UI = new EditorUI(Data);
			Assert.Contains("There are no active slots - save a game first, then try again.", UI.Controls.Cast<Control>().Select(C => C.Text));
			UI.Show();
			// After Show only the labels are visible.
			Assert.All(UI.Controls.Cast<Control>(), C => Assert.Equal(C is Label, C.Visible));
			UI.Dispose();

			byte[] NoCrew = Slot("KIRK", 1);
			NoCrew[13] = 0;
			// The checksum is recomputed so the changed copy still loads.
			SetCheckSum(NoCrew);
			Assert.True(Data.LoadFrom(GenesisTests.Gens(Image(NoCrew, NoCrew))));
			UI = new EditorUI(Data);
			Assert.False(Host.Get<IntegerBox>(UI, "intCrewSkill1").Enabled);
			Assert.False(Host.Get<ComboBox>(UI, "cmbSpecies").Enabled);
			UI.Dispose();

			byte[] Fast = Slot("KIRK", 6);
			// Engine class 6 makes LoadFrom fail, unlike 5 above.
			Assert.False(Data.LoadFrom(GenesisTests.Gens(Image(Fast, Fast))));
		}
	}
}
