/*
 * LoadFrom reports failure for any file type, and SaveTo writes nothing.
 */
using System;

using NorroTor.GenEdit;

namespace Console.Sega.Genesis.Internals.LandStalker
{
	internal sealed class GameData
	{
		public bool LoadFrom(FileType FT)
		{
			return false;
		}

		public void SaveTo(FileType FT)
		{
		}
	}
}
