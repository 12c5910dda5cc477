using System;
using System.Text;

namespace NorroTor.GenEdit
{
	/// <summary>
	/// Reads and writes numbers and text at an offset of a byte array, in the byte order that
	/// IsLittleEndian gives.
	/// </summary>
	public sealed class DataUtils
	{
		private DataUtils() {}

		/// <summary>
		/// The byte order of the multi-byte values: false is big-endian (the Genesis order), true
		/// little-endian (the Game Boy Advance order). Each GameData sets it before it reads or
		/// writes.
		/// </summary>
		public static bool IsLittleEndian = false;

		public static byte GetByte(byte[] Data, int Offset)
		{
			return Data[Offset];
		}

		public static void PutByte(byte[] Data, int Offset, byte Value)
		{
			Data[Offset] = Value;
		}

		public static short GetShort(byte[] Data, int Offset)
		{
			return (short)Get(Data, Offset, 2);
		}

		public static void PutShort(byte[] Data, int Offset, short Value)
		{
			Put(Data, Offset, 2, (uint)Value);
		}

		public static ushort GetUShort(byte[] Data, int Offset)
		{
			return (ushort)Get(Data, Offset, 2);
		}

		public static void PutUShort(byte[] Data, int Offset, ushort Value)
		{
			Put(Data, Offset, 2, Value);
		}

		public static int GetInt(byte[] Data, int Offset)
		{
			return (int)Get(Data, Offset, 4);
		}

		public static void PutInt(byte[] Data, int Offset, int Value)
		{
			Put(Data, Offset, 4, (uint)Value);
		}

		public static uint GetUInt(byte[] Data, int Offset)
		{
			return Get(Data, Offset, 4);
		}

		public static void PutUInt(byte[] Data, int Offset, uint Value)
		{
			Put(Data, Offset, 4, Value);
		}

		/// <summary>
		/// The text of Length bytes at Offset, up to the first NUL; spaces are kept.
		/// </summary>
		public static string GetASCIIText(byte[] Data, int Offset, int Length)
		{
			int End = Array.IndexOf(Data, (byte)0, Offset, Length);
			if (End < 0)
				End = Offset + Length;
			return Encoding.ASCII.GetString(Data, Offset, End - Offset);
		}

		/// <summary>
		/// Writes Text into Length bytes at Offset, cut to Length or padded with NULs.
		/// </summary>
		public static void PutASCIIText(byte[] Data, int Offset, string Text, int Length)
		{
			PutASCIIText(Data, Offset, Text, Length, '\0');
		}

		/// <summary>
		/// Writes Text into Length bytes at Offset, cut to Length or padded with Pad.
		/// </summary>
		public static void PutASCIIText(byte[] Data, int Offset, string Text, int Length, char Pad)
		{
			for (int i = 0; i < Length; i++)
				Data[Offset + i] = (byte)(i < Text.Length ? Text[i] : Pad);
		}

		private static uint Get(byte[] Data, int Offset, int Length)
		{
			uint Value = 0;
			for (int i = 0; i < Length; i++)
				Value = (Value << 8) | Data[Offset + (IsLittleEndian ? Length - 1 - i : i)];
			return Value;
		}

		private static void Put(byte[] Data, int Offset, int Length, uint Value)
		{
			for (int i = 0; i < Length; i++)
				Data[Offset + (IsLittleEndian ? i : Length - 1 - i)] = (byte)(Value >> (8 * i));
		}
	}
}
