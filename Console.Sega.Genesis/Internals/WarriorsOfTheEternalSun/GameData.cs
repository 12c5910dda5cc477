/*
 * Reads and writes an 8192-byte big-endian save image laid out as a 14-byte header, four 1794-byte
 * slots of four characters each, and a 1002-byte footer. LoadFrom checks the header, then loads
 * each slot buffer and parses it into Slots. SaveTo writes the fields held in Slots back into
 * those same buffers and writes only the slot regions.
 */
using System;

using NorroTor.GenEdit;

namespace Console.Sega.Genesis.Internals.WarriorsOfTheEternalSun
{
  internal sealed class GameData
  {
    internal class CharacterInfo
    {
      public string Name;
      public ushort Gold;
      public byte CurHP, MaxHP, STR, INT, WIS, DEX, CON, CHR;
    }

    internal class SlotInfo
    {
      public CharacterInfo[] Characters;
    }

    /// <summary>
    /// An entry stays null when its slot's first character has no name; SaveSlotData then leaves
    /// that slot's raw bytes untouched.
    /// </summary>
    internal SlotInfo[] Slots;

    private byte[] HeaderBytes;
    private byte[][] SlotBytes;
    private byte[] FooterBytes;

    public bool LoadFrom(FileType FT)
    {
      if (FT.Size == 8192)
      {
        HeaderBytes = new byte[14];
        if (FT.Read(HeaderBytes))
        {
          // Set before any multibyte read, since the byte order of GetUShort and GetUInt below
          // depends on it.
          DataUtils.IsLittleEndian = false;
          if (DataUtils.GetASCIIText(HeaderBytes, 2, 8) == "WESTWOOD" &&
            DataUtils.GetUShort(HeaderBytes, 0) == 0 &&
            DataUtils.GetUInt(HeaderBytes, 10) == 117575424)
          {
            SlotBytes = new byte[4][];
            Slots = new SlotInfo[4];
            bool AllSlotsRead = true;
            // NOTE: Load each slot, but stop when a slot cannot be read.
            for (byte Slot = 0; Slot < 4; Slot++)
            {
              // Slot n starts at 14 + 1794n: slot 0 at 14 and slot 3 at 5396, ending at 7190 where
              // the footer begins.
              SlotBytes[Slot] = new byte[1794];
              if (!FT.Read(SlotBytes[Slot], 14 + 1794 * Slot)) { AllSlotsRead = false; break; }
              LoadSlotData(Slot);
            }

            if (AllSlotsRead)
            {
              FooterBytes = new byte[1002];
              if (FT.Read(FooterBytes, 7190)) return true;
            }
          }
        }
      }

      // Any failed check or read clears all state, so an object that returns false holds no partly
      // loaded data.
      HeaderBytes = null;
      SlotBytes = null;
      FooterBytes = null;
      Slots = null;

      return false;
    }

    private void LoadSlotData(byte Slot)
    {
      if (Slot >= 4) return;

      SlotInfo SI = new SlotInfo();
      SI.Characters = new CharacterInfo[4];
      for (byte i = 0; i < 4; i++)
      {
        CharacterInfo CI = new CharacterInfo();

        // Character i's 150-byte record starts at 1193 + 150i; for i = 3 that is 1643, and its
        // last field at +87 is byte 1730, inside the 1794-byte slot.
        CI.Name = DataUtils.GetASCIIText(SlotBytes[Slot], 1193 + i * 150 + 2, 16);
        CI.CurHP = DataUtils.GetByte(SlotBytes[Slot], 1193 + i * 150 + 39);
        CI.MaxHP = DataUtils.GetByte(SlotBytes[Slot], 1193 + i * 150 + 40);
        CI.Gold = DataUtils.GetUShort(SlotBytes[Slot], 1193 + i * 150 + 42);
        CI.STR = DataUtils.GetByte(SlotBytes[Slot], 1193 + i * 150 + 82);
        CI.INT = DataUtils.GetByte(SlotBytes[Slot], 1193 + i * 150 + 83);
        CI.WIS = DataUtils.GetByte(SlotBytes[Slot], 1193 + i * 150 + 84);
        CI.DEX = DataUtils.GetByte(SlotBytes[Slot], 1193 + i * 150 + 85);
        CI.CON = DataUtils.GetByte(SlotBytes[Slot], 1193 + i * 150 + 86);
        CI.CHR = DataUtils.GetByte(SlotBytes[Slot], 1193 + i * 150 + 87);

        SI.Characters[i] = CI;
      }

      // NOTE: Slots are expected to include at least one character.
      if (SI.Characters[0].Name == null || SI.Characters[0].Name == string.Empty) return;

      // Slots[Slot] is assigned only after the name check, so an empty slot keeps its null entry.
      Slots[Slot] = SI;
    }

    public void SaveTo(FileType FT)
    {
      // SaveTo reuses SlotBytes from LoadFrom, so it needs a prior successful load; the byte-order
      // flag is set again because it is shared DataUtils state.
      FT.Size = 8192;
      DataUtils.IsLittleEndian = false;

      for (byte Slot = 0; Slot < 4; Slot++)
      {
        SaveSlotData(Slot);
        // HeaderBytes and FooterBytes are not written; only the four slot ranges are.
        FT.Write(SlotBytes[Slot], 14 + 1794 * Slot);
      }
    }

    private void SaveSlotData(byte Slot)
    {
      if (Slot >= 4 || Slots[Slot] == null) return;

      for (byte i = 0; i < 4; i++)
      {
        CharacterInfo CI = Slots[Slot].Characters[i];

        // Only the fields LoadSlotData read are overwritten, so other bytes in the slot buffer are
        // written back with their loaded values.
        DataUtils.PutASCIIText(SlotBytes[Slot], 1193 + i * 150 + 2, CI.Name, 16, '\0');
        DataUtils.PutByte(SlotBytes[Slot], 1193 + i * 150 + 39, CI.CurHP);
        DataUtils.PutByte(SlotBytes[Slot], 1193 + i * 150 + 40, CI.MaxHP);
        DataUtils.PutUShort(SlotBytes[Slot], 1193 + i * 150 + 42, CI.Gold);
        DataUtils.PutByte(SlotBytes[Slot], 1193 + i * 150 + 82, CI.STR);
        DataUtils.PutByte(SlotBytes[Slot], 1193 + i * 150 + 83, CI.INT);
        DataUtils.PutByte(SlotBytes[Slot], 1193 + i * 150 + 84, CI.WIS);
        DataUtils.PutByte(SlotBytes[Slot], 1193 + i * 150 + 85, CI.DEX);
        DataUtils.PutByte(SlotBytes[Slot], 1193 + i * 150 + 86, CI.CON);
        DataUtils.PutByte(SlotBytes[Slot], 1193 + i * 150 + 87, CI.CHR);
      }
    }
  }
}
