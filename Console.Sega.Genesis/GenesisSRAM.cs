/*
 * Loads an 8192-byte battery save from one of several emulator file layouts and writes it back in
 * the same layout. The abstract base owns the unpacked buffer. It reports OK only when exactly
 * 8192 bytes are held, bounds-checks Read and Write against that buffer, and refuses resizing.
 * Each subclass's Connect checks the file length and takes one byte from each 16-bit word of the
 * file. Connect must succeed first, because it stores the file name and read-only flag that Update
 * uses to rebuild the interleaved image and overwrite the file.
 */
using System;

using NorroTor.GenEdit;
using System.IO;

namespace Console.Sega.Genesis
{
  public abstract class GenesisSRAM : FileType
  {
    /// <summary>
    /// Unpacked save bytes, one per word of the file; null means nothing is connected.
    /// </summary>
    protected byte[] Data_;

    public GenesisSRAM() : base()
    {
      Data_ = null;
    }
    ~GenesisSRAM()
    {
      Disconnect();
    }

    public sealed override bool CanResize { get { return false; } }

    #region Properties (accessors)
    public sealed override bool OK { get { return (Data_ != null) && (Data_.Length == 8192); } }

    public sealed override long Size
    {
      get { return (Data_ == null) ? 0 : Data_.Length; }
      set { if (value != Data_.Length) throw new InvalidOperationException("Resizing not allowed."); }
    }
    #endregion

    #region File I/O
    public sealed override bool Disconnect()
    {
      Data_ = null;
      return true;
    }

    public sealed override bool Read(byte[] Buffer, int Length, long Offset)
    {
      if (!OK) return false;
      // The whole range must fit, so Offset 8000 with Length 200 ends at 8200, which is past 8192,
      // and the call returns false without copying anything.
      if (Offset + Length > Data_.Length) return false;
      Array.Copy(Data_, (int)Offset, Buffer, 0, Length);
      return true;
    }

    public sealed override bool Write(byte[] Buffer, int Length, long Offset)
    {
      if (!OK) return false;
      if (Offset + Length > Data_.Length) return false;
      Array.Copy(Buffer, 0, Data_, (int)Offset, Length);
      return true;
    }

    #endregion
  }

  [ComponentName("Gens SaveGame")]
  public class GensSaveGame : GenesisSRAM
  {
    public override uint ID { get { return MakeID(0x8000); } }

    public override bool Connect(string FileName, bool ReadOnly)
    {
      Disconnect();

      if (!File.Exists(FileName)) return false;
      try
      {
        FileStream FS = new FileStream(FileName, FileMode.Open, FileAccess.Read);
        if (FS == null) return false;
        if (FS.Length != 16384) { FS.Close(); return false; }

        byte[] FileData = new byte[16384];
        FS.Read(FileData, 0, 16384);
        FS.Close();
        Data_ = new byte[8192];

        // Save byte i sits in the odd (low) byte of word i, at file offset 2i+1, so byte 0x1FFF
        // comes from offset 16383, the last byte of the file.
        for (int i = 0; i < 0x2000; i++)
          Data_[i] = FileData[1 + (i << 1)];
      }
      catch { Data_ = null; return false; }

      FileName_ = FileName;
      ReadOnly_ = ReadOnly;

      return true;
    }

    public override bool Update()
    {
      if (ReadOnly_) return false;
      try
      {
        byte[] FileData = new byte[16384];

        for (int i = 0; i < 0x2000; i++)
          FileData[1 + (i << 1)] = Data_[i];

        using (FileStream FS = new FileStream(FileName_, FileMode.OpenOrCreate, FileAccess.Write))
        {
          // OpenOrCreate keeps any existing content, so SetLength forces the file to exactly 16384
          // bytes before the full image is written over it; the even bytes are written as zero.
          FS.SetLength(16384);
          FS.Write(FileData, 0, FileData.Length);
        }
        return true;
      }
      catch { return false; }
    }
  }

  [ComponentName("Genecyst/KGen SaveGame")]
  public class GenecystSaveGame : GenesisSRAM
  {
    public override uint ID { get { return MakeID(0x8001); } }

    public override bool Connect(string FileName, bool ReadOnly)
    {
      Disconnect();

      if (!File.Exists(FileName)) return false;
      try
      {
        FileStream FS = new FileStream(FileName, FileMode.Open, FileAccess.Read);
        if (FS == null) return false;
        if (FS.Length != 16383) { FS.Close(); return false; }

        byte[] FileData = new byte[16383];
        FS.Read(FileData, 0, 16383);
        FS.Close();
        Data_ = new byte[8192];

        // In this layout the save byte is the even byte of each word, at offset 2i, so the last
        // one comes from offset 16382 and a 16383-byte file holds all of them.
        for (int i = 0; i < 0x2000; i++)
          Data_[i] = FileData[i << 1];
      }
      catch { Data_ = null; return false; }

      FileName_ = FileName;
      ReadOnly_ = ReadOnly;

      return true;
    }

    public override bool Update()
    {
      if (ReadOnly_) return false;
      try
      {
        byte[] FileData = new byte[16383];

        for (int i = 0; i < 0x2000; i++)
          FileData[i << 1] = Data_[i];

        using (FileStream FS = new FileStream(FileName_, FileMode.OpenOrCreate, FileAccess.Write))
        {
          FS.SetLength(16383);
          FS.Write(FileData, 0, FileData.Length);
        }
        return true;
      }
      catch { return false; }
    }
  }

  [ComponentName("GenEm SaveGame")]
  public class GenEmSaveGame : GenesisSRAM
  {
    public override uint ID { get { return MakeID(0x8002); } }

    public override bool Connect(string FileName, bool ReadOnly)
    {
      Disconnect();

      if (!File.Exists(FileName)) return false;
      try
      {
        FileStream FS = new FileStream(FileName, FileMode.Open, FileAccess.Read);
        if (FS == null) return false;
        if (FS.Length != 24574) { FS.Close(); return false; }

        byte[] FileData = new byte[24574];
        FS.Read(FileData, 0, 24574);
        FS.Close();
        Data_ = new byte[8192];

        // Only offsets 1 through 16383 are read, in the same odd-byte layout as the Gens file. The
        // remaining bytes of the 24574-byte file are not used.
        for (int i = 0; i < 0x2000; i++)
          Data_[i] = FileData[1 + (i << 1)];
      }
      catch { Data_ = null; return false; }

      FileName_ = FileName;
      ReadOnly_ = ReadOnly;

      return true;
    }

    public override bool Update()
    {
      if (ReadOnly_) return false;
      try
      {
        // The whole 24574-byte image is rebuilt from zeros, so every byte outside the odd offsets
        // below 16384 is written as zero.
        byte[] FileData = new byte[24574];

        for (int i = 0; i < 0x2000; i++)
          FileData[1 + (i << 1)] = Data_[i];

        using (FileStream FS = new FileStream(FileName_, FileMode.OpenOrCreate, FileAccess.Write))
        {
          FS.SetLength(24574);
          FS.Write(FileData, 0, FileData.Length);
        }
        return true;
      }
      catch { return false; }
    }
  }

  [ComponentName("Kega Fusion Genesis/Megadrive/32X SaveGame")]
  public class KegaSaveGame : GenesisSRAM
  {
    public override uint ID { get { return MakeID(0x8003); } }

    public override bool Connect(string FileName, bool ReadOnly)
    {
      Disconnect();

      if (!File.Exists(FileName)) return false;
      try
      {
        FileStream FS = new FileStream(FileName, FileMode.Open, FileAccess.Read);
        if (FS == null) return false;
        // Any even length up to 131072 bytes is accepted, which is at most 65536 words.
        if ((FS.Length % 2) != 0 || FS.Length > 131072) { FS.Close(); return false; }

        byte[] FileData = new byte[FS.Length];
        FS.Read(FileData, 0, (int)FS.Length);
        FS.Close();
        Data_ = new byte[8192];

        int WordCount = FileData.Length >> 1;
        for (int i = 0; i < WordCount; i++)
        {
          // The high byte of every word must be zero, and any word past the first 0x2000 must be
          // zero in both bytes. For example, a 20000-byte file has 10000 words, and words 8192 to
          // 9999 must be all zero. A shorter file leaves the rest of Data_ zero.
          if (FileData[i << 1] != 0 || (i >= 0x2000 && FileData[1 + (i << 1)] != 0)) { Data_ = null; return false; }
          if (i < 0x2000) Data_[i] = FileData[1 + (i << 1)];
        }
      }
      catch { Data_ = null; return false; }

      FileName_ = FileName;
      ReadOnly_ = ReadOnly;

      return true;
    }

    public override bool Update()
    {
      if (ReadOnly_) return false;
      try
      {
        // The file is always rewritten as 16384 bytes, whatever length it had when loaded.
        byte[] FileData = new byte[2 * 8192];

        for (int i = 0; i < 0x2000; i++)
          FileData[1 + (i << 1)] = Data_[i];

        using (FileStream FS = new FileStream(FileName_, FileMode.OpenOrCreate, FileAccess.Write))
        {
          FS.SetLength(2 * 8192);
          FS.Write(FileData, 0, FileData.Length);
        }
        return true;
      }
      catch { return false; }
    }
  }
}
