using System;
using NorroTor.GenEdit;

namespace Console.Sega.Genesis.Internals.ShiningForce1
{
    /// <summary>
    /// Image layout: a 0x118-byte header, three 0x8FC-byte slots at 0x118, 0xA14 and 0x1310, then
    /// 0x3F4 trailing bytes up to 0x2000. Loaded buffers are kept and written back whole, so any
    /// byte no field maps stays as it was loaded.
    /// </summary>
    internal sealed class GameData
    {
        public class HeaderInfo
        {
            public string Magic;
            public byte SlotFlag1;
            public byte SlotFlag2;
        }

        public class CharacterInfo
        {
            public string Name;
            public byte Class;
            public byte Level;
            public byte ATT;
            public byte DEF;
            public byte AGI;
            public byte MOV;
            public byte Exp;
            public short MaxHP;
            public short CurHP;
            public byte MaxMP;
            public byte CurMP;
            public Health Health;
            public byte[] Items = new byte[4];
            public byte[] Spells = new byte[4];

            public override string ToString()
            {
                return Name;
            }
        }

        public class CombatData
        {
            public byte CharNum;
            public byte XPos;
            public byte YPos;
            public byte Attack;
            public byte Defense;
            public byte Movement;
            public byte Agility;
        }

        public class MonsterState
        {
            public short HPLeft;
            public ushort Flags;
            public Health Health;
        }

        public class SlotInfo
        {
            public byte Chapter;
            public byte SubChapter;
            public int JoinFlags;
            public int Money;
            public byte Checksum;
            /// <summary>
            /// Characters fill 0x92 to 0x542, at 0x28 bytes each.
            /// </summary>
            public GameData.CharacterInfo[] Characters = new GameData.CharacterInfo[30];
            public byte[] Party = new byte[12];
            /// <summary>
            /// Combatants fill 0x5B6 to 0x7B6, at 0x10 bytes each, ending where the monster table
            /// begins.
            /// </summary>
            public GameData.CombatData[] Combatants = new GameData.CombatData[32];
            /// <summary>
            /// Monsters fill 0x7B6 to 0x82E, at 6 bytes each.
            /// </summary>
            public GameData.MonsterState[] Monsters = new GameData.MonsterState[20];
        }

        private byte[] HeaderBytes;
        private byte[][] SlotBytes;

        private byte[] TrailingBytes;

        public HeaderInfo Header;
        public SlotInfo[] Slots;

        /// <summary>
        /// Only slot 0 must be readable. If slot 1 or 2 can't be read, its Slots entry stays null
        /// and its buffer stays all zeros.
        /// </summary>
        public bool LoadFrom(FileType FT)
        {
            // Multi-byte fields are big-endian. The flag is shared with every other GameData, so
            // it is set again before each load and save.
            DataUtils.IsLittleEndian = false;

            this.HeaderBytes = new byte[280];
            if (!FT.Read(this.HeaderBytes, 0x0))
                return false;

            // A header with the wrong magic text fails the whole load.
            if (!this.GetHeaderInfo())
                return false;

            this.SlotBytes = new byte[3][];
            Slots = new SlotInfo[3];

            for (int loop = 0; loop < 3; loop++)
            {
                this.SlotBytes[loop] = new byte[2300];
                if (FT.Read(this.SlotBytes[loop], 0x118 + loop * 0x08FC))
                {
                    if (!this.GetSlotInfo(loop))
                        return false;
                }
                else
                {
                    if (loop == 0)
                        return false;
                }
            }

            this.TrailingBytes = new byte[1012];
            // The result is not checked, so the load still succeeds if this read fails.
            FT.Read(this.TrailingBytes, 0x1C0C);

            return true;
        }

        public void SaveTo(FileType FT)
        {
            DataUtils.IsLittleEndian = false;

            // Fields go back into the buffers before the checksums are computed, so each checksum
            // covers the edited bytes.
            this.PutHeaderInfo();

            for (int loop = 0; loop < 3; loop++)
                this.PutSlotInfo(loop);
            
            // This overwrites the checksum byte that PutSlotInfo copied from Info.Checksum. The
            // Checksum field itself is not refreshed.
            this.UpdateCheckSums();

            // 0x2000 = 0x118 header + 3 × 0x8FC slots + 0x3F4 trailing bytes.
            FT.Size = 0x2000;

            FT.Write(this.HeaderBytes, 0x0);

            for (int loop = 0; loop < 3; loop++)
                FT.Write(this.SlotBytes[loop], 0x118 + loop * 0x08FC);

            FT.Write(this.TrailingBytes, 0x1C0C);
        }

        #region Read Subroutines

        private bool GetHeaderInfo()
        {
            this.Header = new HeaderInfo();

            this.Header.Magic = DataUtils.GetASCIIText(this.HeaderBytes, 0x100, 22);

            // The 22 bytes at 0x100 must match this text exactly.
            if (this.Header.Magic != "YASUHIROHIROKOinSERA b")
                return false;

            this.Header.SlotFlag1 = DataUtils.GetByte(this.HeaderBytes, 0x116);
            this.Header.SlotFlag2 = DataUtils.GetByte(this.HeaderBytes, 0x117);

            // Both flag bytes are made equal here, so the save writes the same value twice.
            if (this.Header.SlotFlag2 != this.Header.SlotFlag1)
                this.Header.SlotFlag2 = this.Header.SlotFlag1;

            return true;
        }

        private bool GetCharacter(int SlotNum, int CharNum)
        {
            if ((SlotNum < 0) || (SlotNum > 2))
                return false;
            if ((CharNum < 0) || (CharNum > 30))
                return false;

            // Example: character 2 starts at 0x92 + 2 × 0x28 = 0xE2.
            int Offset = 0x92 + CharNum * 0x28;

            CharacterInfo C = new CharacterInfo();

            C.Name      = DataUtils.GetASCIIText(this.SlotBytes[SlotNum], Offset, 10);
            C.Class     = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x0A);
            C.Level     = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x0B);
            C.ATT       = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x0C);
            C.DEF       = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x0D);
            C.AGI       = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x0E);
            C.MOV       = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x0F);
            // Byte 0x10 and bytes 0x22 to 0x27 of each record are not mapped.
            C.Exp       = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x11);
            C.MaxHP     = DataUtils.GetShort(this.SlotBytes[SlotNum], Offset + 0x12);
            C.CurHP     = DataUtils.GetShort(this.SlotBytes[SlotNum], Offset + 0x14);
            C.MaxMP     = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x16);
            C.CurMP     = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x17);
            C.Health    = (Health)DataUtils.GetUShort(this.SlotBytes[SlotNum], Offset + 0x18);

            Array.Copy(this.SlotBytes[SlotNum], Offset + 0x1A, C.Items, 0, 4);
            Array.Copy(this.SlotBytes[SlotNum], Offset + 0x1E, C.Spells, 0, 4);

            this.Slots[SlotNum].Characters[CharNum] = C;

            return true;
        }

        private bool GetCombatant(int SlotNum, int CharNum)
        {
            if ((SlotNum < 0) || (SlotNum > 2))
                return false;
            if ((CharNum < 0) || (CharNum > 32))
                return false;

            // Only the first 7 of each 16-byte record are mapped.
            int Offset = 0x5B6 + CharNum * 0x10;

            CombatData C = new CombatData();

            C.CharNum       = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset);
            C.XPos          = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x01);
            C.YPos          = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x02);
            C.Attack        = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x03);
            C.Defense       = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x04);
            C.Movement      = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x05);
            C.Agility       = DataUtils.GetByte(this.SlotBytes[SlotNum], Offset + 0x06);

            this.Slots[SlotNum].Combatants[CharNum] = C;

            return true;
        }

        private bool GetMonster(int SlotNum, int StateNum)
        {
            if ((SlotNum < 0) || (SlotNum > 2))
                return false;
            if ((StateNum < 0) || (StateNum > 20))
                return false;

            int Offset = 0x7B6 + StateNum * 0x06;

            MonsterState M = new MonsterState();

            M.HPLeft        = DataUtils.GetShort(this.SlotBytes[SlotNum], Offset);
            M.Flags         = DataUtils.GetUShort(this.SlotBytes[SlotNum], Offset + 0x02);
            M.Health        = (Health)DataUtils.GetUShort(this.SlotBytes[SlotNum], Offset + 0x04);

            this.Slots[SlotNum].Monsters[StateNum] = M;

            return true;
        }

        private bool GetSlotInfo(int SlotNum)
        {
            if ((SlotNum < 0) || (SlotNum > 2))
                return false;

            SlotInfo Info = new SlotInfo();

            Info.Chapter        = DataUtils.GetByte(this.SlotBytes[SlotNum], 0x00);
            Info.SubChapter     = DataUtils.GetByte(this.SlotBytes[SlotNum], 0x01);

            // Bytes 0x8A to 0x8D are read here, but PutSlotInfo never writes JoinFlags back.
            Info.JoinFlags      = DataUtils.GetInt(this.SlotBytes[SlotNum], 0x8A);
            Info.Money          = DataUtils.GetInt(this.SlotBytes[SlotNum], 0x8E);

            // This is the stored value as loaded. UpdateCheckSums recomputes it at save time.
            Info.Checksum       = DataUtils.GetByte(this.SlotBytes[SlotNum], 0x8B6);

            Array.Copy(this.SlotBytes[SlotNum], 0x58A, Info.Party, 0, 12);

            // Info is stored before the loop because the Get helpers write into
            // this.Slots[SlotNum].
            this.Slots[SlotNum] = Info;

            // One pass reads all three tables: characters stop at 30, monsters at 20, and
            // combatants run the full 32.
            for (int loop = 0; loop < 32; loop++)
            {
                if ((loop < 30) && (!this.GetCharacter(SlotNum, loop)))
                    return false;
                if (!this.GetCombatant(SlotNum, loop))
                    return false;
                if ((loop < 20) && (!this.GetMonster(SlotNum, loop)))
                    return false;
            }

            return true;
        }

        #endregion
        #region Write Subroutines

        /// <summary>
        /// Each slot's checksum is the low 8 bits of the sum of its bytes 0 to 0x8B5. Example: a
        /// sum of 0x1234 stores 0x34. The largest possible sum is 0x8B6 × 255 = 568,650, so UInt32
        /// cannot overflow.
        /// </summary>
        private void UpdateCheckSums()
        {
            UInt32 CS;

            foreach (byte[] Buffer in this.SlotBytes)
            {
                CS = 0;
                for (int loop = 0; loop < 0x8B6; loop++)
                    CS += Buffer[loop];

                DataUtils.PutByte(Buffer, 0x8B6, (byte)(CS & 0xff));
            }
        }

        private void PutHeaderInfo()
        {
            // The magic text is written back as loaded, because the load only succeeds when it
            // matches.
            DataUtils.PutASCIIText(this.HeaderBytes, 0x100, this.Header.Magic, 22);
            this.HeaderBytes[0x116] = this.Header.SlotFlag1;
            this.HeaderBytes[0x117] = this.Header.SlotFlag2;
        }

        private void PutCharacter(int SlotNum, int CharNum)
        {
            if ((SlotNum < 0) || (SlotNum > 2))
                return;
            if ((CharNum < 0) || (CharNum > 30))
                return;

            int Offset = 0x92 + CharNum * 0x28;

            CharacterInfo C = this.Slots[SlotNum].Characters[CharNum];

            DataUtils.PutASCIIText(this.SlotBytes[SlotNum], Offset + 0x00, C.Name, 10);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x0A, C.Class);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x0B, C.Level);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x0C, C.ATT);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x0D, C.DEF);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x0E, C.AGI);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x0F, C.MOV);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x11, C.Exp);
            DataUtils.PutShort(this.SlotBytes[SlotNum], Offset + 0x12, C.MaxHP);
            DataUtils.PutShort(this.SlotBytes[SlotNum], Offset + 0x14, C.CurHP);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x16, C.MaxMP);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x17, C.CurMP);
            DataUtils.PutUShort(this.SlotBytes[SlotNum], Offset + 0x18, (ushort)C.Health);

            Array.Copy(C.Items, 0, this.SlotBytes[SlotNum], Offset + 0x1A, 4);
            Array.Copy(C.Spells, 0, this.SlotBytes[SlotNum], Offset + 0x1E, 4);
        }

        private void PutCombatant(int SlotNum, int CharNum)
        {
            if ((SlotNum < 0) || (SlotNum > 2))
                return;
            if ((CharNum < 0) || (CharNum > 32))
                return;

            int Offset = 0x5B6 + CharNum * 0x10;
            CombatData C = this.Slots[SlotNum].Combatants[CharNum];

            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x00, C.CharNum);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x01, C.XPos);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x02, C.YPos);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x03, C.Attack);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x04, C.Defense);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x05, C.Movement);
            DataUtils.PutByte(this.SlotBytes[SlotNum], Offset + 0x06, C.Agility);
        }

        private void PutMonster(int SlotNum, int StateNum)
        {
            if ((SlotNum < 0) || (SlotNum > 2))
                return;
            if ((StateNum < 0) || (StateNum > 20))
                return;

            int Offset = 0x7B6 + StateNum * 0x06;
            MonsterState M = this.Slots[SlotNum].Monsters[StateNum];

            DataUtils.PutShort(this.SlotBytes[SlotNum], Offset, M.HPLeft);
            DataUtils.PutUShort(this.SlotBytes[SlotNum], Offset + 0x02, M.Flags);
            DataUtils.PutUShort(this.SlotBytes[SlotNum], Offset + 0x04, (ushort)M.Health);
        }

        /// <summary>
        /// Only the fields written here and in the helpers go back into the buffer. JoinFlags and
        /// every unmapped byte keep their loaded values.
        /// </summary>
        private void PutSlotInfo(int SlotNum)
        {
            if ((SlotNum < 0) || (SlotNum >= 3))
                return;

            SlotInfo Info = this.Slots[SlotNum];

            // A slot that could not be read is skipped, so its buffer is saved unchanged.
            if (Info == null)
                return;

            DataUtils.PutByte(this.SlotBytes[SlotNum], 0x00, Info.Chapter);
            DataUtils.PutByte(this.SlotBytes[SlotNum], 0x01, Info.SubChapter);
            DataUtils.PutInt(this.SlotBytes[SlotNum], 0x8E, Info.Money);
            // UpdateCheckSums replaces this byte later in SaveTo.
            DataUtils.PutByte(this.SlotBytes[SlotNum], 0x8B6, Info.Checksum);
            Array.Copy(Info.Party, 0, this.SlotBytes[SlotNum], 0x58A, 12);

            for (int loop = 0; loop < 32; loop++)
            {
                if (loop < 30)
                    this.PutCharacter(SlotNum, loop);
                this.PutCombatant(SlotNum, loop);
                if (loop < 20)
                    this.PutMonster(SlotNum, loop);
            }
        }
        #endregion
    }
}
