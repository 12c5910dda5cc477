/*
 * Loads an SRAM dump in which only the even-indexed bytes carry data, keeps those bytes in the
 * shared SRAM buffer, and writes the buffer back in the same interleaved layout. Connect fills
 * Data_ and Update serialises it, while reads, writes and resizing come from the SRAM base.
 */
using System;
using System.IO;


namespace NorroTor.GenEdit.FileTypes
{
	[ComponentName("Generic SRAM Dump (Even Addresses Only)")]
	public class EvenSRAM : SRAM
	{
		public override uint ID
		{
			get
			{
				return MakeID(0xFFF2);
			}
		}


		public override bool Connect(string FileName, bool ReadOnly)
		{
			Disconnect();
			if(!File.Exists(FileName))
			{
				return false;
			}
			try
			{
				FileStream Stream = new FileStream(FileName, FileMode.Open, FileAccess.Read);
				if(Stream == null)
				{
					return false;
				}
				// These limits apply to the raw file, not the halved data: it must be at most
				// 1048576 bytes and a multiple of 1024.
				if((Stream.Length > MaxSize) || ((Stream.Length % BlockSize) != 0))
				{
					Stream.Close();
					return false;
				}
				BinaryReader Reader = new BinaryReader(Stream);
				byte[] TempBuffer = Reader.ReadBytes((Int32)Stream.Length);
				Reader.Close();
				Data_ = new byte[TempBuffer.Length / 2];
				int Source = 0;
				int Dest = 0;
				// Takes bytes 0, 2, 4 and so on, so a 2048-byte file yields 1024 data bytes.
				while(Source < TempBuffer.Length)
				{
					Data_[Dest] = TempBuffer[Source];
					Source += 2;
					++Dest;
				}
				TempBuffer = null;
			}
			catch
			{
				return false;
			}
			FileName_ = FileName;
			ReadOnly_ = ReadOnly;
			return true;
		}


		public override bool Update()
		{
			if(ReadOnly_)
			{
				return false;
			}
			try
			{
				FileStream Stream = new FileStream(FileName_, FileMode.Create, FileAccess.Write);
				Stream.SetLength(Data_.Length * 2);
				BinaryWriter Writer = new BinaryWriter(Stream);
				byte[] TempBuffer = new byte[Data_.Length * 2];
				int Source = 0;
				int Dest = 0;
				while(Source < Data_.Length)
				{
					TempBuffer[Dest] = Data_[Source];
					// The odd bytes read from the file were not kept, so each one is written back
					// as zero.
					TempBuffer[Dest + 1] = 0;
					++Source;
					Dest += 2;
				}
				Writer.Write(TempBuffer);
				Writer.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
