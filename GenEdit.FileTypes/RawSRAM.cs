/*
 * Treats a file as a plain SRAM image. Connect copies every byte into the shared SRAM buffer, and
 * Update rewrites the file from it byte for byte, so reads, writes and resizing work on memory
 * until Update runs.
 */
using System;
using System.IO;


namespace NorroTor.GenEdit.FileTypes
{
	[ComponentName("Generic SRAM Dump")]
	public class RawSRAM : SRAM
	{
		public override uint ID
		{
			get
			{
				return MakeID(0xFFF0);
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
				// Rejects files larger than 1048576 bytes or not made of whole 1024-byte blocks.
				if((Stream.Length > MaxSize) || ((Stream.Length % BlockSize) != 0))
				{
					Stream.Close();
					return false;
				}
				BinaryReader Reader = new BinaryReader(Stream);
				Data_ = Reader.ReadBytes((Int32)Stream.Length);
				Reader.Close();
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
				// FileMode.Create truncates the file, so its size afterwards equals the buffer's
				// size.
				FileStream Stream = new FileStream(FileName_, FileMode.Create, FileAccess.Write);
				Stream.SetLength(Data_.Length);
				BinaryWriter Writer = new BinaryWriter(Stream);
				Writer.Write(Data_);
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
