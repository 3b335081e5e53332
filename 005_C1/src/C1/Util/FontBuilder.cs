/*
 * Builds a TrueType font as a byte array for embedding, either by copying its tables whole or by
 * keeping only a subset of glyphs. The public GetFontData overloads store the FontSubSet and the
 * requested characters or glyph metrics in instance fields. GetFontDataInternal then reads the
 * loca offsets and collects the used glyph indices. It adds glyph 0 and the components of
 * composite glyphs, rebuilds compact glyf and loca tables, and finally writes the table directory
 * and table bodies. Glyph sets, offsets and output buffers are fields passed between these steps,
 * so the steps must run in this order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace C1.Util
{
	/// <summary>
	/// Provides font's data generation.
	/// </summary>
	public class FontBuilder
	{
		/// <summary>
		/// One table to be written, with a four-character tag; its body is held either in memory as
		/// Data or as a Source stream, and Data takes precedence when both are set.
		/// </summary>
		class TableEntry
		{
			public string Tag;
			public byte[] Data;
			public Stream Source;

			public int Length
			{
				get
				{
					if (Data != null)
						return Data.Length;
					// A stream longer than int.MaxValue would not fit this cast; tables are
					// assumed to be smaller.
					return (int) Source.Length;
				}
			}

			const int bufferSize = 0x10000;
			/// <summary>
			/// Copies the stream in 64 KB chunks from position 0, so a Source already read for the
			/// checksum is rewound first.
			/// </summary>
			public void WriteTo(System.IO.BinaryWriter writer)
			{
				if (Data == null)
				{
					Source.Position = 0;
					byte[] buffer = new byte[bufferSize];
					while (Source.Position < Source.Length)
					{
						int count = Source.Read(buffer, 0, bufferSize);
						if (count > 0)
							writer.Write(buffer, 0, count);
					}
				}
				else
					writer.Write(Data);
			}

			/// <summary>
			/// Both helpers compute the same value, so a table gives the same checksum whether it
			/// comes from bytes or from a stream.
			/// </summary>
			public int ComputeChecksum()
			{
				if (Data == null)
					return CalcChecksumStream(Source);
				else
					return CalcChecksumBytes(Data);
			}
		}

		/// <summary>
		/// Glyphs picked from requested characters or metrics, keyed by glyph index; the key check
		/// stops one glyph from being added twice.
		/// </summary>
		Dictionary<ushort, GlyphMetrics> keptGlyph = new Dictionary<ushort, GlyphMetrics>();
		/// <summary>
		/// All glyph indices to embed, in discovery order; ProcessComposites appends component
		/// glyphs to it while it is being walked.
		/// </summary>
		List<ushort> indecesList = new List<ushort>();
		/// <summary>
		/// Used as a set for fast membership tests on indecesList; the byte value carries no
		/// meaning.
		/// </summary>
		Dictionary<ushort, byte> indecesHash = new Dictionary<ushort, byte>();

		private void CollectUsedGlyphs()
		{
			ProcessUsedGlyph(codes);
		}

		private void ProcessUsedGlyph(CodeRanges codes)
		{
			// With no code ranges set (for example when glyphs come from metrics), nothing is
			// added here.
			if (this.codes == null || this.codes.Count == 0)
				return;
			foreach (CodeRange cr in codes)
			{     
				for (int ch = cr.FirstChar; ch <= cr.LastChar; ch++)
				{
					// Maps each character in the inclusive range to its glyph; characters the font
					// lacks give empty metrics and are skipped, and several characters that share
					// a glyph add it once.
					GlyphMetrics gm = _fss.GetMetrics((char)ch, false);
					if (gm.IsEmpty)
						continue;
					if (keptGlyph.ContainsKey((ushort)gm.Index))
						continue;
					keptGlyph.Add((ushort)gm.Index, gm);
					indecesHash.Add((ushort)gm.Index, (byte) 0);
					indecesList.Add((ushort)gm.Index);
				}
			}
		}

		private void ProcessGlyphMetrics(IEnumerable<GlyphMetrics> metrics)
		{
			foreach (GlyphMetrics gm in metrics)
			{
				if (gm.IsEmpty)
					continue;
				if (keptGlyph.ContainsKey((ushort)gm.Index))
					continue;

				keptGlyph.Add((ushort)gm.Index, gm);
				indecesHash.Add((ushort)gm.Index, (byte)0);
				indecesList.Add((ushort)gm.Index);
			}
		}

		/// <summary>
		/// The argument is a glyph index, used to look up the glyph's start in locaTablePtrs. Empty
		/// glyphs and simple glyphs (contour count zero or more) return early. A negative contour
		/// count marks a composite glyph, whose component records are walked so that every
		/// referenced glyph index is added to the set.
		/// </summary>
		private void ProcessComponents(int offsetInGlyph)
		{
			if (GetGlyphLength(offsetInGlyph) <= 0)
				return;
			int offset = locaTablePtrs[offsetInGlyph];

			using (FontSubSet.BigEndianBinaryReader glyphReader = new FontSubSet.BigEndianBinaryReader(glyphStream, true))
			{
				glyphReader.BaseStream.Position = offset;
				short numberOfContours = glyphReader.ReadInt16();

				if (numberOfContours >= 0)
					return; // no components -- no need to process it.

				glyphReader.BaseStream.Position += 8; // skip xMin yMin xMax yMax

				for (; ; )
				{
					// Each component record starts with flags and the component glyph index; the
					// arguments and any transform follow and are skipped below.
					ushort flags = glyphReader.ReadUInt16();
					ushort indexOfGlyph = (ushort)(glyphReader.ReadUInt16());
					if (!indecesHash.ContainsKey(indexOfGlyph))
					{
						indecesHash.Add(indexOfGlyph, (byte)0);
						indecesList.Add(indexOfGlyph);
					}

					const int ARG_1_AND_2_ARE_WORDS = 1;
					const int WE_HAVE_A_SCALE = 8;
					const int WE_HAVE_AN_X_AND_Y_SCALE = 64;
					const int WE_HAVE_A_TWO_BY_TWO = 128;
					const int MORE_COMPONENTS = 32;

					// Bit 0x20 means another record follows; without it this component was the
					// last.
					if ((flags & MORE_COMPONENTS) == 0)
						break;

					// Worked case: flags 0x0029 (word arguments, one scale, more components) skip
					// 4 + 2 = 6 bytes to reach the next record.
					int toSkip = 0;
					if ((flags & ARG_1_AND_2_ARE_WORDS) != 0)
						toSkip = 2 + 2;
					else
						toSkip = 1 + 1;

					if ((flags & WE_HAVE_A_SCALE) != 0)
						toSkip += 2;
					else if ((flags & WE_HAVE_AN_X_AND_Y_SCALE) != 0)
						toSkip += 2 + 2;

					if ((flags & WE_HAVE_A_TWO_BY_TWO) != 0)
						toSkip += 2 + 2 + 2 + 2;

					// Skip the component arguments and the optional transformation.
					glyphReader.BaseStream.Position += toSkip;
				}
			}
		}

		/// <summary>
		/// Glyph 0 is always kept. The loop re-reads Count on every pass, so components appended
		/// during the walk are examined too, and nested composites are resolved to any depth.
		/// </summary>
		private void ProcessComposites()
		{
			if (!indecesHash.ContainsKey(0))
			{
				indecesHash.Add((ushort)0, (byte)0);
				indecesList.Add((ushort)0);
			}

			for (int i = 0; i < indecesList.Count; i++)
			{
				int glyphIndex = indecesList[i];
				ProcessComponents(glyphIndex); // componds could be added here.
			}
		}

		/// <summary>
		/// Byte offsets of each glyph in the glyf table, with one more entry than there are glyphs;
		/// glyph i spans locaTablePtrs[i] to locaTablePtrs[i + 1].
		/// </summary>
		private int[] locaTablePtrs;

		// Returns the length of the glyph data, or 0 if the glyph has no data within the "glyf" table.
		private int GetGlyphLength(int index)
		{
			if (index < 0 || index + 1 >= locaTablePtrs.Length)
				return 0;
			int start = locaTablePtrs[index];
			int end = locaTablePtrs[index + 1];
			// Out-of-range, reversed or past-the-end offsets are treated as an empty glyph instead
			// of reading outside the glyf stream.
			if (start < 0 || end <= start || end > glyphStream.Length)
				return 0;
			return end - start;
		}

		/// <summary>
		/// Builds the subset glyf and loca tables. Kept glyphs are copied in ascending index order,
		/// and every index, kept or not, gets the current output offset. A dropped glyph thus ends
		/// up zero-length while all glyph indices stay valid. Example: keeping glyphs 0 and 2 with
		/// lengths 10 and 20 gives offsets 0, 10, 10, 30.
		/// </summary>
		protected void NewLocaGlyphTables()
		{
			int[] newLog = new int[locaTablePtrs.Length];
			int glyphLength;

			// Sort indexes.
			int[] indecesArray = new int[indecesList.Count];
			for (int j = 0; j < indecesArray.Length; j++)
				indecesArray[j] = indecesList[j];
			Array.Sort(indecesArray);

			glyphLength = 0;
			for (int j = 0; j < indecesArray.Length; j++)
			{
				int i = indecesArray[j];
				// The checked sum throws OverflowException rather than allocating a wrong-sized
				// buffer.
				glyphLength = checked(glyphLength + GetGlyphLength(i));
			}

			newGlyphStorage = new byte[glyphLength];

			using (FontSubSet.BigEndianBinaryReader glyphReader = new FontSubSet.BigEndianBinaryReader(this.glyphStream, true))
			{
				glyphReader.BaseStream.Position = 0;
				int dest = 0;
				int j = 0;
				for (int i = 0; i < newLog.Length; i++)
				{
					newLog[i] = dest;
					if (j >= indecesArray.Length || indecesArray[j] != i)
						continue;
					++j;
					newLog[i] = dest;
					int length = GetGlyphLength(i);
					if (length <= 0)
						continue;
					int off = locaTablePtrs[i];
					glyphReader.BaseStream.Position = off;
					glyphReader.Read(newGlyphStorage, dest, length);
					dest += length;
				}
			}

			// Keeps the font's loca format: short entries store offset / 2, long entries store the
			// full offset.
			int sz = newLog.Length * (_fss.LocaShortTable ? 2 : 4);
			newLocaStorage = new byte[sz];
			using (System.IO.MemoryStream m = new System.IO.MemoryStream(newLocaStorage))
			{
				using (FontSubSet.BigEndianBinaryWriter w = new FontSubSet.BigEndianBinaryWriter(m))
				{
					for (int i = 0; i < newLog.Length; i++)
					{
						if (_fss.LocaShortTable)
							w.Write((short)(newLog[i] / 2));
						else
							w.Write(newLog[i]);
					}
				}
			}
		}

		private byte[] newGlyphStorage;
		private byte[] newLocaStorage;
		private bool as_cmap;

		/// <summary>
		/// TrueType table checksum: the sum of big-endian 32-bit words, with a short last word
		/// padded with zeros. Each byte column is summed separately and then shifted into place, so
		/// the result wraps the same way a 32-bit word sum does.
		/// </summary>
		static int CalcChecksumStream(Stream stream)
		{
			int quads = (int)(stream.Length / 4);
			int byte1 = 0;
			int byte2 = 0;
			int byte3 = 0;
			int byte4 = 0;

			stream.Position = 0;
			for (int i = 0; i < quads; i++)
			{
				byte4 += (stream.ReadByte() & 0xff);
				byte3 += (stream.ReadByte() & 0xff);
				byte2 += (stream.ReadByte() & 0xff);
				byte1 += (stream.ReadByte() & 0xff);
			}
			if (stream.Position < stream.Length)
				byte4 += (stream.ReadByte() & 0xff);
			if (stream.Position < stream.Length)
				byte3 += (stream.ReadByte() & 0xff);
			if (stream.Position < stream.Length)
				byte2 += (stream.ReadByte() & 0xff);

			return (byte1 + (byte2 << 8) + (byte3 << 16) + (byte4 << 24));
		}

		static int CalcChecksumBytes(byte[] b)
		{
			int quads = b.Length / 4;

			int byte1 = 0;
			int byte2 = 0;
			int byte3 = 0;
			int byte4 = 0;
			int p = 0;

			for (int i = 0; i < quads; i++)
			{
				byte4 += (b[p++] & 0xff);
				byte3 += (b[p++] & 0xff);
				byte2 += (b[p++] & 0xff);
				byte1 += (b[p++] & 0xff);
			}
			if (p < b.Length)
				byte4 += (b[p++] & 0xff);
			if (p < b.Length)
				byte3 += (b[p++] & 0xff);
			if (p < b.Length)
				byte2 += (b[p++] & 0xff);

			return (byte1 + (byte2 << 8) + (byte3 << 16) + (byte4 << 24));
		}

		/// <summary>
		/// Tags written when no cmap is wanted; the two lists are already in ascending order, the
		/// order the table directory is written in.
		/// </summary>
		public static readonly string[] s_tableNamesSimple = { "cvt ", "fpgm", "gasp", "glyf", "head", "hhea", "hmtx", "loca", "maxp", "name", "prep" };
		public static readonly string[] s_tableNamesCMap = { "OS/2", "cmap", "cvt ", "fpgm", "gasp", "glyf", "head", "hhea", "hmtx", "loca", "maxp", "name", "prep" };

		/// <summary>
		/// getOt returns null for tables the font lacks, and those are left out. Each body is
		/// padded to a multiple of 4 bytes (a length of 5 takes 8). The data follows a 12-byte
		/// header and 16 bytes per directory entry.
		/// </summary>
		void CreateNewFontFileImpl(string[] tableNames, Func<string, TableEntry> getOt)
		{
			List<TableEntry> tables = new List<TableEntry>();
			try
			{
				int fullLength = 0;
				foreach (var f in tableNames)
				{
					TableEntry ot = getOt(f);
					if (ot == null)
						continue;
					tables.Add(ot);
					fullLength += (ot.Length + 3) & ~3;
				}
				int offset = 16 * tables.Count + 12;

				fullLength += offset;

				newFontStorage = new byte[fullLength];

				using (MemoryStream m = new MemoryStream(newFontStorage))
				{
					using (FontSubSet.BigEndianBinaryWriter w = new FontSubSet.BigEndianBinaryWriter(m))
					{
						w.Write((int)0x00010000);
						w.Write((short)tables.Count);
						// For 13 tables the lookup gives 3, so searchRange is 8 * 16 = 128,
						// entrySelector is 3 and rangeShift is (13 - 8) * 16 = 80. The lookup has
						// 21 entries, enough for the longer tag list.
						int maxPower = maxPowerOfTwo[tables.Count];
						w.Write((short)((1 << maxPower) * 16));
						w.Write((short)maxPower);
						w.Write((short)((tables.Count - (1 << maxPower)) * 16));

						foreach (TableEntry ot in tables)
						{
							w.Write(FontSubSet.GetDefaultBytes(ot.Tag));
							w.Write(ot.ComputeChecksum());
							w.Write(offset);
							w.Write(ot.Length);
							offset += (ot.Length + 3) & ~3;
						}

						foreach (TableEntry ot in tables)
						{
							ot.WriteTo(w);
							// The padding is not written; skipping ahead leaves the zeros that the
							// newly allocated buffer already holds.
							w.BaseStream.Position += ((ot.Length + 3) & ~3) - ot.Length;
						}
						return;
					}
				}
			}
			finally
			{
				// Source streams are disposed even when writing fails; in-memory Data needs no
				// cleanup.
				foreach (TableEntry ot in tables)
				{
					if (ot.Source != null)
						ot.Source.Dispose();
				}
			}
		}

		/// <summary>
		/// Uses the rebuilt glyf and loca buffers in place of the font's own tables and copies
		/// every other listed table unchanged.
		/// </summary>
		void CreateNewFontFileAll()
		{
			string[] tableTags = (as_cmap) ? s_tableNamesCMap : s_tableNamesSimple;

			CreateNewFontFileImpl(tableTags, (tag) =>
			{
				TableEntry ot = new TableEntry();
				if (tag.Equals("glyf"))
				{
					ot.Tag = "glyf";
					ot.Data = newGlyphStorage;
				}
				else if (tag.Equals("loca"))
				{
					ot.Tag = "loca";
					ot.Data = newLocaStorage;
				}
				else
				{
					Stream stream = _fss.GetFontTableStream(tag);
					if (stream == null)
						return null;
					ot.Tag = tag;
					ot.Source = stream;
				}
				return ot;
			});
		}

		/// <summary>
		/// Copies every listed table unchanged, with no subsetting; it is used for full embedding
		/// and when all characters are requested.
		/// </summary>
		void CreateNewFontFileCMap()
		{
			string[] tableTags = (as_cmap) ? s_tableNamesCMap : s_tableNamesSimple;

			CreateNewFontFileImpl(tableTags, (tag) =>
			{
				Stream stream = _fss.GetFontTableStream(tag);
				if (stream == null)
					return null;
				TableEntry ot = new TableEntry();
				ot.Tag = tag;
				ot.Source = stream;
				return ot;
			});
		}

		// Reads locaTablePtrs from "loca" table.
		private bool ReadLocaTable()
		{
			using (Stream locaStream = _fss.GetFontTableStream("loca"))
			{
				if (locaStream == null)
					return false;
				using (FontSubSet.BigEndianBinaryReader reader = new FontSubSet.BigEndianBinaryReader(locaStream))
				{
					if (_fss.LocaShortTable)
					{
						// Short entries hold half the real offset, so each value is doubled here
						// to match the long format.
						int numberOfRecords = (int)locaStream.Length / 2;
						locaTablePtrs = new int[numberOfRecords];
						for (int i = 0; i < numberOfRecords; i++)
							locaTablePtrs[i] = 2 * reader.ReadUInt16(); // in this case offset is dvided by 2.
					}
					else
					{
						int numberOfRecords = (int)locaStream.Length / 4;
						locaTablePtrs = new int[numberOfRecords];
						for (int i = 0; i < numberOfRecords; i++)
							locaTablePtrs[i] = reader.ReadInt32();
					}
				}
			}
			return true;
		}

		private FontSubSet _fss;
		/// <summary>
		/// Reutrns font's data for full embedding.
		/// </summary>
		/// <param name="fss">FontSubSetBase object, returns from TTFFile.CreateFont method.</param>
		/// <returns></returns>
		public byte[] GetFontData(FontSubSet fss)
		{
			_fss = fss;
			// Full embedding always includes the cmap and OS/2 tables.
			as_cmap = true;
			CreateNewFontFileCMap();
			return newFontStorage;
		}

		/// <summary>
		/// Returns font's data for embedding in according to character codes.
		/// </summary>
		/// <param name="fss">FontSubSetBase object, returns from TTFFile.CreateFont method.</param>
		/// <param name="codeRange">Set of codes, should be embedded in font data.</param>
		/// <param name="includeCMap"> If true, font's will contain "cmap" table.</param>
		/// <returns></returns>
		public byte[] GetFontData(FontSubSet fss, CodeRange codeRange, bool includeCMap)
		{
			CodeRanges cg = new CodeRanges();
			cg.AddNoCheck(codeRange);
			return GetFontData(fss, cg, includeCMap);
		}

		/// <summary>
		/// Returns font's data for embedding in according to character codes.
		/// </summary>
		/// <param name="fss">FontSubSetBase object, returns from TTFFile.CreateFont method.</param>
		/// <param name="codeRanges">Set of codes, should be embedded in font data.</param>
		/// <param name="includeCMap"> If true, font's will contain "cmap" table.</param>
		/// <returns></returns>
		public byte[] GetFontData(FontSubSet fss, CodeRanges codeRanges, bool includeCMap)
		{
			this.codes = codeRanges;
			return GetFontDataInternal(fss, includeCMap);
		}

		/// <summary>
		/// Returns font's data for embedding in according to gliph's indexes.
		/// </summary>
		/// <param name="fss">FontSubSetBase object, returns from TTFFile.CreateFont method.</param>
		/// <param name="metrics">Set of glyphs, should be embedded in font data.</param>
		/// <param name="includeCMap"> If true, font's will contain "cmap" table.</param>
		/// <returns></returns>
		public byte[] GetFontData(FontSubSet fss, IEnumerable<GlyphMetrics> metrics, bool includeCMap)
		{
			ProcessGlyphMetrics(metrics);
			return GetFontDataInternal(fss, includeCMap);
		}

		byte[] GetFontDataInternal(FontSubSet fss,bool includeCMap)
		{
			if (!fss.CanEmbed)
				throw new NotSupportedException("Embedding is not allowed for this font.");
			if (fss.IsInvalid)
				throw new NotSupportedException("Specified FontSubSetBase object invalid.");
			this._fss = fss;
			as_cmap = includeCMap;

			// The font is copied whole, with no subsetting, when subsetting is not permitted or
			// the ranges cover every character.
			if (!_fss.CanSubset || (this.codes != null && this.codes.ContainsAllChars()))
			{
				CreateNewFontFileCMap();
				return newFontStorage;
			}

			if (!ReadLocaTable())
				throw new Exception("Can not get \"loca\" font table.");

			this.glyphStream = fss.GetFontTableStream("glyf");
			if (glyphStream == null)
				throw new Exception("Can not get \"glyf\" font table.");

			// The glyf stream is disposed once the new tables have been built, since
			// NewLocaGlyphTables is the last step that reads it.
			using (glyphStream)
			{
				CollectUsedGlyphs();

				// When no requested character or metric maps to a glyph, an empty array is
				// returned instead of a font.
				if (this.keptGlyph.Count == 0)
					return new byte[0];

				ProcessComposites();

				NewLocaGlyphTables();

				CreateNewFontFileAll();
			}
			
			return newFontStorage;
		}

		/// <summary>
		/// Instance of CodeRanges class, contains all character codes supported by font. 
		/// </summary>
		public static CodeRanges FullCodeRange { get { return fullCG; } }
		static CodeRanges fullCG;
		/// <summary>
		/// Covers every 16-bit character code, 0 to 0xFFFF.
		/// </summary>
		static FontBuilder()
		{
			fullCG = new CodeRanges();
			fullCG.AddNoCheck(new CodeRange((ushort)0, (ushort)0xffff));
		}

		CodeRanges codes;

		/// <summary>
		/// Index n gives the largest p with 2^p &lt;= n, which the sfnt header needs for its
		/// binary-search fields.
		/// </summary>
		static readonly int[] maxPowerOfTwo = {
			0, 0,
			1, 1,
			2, 2, 2, 2,
			3, 3, 3, 3, 3, 3, 3, 3,
			4, 4, 4, 4, 4
		};

		byte[] newFontStorage;
		Stream glyphStream;
	}
}
