/// <summary>
/// Answers per-code-point Unicode property questions for layout code: bidi class, joining group and
/// type, East Asian width, general category, grapheme, word and line break classes, script and
/// script extensions, vertical orientation, bracket and mirror partners, and a handful of
/// single-character tests. The static constructor builds small fixed data (upright ranges,
/// script-extension lists, the script index map and the two bracket dictionaries) and then loads
/// eleven EntryTable instances from embedded resources through LoadTables and FindResourceStream.
/// Each table-backed getter asks its table for an entry index with FindEntry and, when that index
/// is negative, falls back to hard-coded ranges or a fixed default. All state is static and
/// assigned only inside the static constructor and LoadTables, so the table-backed getters rely on
/// type initialization having completed.
/// </summary>
internal static class CharacterProperties {

	/// <summary>
	/// Code points that get vertical orientation U when VerticalOrientationTable has no entry for
	/// them; anything outside both the table and these ranges falls to R.
	/// </summary>
	private static RangeSet VerticalUprightRanges;

	/// <summary>
	/// Indexed by the numeric value of a ScriptExtension, narrowed to byte in GetScriptCodes; each
	/// slot holds the scripts that extension value names. Slots 0 and 1 are never assigned and keep
	/// null.
	/// </summary>
	private static C1.Util.ScriptCode[][] ScriptExtensionCodes;

	/// <summary>
	/// Maps the value stored in ScriptTable entries to a ScriptCode; the array position is that
	/// stored value, not the ScriptCode's own numeric value.
	/// </summary>
	private static C1.Util.ScriptCode[] ScriptCodes;

	/// <summary>
	/// Paired brackets keyed by code point. An opening bracket maps to its closing partner as a
	/// positive number and a closing bracket maps to its opening partner negated, so the sign of
	/// the result tells the caller which side it holds.
	/// </summary>
	private static System.Collections.Generic.Dictionary<int, int> BracketPairs;

	/// <summary>
	/// Mirror partners keyed by code point, with both directions stored as positive values; it also
	/// holds keys that BracketPairs lacks, such as 60, 171 and 8712.
	/// </summary>
	private static System.Collections.Generic.Dictionary<int, int> MirroredPairs;

	/// <summary>
	/// Each table from here on is read from an embedded .dat resource in LoadTables and queried
	/// with FindEntry, which gives a negative index for code points the table does not cover.
	/// </summary>
	private static EntryTable BidiClassTable;

	/// <summary>
	/// Joining group per code point, read by GetJoiningGroup straight from the entry's c field.
	/// </summary>
	private static EntryTable JoiningGroupTable;

	/// <summary>
	/// Joining type per code point; GetJoiningType gives U to code points this table lacks.
	/// </summary>
	private static EntryTable JoiningTypeTable;

	/// <summary>
	/// Read through Lookup rather than the c field, with a fixed range fallback in
	/// GetEastAsianWidth.
	/// </summary>
	private static EntryTable EastAsianWidthTable;

	/// <summary>
	/// Read through Lookup; GetGeneralCategory has no range fallback, only a single default.
	/// </summary>
	private static EntryTable GeneralCategoryTable;

	/// <summary>
	/// Read by GetGraphemeBreakClass straight from the entry's c field.
	/// </summary>
	private static EntryTable GraphemeBreakTable;

	/// <summary>
	/// Read through Lookup, with ID and PR range fallbacks in GetLineBreakingClass.
	/// </summary>
	private static EntryTable LineBreakTable;

	/// <summary>
	/// Yields a ScriptExtension value per code point; GetScriptCodes turns that value into a list
	/// of scripts.
	/// </summary>
	private static EntryTable ScriptExtensionTable;

	/// <summary>
	/// Stores per entry a position in ScriptCodes rather than a ScriptCode itself, so GetScriptCode
	/// needs both this table and that array.
	/// </summary>
	private static EntryTable ScriptTable;

	/// <summary>
	/// Consulted before VerticalUprightRanges, so an entry here overrides whatever the upright
	/// ranges would say.
	/// </summary>
	private static EntryTable VerticalOrientationTable;

	/// <summary>
	/// Read by GetWordBreakClass straight from the entry's c field.
	/// </summary>
	private static EntryTable WordBreakTable;

	/// <summary>
	/// Builds the fixed data in a set order and calls LoadTables last. An exception anywhere in
	/// here, including a failure while a resource table is read, makes type initialization fail,
	/// and .NET then throws TypeInitializationException on every later use of the class.
	/// </summary>
	static CharacterProperties() {
		// Ranges are listed in ascending order, each giving a start and an end code point; a
		// single point such as 8293 appears as a range whose two ends are equal.
		RangeSet uprightRanges = new RangeSet(new IntRange[] {
			new IntRange(6320, 6399), new IntRange(8293, 8293), new IntRange(8528, 8591), new IntRange(9216, 9311), new IntRange(11192, 11263), new IntRange(11904, 42191), new IntRange(43360, 43391), new IntRange(44032, 55295), new IntRange(57344, 64255), new IntRange(65040, 65055),
			new IntRange(65104, 65135), new IntRange(65511, 65511), new IntRange(65520, 65528), new IntRange(71040, 71167), new IntRange(72192, 72367), new IntRange(77824, 78895), new IntRange(82944, 83583), new IntRange(94176, 101119), new IntRange(110848, 110895), new IntRange(110960, 111359),
			new IntRange(118784, 119295), new IntRange(119552, 119679), new IntRange(120832, 121519), new IntRange(126976, 127231), new IntRange(127232, 127743), new IntRange(128640, 129023), new IntRange(129280, 129535), new IntRange(131072, 196605), new IntRange(196608, 262141), new IntRange(983040, 1048573),
			new IntRange(1048576, 1114109)
		});
		CharacterProperties.VerticalUprightRanges = uprightRanges;
		// The array length is the number of names in ScriptExtension, so a name added to that enum
		// grows the array, but the new slot stays null until it is filled below. Enum.GetNames
		// counts names, not distinct values.
		C1.Util.ScriptCode[][] array = new C1.Util.ScriptCode[global::System.Enum.GetNames(typeof(C1.Util.ScriptExtension)).Length][];
		CharacterProperties.ScriptExtensionCodes = array;
		// Slots 2 to 7 hold one script each, slots 8 to 28 two, and the later slots three or more.
		// The codes inside these lists appear in alphabetical order of their four-letter names.
		array[2] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Beng };
		array[3] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Deva };
		array[4] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Dupl };
		array[5] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Grek };
		array[6] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Hani };
		array[7] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Latn };
		array[8] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Arab, C1.Util.ScriptCode.Copt };
		array[9] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Arab, C1.Util.ScriptCode.Syrc };
		array[10] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Arab, C1.Util.ScriptCode.Thaa };
		array[11] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Armn, C1.Util.ScriptCode.Geor };
		array[12] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Beng, C1.Util.ScriptCode.Deva };
		array[13] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Bopo, C1.Util.ScriptCode.Hani };
		array[14] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Bugi, C1.Util.ScriptCode.Java };
		array[15] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Cprt, C1.Util.ScriptCode.Linb };
		array[16] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Cyrl, C1.Util.ScriptCode.Glag };
		array[17] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Cyrl, C1.Util.ScriptCode.Latn };
		array[18] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Cyrl, C1.Util.ScriptCode.Perm };
		array[19] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Deva, C1.Util.ScriptCode.Gran };
		array[20] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Deva, C1.Util.ScriptCode.Knda };
		array[21] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Deva, C1.Util.ScriptCode.Shrd };
		array[22] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Deva, C1.Util.ScriptCode.Taml };
		array[23] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Geor, C1.Util.ScriptCode.Latn };
		array[24] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Gran, C1.Util.ScriptCode.Taml };
		array[25] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Gujr, C1.Util.ScriptCode.Khoj };
		array[26] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Guru, C1.Util.ScriptCode.Mult };
		array[27] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Hira, C1.Util.ScriptCode.Kana };
		array[28] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Mong, C1.Util.ScriptCode.Phag };
		array[29] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Arab, C1.Util.ScriptCode.Syrc, C1.Util.ScriptCode.Thaa };
		array[30] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Beng, C1.Util.ScriptCode.Cakm, C1.Util.ScriptCode.Sylo };
		array[31] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Cakm, C1.Util.ScriptCode.Mymr, C1.Util.ScriptCode.Tale };
		array[32] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Cprt, C1.Util.ScriptCode.Lina, C1.Util.ScriptCode.Linb };
		array[33] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Deva, C1.Util.ScriptCode.Gran, C1.Util.ScriptCode.Latn };
		array[34] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Deva, C1.Util.ScriptCode.Kthi, C1.Util.ScriptCode.Mahj };
		array[35] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Hani, C1.Util.ScriptCode.Hira, C1.Util.ScriptCode.Kana };
		array[36] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Kali, C1.Util.ScriptCode.Latn, C1.Util.ScriptCode.Mymr };
		array[37] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Buhd, C1.Util.ScriptCode.Hano, C1.Util.ScriptCode.Tagb, C1.Util.ScriptCode.Tglg };
		array[38] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Bopo, C1.Util.ScriptCode.Hang, C1.Util.ScriptCode.Hani, C1.Util.ScriptCode.Hira, C1.Util.ScriptCode.Kana };
		array[39] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Deva, C1.Util.ScriptCode.Knda, C1.Util.ScriptCode.Mlym, C1.Util.ScriptCode.Taml, C1.Util.ScriptCode.Telu };
		array[40] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Adlm, C1.Util.ScriptCode.Arab, C1.Util.ScriptCode.Mand, C1.Util.ScriptCode.Mani, C1.Util.ScriptCode.Phlp, C1.Util.ScriptCode.Syrc };
		array[41] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Bopo, C1.Util.ScriptCode.Hang, C1.Util.ScriptCode.Hani, C1.Util.ScriptCode.Hira, C1.Util.ScriptCode.Kana, C1.Util.ScriptCode.Yiii };
		array[42] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Deva, C1.Util.ScriptCode.Gujr, C1.Util.ScriptCode.Guru, C1.Util.ScriptCode.Kthi, C1.Util.ScriptCode.Mahj, C1.Util.ScriptCode.Modi, C1.Util.ScriptCode.Sind, C1.Util.ScriptCode.Takr, C1.Util.ScriptCode.Tirh };
		array[43] = new C1.Util.ScriptCode[] { C1.Util.ScriptCode.Deva, C1.Util.ScriptCode.Gujr, C1.Util.ScriptCode.Guru, C1.Util.ScriptCode.Knda, C1.Util.ScriptCode.Kthi, C1.Util.ScriptCode.Mahj, C1.Util.ScriptCode.Modi, C1.Util.ScriptCode.Sind, C1.Util.ScriptCode.Takr, C1.Util.ScriptCode.Tirh };
		// The longest lists, from slot 44 on, are split over several lines only for width; they
		// are ordinary array initializers like the short ones above.
		array[44] = new C1.Util.ScriptCode[]
		{
			C1.Util.ScriptCode.Beng, C1.Util.ScriptCode.Deva, C1.Util.ScriptCode.Gran, C1.Util.ScriptCode.Gujr, C1.Util.ScriptCode.Guru, C1.Util.ScriptCode.Knda, C1.Util.ScriptCode.Latn, C1.Util.ScriptCode.Mlym, C1.Util.ScriptCode.Orya, C1.Util.ScriptCode.Taml,
			C1.Util.ScriptCode.Telu
		};
		array[45] = new C1.Util.ScriptCode[]
		{
			C1.Util.ScriptCode.Beng, C1.Util.ScriptCode.Deva, C1.Util.ScriptCode.Gran, C1.Util.ScriptCode.Gujr, C1.Util.ScriptCode.Guru, C1.Util.ScriptCode.Knda, C1.Util.ScriptCode.Latn, C1.Util.ScriptCode.Mlym, C1.Util.ScriptCode.Orya, C1.Util.ScriptCode.Shrd,
			C1.Util.ScriptCode.Taml, C1.Util.ScriptCode.Telu
		};
		array[46] = new C1.Util.ScriptCode[]
		{
			C1.Util.ScriptCode.Beng, C1.Util.ScriptCode.Deva, C1.Util.ScriptCode.Gran, C1.Util.ScriptCode.Gujr, C1.Util.ScriptCode.Guru, C1.Util.ScriptCode.Knda, C1.Util.ScriptCode.Mahj, C1.Util.ScriptCode.Mlym, C1.Util.ScriptCode.Orya, C1.Util.ScriptCode.Sind,
			C1.Util.ScriptCode.Sinh, C1.Util.ScriptCode.Sylo, C1.Util.ScriptCode.Takr, C1.Util.ScriptCode.Taml, C1.Util.ScriptCode.Telu, C1.Util.ScriptCode.Tirh
		};
		array[47] = new C1.Util.ScriptCode[]
		{
			C1.Util.ScriptCode.Beng, C1.Util.ScriptCode.Deva, C1.Util.ScriptCode.Gran, C1.Util.ScriptCode.Gujr, C1.Util.ScriptCode.Guru, C1.Util.ScriptCode.Knda, C1.Util.ScriptCode.Limb, C1.Util.ScriptCode.Mahj, C1.Util.ScriptCode.Mlym, C1.Util.ScriptCode.Orya,
			C1.Util.ScriptCode.Sind, C1.Util.ScriptCode.Sinh, C1.Util.ScriptCode.Sylo, C1.Util.ScriptCode.Takr, C1.Util.ScriptCode.Taml, C1.Util.ScriptCode.Telu, C1.Util.ScriptCode.Tirh
		};
		// Position here equals the value stored in ScriptTable entries. Positions 0 to 139 run
		// alphabetically by code, and 140 to 142 hold Inherited, Common and Unknown. The length
		// follows the number of names in UnicodeScript, so any slot beyond 142 keeps the enum's
		// default value.
		CharacterProperties.ScriptCodes = new C1.Util.ScriptCode[global::System.Enum.GetNames(typeof(C1.Util.UnicodeScript)).Length];
		CharacterProperties.ScriptCodes[0] = C1.Util.ScriptCode.Adlm;
		CharacterProperties.ScriptCodes[1] = C1.Util.ScriptCode.Aghb;
		CharacterProperties.ScriptCodes[2] = C1.Util.ScriptCode.Ahom;
		CharacterProperties.ScriptCodes[3] = C1.Util.ScriptCode.Arab;
		CharacterProperties.ScriptCodes[4] = C1.Util.ScriptCode.Armi;
		CharacterProperties.ScriptCodes[5] = C1.Util.ScriptCode.Armn;
		CharacterProperties.ScriptCodes[6] = C1.Util.ScriptCode.Avst;
		CharacterProperties.ScriptCodes[7] = C1.Util.ScriptCode.Bali;
		CharacterProperties.ScriptCodes[8] = C1.Util.ScriptCode.Bamu;
		CharacterProperties.ScriptCodes[9] = C1.Util.ScriptCode.Bass;
		CharacterProperties.ScriptCodes[10] = C1.Util.ScriptCode.Batk;
		CharacterProperties.ScriptCodes[11] = C1.Util.ScriptCode.Beng;
		CharacterProperties.ScriptCodes[12] = C1.Util.ScriptCode.Bhks;
		CharacterProperties.ScriptCodes[13] = C1.Util.ScriptCode.Bopo;
		CharacterProperties.ScriptCodes[14] = C1.Util.ScriptCode.Brah;
		CharacterProperties.ScriptCodes[15] = C1.Util.ScriptCode.Brai;
		CharacterProperties.ScriptCodes[16] = C1.Util.ScriptCode.Bugi;
		CharacterProperties.ScriptCodes[17] = C1.Util.ScriptCode.Buhd;
		CharacterProperties.ScriptCodes[18] = C1.Util.ScriptCode.Cakm;
		CharacterProperties.ScriptCodes[19] = C1.Util.ScriptCode.Cans;
		CharacterProperties.ScriptCodes[20] = C1.Util.ScriptCode.Cari;
		CharacterProperties.ScriptCodes[21] = C1.Util.ScriptCode.Cham;
		CharacterProperties.ScriptCodes[22] = C1.Util.ScriptCode.Cher;
		CharacterProperties.ScriptCodes[23] = C1.Util.ScriptCode.Copt;
		CharacterProperties.ScriptCodes[24] = C1.Util.ScriptCode.Cprt;
		CharacterProperties.ScriptCodes[25] = C1.Util.ScriptCode.Cyrl;
		CharacterProperties.ScriptCodes[26] = C1.Util.ScriptCode.Deva;
		CharacterProperties.ScriptCodes[27] = C1.Util.ScriptCode.Dsrt;
		CharacterProperties.ScriptCodes[28] = C1.Util.ScriptCode.Dupl;
		CharacterProperties.ScriptCodes[29] = C1.Util.ScriptCode.Egyp;
		CharacterProperties.ScriptCodes[30] = C1.Util.ScriptCode.Elba;
		CharacterProperties.ScriptCodes[31] = C1.Util.ScriptCode.Ethi;
		CharacterProperties.ScriptCodes[32] = C1.Util.ScriptCode.Geor;
		CharacterProperties.ScriptCodes[33] = C1.Util.ScriptCode.Glag;
		CharacterProperties.ScriptCodes[34] = C1.Util.ScriptCode.Gonm;
		CharacterProperties.ScriptCodes[35] = C1.Util.ScriptCode.Goth;
		CharacterProperties.ScriptCodes[36] = C1.Util.ScriptCode.Gran;
		CharacterProperties.ScriptCodes[37] = C1.Util.ScriptCode.Grek;
		CharacterProperties.ScriptCodes[38] = C1.Util.ScriptCode.Gujr;
		CharacterProperties.ScriptCodes[39] = C1.Util.ScriptCode.Guru;
		CharacterProperties.ScriptCodes[40] = C1.Util.ScriptCode.Hang;
		CharacterProperties.ScriptCodes[41] = C1.Util.ScriptCode.Hani;
		CharacterProperties.ScriptCodes[42] = C1.Util.ScriptCode.Hano;
		CharacterProperties.ScriptCodes[43] = C1.Util.ScriptCode.Hatr;
		CharacterProperties.ScriptCodes[44] = C1.Util.ScriptCode.Hebr;
		CharacterProperties.ScriptCodes[45] = C1.Util.ScriptCode.Hira;
		CharacterProperties.ScriptCodes[46] = C1.Util.ScriptCode.Hluw;
		CharacterProperties.ScriptCodes[47] = C1.Util.ScriptCode.Hmng;
		CharacterProperties.ScriptCodes[48] = C1.Util.ScriptCode.Hrkt;
		CharacterProperties.ScriptCodes[49] = C1.Util.ScriptCode.Hung;
		CharacterProperties.ScriptCodes[50] = C1.Util.ScriptCode.Ital;
		CharacterProperties.ScriptCodes[51] = C1.Util.ScriptCode.Java;
		CharacterProperties.ScriptCodes[52] = C1.Util.ScriptCode.Kali;
		CharacterProperties.ScriptCodes[53] = C1.Util.ScriptCode.Kana;
		CharacterProperties.ScriptCodes[54] = C1.Util.ScriptCode.Khar;
		CharacterProperties.ScriptCodes[55] = C1.Util.ScriptCode.Khmr;
		CharacterProperties.ScriptCodes[56] = C1.Util.ScriptCode.Khoj;
		CharacterProperties.ScriptCodes[57] = C1.Util.ScriptCode.Knda;
		CharacterProperties.ScriptCodes[58] = C1.Util.ScriptCode.Kthi;
		CharacterProperties.ScriptCodes[59] = C1.Util.ScriptCode.Lana;
		CharacterProperties.ScriptCodes[60] = C1.Util.ScriptCode.Laoo;
		CharacterProperties.ScriptCodes[61] = C1.Util.ScriptCode.Latn;
		CharacterProperties.ScriptCodes[62] = C1.Util.ScriptCode.Lepc;
		CharacterProperties.ScriptCodes[63] = C1.Util.ScriptCode.Limb;
		CharacterProperties.ScriptCodes[64] = C1.Util.ScriptCode.Lina;
		CharacterProperties.ScriptCodes[65] = C1.Util.ScriptCode.Linb;
		CharacterProperties.ScriptCodes[66] = C1.Util.ScriptCode.Lisu;
		CharacterProperties.ScriptCodes[67] = C1.Util.ScriptCode.Lyci;
		CharacterProperties.ScriptCodes[68] = C1.Util.ScriptCode.Lydi;
		CharacterProperties.ScriptCodes[69] = C1.Util.ScriptCode.Mahj;
		CharacterProperties.ScriptCodes[70] = C1.Util.ScriptCode.Mand;
		CharacterProperties.ScriptCodes[71] = C1.Util.ScriptCode.Mani;
		CharacterProperties.ScriptCodes[72] = C1.Util.ScriptCode.Marc;
		CharacterProperties.ScriptCodes[73] = C1.Util.ScriptCode.Mend;
		CharacterProperties.ScriptCodes[74] = C1.Util.ScriptCode.Merc;
		CharacterProperties.ScriptCodes[75] = C1.Util.ScriptCode.Mero;
		CharacterProperties.ScriptCodes[76] = C1.Util.ScriptCode.Mlym;
		CharacterProperties.ScriptCodes[77] = C1.Util.ScriptCode.Modi;
		CharacterProperties.ScriptCodes[78] = C1.Util.ScriptCode.Mong;
		CharacterProperties.ScriptCodes[79] = C1.Util.ScriptCode.Mroo;
		CharacterProperties.ScriptCodes[80] = C1.Util.ScriptCode.Mtei;
		CharacterProperties.ScriptCodes[81] = C1.Util.ScriptCode.Mult;
		CharacterProperties.ScriptCodes[82] = C1.Util.ScriptCode.Mymr;
		CharacterProperties.ScriptCodes[83] = C1.Util.ScriptCode.Narb;
		CharacterProperties.ScriptCodes[84] = C1.Util.ScriptCode.Nbat;
		CharacterProperties.ScriptCodes[85] = C1.Util.ScriptCode.Newa;
		CharacterProperties.ScriptCodes[86] = C1.Util.ScriptCode.Nkoo;
		CharacterProperties.ScriptCodes[87] = C1.Util.ScriptCode.Nshu;
		CharacterProperties.ScriptCodes[88] = C1.Util.ScriptCode.Ogam;
		CharacterProperties.ScriptCodes[89] = C1.Util.ScriptCode.Olck;
		CharacterProperties.ScriptCodes[90] = C1.Util.ScriptCode.Orkh;
		CharacterProperties.ScriptCodes[91] = C1.Util.ScriptCode.Orya;
		CharacterProperties.ScriptCodes[92] = C1.Util.ScriptCode.Osge;
		CharacterProperties.ScriptCodes[93] = C1.Util.ScriptCode.Osma;
		CharacterProperties.ScriptCodes[94] = C1.Util.ScriptCode.Palm;
		CharacterProperties.ScriptCodes[95] = C1.Util.ScriptCode.Pauc;
		CharacterProperties.ScriptCodes[96] = C1.Util.ScriptCode.Perm;
		CharacterProperties.ScriptCodes[97] = C1.Util.ScriptCode.Phag;
		CharacterProperties.ScriptCodes[98] = C1.Util.ScriptCode.Phli;
		CharacterProperties.ScriptCodes[99] = C1.Util.ScriptCode.Phlp;
		CharacterProperties.ScriptCodes[100] = C1.Util.ScriptCode.Phnx;
		CharacterProperties.ScriptCodes[101] = C1.Util.ScriptCode.Plrd;
		CharacterProperties.ScriptCodes[102] = C1.Util.ScriptCode.Prti;
		CharacterProperties.ScriptCodes[103] = C1.Util.ScriptCode.Rjng;
		CharacterProperties.ScriptCodes[104] = C1.Util.ScriptCode.Runr;
		CharacterProperties.ScriptCodes[105] = C1.Util.ScriptCode.Samr;
		CharacterProperties.ScriptCodes[106] = C1.Util.ScriptCode.Sarb;
		CharacterProperties.ScriptCodes[107] = C1.Util.ScriptCode.Saur;
		CharacterProperties.ScriptCodes[108] = C1.Util.ScriptCode.Sgnw;
		CharacterProperties.ScriptCodes[109] = C1.Util.ScriptCode.Shaw;
		CharacterProperties.ScriptCodes[110] = C1.Util.ScriptCode.Shrd;
		CharacterProperties.ScriptCodes[111] = C1.Util.ScriptCode.Sidd;
		CharacterProperties.ScriptCodes[112] = C1.Util.ScriptCode.Sind;
		CharacterProperties.ScriptCodes[113] = C1.Util.ScriptCode.Sinh;
		CharacterProperties.ScriptCodes[114] = C1.Util.ScriptCode.Sora;
		CharacterProperties.ScriptCodes[115] = C1.Util.ScriptCode.Soyo;
		CharacterProperties.ScriptCodes[116] = C1.Util.ScriptCode.Sund;
		CharacterProperties.ScriptCodes[117] = C1.Util.ScriptCode.Sylo;
		CharacterProperties.ScriptCodes[118] = C1.Util.ScriptCode.Syrc;
		CharacterProperties.ScriptCodes[119] = C1.Util.ScriptCode.Tagb;
		CharacterProperties.ScriptCodes[120] = C1.Util.ScriptCode.Takr;
		CharacterProperties.ScriptCodes[121] = C1.Util.ScriptCode.Tale;
		CharacterProperties.ScriptCodes[122] = C1.Util.ScriptCode.Talu;
		CharacterProperties.ScriptCodes[123] = C1.Util.ScriptCode.Taml;
		CharacterProperties.ScriptCodes[124] = C1.Util.ScriptCode.Tang;
		CharacterProperties.ScriptCodes[125] = C1.Util.ScriptCode.Tavt;
		CharacterProperties.ScriptCodes[126] = C1.Util.ScriptCode.Telu;
		CharacterProperties.ScriptCodes[127] = C1.Util.ScriptCode.Tfng;
		CharacterProperties.ScriptCodes[128] = C1.Util.ScriptCode.Tglg;
		CharacterProperties.ScriptCodes[129] = C1.Util.ScriptCode.Thaa;
		CharacterProperties.ScriptCodes[130] = C1.Util.ScriptCode.Thai;
		CharacterProperties.ScriptCodes[131] = C1.Util.ScriptCode.Tibt;
		CharacterProperties.ScriptCodes[132] = C1.Util.ScriptCode.Tirh;
		CharacterProperties.ScriptCodes[133] = C1.Util.ScriptCode.Ugar;
		CharacterProperties.ScriptCodes[134] = C1.Util.ScriptCode.Vaii;
		CharacterProperties.ScriptCodes[135] = C1.Util.ScriptCode.Wara;
		CharacterProperties.ScriptCodes[136] = C1.Util.ScriptCode.Xpeo;
		CharacterProperties.ScriptCodes[137] = C1.Util.ScriptCode.Xsux;
		CharacterProperties.ScriptCodes[138] = C1.Util.ScriptCode.Yiii;
		CharacterProperties.ScriptCodes[139] = C1.Util.ScriptCode.Zanb;
		CharacterProperties.ScriptCodes[140] = C1.Util.ScriptCode.Inherited;
		CharacterProperties.ScriptCodes[141] = C1.Util.ScriptCode.Common;
		CharacterProperties.ScriptCodes[142] = C1.Util.ScriptCode.Unknown;
		// Capacity 120 equals the number of Add calls that follow, so filling the dictionary needs
		// no resize. Dictionary.Add throws on a repeated key, so a duplicate entry here would
		// abort type initialization.
		System.Collections.Generic.Dictionary<int, int> dictionary = new System.Collections.Generic.Dictionary<int, int>(120);
		CharacterProperties.BracketPairs = dictionary;
		// Example: GetBracketPair(40) returns 41 and GetBracketPair(41) returns -40; negating the
		// result for a closing bracket gives back its opening one.
		dictionary.Add(40, 41);
		dictionary.Add(41, -40);
		dictionary.Add(91, 93);
		dictionary.Add(93, -91);
		dictionary.Add(123, 125);
		dictionary.Add(125, -123);
		dictionary.Add(3898, 3899);
		dictionary.Add(3899, -3898);
		dictionary.Add(3900, 3901);
		dictionary.Add(3901, -3900);
		dictionary.Add(5787, 5788);
		dictionary.Add(5788, -5787);
		dictionary.Add(8261, 8262);
		dictionary.Add(8262, -8261);
		dictionary.Add(8317, 8318);
		dictionary.Add(8318, -8317);
		dictionary.Add(8333, 8334);
		dictionary.Add(8334, -8333);
		dictionary.Add(8968, 8969);
		dictionary.Add(8969, -8968);
		dictionary.Add(8970, 8971);
		dictionary.Add(8971, -8970);
		dictionary.Add(9001, 9002);
		dictionary.Add(9002, -9001);
		dictionary.Add(10088, 10089);
		dictionary.Add(10089, -10088);
		dictionary.Add(10090, 10091);
		dictionary.Add(10091, -10090);
		dictionary.Add(10092, 10093);
		dictionary.Add(10093, -10092);
		dictionary.Add(10094, 10095);
		dictionary.Add(10095, -10094);
		dictionary.Add(10096, 10097);
		dictionary.Add(10097, -10096);
		dictionary.Add(10098, 10099);
		dictionary.Add(10099, -10098);
		dictionary.Add(10100, 10101);
		dictionary.Add(10101, -10100);
		dictionary.Add(10181, 10182);
		dictionary.Add(10182, -10181);
		dictionary.Add(10214, 10215);
		dictionary.Add(10215, -10214);
		dictionary.Add(10216, 10217);
		dictionary.Add(10217, -10216);
		dictionary.Add(10218, 10219);
		dictionary.Add(10219, -10218);
		dictionary.Add(10220, 10221);
		dictionary.Add(10221, -10220);
		dictionary.Add(10222, 10223);
		dictionary.Add(10223, -10222);
		dictionary.Add(10627, 10628);
		dictionary.Add(10628, -10627);
		dictionary.Add(10629, 10630);
		dictionary.Add(10630, -10629);
		dictionary.Add(10631, 10632);
		dictionary.Add(10632, -10631);
		dictionary.Add(10633, 10634);
		dictionary.Add(10634, -10633);
		dictionary.Add(10635, 10636);
		dictionary.Add(10636, -10635);
		// These four entries pair crosswise. 10637 opens with 10640 as its partner, while 10639 is
		// stored as the opening side with 10638 as its closing partner, so GetBracketPair(10638)
		// returns -10639 and GetBracketPair(10639) returns 10638.
		dictionary.Add(10637, 10640);
		dictionary.Add(10638, -10639);
		dictionary.Add(10639, 10638);
		dictionary.Add(10640, -10637);
		dictionary.Add(10641, 10642);
		dictionary.Add(10642, -10641);
		dictionary.Add(10643, 10644);
		dictionary.Add(10644, -10643);
		dictionary.Add(10645, 10646);
		dictionary.Add(10646, -10645);
		dictionary.Add(10647, 10648);
		dictionary.Add(10648, -10647);
		dictionary.Add(10712, 10713);
		dictionary.Add(10713, -10712);
		dictionary.Add(10714, 10715);
		dictionary.Add(10715, -10714);
		dictionary.Add(10748, 10749);
		dictionary.Add(10749, -10748);
		dictionary.Add(11810, 11811);
		dictionary.Add(11811, -11810);
		dictionary.Add(11812, 11813);
		dictionary.Add(11813, -11812);
		dictionary.Add(11814, 11815);
		dictionary.Add(11815, -11814);
		dictionary.Add(11816, 11817);
		dictionary.Add(11817, -11816);
		dictionary.Add(12296, 12297);
		dictionary.Add(12297, -12296);
		dictionary.Add(12298, 12299);
		dictionary.Add(12299, -12298);
		dictionary.Add(12300, 12301);
		dictionary.Add(12301, -12300);
		dictionary.Add(12302, 12303);
		dictionary.Add(12303, -12302);
		dictionary.Add(12304, 12305);
		dictionary.Add(12305, -12304);
		dictionary.Add(12308, 12309);
		dictionary.Add(12309, -12308);
		dictionary.Add(12310, 12311);
		dictionary.Add(12311, -12310);
		dictionary.Add(12312, 12313);
		dictionary.Add(12313, -12312);
		dictionary.Add(12314, 12315);
		dictionary.Add(12315, -12314);
		dictionary.Add(65113, 65114);
		dictionary.Add(65114, -65113);
		dictionary.Add(65115, 65116);
		dictionary.Add(65116, -65115);
		dictionary.Add(65117, 65118);
		dictionary.Add(65118, -65117);
		dictionary.Add(65288, 65289);
		dictionary.Add(65289, -65288);
		// Partners need not be adjacent code points: 65339 pairs with 65341 and 65371 with 65373.
		dictionary.Add(65339, 65341);
		dictionary.Add(65341, -65339);
		dictionary.Add(65371, 65373);
		dictionary.Add(65373, -65371);
		dictionary.Add(65375, 65376);
		dictionary.Add(65376, -65375);
		dictionary.Add(65378, 65379);
		dictionary.Add(65379, -65378);
		// The local variable is reused for the second dictionary; capacity 364 equals the number
		// of Add calls that follow, and a duplicate key would again throw.
		dictionary = new System.Collections.Generic.Dictionary<int, int>(364);
		CharacterProperties.MirroredPairs = dictionary;
		// Both directions are stored with positive values, so for a pair such as 40 and 41,
		// calling GetMirroredBracket twice returns the starting code point.
		dictionary.Add(40, 41);
		dictionary.Add(41, 40);
		dictionary.Add(60, 62);
		dictionary.Add(62, 60);
		dictionary.Add(91, 93);
		dictionary.Add(93, 91);
		dictionary.Add(123, 125);
		dictionary.Add(125, 123);
		dictionary.Add(171, 187);
		dictionary.Add(187, 171);
		dictionary.Add(3898, 3899);
		dictionary.Add(3899, 3898);
		dictionary.Add(3900, 3901);
		dictionary.Add(3901, 3900);
		dictionary.Add(5787, 5788);
		dictionary.Add(5788, 5787);
		dictionary.Add(8249, 8250);
		dictionary.Add(8250, 8249);
		dictionary.Add(8261, 8262);
		dictionary.Add(8262, 8261);
		dictionary.Add(8317, 8318);
		dictionary.Add(8318, 8317);
		dictionary.Add(8333, 8334);
		dictionary.Add(8334, 8333);
		// Partners here are three apart: 8712 swaps with 8715, 8713 with 8716 and 8714 with 8717.
		dictionary.Add(8712, 8715);
		dictionary.Add(8713, 8716);
		dictionary.Add(8714, 8717);
		dictionary.Add(8715, 8712);
		dictionary.Add(8716, 8713);
		dictionary.Add(8717, 8714);
		// Some partners lie far from their key. 8725 maps to 10741, and the reverse entry is added
		// further down, where keys reach 10741 in ascending order.
		dictionary.Add(8725, 10741);
		dictionary.Add(8764, 8765);
		dictionary.Add(8765, 8764);
		dictionary.Add(8771, 8909);
		dictionary.Add(8786, 8787);
		dictionary.Add(8787, 8786);
		dictionary.Add(8788, 8789);
		dictionary.Add(8789, 8788);
		dictionary.Add(8804, 8805);
		dictionary.Add(8805, 8804);
		dictionary.Add(8806, 8807);
		dictionary.Add(8807, 8806);
		dictionary.Add(8808, 8809);
		dictionary.Add(8809, 8808);
		dictionary.Add(8810, 8811);
		dictionary.Add(8811, 8810);
		dictionary.Add(8814, 8815);
		dictionary.Add(8815, 8814);
		dictionary.Add(8816, 8817);
		dictionary.Add(8817, 8816);
		dictionary.Add(8818, 8819);
		dictionary.Add(8819, 8818);
		dictionary.Add(8820, 8821);
		dictionary.Add(8821, 8820);
		dictionary.Add(8822, 8823);
		dictionary.Add(8823, 8822);
		dictionary.Add(8824, 8825);
		dictionary.Add(8825, 8824);
		dictionary.Add(8826, 8827);
		dictionary.Add(8827, 8826);
		dictionary.Add(8828, 8829);
		dictionary.Add(8829, 8828);
		dictionary.Add(8830, 8831);
		dictionary.Add(8831, 8830);
		dictionary.Add(8832, 8833);
		dictionary.Add(8833, 8832);
		dictionary.Add(8834, 8835);
		dictionary.Add(8835, 8834);
		dictionary.Add(8836, 8837);
		dictionary.Add(8837, 8836);
		dictionary.Add(8838, 8839);
		dictionary.Add(8839, 8838);
		dictionary.Add(8840, 8841);
		dictionary.Add(8841, 8840);
		dictionary.Add(8842, 8843);
		dictionary.Add(8843, 8842);
		dictionary.Add(8847, 8848);
		dictionary.Add(8848, 8847);
		dictionary.Add(8849, 8850);
		dictionary.Add(8850, 8849);
		// 8856 maps to 10680; its reverse appears after the 10648 entries.
		dictionary.Add(8856, 10680);
		dictionary.Add(8866, 8867);
		dictionary.Add(8867, 8866);
		dictionary.Add(8870, 10974);
		// 8872 and 8873 map crosswise to 10980 and 10979; the reverse entries near 10974 restore
		// the same crossing.
		dictionary.Add(8872, 10980);
		dictionary.Add(8873, 10979);
		dictionary.Add(8875, 10981);
		dictionary.Add(8880, 8881);
		dictionary.Add(8881, 8880);
		dictionary.Add(8882, 8883);
		dictionary.Add(8883, 8882);
		dictionary.Add(8884, 8885);
		dictionary.Add(8885, 8884);
		dictionary.Add(8886, 8887);
		dictionary.Add(8887, 8886);
		dictionary.Add(8905, 8906);
		dictionary.Add(8906, 8905);
		dictionary.Add(8907, 8908);
		dictionary.Add(8908, 8907);
		dictionary.Add(8909, 8771);
		dictionary.Add(8912, 8913);
		dictionary.Add(8913, 8912);
		dictionary.Add(8918, 8919);
		dictionary.Add(8919, 8918);
		dictionary.Add(8920, 8921);
		dictionary.Add(8921, 8920);
		dictionary.Add(8922, 8923);
		dictionary.Add(8923, 8922);
		dictionary.Add(8924, 8925);
		dictionary.Add(8925, 8924);
		dictionary.Add(8926, 8927);
		dictionary.Add(8927, 8926);
		dictionary.Add(8928, 8929);
		dictionary.Add(8929, 8928);
		dictionary.Add(8930, 8931);
		dictionary.Add(8931, 8930);
		dictionary.Add(8932, 8933);
		dictionary.Add(8933, 8932);
		dictionary.Add(8934, 8935);
		dictionary.Add(8935, 8934);
		dictionary.Add(8936, 8937);
		dictionary.Add(8937, 8936);
		dictionary.Add(8938, 8939);
		dictionary.Add(8939, 8938);
		dictionary.Add(8940, 8941);
		dictionary.Add(8941, 8940);
		dictionary.Add(8944, 8945);
		dictionary.Add(8945, 8944);
		dictionary.Add(8946, 8954);
		dictionary.Add(8947, 8955);
		dictionary.Add(8948, 8956);
		dictionary.Add(8950, 8957);
		dictionary.Add(8951, 8958);
		dictionary.Add(8954, 8946);
		dictionary.Add(8955, 8947);
		dictionary.Add(8956, 8948);
		dictionary.Add(8957, 8950);
		dictionary.Add(8958, 8951);
		dictionary.Add(8968, 8969);
		dictionary.Add(8969, 8968);
		dictionary.Add(8970, 8971);
		dictionary.Add(8971, 8970);
		dictionary.Add(9001, 9002);
		dictionary.Add(9002, 9001);
		dictionary.Add(10088, 10089);
		dictionary.Add(10089, 10088);
		dictionary.Add(10090, 10091);
		dictionary.Add(10091, 10090);
		dictionary.Add(10092, 10093);
		dictionary.Add(10093, 10092);
		dictionary.Add(10094, 10095);
		dictionary.Add(10095, 10094);
		dictionary.Add(10096, 10097);
		dictionary.Add(10097, 10096);
		dictionary.Add(10098, 10099);
		dictionary.Add(10099, 10098);
		dictionary.Add(10100, 10101);
		dictionary.Add(10101, 10100);
		dictionary.Add(10179, 10180);
		dictionary.Add(10180, 10179);
		dictionary.Add(10181, 10182);
		dictionary.Add(10182, 10181);
		dictionary.Add(10184, 10185);
		dictionary.Add(10185, 10184);
		dictionary.Add(10187, 10189);
		dictionary.Add(10189, 10187);
		dictionary.Add(10197, 10198);
		dictionary.Add(10198, 10197);
		dictionary.Add(10205, 10206);
		dictionary.Add(10206, 10205);
		dictionary.Add(10210, 10211);
		dictionary.Add(10211, 10210);
		dictionary.Add(10212, 10213);
		dictionary.Add(10213, 10212);
		dictionary.Add(10214, 10215);
		dictionary.Add(10215, 10214);
		dictionary.Add(10216, 10217);
		dictionary.Add(10217, 10216);
		dictionary.Add(10218, 10219);
		dictionary.Add(10219, 10218);
		dictionary.Add(10220, 10221);
		dictionary.Add(10221, 10220);
		dictionary.Add(10222, 10223);
		dictionary.Add(10223, 10222);
		dictionary.Add(10627, 10628);
		dictionary.Add(10628, 10627);
		dictionary.Add(10629, 10630);
		dictionary.Add(10630, 10629);
		dictionary.Add(10631, 10632);
		dictionary.Add(10632, 10631);
		dictionary.Add(10633, 10634);
		dictionary.Add(10634, 10633);
		dictionary.Add(10635, 10636);
		dictionary.Add(10636, 10635);
		dictionary.Add(10637, 10640);
		dictionary.Add(10638, 10639);
		dictionary.Add(10639, 10638);
		dictionary.Add(10640, 10637);
		dictionary.Add(10641, 10642);
		dictionary.Add(10642, 10641);
		dictionary.Add(10643, 10644);
		dictionary.Add(10644, 10643);
		dictionary.Add(10645, 10646);
		dictionary.Add(10646, 10645);
		dictionary.Add(10647, 10648);
		dictionary.Add(10648, 10647);
		// Reverse of the 8856 entry above, placed where its key falls in ascending order.
		dictionary.Add(10680, 8856);
		dictionary.Add(10688, 10689);
		dictionary.Add(10689, 10688);
		dictionary.Add(10692, 10693);
		dictionary.Add(10693, 10692);
		dictionary.Add(10703, 10704);
		dictionary.Add(10704, 10703);
		dictionary.Add(10705, 10706);
		dictionary.Add(10706, 10705);
		dictionary.Add(10708, 10709);
		dictionary.Add(10709, 10708);
		dictionary.Add(10712, 10713);
		dictionary.Add(10713, 10712);
		dictionary.Add(10714, 10715);
		dictionary.Add(10715, 10714);
		dictionary.Add(10741, 8725);
		dictionary.Add(10744, 10745);
		dictionary.Add(10745, 10744);
		dictionary.Add(10748, 10749);
		dictionary.Add(10749, 10748);
		dictionary.Add(10795, 10796);
		dictionary.Add(10796, 10795);
		dictionary.Add(10797, 10798);
		dictionary.Add(10798, 10797);
		dictionary.Add(10804, 10805);
		dictionary.Add(10805, 10804);
		dictionary.Add(10812, 10813);
		dictionary.Add(10813, 10812);
		dictionary.Add(10852, 10853);
		dictionary.Add(10853, 10852);
		dictionary.Add(10873, 10874);
		dictionary.Add(10874, 10873);
		dictionary.Add(10877, 10878);
		dictionary.Add(10878, 10877);
		dictionary.Add(10879, 10880);
		dictionary.Add(10880, 10879);
		dictionary.Add(10881, 10882);
		dictionary.Add(10882, 10881);
		dictionary.Add(10883, 10884);
		dictionary.Add(10884, 10883);
		dictionary.Add(10891, 10892);
		dictionary.Add(10892, 10891);
		dictionary.Add(10897, 10898);
		dictionary.Add(10898, 10897);
		dictionary.Add(10899, 10900);
		dictionary.Add(10900, 10899);
		dictionary.Add(10901, 10902);
		dictionary.Add(10902, 10901);
		dictionary.Add(10903, 10904);
		dictionary.Add(10904, 10903);
		dictionary.Add(10905, 10906);
		dictionary.Add(10906, 10905);
		dictionary.Add(10907, 10908);
		dictionary.Add(10908, 10907);
		dictionary.Add(10913, 10914);
		dictionary.Add(10914, 10913);
		dictionary.Add(10918, 10919);
		dictionary.Add(10919, 10918);
		dictionary.Add(10920, 10921);
		dictionary.Add(10921, 10920);
		dictionary.Add(10922, 10923);
		dictionary.Add(10923, 10922);
		dictionary.Add(10924, 10925);
		dictionary.Add(10925, 10924);
		dictionary.Add(10927, 10928);
		dictionary.Add(10928, 10927);
		dictionary.Add(10931, 10932);
		dictionary.Add(10932, 10931);
		dictionary.Add(10939, 10940);
		dictionary.Add(10940, 10939);
		dictionary.Add(10941, 10942);
		dictionary.Add(10942, 10941);
		dictionary.Add(10943, 10944);
		dictionary.Add(10944, 10943);
		dictionary.Add(10945, 10946);
		dictionary.Add(10946, 10945);
		dictionary.Add(10947, 10948);
		dictionary.Add(10948, 10947);
		dictionary.Add(10949, 10950);
		dictionary.Add(10950, 10949);
		dictionary.Add(10957, 10958);
		dictionary.Add(10958, 10957);
		dictionary.Add(10959, 10960);
		dictionary.Add(10960, 10959);
		dictionary.Add(10961, 10962);
		dictionary.Add(10962, 10961);
		dictionary.Add(10963, 10964);
		dictionary.Add(10964, 10963);
		dictionary.Add(10965, 10966);
		dictionary.Add(10966, 10965);
		dictionary.Add(10974, 8870);
		dictionary.Add(10979, 8873);
		dictionary.Add(10980, 8872);
		dictionary.Add(10981, 8875);
		dictionary.Add(10988, 10989);
		dictionary.Add(10989, 10988);
		dictionary.Add(10999, 11000);
		dictionary.Add(11000, 10999);
		dictionary.Add(11001, 11002);
		dictionary.Add(11002, 11001);
		dictionary.Add(11778, 11779);
		dictionary.Add(11779, 11778);
		dictionary.Add(11780, 11781);
		dictionary.Add(11781, 11780);
		dictionary.Add(11785, 11786);
		dictionary.Add(11786, 11785);
		dictionary.Add(11788, 11789);
		dictionary.Add(11789, 11788);
		dictionary.Add(11804, 11805);
		dictionary.Add(11805, 11804);
		dictionary.Add(11808, 11809);
		dictionary.Add(11809, 11808);
		dictionary.Add(11810, 11811);
		dictionary.Add(11811, 11810);
		dictionary.Add(11812, 11813);
		dictionary.Add(11813, 11812);
		dictionary.Add(11814, 11815);
		dictionary.Add(11815, 11814);
		dictionary.Add(11816, 11817);
		dictionary.Add(11817, 11816);
		dictionary.Add(12296, 12297);
		dictionary.Add(12297, 12296);
		dictionary.Add(12298, 12299);
		dictionary.Add(12299, 12298);
		dictionary.Add(12300, 12301);
		dictionary.Add(12301, 12300);
		dictionary.Add(12302, 12303);
		dictionary.Add(12303, 12302);
		dictionary.Add(12304, 12305);
		dictionary.Add(12305, 12304);
		dictionary.Add(12308, 12309);
		dictionary.Add(12309, 12308);
		dictionary.Add(12310, 12311);
		dictionary.Add(12311, 12310);
		dictionary.Add(12312, 12313);
		dictionary.Add(12313, 12312);
		dictionary.Add(12314, 12315);
		dictionary.Add(12315, 12314);
		dictionary.Add(65113, 65114);
		dictionary.Add(65114, 65113);
		dictionary.Add(65115, 65116);
		dictionary.Add(65116, 65115);
		dictionary.Add(65117, 65118);
		dictionary.Add(65118, 65117);
		dictionary.Add(65124, 65125);
		dictionary.Add(65125, 65124);
		dictionary.Add(65288, 65289);
		dictionary.Add(65289, 65288);
		dictionary.Add(65308, 65310);
		dictionary.Add(65310, 65308);
		dictionary.Add(65339, 65341);
		dictionary.Add(65341, 65339);
		dictionary.Add(65371, 65373);
		dictionary.Add(65373, 65371);
		dictionary.Add(65375, 65376);
		dictionary.Add(65376, 65375);
		dictionary.Add(65378, 65379);
		dictionary.Add(65379, 65378);
		// Runs last. Nothing built above depends on the tables, but every getter below that reads
		// a table needs this call to have finished.
		CharacterProperties.LoadTables(typeof(CharacterProperties).Assembly);
	}

	/// <summary>
	/// Loads eleven tables one after another from resources of the given assembly, each found by
	/// its file-name suffix. Each stream is disposed as soon as its EntryTable constructor returns,
	/// so a table has to finish reading its data inside that constructor.
	/// </summary>
	private static void LoadTables(global::System.Reflection.Assembly assembly) {
		using (global::System.IO.Stream stream = CharacterProperties.FindResourceStream(assembly, "DerivedBidiClass.dat")) {
			CharacterProperties.BidiClassTable = new EntryTable(stream);
		}
		using (global::System.IO.Stream stream = CharacterProperties.FindResourceStream(assembly, "DerivedJoiningGroup.dat")) {
			CharacterProperties.JoiningGroupTable = new EntryTable(stream);
		}
		using (global::System.IO.Stream stream = CharacterProperties.FindResourceStream(assembly, "DerivedJoiningType.dat")) {
			CharacterProperties.JoiningTypeTable = new EntryTable(stream);
		}
		using (global::System.IO.Stream stream = CharacterProperties.FindResourceStream(assembly, "EastAsianWidth.dat")) {
			CharacterProperties.EastAsianWidthTable = new EntryTable(stream);
		}
		using (global::System.IO.Stream stream = CharacterProperties.FindResourceStream(assembly, "GeneralCategory.dat")) {
			CharacterProperties.GeneralCategoryTable = new EntryTable(stream);
		}
		using (global::System.IO.Stream stream = CharacterProperties.FindResourceStream(assembly, "GraphemeBreak.dat")) {
			CharacterProperties.GraphemeBreakTable = new EntryTable(stream);
		}
		using (global::System.IO.Stream stream = CharacterProperties.FindResourceStream(assembly, "LineBreak.dat")) {
			CharacterProperties.LineBreakTable = new EntryTable(stream);
		}
		using (global::System.IO.Stream stream = CharacterProperties.FindResourceStream(assembly, "ScriptExtensions.dat")) {
			CharacterProperties.ScriptExtensionTable = new EntryTable(stream);
		}
		using (global::System.IO.Stream stream = CharacterProperties.FindResourceStream(assembly, "Scripts.dat")) {
			CharacterProperties.ScriptTable = new EntryTable(stream);
		}
		using (global::System.IO.Stream stream = CharacterProperties.FindResourceStream(assembly, "VerticalOrientation.dat")) {
			CharacterProperties.VerticalOrientationTable = new EntryTable(stream);
		}
		using (global::System.IO.Stream stream = CharacterProperties.FindResourceStream(assembly, "WordBreaks.dat")) {
			CharacterProperties.WordBreakTable = new EntryTable(stream);
		}
	}

	/// <summary>
	/// Scans the manifest resource names in the order the assembly returns them and opens the first
	/// one that ends with fileName, ignoring case. A name with any prefix, such as
	/// Data.LineBreak.dat, therefore matches LineBreak.dat. Returns null when no name matches; the
	/// caller owns the returned stream and must dispose it.
	/// </summary>
	internal static global::System.IO.Stream FindResourceStream(global::System.Reflection.Assembly assembly, string fileName) {
		foreach (string text in assembly.GetManifestResourceNames()) {
			if (text.EndsWith(fileName, global::System.StringComparison.OrdinalIgnoreCase)) {
				return assembly.GetManifestResourceStream(text);
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the BracketPairs value: a positive closing partner for an opening bracket, a negated
	/// opening partner for a closing one, and 0 for a code point that is not a paired bracket.
	/// </summary>
	internal static int GetBracketPair(int codePoint) {
		int num;
		if (CharacterProperties.BracketPairs.TryGetValue(codePoint, out num)) {
			return num;
		}
		return 0;
	}

	/// <summary>
	/// Links the pair 9001 and 9002 with the pair 12296 and 12297 in both directions; any other
	/// code point returns 0. All four points also have their own entries in BracketPairs.
	/// </summary>
	internal static int GetCanonicalBracket(int codePoint) {
		switch (codePoint) {
		case 9001:
			return 12296;
		case 9002:
			return 12297;
		case 12296:
			return 9001;
		case 12297:
			return 9002;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Looks up MirroredPairs and returns 0 when the code point has no partner, so 0 serves as the
	/// no-partner result.
	/// </summary>
	internal static int GetMirroredBracket(int codePoint) {
		int num;
		if (CharacterProperties.MirroredPairs.TryGetValue(codePoint, out num)) {
			return num;
		}
		return 0;
	}

	/// <summary>
	/// True only when BidiClassTable has an entry for the code point whose stored class value is
	/// 13. A code point missing from the table gives false here, even though GetBidiClass would
	/// still assign it a fallback class.
	/// </summary>
	internal static bool IsOtherNeutral(int codePoint) {
		int num = CharacterProperties.BidiClassTable.FindEntry(codePoint);
		return num >= 0 && CharacterProperties.BidiClassTable.Entries[num].c == 13;
	}

	/// <summary>
	/// Uses the table value when there is one. Otherwise it runs fixed range checks in the order
	/// AL, R, ET, BN and finally L, and returns the first that matches.
	/// </summary>
	internal static C1.Util.BidiClass GetBidiClass(int codePoint) {
		int num = CharacterProperties.BidiClassTable.FindEntry(codePoint);
		if (num >= 0) {
			return (C1.Util.BidiClass)CharacterProperties.BidiClassTable.Entries[num].c;
		}
		// The first group accepts 1536–1983, 2144–2159 and 2208–2303; the second accepts
		// 64336–64975, 65008–65023 and 65136–65279. The mask 130816 (0x1FF00) compared with 126464
		// (0x1EE00) accepts 126464–126719. Example: 2150 passes through the 2144–2159 clause,
		// while 2100 fails every clause and reaches the R test.
		if ((codePoint >= 1536 && codePoint <= 2303 && (codePoint <= 1983 || codePoint >= 2208 || (codePoint >= 2144 && codePoint <= 2159))) || (codePoint >= 64336 && codePoint <= 65279 && (codePoint <= 64975 || codePoint >= 65136 || (codePoint >= 65008 && codePoint <= 65023))) || (codePoint & 130816) == 126464) {
			return C1.Util.BidiClass.AL;
		}
		// The mask tests accept 67584–69631 (mask 129024 against 67584) and 126720–126975 (mask
		// 130816 against 126720). Example: 2100 lands in 1984–2143 and returns R.
		if ((codePoint >= 1984 && codePoint <= 2143) || (codePoint >= 124928 && codePoint <= 126463) || (codePoint >= 1424 && codePoint <= 1535) || (codePoint >= 2160 && codePoint <= 2207) || (codePoint >= 64285 && codePoint <= 64335) || (codePoint & 129024) == 67584 || (codePoint & 130816) == 126720) {
			return C1.Util.BidiClass.R;
		}
		// Reached only by code points outside every AL and R range tested above.
		if (codePoint >= 8352 && codePoint <= 8399) {
			return C1.Util.BidiClass.ET;
		}
		// Runs after the AL and R tests, which matters where ranges overlap. 64980 lies inside
		// 64336–65279 but in none of its AL sub-ranges, so it reaches this line, IsNoncharacter
		// accepts it and the result is BN.
		if (CharacterProperties.IsNoncharacter(codePoint) || CharacterProperties.IsDefaultIgnorable(codePoint)) {
			return C1.Util.BidiClass.BN;
		}
		return C1.Util.BidiClass.L;
	}

	/// <summary>
	/// Tests the three single points and the range 8294–8297 directly by value, without consulting
	/// BidiClassTable.
	/// </summary>
	internal static bool IsFormatControl(int codePoint) {
		return codePoint == 8206 || codePoint == 8207 || codePoint == 1564 || (codePoint >= 8294 && codePoint <= 8297);
	}

	/// <summary>
	/// Casts the entry's c field straight to the enum; a code point the table lacks gets the fixed
	/// default, with no range fallback.
	/// </summary>
	internal static C1.Util.JoiningGroup GetJoiningGroup(int codePoint) {
		int num = CharacterProperties.JoiningGroupTable.FindEntry(codePoint);
		if (num >= 0) {
			return (C1.Util.JoiningGroup)CharacterProperties.JoiningGroupTable.Entries[num].c;
		}
		return C1.Util.JoiningGroup.No_Joining_Group;
	}

	/// <summary>
	/// Same pattern as GetJoiningGroup, but against JoiningTypeTable.
	/// </summary>
	internal static C1.Util.JoiningType GetJoiningType(int codePoint) {
		int num = CharacterProperties.JoiningTypeTable.FindEntry(codePoint);
		if (num >= 0) {
			return (C1.Util.JoiningType)CharacterProperties.JoiningTypeTable.Entries[num].c;
		}
		return C1.Util.JoiningType.U;
	}

	/// <summary>
	/// Unlike the getters that read Entries[num].c, this one passes both the entry index and the
	/// code point to Lookup. A code point missing from the table gets Stage5 if it falls in one of
	/// five fixed blocks (for example 20000, inside 19968–40959) and Stage3 otherwise.
	/// </summary>
	internal static ByteStage GetEastAsianWidth(int codePoint) {
		int num = CharacterProperties.EastAsianWidthTable.FindEntry(codePoint);
		if (num >= 0) {
			return (ByteStage)CharacterProperties.EastAsianWidthTable.Lookup(num, codePoint);
		}
		if ((codePoint >= 13312 && codePoint <= 19903) || (codePoint >= 19968 && codePoint <= 40959) || (codePoint >= 63744 && codePoint <= 64255) || (codePoint >= 131072 && codePoint <= 196605) || (codePoint >= 196608 && codePoint <= 262141)) {
			return ByteStage.Stage5;
		}
		return ByteStage.Stage3;
	}

	/// <summary>
	/// Reads through Lookup like GetEastAsianWidth, but a code point with no entry simply gets Cn,
	/// with no range checks.
	/// </summary>
	internal static C1.Util.GeneralCategory GetGeneralCategory(int codePoint) {
		int num = CharacterProperties.GeneralCategoryTable.FindEntry(codePoint);
		if (num >= 0) {
			return (C1.Util.GeneralCategory)CharacterProperties.GeneralCategoryTable.Lookup(num, codePoint);
		}
		return C1.Util.GeneralCategory.Cn;
	}

	/// <summary>
	/// Casts the entry's c field straight to ByteCode; q is the result for code points the table
	/// lacks.
	/// </summary>
	internal static ByteCode GetGraphemeBreakClass(int codePoint) {
		int num = CharacterProperties.GraphemeBreakTable.FindEntry(codePoint);
		if (num >= 0) {
			return (ByteCode)CharacterProperties.GraphemeBreakTable.Entries[num].c;
		}
		return ByteCode.q;
	}

	/// <summary>
	/// Same pattern as GetGraphemeBreakClass, against WordBreakTable, with u as the default.
	/// </summary>
	internal static ByteCodeExtended GetWordBreakClass(int codePoint) {
		int num = CharacterProperties.WordBreakTable.FindEntry(codePoint);
		if (num >= 0) {
			return (ByteCodeExtended)CharacterProperties.WordBreakTable.Entries[num].c;
		}
		return ByteCodeExtended.u;
	}

	/// <summary>
	/// Reads through Lookup. A missing code point is first tested against the ID blocks, which
	/// include 126976–131069 on top of the blocks GetEastAsianWidth uses, then against 8352–8399
	/// for PR; XX is the last resort.
	/// </summary>
	internal static C1.Util.LineBreakingClass GetLineBreakingClass(int codePoint) {
		int num = CharacterProperties.LineBreakTable.FindEntry(codePoint);
		if (num >= 0) {
			return (C1.Util.LineBreakingClass)CharacterProperties.LineBreakTable.Lookup(num, codePoint);
		}
		if ((codePoint >= 13312 && codePoint <= 19903) || (codePoint >= 19968 && codePoint <= 40959) || (codePoint >= 63744 && codePoint <= 64255) || (codePoint >= 126976 && codePoint <= 131069) || (codePoint >= 131072 && codePoint <= 196605) || (codePoint >= 196608 && codePoint <= 262141)) {
			return C1.Util.LineBreakingClass.ID;
		}
		if (codePoint >= 8352 && codePoint <= 8399) {
			return C1.Util.LineBreakingClass.PR;
		}
		return C1.Util.LineBreakingClass.XX;
	}

	/// <summary>
	/// Returns the table's stored value as a ScriptExtension; pass the result to GetScriptCodes to
	/// get the scripts it names.
	/// </summary>
	internal static C1.Util.ScriptExtension GetScriptExtension(int codePoint) {
		int num = CharacterProperties.ScriptExtensionTable.FindEntry(codePoint);
		if (num >= 0) {
			return (C1.Util.ScriptExtension)CharacterProperties.ScriptExtensionTable.Entries[num].c;
		}
		return C1.Util.ScriptExtension.NoExtension;
	}

	/// <summary>
	/// Indexes ScriptExtensionCodes with the enum value narrowed to byte, so only its low 8 bits
	/// count. Values 0 and 1 return null because those slots are never filled, and a value at or
	/// past the array length throws IndexOutOfRangeException.
	/// </summary>
	internal static C1.Util.ScriptCode[] GetScriptCodes(C1.Util.ScriptExtension extension) {
		return CharacterProperties.ScriptExtensionCodes[(int)((byte)extension)];
	}

	/// <summary>
	/// Translates the table's stored position through ScriptCodes into a ScriptCode; code points
	/// the table lacks get Unknown.
	/// </summary>
	internal static C1.Util.ScriptCode GetScriptCode(int codePoint) {
		int num = CharacterProperties.ScriptTable.FindEntry(codePoint);
		if (num >= 0) {
			return CharacterProperties.ScriptCodes[(int)CharacterProperties.ScriptTable.Entries[num].c];
		}
		return C1.Util.ScriptCode.Unknown;
	}

	/// <summary>
	/// Checks the table first, then VerticalUprightRanges for U, and gives R to everything else.
	/// Example: 44100 with no table entry lies in 44032–55295 and gets U.
	/// </summary>
	internal static C1.Util.VerticalOrientation GetVerticalOrientation(int codePoint) {
		int num = CharacterProperties.VerticalOrientationTable.FindEntry(codePoint);
		if (num >= 0) {
			return (C1.Util.VerticalOrientation)CharacterProperties.VerticalOrientationTable.Entries[num].c;
		}
		if (CharacterProperties.VerticalUprightRanges.Contains(codePoint)) {
			return C1.Util.VerticalOrientation.U;
		}
		return C1.Util.VerticalOrientation.R;
	}

	/// <summary>
	/// Checks fixed values only, with no table: 32, 9–13, 28–31, 8192–8202 except 8199, and the six
	/// points in the switch. The range test returns directly, so 8199 yields false without reaching
	/// the switch.
	/// </summary>
	internal static bool IsWhiteSpace(int codePoint) {
		if (codePoint == 32) {
			return true;
		}
		if ((codePoint >= 9 && codePoint <= 13) || (codePoint >= 28 && codePoint <= 31)) {
			return true;
		}
		if (codePoint >= 8192 && codePoint <= 8202) {
			return codePoint != 8199;
		}
		switch (codePoint) {
		case 133:
		case 5760:
		case 8232:
		case 8233:
		case 8287:
		case 12288:
			return true;
		default:
			return false;
		}
	}

	internal static bool IsObjectReplacement(int codePoint) {
		return codePoint == 65532;
	}

	internal static bool IsTab(int codePoint) {
		return codePoint == 9;
	}

	internal static bool IsSoftHyphen(int codePoint) {
		return codePoint == 173;
	}

	/// <summary>
	/// Accepts 6155–6157, 65024–65039 and 917760–917999. Example: 65030 is at least 65024 and below
	/// 917760, so the 65039 bound decides and gives true; 70000 takes the same path and gives
	/// false.
	/// </summary>
	internal static bool IsVariationSelector(int codePoint) {
		if (codePoint >= 65024) {
			if (codePoint >= 917760) {
				return codePoint <= 917999;
			}
			return codePoint <= 65039;
		} else {
			return codePoint >= 6155 && codePoint <= 6157;
		}
	}

	/// <summary>
	/// Nine single points come from the switch; the default branch adds 65520–65528, 917506–917535,
	/// 917632–917759 and 918000–921599. The block 917760–917999, which IsVariationSelector accepts,
	/// is left out here.
	/// </summary>
	internal static bool IsDefaultIgnorable(int codePoint) {
		switch (codePoint) {
		case 847:
		case 4447:
		case 4448:
		case 6068:
		case 6069:
		case 8293:
		case 12644:
		case 65440:
		case 917504:
			return true;
		default:
			// The 65520 lower bound rejects every smaller value at once. Past it, either the 65528
			// cap or the 917506–921599 test with its three sub-ranges must pass.
			if (codePoint >= 65520 && (codePoint <= 65528 || (codePoint >= 917506 && codePoint <= 921599 && (codePoint <= 917535 || codePoint >= 918000 || (codePoint >= 917632 && codePoint <= 917759))))) {
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// 65534 is 0xFFFE, so the mask keeps every bit except the lowest. It matches any value whose
	/// low 16 bits are 0xFFFE or 0xFFFF, such as 65534, 65535, 131070 and 131071. The second test
	/// adds 64976–65007.
	/// </summary>
	internal static bool IsNoncharacter(int codePoint) {
		return (codePoint & 65534) == 65534 || (codePoint >= 64976 && codePoint <= 65007);
	}
}
