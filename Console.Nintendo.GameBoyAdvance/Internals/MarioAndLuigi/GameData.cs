using System;
using NorroTor.GenEdit;

namespace Console.Nintendo.GameBoyAdvance.Internals.MarioAndLuigi
{
   /// <summary>
   /// An 8192-byte battery image holding three 2048-byte slots at 0x0000, 0x0800 and 0x1000; the
   /// last 2048 bytes are not read. All numbers are little-endian. Within a slot:
   ///   0x00  4  "MLSS", the mark every used slot carries; a slot without it is empty
   ///   0x04  4  time played, in frames (60 a second)
   ///   0x08  2  coins
   ///   0x10 32  Mario, and 0x30 32 Luigi, each:
   ///              +0x00 4 XP, +0x04 4 XP still needed for the next level, +0x08 1 level,
   ///              +0x0A 2 current HP, +0x0C 2 max HP, +0x0E 2 current BP, +0x10 2 max BP,
   ///              +0x12 2 power, +0x14 2 defense, +0x16 2 speed, +0x18 2 stache
   ///   0x50 18  item counts, a byte each in the order of ItemCounts (255 for none)
   ///   0x62  4  bean counts: Woo, Hoo, Chuckle, Hee
   /// An image without a used slot is refused. The loaded image is kept and written back whole,
   /// so every byte the editor does not change stays as loaded.
   /// </summary>
   internal sealed class GameData
   {
      public const int ImageSize = 8192;
      public const int SlotSize = 0x800;
      public const string SlotMark = "MLSS";

      public class CharInfo
      {
         public uint XP;
         public byte Level;
         public uint Next;
         public ushort CurHP, MaxHP, CurBP, MaxBP, Power, Defense, Speed, Stache;
      }

      public class ItemCounts
      {
         public byte Mushrooms, SuperMushrooms, UltraMushrooms, MaxMushrooms;
         public byte Syrup, SuperSyrup, UltraSyrup, MaxSyrup;
         public byte Nuts, SuperNuts, UltraNuts, MaxNuts;
         public byte OneUpMushrooms, OneUpSupers, RefreshingHerbs, GreenPeppers, RedPeppers, GoldenMushrooms;
      }

      public class BeanCounts
      {
         public byte Woo, Hoo, Chuckle, Hee;
      }

      public class SlotInfo
      {
         public uint TimePlayed;
         public ushort Coins;
         public CharInfo Mario;
         public CharInfo Luigi;
         public ItemCounts Items = new ItemCounts();
         public BeanCounts Beans = new BeanCounts();
      }

      /// <summary>
      /// Three slots; an empty slot is null.
      /// </summary>
      public SlotInfo[] Slots;
      private byte[] Bytes;

      public bool LoadFrom( FileType FT )
      {
         if( FT.Size != ImageSize )
         {
            return false;
         }

         // GBA data is little-endian; the flag is shared, so it is set before every read.
         DataUtils.IsLittleEndian = true;
         Bytes = new byte[ImageSize];
         Slots = new SlotInfo[3];
         bool AnySlot = false;
         if( FT.Read( Bytes ) )
         {
            for( int i = 0; i < 3; i++ )
            {
               Slots[i] = GetSlotInfo( SlotSize * i );
               AnySlot |= ( Slots[i] != null );
            }
         }

         if( !AnySlot )
         {
            Slots = null;
            Bytes = null;
         }
         return AnySlot;
      }

      public void SaveTo( FileType FT )
      {
         DataUtils.IsLittleEndian = true;
         for( int i = 0; i < 3; i++ )
         {
            if( Slots[i] != null )
            {
               DataUtils.PutUShort( Bytes, SlotSize * i + 0x08, Slots[i].Coins );
            }
         }
         FT.Write( Bytes );
      }

      private SlotInfo GetSlotInfo( int Offset )
      {
         if( DataUtils.GetASCIIText( Bytes, Offset, 4 ) != SlotMark )
         {
            return null;
         }

         SlotInfo SI = new SlotInfo();
         SI.TimePlayed = DataUtils.GetUInt( Bytes, Offset + 0x04 );
         SI.Coins = DataUtils.GetUShort( Bytes, Offset + 0x08 );
         SI.Mario = GetCharInfo( Offset + 0x10 );
         SI.Luigi = GetCharInfo( Offset + 0x30 );

         int Item = Offset + 0x50;
         ItemCounts II = SI.Items;
         II.Mushrooms = Bytes[Item++];
         II.SuperMushrooms = Bytes[Item++];
         II.UltraMushrooms = Bytes[Item++];
         II.MaxMushrooms = Bytes[Item++];
         II.Syrup = Bytes[Item++];
         II.SuperSyrup = Bytes[Item++];
         II.UltraSyrup = Bytes[Item++];
         II.MaxSyrup = Bytes[Item++];
         II.Nuts = Bytes[Item++];
         II.SuperNuts = Bytes[Item++];
         II.UltraNuts = Bytes[Item++];
         II.MaxNuts = Bytes[Item++];
         II.OneUpMushrooms = Bytes[Item++];
         II.OneUpSupers = Bytes[Item++];
         II.RefreshingHerbs = Bytes[Item++];
         II.GreenPeppers = Bytes[Item++];
         II.RedPeppers = Bytes[Item++];
         II.GoldenMushrooms = Bytes[Item++];

         SI.Beans.Woo = Bytes[Offset + 0x62];
         SI.Beans.Hoo = Bytes[Offset + 0x63];
         SI.Beans.Chuckle = Bytes[Offset + 0x64];
         SI.Beans.Hee = Bytes[Offset + 0x65];
         return SI;
      }

      private CharInfo GetCharInfo( int Offset )
      {
         CharInfo CI = new CharInfo();
         CI.XP = DataUtils.GetUInt( Bytes, Offset + 0x00 );
         CI.Next = DataUtils.GetUInt( Bytes, Offset + 0x04 );
         CI.Level = Bytes[Offset + 0x08];
         CI.CurHP = DataUtils.GetUShort( Bytes, Offset + 0x0A );
         CI.MaxHP = DataUtils.GetUShort( Bytes, Offset + 0x0C );
         CI.CurBP = DataUtils.GetUShort( Bytes, Offset + 0x0E );
         CI.MaxBP = DataUtils.GetUShort( Bytes, Offset + 0x10 );
         CI.Power = DataUtils.GetUShort( Bytes, Offset + 0x12 );
         CI.Defense = DataUtils.GetUShort( Bytes, Offset + 0x14 );
         CI.Speed = DataUtils.GetUShort( Bytes, Offset + 0x16 );
         CI.Stache = DataUtils.GetUShort( Bytes, Offset + 0x18 );
         return CI;
      }
   }
}
