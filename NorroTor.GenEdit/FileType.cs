using System;

namespace NorroTor.GenEdit
{
	/// <summary>
	/// GenEdit's FileType Handling.  All GenEdit FileType handlers should inherit from this class.
	/// </summary>
	[ComponentName("GenEdit File Type Handler")]
	public abstract class FileType : Element
	{
		/// <summary>
		/// Creates an Element Identifier.
		/// </summary>
		/// <param name="ComponentID">The ID of the component.</param>
		public static uint MakeID(ushort ComponentID)
		{
			// FileType is 1 in the high 16 bits, so MakeID(0x10) gives 0x00010010.
			return ((uint) ElementType.FileType << 16) | ComponentID;
		}

		/// <summary>
		/// Connects to the specified file.
		/// </summary>
		/// <param name="FileName">The name of the file to open.</param>
		public bool Connect(string FileName)
		{
			// Opens for writing unless the caller asks for read-only.
			return Connect(FileName,false);
		}

		/// <summary>
		/// Connects to the specified file.
		/// </summary>
		/// <param name="FileName">The name of the file to open.</param>
		/// <param name="ReadOnly">Whether the file should be opened for read-only status or not.</param>
		public abstract bool Connect(string FileName, bool ReadOnly);

		/// <summary>
		/// Updates the file buffer.  Useful if another interface has updated the file since this interface connected to it.
		/// </summary>
		/// <returns>If the function succeeds, it will return true.  If the function fails, it will return false.</returns>
		public abstract bool Update();

		/// <summary>
		/// Disconnects from the current file.
		/// </summary>
		/// <returns>If the function succeeds, it will return true.  If the function fails, it will return false.</returns>
		public abstract bool Disconnect();

		/// <summary>
		/// Gets whether this type of source file supports resizing.
		/// </summary>
		public abstract bool CanResize
		{
			get;
		}

		/// <summary>
		/// Gets or sets the size of the source file.  If this type of source file supports resizing, this call will attempt a resize operation.
		/// </summary>
		public abstract long Size
		{
			get;
			set;
		}

		/// <summary>
		/// Reads count bytes from offset into buffer.
		/// If count==buffer.length then Read will return true if the entire buffer is full.
		/// </summary>
		/// <param name="Buffer">The buffer to read data to.</param>
		/// <param name="Length">The length of the buffer.</param>
		/// <param name="Offset">The offset to read the data from in the file.</param>
		/// <returns>If the function succeeds, it will return true.  If the function fails, it will return false.</returns>
		/// <remarks>This is not a 'variable-length' read.  It will not 'partially' resume the buffer.</remarks>
		public abstract bool Read(byte[] Buffer, int Length, long Offset);

		/// <summary>
		/// Reads the entirety of Buffer.Length from the open file and puts it in Buffer.
		/// </summary>
		/// <param name="Buffer">The buffer to read data to.</param>
		/// <returns>If the function succeeds, it will return true.  If the function fails, it will return false.</returns>
		public bool Read(byte[] Buffer)
		{
			// Always reads from offset 0 and uses the whole buffer as the length. Buffer must be
			// non-null; an empty one passes a length of 0.
			return Read(Buffer,Buffer.Length,0);
		}

		/// <summary>
		/// Reads as many bytes as will fit from offset into Buffer.
		/// </summary>
		/// <param name="Buffer">The buffer to read data to.</param>
		/// <param name="Offset">The offset to read the data from in the file.</param>
		/// <returns>If the function succeeds, it will return true.  If the function fails, it will return false.</returns>
		public bool Read(byte[] Buffer, long Offset)
		{
			// The length comes from the buffer, so a 16-byte buffer at offset 100 covers bytes 100
			// to 115.
			return Read(Buffer,Buffer.Length,Offset);
		}

		/// <summary>
		/// Writes count bytes from buffer to offset in the file.
		/// </summary>
		/// <param name="Buffer">The buffer to write data from.</param>
		/// <param name="Length">The length of the buffer.</param>
		/// <param name="Offset">The offset to write the data to in the file.</param>
		/// <returns>If the function succeeds, it will return true.  If the function fails, it will return false.</returns>
		public abstract bool Write(byte[] Buffer, int Length, long Offset);

		/// <summary>
		/// Writes the entirety of buffer to the beginning of the file.
		/// </summary>
		/// <param name="Buffer">The buffer to write data from.</param>
		/// <returns>If the function succeeds, it will return true.  If the function fails, it will return false.</returns>
		public bool Write(byte[] Buffer)
		{
			// Always writes at offset 0, covering the first Buffer.Length bytes of the file.
			// Buffer must be non-null.
			return Write(Buffer,Buffer.Length,0);
		}

		/// <summary>
		/// Writes the entirety of buffer to offset in the file.
		/// </summary>
		/// <param name="Buffer">The buffer to write data from.</param>
		/// <param name="Offset">The offset to write the data to in the file.</param>
		/// <returns>If the function succeeds, it will return true.  If the function fails, it will return false.</returns>
		public bool Write(byte[] Buffer, long Offset)
		{
			// A 4-byte buffer at offset 8 covers bytes 8 to 11.
			return Write(Buffer,Buffer.Length,Offset);
		}

		/// <summary>
		/// The name of the file that is connected.  If none is connected, this string must be null.
		/// </summary>
		public string FileName
		{
			get
			{
				// The base class never assigns FileName_. Derived Connect and Disconnect must keep
				// it in step, and it stays null while no file is connected.
				return FileName_;
			}
		}

		/// <summary>
		/// Determines whether the current file is open for 'read-only' use or not.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				// Also set only by derived classes; it stays false until they assign it.
				return ReadOnly_;
			}
		}

		/// <summary>
		/// Gets the type of the element.
		/// </summary>
		/// <remarks>This value is always FileType.</remarks>
		public sealed override ElementType Type
		{
			get
			{
				return ElementType.FileType;
			}
		}

		/// <summary>
		/// Used internally to maintain the filename of the current connected file.
		/// </summary>
		protected string FileName_=null;

		/// <summary>
		/// Used internally to determine whether the file is read-only or not.
		/// </summary>
		protected bool ReadOnly_=false;
	}
}
