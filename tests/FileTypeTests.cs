/*
 * Checks file types against temporary files: edits go to an in-memory copy and reach the disk only
 * on Update, sizes are checked by Connect, Write and Size, and read-only connections refuse
 * changes. The expected bytes rely on Host.TempFile putting i mod 256 in byte i, as the reads at
 * 9, 10 and 2047 show.
 */
using System;
using System.IO;
using System.Linq;
using NorroTor.GenEdit;
using NorroTor.GenEdit.FileTypes;
using PCGames.BreathOfFireIV;
using Xunit;

namespace GenEdit.Tests
{
	public class FileTypeTests
	{
		[Fact]
		public void GenericFileKeepsEditsUntilUpdateWritesThem()
		{
			string Name = Host.TempFile(100);
			GenericFile F = new GenericFile();
			Assert.True(F.Connect(Name));
			Assert.True(F.Write(new byte[] { 0xAA, 0xBB }, 10));
			byte[] Buffer = new byte[3];
			Assert.True(F.Read(Buffer, 9));
			Assert.Equal(new byte[] { 9, 0xAA, 0xBB }, Buffer);
			// Write changed only the copy, so the disk still holds 10 at offset 10 until Update.
			Assert.Equal(10, File.ReadAllBytes(Name)[10]);
			Assert.True(F.Update());
			Assert.Equal(new byte[] { 0xAA, 0xBB }, File.ReadAllBytes(Name).Skip(10).Take(2));
			// Three bytes at 98 would end at 101, past the 100-byte file, so nothing is written.
			Assert.False(F.Write(Buffer, 98));

			Assert.True(F.CanResize);
			F.Size = 200;
			Assert.Equal(200, F.Size);
			F.Disconnect();
			Assert.Equal(200, new FileInfo(Name).Length);
		}

		[Fact]
		public void GenericFileOpenedReadOnlyChangesNothing()
		{
			string Name = Host.TempFile(100);
			GenericFile F = new GenericFile();
			Assert.True(F.Connect(Name, true));
			Assert.False(F.Write(new byte[] { 0xAA }, 10));
			Assert.False(F.Update());
			Assert.False(F.CanResize);
			F.Disconnect();
			Assert.False(new GenericFile().Connect(Name + ".missing"));
		}

		[Fact]
		public void RawSRAMTakesWholeBlocksUpToOneMegabyte()
		{
			string Name = Host.TempFile(2048);
			RawSRAM F = new RawSRAM();
			// 1000 bytes is no whole number of 1024-byte blocks, and 1 MiB plus 1 KiB is over the
			// limit, so both are refused.
			Assert.False(F.Connect(Host.TempFile(1000)));
			Assert.False(F.Connect(Host.TempFile(1024 * 1024 + 1024)));
			Assert.True(F.Connect(Name));
			Assert.Throws<ArgumentOutOfRangeException>(() => F.Size = 3000);
			F.Size = 3072;
			Assert.True(F.Write(new byte[] { 0xEE }, 3071));
			Assert.True(F.Update());
			byte[] Data = File.ReadAllBytes(Name);
			Assert.Equal(3072, Data.Length);
			// Growing to 3072 kept the first 2048 bytes (2047 mod 256 = 255) and zero-filled the
			// new ones apart from the written 0xEE.
			Assert.Equal(255, Data[2047]);
			Assert.Equal(0, Data[2048]);
			Assert.Equal(0xEE, Data[3071]);
		}

		[Fact]
		public void EvenAndOddSRAMKeepTheirHalfAndZeroTheOther()
		{
			string Name = Host.TempFile(2048);
			EvenSRAM Even = new EvenSRAM();
			Assert.True(Even.Connect(Name));
			Assert.Equal(1024, Even.Size);
			byte[] Buffer = new byte[2];
			// EvenSRAM shows file byte 2i as byte i, so 2048 bytes give Size 1024, and bytes 1 and
			// 2 read as 2 and 4.
			Assert.True(Even.Read(Buffer, 1));
			Assert.Equal(new byte[] { 2, 4 }, Buffer);
			Assert.True(Even.Update());
			Assert.Equal(new byte[] { 0, 0, 2, 0, 4, 0 }, File.ReadAllBytes(Name).Take(6));

			Name = Host.TempFile(2048);
			OddSRAM Odd = new OddSRAM();
			Assert.True(Odd.Connect(Name));
			Assert.True(Odd.Write(new byte[] { 0x77 }, 0));
			Assert.True(Odd.Update());
			// Odd byte 0 is file byte 1; the even bytes are zeroed and the file keeps its length.
			Assert.Equal(new byte[] { 0, 0x77, 0, 3 }, File.ReadAllBytes(Name).Take(4));
			Assert.Equal(2048, new FileInfo(Name).Length);
		}

		[Fact]
		public void BreathOfFireIVSaveGameTakesOnly6272Bytes()
		{
			string Name = Host.TempFile(6272);
			SaveGame F = new SaveGame();
			Assert.False(F.Connect(Host.TempFile(6271)));
			// A read-only connection refuses Update; connecting again without it makes the same
			// object writable.
			Assert.True(F.Connect(Name, true));
			Assert.False(F.Update());
			Assert.True(F.Connect(Name));
			Assert.True(F.Write(new byte[] { 0x55 }, 6271));
			Assert.False(F.Write(new byte[2], 6271));
			Assert.True(F.Update());
			Assert.Equal(0x55, File.ReadAllBytes(Name)[6271]);
			Assert.Throws<InvalidOperationException>(() => F.Size = 100);

			// Its editor's data sets the size it already has, then writes the whole save.
			object Data = Activator.CreateInstance(typeof(SaveGame).Assembly.GetType("PCGames.BreathOfFireIV.GameData"), true);
			Host.Set(Data, "DataBytes", Enumerable.Repeat((byte)7, 6272).ToArray());
			Data.GetType().GetMethod("SaveTo").Invoke(Data, new object[] { F });
			Assert.True(F.Update());
			// Once disconnected, Update leaves the file alone.
			F.Disconnect();
			Assert.False(F.Update());
			Assert.Equal(Enumerable.Repeat((byte)7, 6272), File.ReadAllBytes(Name));

			// Its editor knows nothing of the save yet, so it refuses every file.
			Assert.False(new SaveGameEditor().Connect(F));
		}
	}
}
