/*
 * Edits an arbitrary file in place without loading it into memory. Connect keeps a FileStream
 * open, and Write records only the bytes that differ from the file as pending edits. Read overlays
 * those edits on the file bytes, and Update writes them through a second stream and then clears
 * them. Disconnect closes the stream and drops any unsaved edits, so Update must run first to keep
 * them.
 */
using System;
using System.IO;
using System.Collections;


namespace NorroTor.GenEdit.FileTypes
{
	[ComponentName("Generic File")]
	public class GenericFile : FileType
	{
		public override uint ID
		{
			get
			{
				return MakeID(0xFFFF);
			}
		}


		~GenericFile()
		{
			Disconnect();
		}


		public override bool CanResize
		{
			get { return OK && FileStream_.CanSeek && FileStream_.CanWrite; }
		}

		public override bool OK
		{
			get { return FileStream_ != null; }
		}

		public override Int64 Size
		{
			get { return FileStream_.Length; }
			// Resizes the file on disk through its own stream, and any failure is ignored
			// silently.
			set
			{
				try
				{
					FileStream Stream = new FileStream(FileName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
					Stream.SetLength(value);
					Stream.Close();
				}
				catch {}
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
				// The file is held open, for reading only when ReadOnly; edits wait in Edits_ and
				// Update writes them through a separate stream, which the sharing allows.
				FileStream_ = new FileStream(FileName, FileMode.Open,
					ReadOnly ? FileAccess.Read : FileAccess.ReadWrite, FileShare.ReadWrite);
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
				FileStream Stream = new FileStream(FileName, FileMode.Open,
					FileAccess.Write, FileShare.ReadWrite);
				foreach(Edit CurrentEdit in Edits_)
				{
					// Edits at or past the file's current end, for example after Size shrank it,
					// are dropped without being written.
					if(CurrentEdit.Offset >= FileStream_.Length) { continue; }
					Stream.Seek(CurrentEdit.Offset, SeekOrigin.Begin);
					Stream.WriteByte(CurrentEdit.Value);
				}
				Edits_.Clear();
				Stream.Close();
			}
			catch
			{
				return false;
			}
			return true;
		}


		public override bool Disconnect()
		{
			if(FileStream_ != null)
			{
				FileStream_.Close();
				FileStream_ = null;
			}
			Edits_.Clear();
			FileName_ = null;
			return true;
		}


		public override bool Read(byte[] Buffer, int Length, Int64 Offset)
		{
			if(FileStream_ == null) { return false; }
			// The read fails unless the whole range lies inside the file.
			if((Offset + Length) > FileStream_.Length) { return false; }
			FileStream_.Seek(Offset, SeekOrigin.Begin);
			if(FileStream_.Read(Buffer, 0, Length) != Length) { return false; }
			foreach(Edit CurrentEdit in Edits_)
			{
				if((CurrentEdit.Offset >= Offset) &&
					(CurrentEdit.Offset < Offset + Length))
				{
					// Pending edits take precedence over the file contents, and the index is the
					// edit's position within the requested range.
					Buffer[CurrentEdit.Offset - Offset] = CurrentEdit.Value;
				}
			}
			return true;
		}


		public override bool Write(byte[] Buffer, int Length, Int64 Offset)
		{
			if((FileStream_ == null) || (!FileStream_.CanWrite)) { return false; }
			if((Offset + Length) > FileStream_.Length) { return false; }
			FileStream_.Seek(Offset, SeekOrigin.Begin);
			for(uint i = 0; i < Length; ++i)
			{
				// Compares against the byte on disk, not against any pending edit, so writing the
				// original value back leaves no edit and cancels an earlier one.
				byte Value = (byte)FileStream_.ReadByte();
				foreach(Edit CurrentEdit in Edits_)
				{
					if(CurrentEdit.Offset == Offset + i)
					{
						// Removes at most one earlier edit for this offset, and breaks before the
						// list is enumerated any further.
						Edits_.Remove(CurrentEdit);
						break;
					}
				}
				if(Value != Buffer[i])
				{
					Edits_.Add(new Edit(Offset + i, Buffer[i]));
				}
			}
			return true;
		}


		private System.IO.FileStream FileStream_ = null;
		private ArrayList Edits_ = new ArrayList();


#region Auxiliary Classes
		private struct Edit
		{
			public long Offset;
			public byte Value;


			public Edit(long Offset, byte Value)
			{
				this.Offset = Offset;
				this.Value = Value;
			}
		}
#endregion Auxiliary Classes
	}
}
