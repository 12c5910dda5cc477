using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

using NorroTor.GenEdit;
// Makes component name references less verbose

namespace PCGames.BreathOfFireIV
{
	#region Version 1.0

	[ComponentName ("Breath of Fire IV (PC) SaveGame")]
	[ComponentVersion (1, 0, ReleaseState.Beta)]
	public class SaveGame : FileType
	{
		#region Instance Variables

		/// <summary>File size</summary>			
		internal static readonly ushort	FileSize = 6272;
		/// <summary>Holds file data</summary>			
		protected byte[]	Data_ = null;
		
		#endregion
		#region Destructor

		/// <summary>The destructor</summary>
		~SaveGame ()
		{
			// Disconnect only drops the buffer and the name; Connect closes its stream before
			// returning, so no file handle is held here.
			Disconnect ();
		}
		
		#endregion
		#region IElement interface

		/// <summary>Identifier</summary>
		public sealed override uint ID { get { return FileType.MakeID (0x1000); } }
				
		#endregion
		#region IFileType interface
		
		/// <summary>Can the file be resized?</summary>
		public sealed override bool CanResize { get { return false; } }
		/// <summary>Is file connected?</summary>
		public sealed override bool OK { get { return Data_ != null && Data_.Length == FileSize; } }
		/// <summary>Size of file in bytes</summary>
		/// <remarks>NB Save games are a fixed length: setting that length does nothing, and any other value throws</remarks>
		public sealed override long Size {
			get { if (Data_ == null) return 0; else return Data_.Length; }
			set { if (value != FileSize) throw new InvalidOperationException ("Resizing not allowed."); } }
		
		/// <summary>Connect to the file</summary>
		public override bool Connect (string FileName, bool ReadOnly)
		{
			// Clear first so a failed connect leaves OK false rather than keeping the previous
			// file's data.
			Disconnect ();
			if (File.Exists (FileName) == false) return false;
			try {
				FileStream FS = new FileStream (FileName, FileMode.Open, FileAccess.Read);
				if (FS == null) return false;
				// Any length but FileSize is refused, so a successful load leaves Data_ at 6272
				// bytes and the int cast below cannot truncate.
				if (FS.Length != FileSize) { FS.Close (); return false; }
				BinaryReader BR = new BinaryReader (FS);
				Data_ = BR.ReadBytes ((int)FS.Length);
				BR.Close ();
			}
			catch { Data_ = null; return false; }
			// If we get here the load was successful
			FileName_ = FileName;
			ReadOnly_ = ReadOnly;
			return true;
			}
		/// <summary>Disconnect from a file</summary>
		public sealed override bool Disconnect ()
		{
			// Just forget the data we've loaded - we'll be checking that the data is !null when seeing if file is connected
			Data_ = null;
			// With no name, Update can't open, truncate and zero the file it was connected to
			FileName_ = null;
			return true;
	}
		/// <summary>Read bytes from a file</summary>
		public sealed override bool Read (byte[] Buffer, int Length, long Offset)
		{
			if (OK == false) return false;
			// Range check: Offset 6000 with Length 300 ends at 6300, past 6272, and is refused.
			if ((Offset + Length) > Data_.Length) return false;
			// If we get here read is OK (and we have checked we are connected)
			Array.Copy (Data_, (int)Offset, Buffer, 0, Length);
			return true;
	}
		/// <summary>Write bytes to a file</summary>
		public sealed override bool Write (byte[] Buffer, int Length, long Offset)
		{
			if (OK == false) return false;
			if ((Offset + Length) > Data_.Length) return false;
			// If we get here write is OK (and we have checked we are connected)
			Array.Copy (Buffer, 0, Data_, (int)Offset, Length);
			return true;
		}
		/// <summary>Update file</summary>
		public override bool Update ()
		{
			// If file was opened read only can't save
			if (ReadOnly_) return false;
			// Othwerwise attempt to update file...
			try {
				// Create truncates an existing file, and SetLength fixes it at FileSize before the
				// whole buffer is written.
				using (FileStream FS = new FileStream (FileName_, FileMode.Create, FileAccess.Write)) {
					FS.SetLength (FileSize);
					BinaryWriter BW = new BinaryWriter (FS);
					BW.Write (Data_);
					BW.Close ();
				}
				return true;
			}
			catch { return false; }
		}
		#endregion
}

	#endregion
}
