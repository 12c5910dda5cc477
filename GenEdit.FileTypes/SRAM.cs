/*
 * Holds an entire dump in the byte array Data_, which derived classes fill in Connect. Read and
 * Write copy between callers and this array, and Data_ is not written to disk until a derived
 * Update runs.
 */
using System;


namespace NorroTor.GenEdit.FileTypes
{
	public abstract class SRAM : FileType
	{
		protected static readonly int BlockSize = 1024;
		/// <summary>
		/// Allows 1024 blocks of 1024 bytes, so 1048576 bytes at most.
		/// </summary>
		protected static readonly int MaxSize = 1024 * BlockSize;
		protected byte[] Data_;


		public SRAM()
		{
			Data_ = null;
		}


		~SRAM()
		{
			Disconnect();
		}


		public sealed override bool CanResize
		{
			get { return true; }
		}


		public sealed override bool OK
		{
			get { return Data_ != null; }
		}


		public sealed override Int64 Size
		{
			get { return Data_.Length; }
			set
			{
				if((value > MaxSize) || ((value % BlockSize) != 0))
				{
					throw new ArgumentOutOfRangeException("Size");
				}
				byte[] NewData = new byte[value];
				Int64 Count = Data_.Length;
				// Shrinking keeps the leading bytes and growing pads with zeros; for example, 2048
				// bytes set to 1024 keeps the first 1024, and set to 4096 keeps all 2048.
				if(Count > value)
				{
					Count = value;
				}
				Array.Copy(Data_, NewData, Count);
				Data_ = NewData;
			}
		}


		public sealed override bool Disconnect()
		{
			Data_ = null;
			return true;
		}


		public sealed override bool Read(byte[] Buffer, int Length, Int64 Offset)
		{
			if(!OK) { return false; }
			if(Offset + Length > Data_.Length) { return false; }
			Array.Copy(Data_, Offset, Buffer, 0, Length);
			return true;
		}


		public sealed override bool Write(byte[] Buffer, int Length, Int64 Offset)
		{
			if(!OK) { return false; }
			if(Offset + Length > Data_.Length) { return false; }
			Array.Copy(Buffer, 0, Data_, Offset, Length);
			return true;
		}
	}
}
