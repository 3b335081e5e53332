using System;
using System.Collections.Generic;

/// <summary>
/// 文字列範囲を判別するヘルパー
/// 絵文字や、サロゲートペアの文字を識別します。
/// </summary>
internal class EmojiMatcher
{
	/// <summary>
	/// A digit or '#' followed by this code point is treated as a two-char emoji.
	/// </summary>
	static int CombiningEnclosingKeycap = 0x20E3;

	static List<int> Digits = new List<int>(
		new int[] { '#', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' }
		);

	/// <summary>
	/// Inclusive start/end pairs read two at a time, so the array length must stay even.
	/// </summary>
	static int[] pctoSurrogateCodePointsRanges = {
		0x2600, 0x26FF, // Miscellaneous Symbols
		0x2700, 0x27BF, // Dingbats
		0x2800, 0x28FF, // Braille Patterns
		0x2B00, 0x2BFF, // Miscellaneous Symbols and Arrows
		0x4DC0, 0x4DFF, // Yijing Hexagram Symbols
		0x10190, 0x101CF, // Ancient Symbols
		0x1D000, 0x1D0FF, // Byzantine Musical Symbols
		0x1D100, 0x1D1FF, // Musical Symbols
		0x1D200, 0x1D24F, // Ancient Greek Musical Notation
		0x1D300, 0x1D35F, // Tai Xuan Jing Symbols
		0x1F000, 0x1F02F, // Mahjong Tiles
		0x1F030, 0x1F09F, // Domino Tiles
		0x1F0A0, 0x1F0FF, // Playing Cards
		0x1F100, 0x1F1FF, // Enclosed Alphanumeric Supplement
		0x1F200, 0x1F2FF, // Enclosed Ideographic Supplement
		0x1F300, 0x1F5FF, // Miscellaneous Symbols and Pictographs
		0x1F600, 0x1F64F, // Emoticons
		0x1F680, 0x1F6FF, // Transport and Map Symbols
		0x1F700, 0x1F77F, // Alchemical Symbols
	};
	static List<int> pctoEqualYieldsSurrogateCodePoints = new List<int>(
		new int[] { 
			0x00A9, 0x00AE, 0x2002, 0x2003, 0x2005, 0x203C, 0x2049, 0x2122, 0x2139, 
			0x2194, 0x2195, 0x2196, 0x2197, 0x2198, 0x2199, 0x21A9, 0x21AA, 
			0x231A, 0x231B, 0x23E9, 0x23EA, 0x23EB, 0x23EC, 0x23F0, 0x23F3, 
			0x24C2, 0x25AA, 0x25AB, 0x25B6, 0x25C0, 0x25FB, 0x25FC, 0x25FD, 0x25FE, 
			0x2934, 0x2935, 0x3030, 0x303D, 0x3297, 0x3299
		});

	/// <summary>
	/// 指定位置の文字が絵文字か判定する
	/// </summary>
	/// <param name="s">対象文字列</param>
	/// <param name="index">取得文字先頭位置</param>
	/// <param name="eachLength">絵文字の文字列長</param>
	/// <returns>絵文字ならtrue。エラー時false</returns>
	public static bool TryMatchEmoji(string s, int index, out int eachLength)
	{
		// Any exception from an out-of-range index or a broken surrogate pair is swallowed and
		// reported as not an emoji.
		eachLength = 0;
		try
		{
			// 絵文字検出方法
			// ①結合記号付き絵文字か？
			if (ContainsCombiningEnclosingKeycap(s, index))
				eachLength = 2;
			// ②範囲内の文字か、③特定文字のひとつと等しいか
			else if (IsEmojiSets(s, index) ||
				IsEqualEmojiSets(s, index))
			{
				// Emoji above the BMP take two chars; a matching BMP symbol takes one.
				if (char.IsHighSurrogate(s, index))
					eachLength = 2;
				else
					eachLength = 1;
			}
		}
		catch
		{
		}
		return 0 < eachLength;
	}

	/// <summary>
	/// 結合記号付き絵文字の判定
	/// </summary>
	/// <param name="s">対象文字列</param>
	/// <param name="index">対象文字位置</param>
	/// <returns>結果</returns>
	private static bool ContainsCombiningEnclosingKeycap(string s, int index)
	{
		// A keycap needs a following char, so the last position can never match.
		if (index >= s.Length - 1)
			return false;

		// ①数字＋結合記号付き
		if (char.IsHighSurrogate(s, index))
			return false;

		// Example: "1" followed by U+20E3 gives true with length 2.
		if (Digits.Contains(char.ConvertToUtf32(s, index)) && CombiningEnclosingKeycap == char.ConvertToUtf32(s, index + 1))
			return true;
		return false;
	}

	/// <summary>
	/// 対象文字が範囲に在るか
	/// </summary>
	/// <param name="s">対象文字列</param>
	/// <param name="index">対象文字位置</param>
	/// <returns>結果</returns>
	private static bool IsEmojiSets(string s, int index)
	{
		// Throws on a lone surrogate; TryMatchEmoji catches that.
		int ctoutf32 = char.ConvertToUtf32(s, index);
		for (int idx = pctoSurrogateCodePointsRanges.Length / 2, i = 0; i < idx; i++)
		{
			if (pctoSurrogateCodePointsRanges[i * 2] <= ctoutf32
				&& ctoutf32 <= pctoSurrogateCodePointsRanges[i * 2 + 1])
				return true;
		}
		return false;
	}

	/// <summary>
	/// 対象文字が特定文字のひとつと等しいか判定
	/// </summary>
	/// <param name="s">対象文字列</param>
	/// <param name="index">対象文字位置</param>
	/// <returns>結果</returns>
	private static bool IsEqualEmojiSets(string s, int index)
	{
		int ctoutf32 = char.ConvertToUtf32(s, index);
		return pctoEqualYieldsSurrogateCodePoints.Contains(ctoutf32);
	}
}
