/*
 * Parses and rewrites a 64 KiB save image made of sixteen 4096-byte blocks. LoadFrom scans each
 * block for the "FFTEX000" header and joins the four blocks that header lists into one 16384-byte
 * slot image. It checks that image and decodes clan, character and item fields from it into
 * SlotInfo objects. The decoded objects go into Slots and the raw images into SlotBytes, indexed
 * by slot number. SaveTo writes only the raw images back, so it does nothing until a LoadFrom call
 * has succeeded. All multi-byte reads go through DataUtils, whose static little-endian flag
 * LoadFrom sets before reading.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorroTor.GenEdit;

namespace Console.Nintendo.GameBoyAdvance.Internals.FinalFantasyTactics
{
	/// <summary>
	/// Holds the state for one loaded save image; LoadFrom fills Slots and SlotBytes together and
	/// clears both on any failure.
	/// </summary>
	sealed class GameData
	{
		/// <summary>
		/// Decoded view of one 16384-byte slot image; its arrays are sized for the largest tables
		/// LoadFrom reads.
		/// </summary>
		public class SlotInfo 
		{
			public string ClanName;
			public short ClanLevel;
			public short ClanMissions;
			public int ClanFunds;
			public string PlayerName;
			/// <summary>
			/// Filled in record order until the first empty record; entries after it stay null.
			/// </summary>
			public CharacterInfo[] ClanMembers = new CharacterInfo[24];
			/// <summary>
			/// Indexed by item code minus one, so code 1 lands at [0] and code 361 at [360]; codes
			/// never listed stay null.
			/// </summary>
			public ItemInfo[] Equipment = new ItemInfo[361];
			/// <summary>
			/// Indexed by item code minus 362, so code 362 lands at [0] and code 375 at [13].
			/// </summary>
			public ItemInfo[] Items = new ItemInfo[14];
			/// <summary>
			/// Stays null unless the slot number is 2; LoadFrom then allocates five entries.
			/// </summary>
			public CharacterInfo[] Opponents = null;
		}
		/// <summary>
		/// Stats copied from one 264-byte record by GetCharacter; the field offsets are relative to
		/// that record's start.
		/// </summary>
		public class CharacterInfo
		{
			public byte Level;
			public byte XP;
			public short HP;
			public short HPMax;
			public short MP;
			public short MPMax;
			public short WAtt;
			public short WDef;
			public short MAtt;
			public short MDef;
			public short JP;
			/// <summary>
			/// Five 16-bit values read from record offsets 42, 44, 46, 48 and 50.
			/// </summary>
			public short[] Equipment = new short[5];
		}
		/// <summary>
		/// The two per-entry bytes that follow the 16-bit code in a 4-byte inventory entry (entry
		/// bytes 2 and 3).
		/// </summary>
		public class ItemInfo
		{
			public byte Owned;
			public byte InUse;
			public ItemInfo(byte Owned,  byte InUse)
			{
				this.Owned = Owned;
				this.InUse = InUse;
			}
		}
		/// <summary>
		/// Three entries indexed by the slot number stored in the image; an entry stays null when
		/// no header in the file names that slot.
		/// </summary>
		public SlotInfo[] Slots;
		/// <summary>
		/// Raw 16384-byte images kept alongside Slots; SaveTo writes these, not the decoded fields.
		/// </summary>
		byte[][] SlotBytes;

		/// <summary>
		/// Entry n names item code n; entry 0 is "-", the equipment codes 1–361 follow, and the
		/// last row, labelled 0x16A (362), covers the fourteen item codes 362–375.
		/// </summary>
		static string[] ItemNames = new string[] {
			/* 0x0 */ "-",
			/* 0x1 */ "Shortsword", "Silver Sword", "Buster Sword",
			/* 0x4 */ "Burglar Sword", "Gale Sword", "Blood Sword", "Restorer", "Vitanova",
			/* 0x9 */ "Mythril Sword", "Victor Sword", "Onion Sword",
			/* 0xC */ "Chirijiraden", "Laglace Sword",
			/* 0xE */ "Sweep Blade",
			/* 0xF */ "Shadow Blade", "Sun Blade", "Atmos Blade", "Flametongue", "Air Blade", "Icebrand", "Kwigon Blade", "Ogun Blade", "Pearl Blade", "Paraiba Blade", "Venus Blade", "Materia Blade", "Mythril Blade", "Ebon Blade", "Adaman Blade",
			/* 0x1E */ "Ayvuir Red", "Ayvuir Blue",
			/* 0x20 */ "Blue Saber", "Shamshir", "Aqua Saber", "Harpe", "Manganese",
			/* 0x25 */ "Mythril Saber", 
			/* 0x26 */ "Tulwar", "Soulsaber",
			/* 0x28 */ "Defender",
			/* 0x29 */ "Apocalypse", "Lionheart", "Ragnarok", "Lohengrin", "SaveTheQueen", "Arch Sword", "Excalibur", "Mythril Brand", "Excalibur2", "Nagrarok", "Sequence",
			/* 0x34 */ "Barong", "Ancient Sword",
			/* 0x36 */ "Diamond Sword", "Hardedge", "Vigilante", "Zankplus", "Master Sword", "Oblige", "Iceprism", "Lurebreaker", "Samson Sword",
			/* 0x3F */ "Falchion",
			/* 0x40 */ "Predator",
			/* 0x41 */ "Striborg",
			/* 0x42 */ "El Cid Sword", "Claymore",
			/* 0x44 */ "Vajra", "Tabarise", "Rhomphaia", "Beastsword",
			/* 0x48 */ "Eclipse",
			/* 0x49 */ "Estreledge",
			/* 0x4A */ "Jack Knife", "Kris Knife", "Khukuri", "Kard", "Scramasax", "Rondell Dagger", "Jambiya", "Zorlin Shape", "Sword Breaker",
			/* 0x53 */ "Orichalcum", "Cinquedea",
			/* 0x55 */ "Mythril Knife", "Tonberrian", "Tiptaptwo", "Stinger", "Estoc", "Fleuret", "Scarlette",
			/* 0x5C */ "Flamberge",
			/* 0x5D */ "Silver Rapier", "Djinn Flyssa", "Joyeuse", "Mage Masher", "Colichemarde", "Gupti Aga", "Madu", "Epeprism",
			/* 0x65 */ "Mythril Rapier", "Last Letter", "Diabolique", "Femme Fatale",
			/* 0x69 */ "Aerial Hole",
			/* 0x6A */ "Ninja Knife",
			/* 0x6B */ "Murasame", "Ashura", "Osafune",
			/* 0x6E */ "Petalchaser",
			/* 0x6F */ "Kotetsu", "Kikuichimonji", "Heaven's Cloud", "Nosada", "Masamune", "Zanmato", "Mythril Epee", "Masamune 100", "Charfire", "Silkmoon",
			/* 0x79 */ "White Staff", "Guard Staff", "Judge Staff", "Cure Staff", "Pure Staff", "Bless Staff", "Snake Staff", "Spring Staff", "Garnet Staff", "Cheer Staff", "Nirvana Staff",
			/* 0x84 */ "Mythril Staff",
			/* 0x85 */ "Power Staff", "Dream Watcher",
			/* 0x87 */ "Rod",
			/* 0x88 */ "Firewheel Rod", "Thunder Rod", "Sleet Rod", "Terre Rod",
			/* 0x8C */ "Force Rod", "Flame Rod", "Thor Rod", "Chill Rod",
			/* 0x90 */ "Stardust Rod",
			/* 0x91 */ "Princess Rod",
			/* 0x92 */ "Mythril Rod",
			/* 0x93 */ "Heretic Rod",
			/* 0x94 */ "Sapere Aude",
			/* 0x95 */ "Battle Mace", "Energy Mace", "Druid Mace",
			/* 0x98 */ "Sage Crosier",
			/* 0x99 */ "Morning Star",
			/* 0x9A */ "Mandragora",
			/* 0x9B */ "Life Crosier",
			/* 0x9C */ "Lotus Mace",
			/* 0x9D */ "Scorpion Tail", "Zeus Mace",
			/* 0x9F */ "Mythril Mace", "Cactus Stick", "Vesper",
			/* 0xA2 */ "Longbow",
			/* 0xA3 */ "Char Bow",
			/* 0xA4 */ "Thorn Bow",
			/* 0xA5 */ "Nail Bow",
			/* 0xA6 */ "Silver Bow",
			/* 0xA7 */ "Artemis Bow", "Yoichi Bow", "Target Bow", "Perseus Bow", "Mythril Bow",
			/* 0xAC */ "Crescent Bow",
			/* 0xAD */ "Malbow",
			/* 0xAE */ "Windslash Bow",
			/* 0xAF */ "Ranger Bow", "Cranequin",
			/* 0xB1 */ "Twin Bow",
			/* 0xB2 */ "Hunt Bow", "Fey Bow",
			/* 0xB4 */ "Hades Bow",
			/* 0xB5 */ "Nike Bow",
			/* 0xB6 */ "Master Bow", "Max's Oathbow", "Seventh Heaven", "Mythril Shot", "Marduk Bow", "Gastra Bow",
			/* 0xBC */ "Arbalest",
			/* 0xBD */ "Javelin",
			/* 0xBE */ "Lava Spear", "Gae Bolg", "Ice Lance", "Partisan", "Kain's Lance", "Trident", "Dragon Whisker",
			/* 0xC5 */ "Mythril Spear", "Odin Lance", "Beastspear", "Bangaa Spike", 
			/* 0xC9 */ "Demon Bell", "Glass Bell", "War Trumpet", "Conch Shell", "Earth Bell", "Black Quena", "Satyr Flute", "Fairy Harp", "Aona Flute", "Heal Chime", "Blood Strings", "Mythril Bell", "Dark Fiddle",
			/* 0xD6 */ "Fell Castanets",
			/* 0xD7 */ "Hard Knuckles", "Rising Sun", "Sick Knuckles", "Dream Claws", "Kaiser Knuckles", "Cat Claws", "Survivor", "White Fangs", "Godhand", "Tiger Fangs", "Death Claws", "Mythril Claws", "Greaseburst", "Magic Hands",
			/* 0xE5 */ "Goblin Soul", "Flan Soul", "Bomb Soul", "Dragon Soul", "Lamia Soul", "Bug Soul", "Panther Soul", "Malboro Soul", "Eye Soul", "Mythril Soul", "Dread Soul", "Rukavi Soul",
			/* 0xF1 */ "Aiot Gun", "Silver Cannon", "Riot Gun", "Chaos Rifle", "Lost Gun", "Peacemaker", "Giot Gun", "Longbarrel", "Outsider", "Mythril Gun", "Bindsnipe", "Calling Gun",
			/* 0xFD */ "Bronze Shield", "Round Shield", "Opal Shield", "Ice Shield", "Flame Shield", "Aegis Shield", "Genji Shield", "Sacri Shield", "Shijin Shield", "Choco Shield", "La Seraphica", "Reverie Shield",
			/* 0x109 */ "Bronze Helm", "Iron Helm", "Opal Helm", "Cross Helm", "Diamond Helm", "Genji Helm", "Parade Helm", "Hanya Helm", "Bangaa Helm",
			/* 0x112 */ "Cachusha",
			/* 0x113 */ "Barette", "Ribbon", "Feather Cap", "Circlet", "Green Beret", "Headband", "Wizard Hat", "Gold Hairpin", "Thief Hat", "Black Hat", "White Hat", "Acacia Hat", "Tiara",
			/* 0x120 */ "Cuirass", "Bronze Armor", "Iron Armor", "Platemail", "Gold Armor", "Diamond Armor", "Opal Armor", "Carabini Mail", "Mirror Mail", "Dragon Mail", "Genji Armor", "Maximillian", "Adaman Armor", "Materia Armor",
			/* 0x12E */ "Peytral",
			/* 0x12F */ "Leather Garb", "Chain Plate", "Adaman Vest", "Survival Vest", "Brigandine", "Judo Uniform", "Power Sash",
			/* 0x136 */ "Gaia Gear", 
			/* 0x137 */ "Minerva Plate", "Ninja Gear", "Dark Gear", "Wygar", "Mirage Vest", "Rubber Suit", "Bone Plate", "Onlyone",
			/* 0x13F */ "Brint Set", "Galmia Set", "Judge Coat", "Temple Cloth", "Hempen Robe", "Silken Robe", "Magus Robe", "Mistle Robe", "Blaze Robe", "Thunder Robe", "Flurry Robe", "White Robe", "Black Robe", "Light Robe", "Lordly Robe", "Silver Coat", "Red Robe", "Sage Robe", "Magic Robe",
			/* 0x152 */ "Reaper Cloak",
			/* 0x153 */ "Battle Boots", "Spiked Boots", "Dash Boots", "Red Boots", "Feather Boots", "Germinas", "Galmia Shoes", "Fairy Shoes", "Caligula", "Ninja Tabi",
			/* 0x15D */ "Gauntlets", "Thief Armlets", "Bracers", "Genji Armlets", "Fire Mitts", "Bone Armlets",
			/* 0x163 */ "Fortune Ring", "Magic Ring", "Angel Ring", "Scarab", "Ruby Earring", 
			/* 0x168 */ "Star Armlet",
			/* 0x169 */ "Mindu Gem",
			/* 0x16A */ "Potion", "Hi-Potion", "X-Potion", "Ether", "Elixir", "Antidote", "Eye Drops", "Echo Screen", "Maiden Kiss", "Soft", "Holy Water", "Bandage", "Cureall", "Phoenix Down" };
		/// <summary>
		/// Lookup table indexed by position from zero.
		/// </summary>
		static string[] MissionItemNames = new string[] {
			"Magic Trophy", "Fight Trophy", "Sport Trophy", "Elda's Cup", "Ogma's Seal", "Gold Vessel", "Magic Medal", "Ancient Medal", "Coast Medal", "Guard Medal", "Friend Pin", "Master Brave", "Badge", "Rainbowite", "Delta Fang", "Cat's Tears", "Dame's Blush", "Thunderstone", "Stormstone", "Esteroth", "Ahriman Eye", "Wyrmstone", "Topaz Armring", "Zodiac Ore", "Silvril", "Materite", "Leestone", "Adamantite", "Spiritstone", "Amber", "Adaman Alloy", "Mysidia Alloy", "Crusite Alloy", "Lodestone", "Black Thread", "White Thread", "Chocobo Skin", "Magic Cloth", "Magic Cotton", "Blood Shawl", "Ahriman Wing", "Fairy Wing", "Bomb Shell", "Panther Hide", "Tiger Hide", "Jerky", "Gysahl Greens", "Chocobo Egg", "Goldcap", "Life Water", "Eldagusto", "Cyril Ice", "Choco Bread", "Choco Gratin", "Kiddy Bread", "Grownup Bread", "Malboro Wine", "Gedegg Soup", "Ancient Text", "Magic Vellum", "Justice Badge", "Friend Badge", "Runba's Tale", "The Hero Gaol", "Edaroya Tome", "Homework", "Encyclopedia", "Dictionary", "Monster Guide", "Secret Books", "Sketchbook", "Stuffed Bear", "Rat Tail", "Rabbit Tail", "Danbukwood", "Moonwood", "Stradivari", "Clock Post", "Fountain Pen", "Earplugs", "Crystal", "Old Statue", "Neighbor Pin", "Trichord", "Rusty Sword", "Broken Sword", "Bent Sword", "Rusty Spear", "Fire Sigil", "Water Sigil", "Wind Sigil", "Earth Sigil", "Mind Ceffyl", "Body Ceffyl", "Feather Badge", "Insignia", "Ally Finder", "Ally Finder2", "Tranquil Box", "Loaded Dice", "Snake Shield", "Stasis Rope", "Mythril Pick", "Caravan Musk", "Love Potion", "Tonberry Lamp", "Stilpool Scroll", "Flower Vase", "Dragon Bone", "Animal Bone", "Skull", "Helje Key", "Clock Gear", "Gun Gear", "Sprinkler", "Silk Bloom", "Moon Bloom", "Telaq Flower", "Blue Rose", "White Flowers", "Blood Apple", "Magic Fruit", "Power Fruit", "Vermillion", "Stolen Gil", "Ancient Bills", "Ancient Coins" };
		/// <summary>
		/// Lookup table indexed by position from zero; it includes placeholder "dummy" entries,
		/// which keep the later entries at their positions.
		/// </summary>
		static string[] JobNames = new string[] {
			"Ice Flan", "Blue Mage", "Red Mage", "Assassin", "Alchemist", "Antlion", "Cream", "Vampire", "Blade Biter", "Defender", "Gadgeteer", "Coeurl", "Gladiator", "Grenade", "Black Mage", "Illusionist", "Goblin", "Thundrake", "Thief", "Elementalist", "Juggler", "Gunner", "Summoner", "White Mage", "Sniper", "Sprite", "Sage", "Soldier", "Zombie", "Titania", "Fighter", "Animist", "Time Mage", "Morpher", "Tonberry", "Masterberry", "Ninja", "Paladin", "Templar", "Hunter", "Bishop", "Warrior", "Jawbreaker", "Fencer", "Icedrake", "Toughskin", "Floateye", "Bomb", "White Monk", "Beastmaster", "Mog Knight", "Malboro", "Big Malboro", "Archer", "Lamia", "Dragoon", "Lilith", "Red Cap", "Firewyrm", "Red Panther", "Jelly", "Runeseeker", "Hermetic", "Biskmatar", "Li-grim", "Totema", "Judgemaster", "Judge", "New Kid", "Librarian", "Class Head", "PE Head", "D.J.", "Nurse", "Custodian", "Mr. Leslaie", "Battle Queen", "Avatar", "Dephs", "dummy", "dummy", "Burglar", "Box", "Statue", "Sphere", "Borzoi Capo", "Borzoi Boss", "Falgabird", "Naga", "Dark Knight", "Ark Knight", "Rukavi", "World Wyrm", "Ba Boss", "Swordman", "Inverlilith", "Top Malboro", "Blacksmith", "Bladesmith", "Top Coeurl", "Lost One", "Ruin Ward", "Dread Raven", "Mombomb", "Redwings", "Rune Knight", "Queen Lamia", "Adamantoise", "Ochu", "Neochu", "Dread Lord", "Kin", "Hel Boss", "Gelm Boss", "Kagle Boss", "Fes Boss", "Swordmaster", "Mamaflan", "Devilboro", "Clan Borzoi", "Official" };

		/// <summary>
		/// Turns an item code into display text without throwing, so any 16-bit code from the save
		/// can be shown.
		/// </summary>
		internal string ItemName(short ItemNum)
		{
			// A negative or too-large code gives "<Invalid Item> (#n)"; a null entry in range
			// gives four hex digits, e.g. 42 becomes "Item #002a".
			if (ItemNum < 0 || ItemNum >= ItemNames.Length)
				return string.Format("<Invalid Item> (#{0})", ItemNum);
			else if (ItemNames[ItemNum] == null)
				return string.Format("Item #{0:x4}", ItemNum);
			else
				return ItemNames[ItemNum];
		}

		/// <summary>
		/// Returns true only when at least one valid slot was found and no check failed; on false,
		/// Slots and SlotBytes are both null.
		/// </summary>
		public bool LoadFrom(FileType FT)
		{
			// 65536 bytes is sixteen 4096-byte blocks, the only layout the block arithmetic below
			// handles.
			if (FT.Size != 65536)
				return false;

			// Rebuilt on every call, so data from an earlier load never survives a new one.
			Slots = new SlotInfo[3];
			SlotBytes = new byte[3][];
			// Static shared state in DataUtils; it must be set before the GetShort, GetInt and
			// GetUInt calls below.
			DataUtils.IsLittleEndian = true;
			byte[] Header = new byte[8];
			// Every block is checked for a header, because a slot's first block can sit anywhere
			// in the file.
			for (int SaveFile = 0; SaveFile < 16; SaveFile++)
			{
				// Reads eight bytes at the block start, matching the length of the magic string.
				if (!FT.Read(Header, 4096L * SaveFile))
					goto Failed;
				// FFTEX000 is the magic number at the beginning of each save file.
				if (Encoding.ASCII.GetString(Header) == "FFTEX000")
				{
					byte[] BlockInfo = new byte[4];
					// Bytes 18–21 of the header block list the four block numbers of this slot in
					// order; the first must be the header block itself, e.g. a header found in
					// block 5 needs BlockInfo[0] == 5.
					if (!FT.Read(BlockInfo, 4096L * SaveFile + 18) || BlockInfo[0] != SaveFile)
						goto Failed;

					// Look through it to get the index offsets
					byte[] Bytes = new byte[16384];
					// Joins the listed blocks in list order, so block BlockInfo[i] becomes bytes
					// i*4096 to i*4096+4095 of the slot image.
					for (byte i = 0; i < 4; i++)
					{
						byte[] Block = new byte[4096];
						if (!FT.Read(Block,  4096L * BlockInfo[i]))
							goto Failed;
						Array.Copy(Block, 0, Bytes, i * 4096, 4096);
					}

					// Offset 16 is read from the joined image, which is also the header block,
					// since BlockInfo[0] is that block.
					short SlotNumber = DataUtils.GetShort(Bytes, 16);
					// Clan 1, Clan 2, or recorded battle
					if (SlotNumber < 0 || SlotNumber > 2)
						goto Failed;
					// A second header naming the same slot makes the whole file invalid rather
					// than overwriting the first.
					if (Slots[SlotNumber] != null)
						goto Failed;
					SlotInfo Slot = new SlotInfo();

					// Each name is 10 two-byte characters (20 bytes); the copy is compared as a
					// consistency check, and any mismatch rejects the file.
					Slot.PlayerName = DecodeString(Bytes, 26, 10);	// Player name, repeated at 7964, 10 chars
					if (DecodeString(Bytes, 7964, 10) != Slot.PlayerName)
						goto Failed;

					Slot.ClanName = DecodeString(Bytes, 82, 10); // Clan name, repeated at 8608, 10 chars
					if (DecodeString(Bytes, 8608, 10) != Slot.ClanName)
						goto Failed;

					Slot.ClanLevel = DataUtils.GetShort(Bytes, 116);
					Slot.ClanMissions = DataUtils.GetShort(Bytes, 118);

					// Records are 264 bytes apart from offset 128, e.g. member 3 starts at 128 +
					// 792 = 920; reading stops at the first empty record.
					for (byte Mem = 0; Mem < 24; Mem++)
					{
						CharacterInfo Char = GetCharacter(Bytes, 128 + 264 * Mem);
						if (Char == null)
							break;
						Slot.ClanMembers[Mem] = Char;
					}
					// Entries are 4 bytes from 0x19C0: a 16-bit code, then the Owned and InUse
					// bytes; code 0 ends the list.
					for (short Equi = 0; Equi < 361; Equi++)
					{
						short Index = DataUtils.GetShort(Bytes, 0x19C0 + 4 * Equi);
						// Codes outside 0–361 reject the file; the valid codes 1–361 map to
						// Equipment[0]–[360], so no index can overflow.
						if (Index > 361 || Index < 0)
							goto Failed;
						if (Index == 0)
							break;
						// If two entries carry the same code, the later entry replaces the earlier
						// one.
						Slot.Equipment[Index - 1] = new ItemInfo(Bytes[0x19C0 + 4 * Equi + 2], Bytes[0x19C0 + 4 * Equi + 3]);
					}
					// Same 4-byte entry shape from 0x1EE4, but only codes 362–375 are accepted and
					// the fourth byte must be zero, so InUse is always stored as 0.
					for (short OtherItem = 0; OtherItem < 14; OtherItem++)
					{
						short Index = DataUtils.GetShort(Bytes, 0x1EE4 + 4 * (OtherItem));
						if (Index == 0)
							break;
						if (Index < 362 || Index > 375 || Bytes[0x1EE4 + 4 * (OtherItem) + 3] != 0)
							goto Failed;
						Slot.Items[Index - 362] = new ItemInfo(Bytes[0x1EE4 + 4 * (OtherItem) + 2], 0);
					}

					// A 32-bit value, read with the same little-endian setting.
					Slot.ClanFunds = DataUtils.GetInt(Bytes, 0x1F54);
                
					// Slot 2 is the recorded-battle slot, and only it has an opponent table: five
					// 264-byte records starting at 0x2FC4.
					if (SlotNumber == 2)
					{
						Slot.Opponents = new CharacterInfo[5];
						for (byte Mem = 0; Mem < 5; Mem++)
						{
							CharacterInfo Char = GetCharacter(Bytes, 0x2FC4 + 264 * Mem);
							if (Char == null)
								break;
							Slot.Opponents[Mem] = Char;
						}
					}

					// Stored only after every check has passed, so a rejected slot never leaves
					// partial data behind.
					Slots[SlotNumber] = Slot;
					SlotBytes[SlotNumber] = Bytes;

				}
			}

			// Reaching here means no check failed; the result is still false if no header was
			// found at all.
			foreach (SlotInfo Slot in Slots)
				if (Slot != null)
					return true;
		// Every rejection jumps here, discarding slots that were already decoded.
		Failed:
			Slots = null;
			SlotBytes = null;
			return false;
		}

		/// <summary>
		/// Lays slot s out at blocks 4s to 4s+3 and zeroes the rest, so blocks not in use are not
		/// preserved from the loaded file.
		/// </summary>
		public void SaveTo(FileType FT)
		{
			if (Slots == null)
				return;

			// Fixes the output at sixteen blocks, matching the size LoadFrom requires.
			FT.Size = 65536;
			byte[] NullBlock = new byte[16384];
			for (byte SaveFile = 0; SaveFile < 3; SaveFile++)
			{
				// A slot absent at load time is written as 16384 zero bytes, which hold no
				// "FFTEX000" header.
				if (SlotBytes[SaveFile] == null)
					FT.Write(NullBlock, 16384L * SaveFile);
				else
				{
					// Rewrites the block list in the stored image to the new contiguous run, e.g.
					// slot 1 gets 4, 5, 6, 7, so BlockInfo[0] again equals the header's own block
					// when read back.
					for (byte i = 0; i < 4; i++)
						SlotBytes[SaveFile][18 + i] = (byte)(4 * SaveFile + i);
					FT.Write(SlotBytes[SaveFile], SaveFile * 16384);
				}
			}
			// Blocks 12–15 (offset 49152 = 3 * 16384) never hold slot data in this layout and are
			// always zeroed.
			FT.Write(NullBlock, 49152);
		}

		/// <summary>
		/// Reads up to Length two-byte characters starting at Offset, stopping early at the first
		/// pair whose first byte is not 0x80 or that runs past the buffer.
		/// </summary>
		string DecodeString(byte[] Bytes, int Offset, int Length)
		{
			string Res = "";
			for (int i = 0; i < Length; i++)
			{
				// Only 80 XX characters are supported.
				if (Offset + 2 * i >= Bytes.Length || Bytes[Offset + 2 * i] != 0x80)
					break;
				// The second byte of a pair selects the character: 176–201 map to 'A'–'Z' and
				// 202–227 to 'a'–'z', e.g. 0xB2 (178) gives 'C' and 0xCB (203) gives 'b'.
				byte Char = Bytes[Offset + 2 * i + 1];
				// Any other value becomes a braced hex code such as "{c4}", so unknown characters
				// still decode the same way every time and the name-copy comparisons stay exact.
				if (Char == 0xEA) // Exclaimation point
					Res += '!';
				else if (Char >= 176 && Char <= 201)
					Res += (char)('A' + (Char - 176));
				else if (Char >= 202 && Char <= 227)
					Res += (char)('a' + (Char - 202));
				else
					Res += string.Format("{{{0:x2}}}", Char);
			}
			return Res;
		}
		/// <summary>
		/// Decodes one 264-byte record at Offset, or returns null for an empty one; callers stop
		/// scanning at the first null.
		/// </summary>
		CharacterInfo GetCharacter(byte[] Bytes, int Offset)
		{
			// A record counts as empty when the four bytes at offsets 8–11 are all zero; Level and
			// XP are read from inside that same range.
			if (DataUtils.GetUInt(Bytes, Offset + 8) == 0) // No character
				return null;
			CharacterInfo Char = new CharacterInfo();
			Char.Level = Bytes[Offset + 9];
			Char.XP = Bytes[Offset + 10];
			Char.HP = DataUtils.GetShort(Bytes, Offset + 24);
			Char.HPMax = DataUtils.GetShort(Bytes, Offset + 26);
			Char.MP = DataUtils.GetShort(Bytes, Offset + 28);
			Char.MPMax = DataUtils.GetShort(Bytes, Offset + 30);
			Char.WAtt = DataUtils.GetShort(Bytes, Offset + 32);
			Char.WDef = DataUtils.GetShort(Bytes, Offset + 34);
			Char.MAtt = DataUtils.GetShort(Bytes, Offset + 36);
			Char.MDef = DataUtils.GetShort(Bytes, Offset + 38);
			// JP sits far from the other stats, at offset 214, still inside the 264-byte record.
			Char.JP = DataUtils.GetShort(Bytes, Offset + 214);
			for (byte i = 0; i < 5; i++)
				Char.Equipment[i] = DataUtils.GetShort(Bytes, Offset + 42 + 2 * i);
			
			return Char;
		}
	}
}
