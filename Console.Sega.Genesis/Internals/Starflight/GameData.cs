/*
 * Reads and writes a battery save of one or two 4096-byte slots, each stored as two 2048-byte
 * copies that carry a checksum in their first two bytes. LoadFrom keeps the last copy of each slot
 * whose checksum holds, and GetSlotInfo unpacks its big-endian fields into a SlotInfo. SaveTo
 * packs each loaded slot back over the same kept bytes with PutSlotInfo, refreshes the checksum
 * and writes both copies, so bytes outside the packed fields stay as loaded.
 * DataUtils.IsLittleEndian is shared state, so both the unpack and the pack set it first.
 */
using NorroTor.GenEdit;

namespace Console.Sega.Genesis.Internals.Starflight
{
	internal sealed class GameData
	{
		/// <summary>
		/// The bit of an artifact's flag word that makes it buyable. The save's description names
		/// no such flag; this is the editor's own choice, used by the Make All Artifacts Buyable
		/// menu and the artifact flag dialog alike.
		/// </summary>
		internal const ushort ArtifactBuyable = 0x0001;

		/// <summary>
		/// Two entries. An entry is null when its slot has no captain, or when the second slot of a
		/// 4096-byte file was not read.
		/// </summary>
		internal SlotInfo[] Slots;
		/// <summary>
		/// The kept copy of each slot. PutSlotInfo edits it in place, so fields it does not pack
		/// survive a save.
		/// </summary>
		private byte[][] SlotBytes;

		public bool LoadFrom(FileType FT)
		{
			// Only a one-slot image (4096 bytes) or a two-slot image (8192 bytes) is taken.
			if(FT.Size != 4096 && FT.Size != 8192)
				return false;

			SlotBytes = new byte[2][];
			Slots = new SlotInfo[2];

			for(int i = 0; i != 2; ++i)
			{
				// This stays all zero unless one of the copies below passes its checksum.
				SlotBytes[i] = new byte[2048];
				byte[] Buffer = new byte[2048];

				if(FT.Read(Buffer, i * 4096))
				{
					if(VerifyCheckSum(Buffer))
						System.Array.Copy(Buffer, SlotBytes[i], 2048);
				}
				else
				{
					// If the second slot fails to read, loading ends with slot 0 only and Slots[1]
					// left null. If the first slot fails to read, the file is refused.
					if(i != 0)
						break;

					return false;
				}

				// The backup copy, 2048 bytes on.
				if(FT.Read(Buffer, i * 4096 + 2048))
				{
					// This copy is checked after the first one, so when both copies pass, the
					// backup is the one kept.
					if(VerifyCheckSum(Buffer))
						System.Array.Copy(Buffer, SlotBytes[i], 2048);
				}
				else
					return false;

				// If GetSlotInfo refuses any field, the whole load fails.
				if(!this.GetSlotInfo(i))
					return false;
			}

			return true;
		}

		public void SaveTo(FileType FT)
		{
			// The size is set to 8192 first, so a one-slot file grows to two slots. Its second
			// slot, null after such a load, is not written.
			FT.Size = 8192;

			for(int i = 0; i != 2; ++i)
			{
				// An empty slot is left as the file holds it.
				if(Slots[i] == null)
					continue;
				// Packing must come before checksumming, because the checksum covers bytes 2 to
				// 2047 and PutSlotInfo changes them.
				this.PutSlotInfo(i);
				this.UpdateCheckSum(i);
				// Both copies get the same bytes, so either one passes on the next load.
				FT.Write(SlotBytes[i], i * 4096);
				FT.Write(SlotBytes[i], i * 4096 + 2048);
			}
		}

		/// <summary>
		/// Byte 0 must equal the low byte of the sum of the even bytes from 2 on, plus bits 8-15 of
		/// the odd-byte sum. Byte 1 must equal the low byte of the sum of the odd bytes from 3 on.
		/// </summary>
		private bool VerifyCheckSum(byte[] Data)
		{
			int SumL = 0;
			int SumH = 0;

			for(short i = 2; i < 2048; i += 2)
			{
				SumL += Data[i];
				SumH += Data[i + 1];
			}

			// For example, SumL 0x0150 and SumH 0x0312 give SumL 0x0153, which expects byte 0 to
			// be 0x53 and byte 1 to be 0x12.
			SumL += ((SumH >> 8) & 0xff);

			return Data[0] == (SumL & 0xff) && Data[1] == (SumH & 0xff);
		}

		private bool GetSlotInfo(int SlotNum)
		{
			if(SlotNum < 0 || SlotNum > 1)
				return false;

			// Fields are read big-endian. The flag is shared, so it is set here before reading.
			DataUtils.IsLittleEndian = false;

			byte[] Data = SlotBytes[SlotNum];

			SlotInfo Slot = new SlotInfo();

			// 8 characters beginning at 2
			Slot.Captain = DataUtils.GetASCIIText(Data, 2, 8);

			// A slot without a captain holds no game: it loads as null.
			if(Slot.Captain == "")
				return true;

			Slot.Captain = Slot.Captain.TrimEnd();

			// Jobs, 3 bits per slot, at 90
			ushort Temp = DataUtils.GetUShort(Data, 90);

			// Job j occupies bits 13-3j to 15-3j, so job 0 is in bits 13-15 and job 4 in bits 1-3.
			// Bit 0 is not read.
			for(byte j = 0; j < 5; ++j)
				Slot.Jobs[j] = (byte)((Temp >> (13 - 3 * j)) & 7);

			// Ship, packed bits at 93
			uint Temp2 = DataUtils.GetUInt(Data, 93);
			// Engine is in bits 21-23, shield 18-20, armor 15-17, weapons 7-14 and cargo pods 2-6.
			// Bits 0-1 and 24-31 are not read.
			Slot.Ship.Engine = (byte)((Temp2 >> 21) & 7);

			Slot.Ship.Shield = (byte)((Temp2 >> 18) & 7);
			Slot.Ship.Armor = (byte)((Temp2 >> 15) & 7);
			Slot.Ship.Weapons = (byte)((Temp2 >> 7) & 255);
			Slot.Ship.CargoPods = (byte)((Temp2 >> 2) & 31);

			// Out-of-range ship values fail the load. An empty ship name, an empty crew name or a
			// species of 5 or more below also fail it.
			if(Slot.Ship.Engine > 5 ||
				Slot.Ship.Shield > 5 ||
				Slot.Ship.Armor > 5 ||
				Slot.Ship.CargoPods > 16)
			{
				return false;
			}

			// 8 characters beginning at 97
			Slot.Ship.Name = DataUtils.GetASCIIText(Data, 97, 8);

			if(Slot.Ship.Name == "")
				return false;

			Slot.Ship.Name = Slot.Ship.Name.TrimEnd();

			// Money at 106
			Slot.Money = DataUtils.GetInt(Data, 106);

			// TV at 110
			ushort Temp3 = DataUtils.GetUShort(Data, 110);

			// Bit 0 marks ownership and bits 7-15 hold the equipment, 0 to 511. Bits 1-6 are not
			// read.
			Slot.TV.Owned = (Temp3 & 1) != 0;
			Slot.TV.Equipment = (ushort)((Temp3 & 0xff80) >> 7);

			// Creatures, 1 byte beginning at 112
			for(byte j = 0; j < 20; ++j)
				Slot.Creatures[j] = DataUtils.GetByte(Data, 112 + j);

			// Minerals, 2 bytes beginning at 133
			for(byte j = 0; j < 22; ++j)
				Slot.Minerals[j] = DataUtils.GetUShort(Data, 133 + 2 * j);

			// Artifacts, 2 bytes beginning at 1976
			for(byte j = 0; j < 16; ++j)
				Slot.Artifacts[j] = DataUtils.GetUShort(Data, 1976 + 2 * j);

			// The crew count is at byte 13. Crew member j keeps skills at 14+5j, vitality at 39+j,
			// species at 44+j and an 8-character name at 49+8j. For example, crew member 2 uses
			// bytes 24-28, 41, 46 and 65-72.
			byte CrewCount = DataUtils.GetByte(Data, 0xd);

			for(byte j = 0; j < CrewCount; ++j)
			{
				CrewInfo Crewman = new CrewInfo();

				Crewman.Name = DataUtils.GetASCIIText(Data, 49 + 8 * j, 8);
				if(Crewman.Name == "")
					return false;

				Crewman.Name = Crewman.Name.TrimEnd();

				for(byte k = 0; k < 5; ++k)
					Crewman.Skills[k] = DataUtils.GetByte(Data, 14 + (5 * j) + k);

				Crewman.Vitality = DataUtils.GetByte(Data, 39 + j);
				Crewman.Species = DataUtils.GetByte(Data, 44 + j);

				if(Crewman.Species >= 5)
					return false;

				Slot.Crew[j] = Crewman;
			}

			// Done.
			Slots[SlotNum] = Slot;

			return true;
		}

		private void UpdateCheckSum(int SlotNum)
		{
			byte[] Data = SlotBytes[SlotNum];
			int SumL = 0;
			int SumH = 0;

			for(short i = 2; i < 2048; i += 2)
			{
				SumL += Data[i];
				SumH += Data[i + 1];
			}

			// This is the same sum as VerifyCheckSum, stored rather than compared, so a slot
			// written here verifies on the next load.
			SumL += ((SumH >> 8) & 0xff);

			Data[0] = (byte)(SumL & 0xff);
			Data[1] = (byte)(SumH & 0xff);
		}

		private void PutSlotInfo(int SlotNum)
		{
			if(SlotNum < 0 || SlotNum >= 2 || Slots[SlotNum] == null)
				return;

			DataUtils.IsLittleEndian = false;

			byte[] Data = SlotBytes[SlotNum];
			SlotInfo Slot = Slots[SlotNum];

			// Names are padded with spaces to 8 characters, and GetSlotInfo trims them off again
			// on load.
			DataUtils.PutASCIIText(Data, 2, Slot.Captain, 8, ' ');

			// Jobs, 3 bits per slot, at 90
			ushort Temp = 0;

			// Job 0 is packed first so it ends up in the top bits. For Jobs 1,2,3,4,0 the loop
			// gives 5344, and the shift makes it 10688 (0x29C0), which reads back as 1,2,3,4,0.
			// Bit 0 is written as zero.
			foreach(byte j in Slot.Jobs)
			{
				Temp <<= 3;
				Temp += (byte)(j & 7);
			}

			Temp <<= 1;
			DataUtils.PutUShort(Data, 90, Temp);

			// Ship, packed bits at 93
			{
				uint Temp2 = DataUtils.GetUInt(Data, 93);

				// Bits 24-31 and 0-1 are kept as loaded and the rest are replaced. Each value is
				// masked to its field width, so an Engine of 9 is stored as 1.
				Temp2 &= 0xff000003;
				Temp2 |= (uint)(Slot.Ship.Engine & 7) << 21;
				Temp2 |= (uint)(Slot.Ship.Shield & 7) << 18;
				Temp2 |= (uint)(Slot.Ship.Armor & 7) << 15;
				Temp2 |= (uint)(Slot.Ship.Weapons & 255) << 7;
				Temp2 |= (uint)(Slot.Ship.CargoPods & 31) << 2;
				DataUtils.PutUInt(Data, 93, Temp2);

				DataUtils.PutASCIIText(Data, 97, Slot.Ship.Name, 8, ' ');
			}

			// Money at 106
			DataUtils.PutInt(Data, 106, Slot.Money);

			// TV at 110

			{
				ushort Temp2 = DataUtils.GetUShort(Data, 110);

				// Bits 1-6 are kept as loaded, while bit 0 and bits 7-15 are rewritten.
				Temp2 &= 0x007e;

				if(Slot.TV.Owned)
					Temp2 |= 1;

				Temp2 |= (ushort)((Slot.TV.Equipment & 0x1ff) << 7);
				DataUtils.PutUShort(Data, 110, Temp2);
			}

			// Creatures, 1 byte beginning at 112
			for(byte j = 0; j < 20; ++j)
				DataUtils.PutByte(Data, 112 + j, Slot.Creatures[j]);

			// Minerals, 2 bytes beginning at 133
			for(byte j = 0; j < 22; ++j)
				DataUtils.PutUShort(Data, 133 + 2 * j, Slot.Minerals[j]);

			// Artifacts, 2 bytes beginning at 1976
			for(byte j = 0; j < 16; ++j)
				DataUtils.PutUShort(Data, 1976 + 2 * j, Slot.Artifacts[j]);

			{
				byte j = 0;

				// Null entries are skipped and the crew after them move down. For example, crew A,
				// null, B are stored at indexes 0 and 1, with a count of 2 at byte 13.
				foreach(CrewInfo Crewman in Slot.Crew)
				{
					if(Crewman == null)
						continue;

					DataUtils.PutASCIIText(Data, 49 + 8 * j, Crewman.Name, 8, ' ');

					for(byte k = 0; k < 5; ++k)
						DataUtils.PutByte(Data, 14 + (5 * j) + k, Crewman.Skills[k]);

					DataUtils.PutByte(Data, 39 + j, Crewman.Vitality);
					DataUtils.PutByte(Data, 44 + j, Crewman.Species);

					++j;
				}

				DataUtils.PutByte(Data, 13, j);
			}
		}

		internal class SlotInfo
		{
			/// <summary>
			/// Stored as a signed four-byte value at byte 106.
			/// </summary>
			public int Money;

			public string Captain = string.Empty;

			public ShipInfo Ship = new ShipInfo();

			public TVInfo TV = new TVInfo();

			/// <summary>
			/// Up to five members; a null entry means no member.
			/// </summary>
			public CrewInfo[] Crew = new CrewInfo[5];

			/// <summary>
			/// One value for each of the five posts, an index into Crew that is stored in three
			/// bits, so 0 to 7.
			/// </summary>
			public byte[] Jobs = new byte[5];

			public byte[] Creatures = new byte[20];

			public ushort[] Minerals = new ushort[22];

			public ushort[] Artifacts = new ushort[16];
		}

		internal class TVInfo
		{
			public bool Owned;
			public ushort Equipment;
		}

		internal class ShipInfo
		{
			public byte Engine;
			public byte Shield;
			public byte Armor;
			public byte Weapons;
			/// <summary>
			/// Values from 0 to 16 are accepted on load; anything higher fails it.
			/// </summary>
			public byte CargoPods;
			public string Name = string.Empty;
		}

		internal class CrewInfo
		{
			public byte Species;
			public byte Vitality;
			public string Name = string.Empty;
			public byte[] Skills = new byte[5];
		}
	}
}
