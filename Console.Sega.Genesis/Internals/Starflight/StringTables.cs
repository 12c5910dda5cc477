/*
 * Holds fixed name tables as public static arrays with no methods, so callers index into them
 * directly. The fields are not readonly and arrays are mutable, so any code can replace or change
 * an entry for every user. ArtifactWeights and CreatureWeights have the same lengths as
 * ArtifactNames and CreatureNames (16 and 20), so an index into a name table also fits its weight
 * table.
 */
namespace Console.Sega.Genesis.Internals.Starflight
{
	internal sealed class StringTables
	{
		public static string[] AlienNames = new string[]
		{
			"Ulteck",
			"Spemin",
			"Velox",
			"Mechhans",
			"Gazurtiod",
			"Minstrels",
			"Mysterions"
		};

		public static string[] ArtifactNames = new string[]
		{
			"Crystal Cone",
			"Crystal Orb",
			"Ellipsoid",
			"Black Egg 1",
			"Black Egg 2",
			"Black Egg 3",
			"Dodecahedron",
			"Rod Device",
			"Red Cylinder",
			"Tesseract",
			"Whining Orb",
			"Shimmering Orb",
			"Flat Device",
			"Ring Device",
			"Hypercube",
			"Crystal Pearl",
		};

		/// <summary>
		/// Entry n lines up by position with ArtifactNames[n]; for example, index 8 gives Red
		/// Cylinder and 3.
		/// </summary>
		public static byte[] ArtifactWeights = new byte[]
		{
			2,
			2,
			1,
			1,
			1,
			1,
			4,
			1,
			3,
			1,
			2,
			3,
			3,
			2,
			4,
			1,
		};

		public static string[] CreatureNames = new string[]
		{
			"Crawleye",
			"Aerodactyle",
			"Bristlebarb",
			"Orbula",
			"Turblade",
			"Amorphlux",
			"Spinstir",
			"Slugyte",
			"Termode",
			"Magmatoid",
			"Draggin",
			"Zeeb",
			"Octapede",
			"Megapede",
			"Nautiloid",
			"Biwing",
			"Gigantick",
			"Wormonger",
			"Aspect",
			"Wingwraith"
		};

		/// <summary>
		/// Allocated as 20 zero bytes with no listed values, matching the 20 entries of
		/// CreatureNames.
		/// </summary>
		public static byte[] CreatureWeights = new byte[20];

		/// <summary>
		/// Three entries, so valid indexes are 0 to 2; indexing past the end throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static string[] ItemTypeNames = new string[]
		{
			"Mineral", "Creature", "Artifact"
		};

		public static string[] JobNames = new string[]
		{
			"Science Officer",
			"Navigator",
			"Engineer",
			"Comm Officer",
			"Doctor",
		};

		public static string[] MineralNames = new string[]
		{
			"Lead",
			"Iron",
			"Cobalt",
			"Nickel",
			"Copper",
			"Zinc",
			"Molybdenum",
			"Tin",
			"Magnesium",
			"Aluminum",
			"Titanium",
			"Chromium",
			"Antimony",
			"Promethium",
			"Mercury",
			"Tungsten",
			"Silver",
			"Gold",
			"Platinum",
			"Plutonium",
			"Rodnium",
			"Endurium+",
		};

		public static string[] SkillNames = new string[]
		{
			"Science",
			"Navigation",
			"Engineering",
			"Communications",
			"Medical",
		};

		public static string[] SpeciesNames = new string[]
		{
			"Human", "Velox", "Thrynn", "Elowan", "Android"
		};

		public static string[] TVItemNames = new string[]
		{
			"Ice Runners",
			"Snow Treads",
			"Pontoons",
			"Extra Cargo",
			"Turbo Chargers",
			"Heavy Armor",
			"Wide Angle Stunner",
			"Radar",
			"Mineral Scanner 2",
		};

		public static string[] WeaponNames = new string[]
		{
			"Pulse Cannon",
			"Tri-Cannon",
			"Buzz Bombs",
			"Fusion Blaster",
			"Photon Torpedo",
			"Lance",
			"Twin-Beam",
			"Phaser",
		};
	}
}
