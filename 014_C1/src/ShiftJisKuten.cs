/*
 * Classifies characters by their round trip through code page 932, when the system lists that
 * encoding. The static constructor sets isJapaneseCodePage and, only when it is true, fills
 * kutenRanges with ascending two-byte code ranges, each tagged with a row name; Encoding01 creates
 * the encoding on first use. IsRoundTripChars, GetKutenRange and IsSingleByteChar each encode,
 * decode and compare the result with the input, giving false or null when the code page is
 * missing. GetKutenRange binary-searches the ranges for the two-byte code, and HasKutenRow and
 * TryGetKutenRow expose what it finds.
 */
using System;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// 日本語文字専用のヘルパメソッド/プロパティ
/// </summary>
internal static class ShiftJisKuten
{
	/// <summary>
	/// Stays null until Encoding01 is first read.
	/// </summary>
	private static Encoding encoding;
	private static object syncRoot = new object();
	/// <summary>
	/// Set by the static constructor and also cleared by Encoding01 if GetEncoding(932) throws,
	/// after which later checks give false or null.
	/// </summary>
	private static bool isJapaneseCodePage = true;
	private static readonly List<KutenRange> kutenRanges = new List<KutenRange>();

	static ShiftJisKuten()
	{
		// Only a listed code page 932 turns the flag on and fills the ranges; otherwise
		// kutenRanges stays empty.
		EncodingInfo[] encodings = Encoding.GetEncodings();
		isJapaneseCodePage = false;
		foreach (EncodingInfo info in encodings)
		{
			if (info.CodePage == 932)
			{
				isJapaneseCodePage = true;
				break;
			}
		}
		if (isJapaneseCodePage)
		{
			// Ranges are inclusive, ascending and non-overlapping, which the binary search in
			// GetKutenRange relies on; one row name can span several ranges, as "02区" does.
			kutenRanges.Add(new KutenRange(33088, 33182, "01区"));
			kutenRanges.Add(new KutenRange(33183, 33196, "02区"));
			kutenRanges.Add(new KutenRange(33208, 33215, "02区"));
			kutenRanges.Add(new KutenRange(33224, 33230, "02区"));
			kutenRanges.Add(new KutenRange(33242, 33256, "02区"));
			kutenRanges.Add(new KutenRange(33264, 33271, "02区"));
			kutenRanges.Add(new KutenRange(33276, 33276, "02区"));
			kutenRanges.Add(new KutenRange(33359, 33368, "03区"));
			kutenRanges.Add(new KutenRange(33376, 33401, "03区"));
			kutenRanges.Add(new KutenRange(33409, 33434, "03区"));
			kutenRanges.Add(new KutenRange(33439, 33521, "04区"));
			kutenRanges.Add(new KutenRange(33600, 33686, "05区"));
			kutenRanges.Add(new KutenRange(33695, 33718, "06区"));
			kutenRanges.Add(new KutenRange(33727, 33750, "06区"));
			kutenRanges.Add(new KutenRange(33856, 33888, "07区"));
			kutenRanges.Add(new KutenRange(33904, 33937, "07区"));
			kutenRanges.Add(new KutenRange(33951, 33982, "08区"));
			kutenRanges.Add(new KutenRange(34975, 35068, "16区"));
			kutenRanges.Add(new KutenRange(35136, 35230, "17区"));
			kutenRanges.Add(new KutenRange(35231, 35324, "18区"));
			kutenRanges.Add(new KutenRange(35392, 35486, "19区"));
			kutenRanges.Add(new KutenRange(35487, 35580, "20区"));
			kutenRanges.Add(new KutenRange(35648, 35742, "21区"));
			kutenRanges.Add(new KutenRange(35743, 35836, "22区"));
			kutenRanges.Add(new KutenRange(35904, 35998, "23区"));
			kutenRanges.Add(new KutenRange(35999, 36092, "24区"));
			kutenRanges.Add(new KutenRange(36160, 36254, "25区"));
			kutenRanges.Add(new KutenRange(36255, 36348, "26区"));
			kutenRanges.Add(new KutenRange(36416, 36510, "27区"));
			kutenRanges.Add(new KutenRange(36511, 36604, "28区"));
			kutenRanges.Add(new KutenRange(36672, 36766, "29区"));
			kutenRanges.Add(new KutenRange(36767, 36860, "30区"));
			kutenRanges.Add(new KutenRange(36928, 37022, "31区"));
			kutenRanges.Add(new KutenRange(37023, 37116, "32区"));
			kutenRanges.Add(new KutenRange(37184, 37278, "33区"));
			kutenRanges.Add(new KutenRange(37279, 37372, "34区"));
			kutenRanges.Add(new KutenRange(37440, 37534, "35区"));
			kutenRanges.Add(new KutenRange(37535, 37628, "36区"));
			kutenRanges.Add(new KutenRange(37696, 37790, "37区"));
			kutenRanges.Add(new KutenRange(37791, 37884, "38区"));
			kutenRanges.Add(new KutenRange(37952, 38046, "39区"));
			kutenRanges.Add(new KutenRange(38047, 38140, "40区"));
			kutenRanges.Add(new KutenRange(38208, 38302, "41区"));
			kutenRanges.Add(new KutenRange(38303, 38396, "42区"));
			kutenRanges.Add(new KutenRange(38464, 38558, "43区"));
			kutenRanges.Add(new KutenRange(38559, 38652, "44区"));
			kutenRanges.Add(new KutenRange(38720, 38814, "45区"));
			kutenRanges.Add(new KutenRange(38815, 38908, "46区"));
			kutenRanges.Add(new KutenRange(38976, 39026, "47区"));
			kutenRanges.Add(new KutenRange(39071, 39164, "48区"));
			kutenRanges.Add(new KutenRange(39232, 39326, "49区"));
			kutenRanges.Add(new KutenRange(39327, 39420, "50区"));
			kutenRanges.Add(new KutenRange(39488, 39582, "51区"));
			kutenRanges.Add(new KutenRange(39583, 39676, "52区"));
			kutenRanges.Add(new KutenRange(39744, 39838, "53区"));
			kutenRanges.Add(new KutenRange(39839, 39932, "54区"));
			kutenRanges.Add(new KutenRange(40000, 40094, "55区"));
			kutenRanges.Add(new KutenRange(40095, 40188, "56区"));
			kutenRanges.Add(new KutenRange(40256, 40350, "57区"));
			kutenRanges.Add(new KutenRange(40351, 40444, "58区"));
			kutenRanges.Add(new KutenRange(40512, 40606, "59区"));
			kutenRanges.Add(new KutenRange(40607, 40700, "60区"));
			kutenRanges.Add(new KutenRange(40768, 40862, "61区"));
			kutenRanges.Add(new KutenRange(40863, 40956, "62区"));
			kutenRanges.Add(new KutenRange(57408, 57502, "63区"));
			kutenRanges.Add(new KutenRange(57503, 57596, "64区"));
			kutenRanges.Add(new KutenRange(57664, 57758, "65区"));
			kutenRanges.Add(new KutenRange(57759, 57852, "66区"));
			kutenRanges.Add(new KutenRange(57920, 58014, "67区"));
			kutenRanges.Add(new KutenRange(58015, 58108, "68区"));
			kutenRanges.Add(new KutenRange(58176, 58270, "69区"));
			kutenRanges.Add(new KutenRange(58271, 58364, "70区"));
			kutenRanges.Add(new KutenRange(58432, 58526, "71区"));
			kutenRanges.Add(new KutenRange(58527, 58620, "72区"));
			kutenRanges.Add(new KutenRange(58688, 58782, "73区"));
			kutenRanges.Add(new KutenRange(58783, 58876, "74区"));
			kutenRanges.Add(new KutenRange(58944, 59038, "75区"));
			kutenRanges.Add(new KutenRange(59039, 59132, "76区"));
			kutenRanges.Add(new KutenRange(59200, 59294, "77区"));
			kutenRanges.Add(new KutenRange(59295, 59388, "78区"));
			kutenRanges.Add(new KutenRange(59456, 59550, "79区"));
			kutenRanges.Add(new KutenRange(59551, 59644, "80区"));
			kutenRanges.Add(new KutenRange(59712, 59806, "81区"));
			kutenRanges.Add(new KutenRange(59807, 59900, "82区"));
			kutenRanges.Add(new KutenRange(59968, 60062, "83区"));
			kutenRanges.Add(new KutenRange(60063, 60068, "84区"));
		}
	}

	private static Encoding Encoding01
	{
		get
		{
			if (encoding == null)
			{
				// The second null test inside the lock stops a thread that waited on it from
				// creating the encoding again.
				lock (syncRoot)
				{
					if (encoding == null)
					{
						try
						{
							encoding = Encoding.GetEncoding(932);
						}
						catch
						{
							isJapaneseCodePage = false;
							// On failure ASCII is used for this call, and isJapaneseCodePage turns
							// false so later calls return early.
							encoding = Encoding.ASCII;
						}
					}
				}
			}
			return encoding;
		}
	}

	public static bool IsRoundTripChar(char c)
	{
		return IsRoundTripChars(new char[] { c });
	}
	public static bool IsRoundTripChars(char[] c)
	{


		if (isJapaneseCodePage)
		{
			Encoding e01 = Encoding01;
			// The input passes only if encoding and decoding give back the same number of
			// characters with the same values; a character the code page cannot hold comes back
			// changed and fails.
			char[] c01 = e01.GetChars(e01.GetBytes(c));
			if (c.Length != c01.Length)
			{
				return false;
			}
			else
			{
				for (int i01 = 0; i01 < c.Length; i01++)
				{
					if (c[i01] - c01[i01] != 0)
					{
						return false;
					}
				}
				return true;
			}
		}
		else
		{
			return false;
		}
	}

	private static KutenRange GetKutenRange(char c)
	{
		if (!isJapaneseCodePage)
		{
			return null;
		}

		Encoding e01 = Encoding01;
		byte[] b01 = e01.GetBytes(new char[] { c });
		char[] c01 = e01.GetChars(b01);
		// Only a character that encodes to exactly two bytes and decodes back to itself is looked
		// up; single-byte characters give null.
		if (b01.Length == 2 && c01.Length == 1 && c01[0] - c == 0)
		{
			// The two bytes form one code with the first byte high, so bytes 0x88 and 0x9F give
			// 0x889F.
			int val1 = (((b01[0] << 8) & 0xFF00) | b01[1]) & 0xFFFF;
			int low = 0;
			int high = kutenRanges.Count - 1;
			// A code past the middle range's end moves the search right and one before it moves
			// left; a code falling between two ranges ends with null.
			while (low <= high)
			{
				int idx = (low + high) >> 1;
				KutenRange range = kutenRanges[idx];
				if (range.ContainsCode(val1))
				{
					return range;
				}
				else if (range.IsAfterRange(val1))
				{
					low = idx + 1;
				}
				else
				{
					high = idx - 1;
				}
			}
		}
		return null;
	}

	public static bool HasKutenRow(char c)
	{
		return (GetKutenRange(c) == null) ? false : true;
	}

	/// <summary>
	/// s gets the row name, such as "16区", on success and an empty string otherwise.
	/// </summary>
	public static bool TryGetKutenRow(char c, out string s)
	{
		KutenRange range = GetKutenRange(c);
		if (range == null)
		{
			s = String.Empty;
			return false;
		}
		else
		{
			s = range.RowName;
			return true;
		}
	}

	/// <summary>
	/// 半角文字かどうかを取得します。
	/// </summary>
	/// <param name="c"></param>
	/// <returns></returns>
	public static bool IsSingleByteChar(char c)
	{
		// Without code page 932 every character counts as not single-byte.
		if (!isJapaneseCodePage)
		{
			//Japanese encoding can not use
			return false;
		}
		Encoding e01 = Encoding01;
		byte[] b01 = e01.GetBytes(new char[] { c });
		char[] c01 = e01.GetChars(b01);
		if (b01.Length == 1 &&
			c01.Length == 1 &&
			c01[0] - c == 0)
		{
			var b = b01[0];
			// A single byte that round-trips counts only inside these two bands; control bytes and
			// other single bytes give false.
			if ((b >= 0x20 && b <= 0x7e) || //Alphabet&Digit&Symbol
				(b >= 0xa1 && b <= 0xdf))	  //kana
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Inclusive range of two-byte codes with a row name: ContainsCode accepts both ends,
	/// IsAfterRange only codes above the end.
	/// </summary>
	private class KutenRange
	{
		private int _start;
		private int _end;
		private string _name;

		public KutenRange(int start, int end, string name)
		{
			_start = start;
			_end = end;
			_name = name;
		}

		public string RowName
		{
			get
			{
				return _name;
			}
		}

		public bool ContainsCode(int s)
		{
			return (s >= _start && s <= _end);
		}

		public bool IsBeforeRange(int s)
		{
			return (s < _start);
		}

		public bool IsAfterRange(int s)
		{
			return (s > _end);
		}
	}
}
