/*
 * Translates between the Windows Forms ImeMode and ImeSentenceMode values and the flag-based state
 * of an Ime object, and pushes strings into its composition window. The nested ImeModeMap picks a
 * per-language lookup table from the current input language each time it is read. GetImeMode turns
 * the IME's enable flag, on/off status and conversion bits into an index into that table.
 * SetImeMode works the other way: it sets enable and status, then applies add/remove bit masks
 * from a lazily built rule dictionary. Sentence-mode mapping applies only to a ja-JP IME, and
 * Convert acts only while the IME status is On.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace C1.Win.Input.GrapeCity.Framework.Input
{
	public class ImeHelper
	{
		public static ImeMode GetImeMode(Ime ime)
		{
			// LanguageTable is re-evaluated on every read and returns one of the static arrays, so
			// this reference comparison is how an unrecognised input language is detected; in that
			// case the IME is not read at all.
			ImeMode[] table = ImeModeMap.LanguageTable;
			if (table == ImeModeMap.EmptyTable)
			{
				return ImeMode.NoControl;
			}
			if (!ime.Enable)
			{
				return table[ImeModeMap.Disabled];
			}
			if (ime.StatusWindow.Status == Ime.ImeStatus.Off)
			{
				return table[ImeModeMap.Off];
			}
			Ime.ImeConversionMode conversionMode = ime.StatusWindow.ConversionMode;
			// Native chooses a kana row and FullShape picks the width; e.g. Native|FullShape
			// without Katakana reads index 4, which is Hiragana in JapaneseTable and HangulFull in
			// KoreanTable.
			if ((conversionMode & Ime.ImeConversionMode.Native) != 0)
			{
				if ((conversionMode & Ime.ImeConversionMode.Katakana) != 0)
				{
					// Katakana with FullShape reads index 6; without it, index 7, which
					// JapaneseTable stores as KatakanaHalf.
					return table[(conversionMode & Ime.ImeConversionMode.FullShape) != 0 ? ImeModeMap.Katakana : ImeModeMap.Fullwidth];
				}
				return table[(conversionMode & Ime.ImeConversionMode.FullShape) != 0 ? ImeModeMap.HiraganaFull : ImeModeMap.Hiragana];
			}
			// Without Native, FullShape reads index 8 (AlphaFull in the Japanese and Korean
			// tables), otherwise index 9.
			return table[(conversionMode & Ime.ImeConversionMode.FullShape) != 0 ? ImeModeMap.Alphanumeric : ImeModeMap.NativeAlphanumeric];
		}

		public static void SetImeMode(Ime ime, ImeMode imeMode)
		{
			// These two leave the IME untouched, including its enable flag.
			if (imeMode == ImeMode.Inherit || imeMode == ImeMode.NoControl)
			{
				return;
			}
			if (ImeModeMap.LanguageTable == ImeModeMap.EmptyTable)
			{
				return;
			}
			// Every mode except Disable enables the IME, and status is written only when it
			// disagrees with the enable flag.
			bool enable = imeMode != ImeMode.Disable;
			ime.Enable = enable;
			if (enable)
			{
				if (ime.StatusWindow.Status == Ime.ImeStatus.Off)
				{
					ime.StatusWindow.Status = Ime.ImeStatus.On;
				}
			}
			else if (ime.StatusWindow.Status == Ime.ImeStatus.On)
			{
				ime.StatusWindow.Status = Ime.ImeStatus.Off;
			}
			// On, Off and Close are rewritten into a concrete mode so they can match the rule
			// dictionary below; Disable stops here once the IME is disabled.
			switch (imeMode)
			{
				case ImeMode.NoControl:
				case ImeMode.Disable:
					return;
				case ImeMode.On:
					imeMode = ImeMode.Hiragana;
					break;
				case ImeMode.Off:
					// Under the Japanese table Off just switches the IME off; elsewhere it means
					// enabled with alphanumeric input.
					if (ImeModeMap.LanguageTable == ImeModeMap.JapaneseTable)
					{
						ime.StatusWindow.Status = Ime.ImeStatus.Off;
						return;
					}
					imeMode = ImeMode.Alpha;
					break;
				case ImeMode.Close:
					// Close switches the IME off except under the Korean table, where it becomes
					// Alpha.
					if (ImeModeMap.LanguageTable != ImeModeMap.KoreanTable)
					{
						ime.StatusWindow.Status = Ime.ImeStatus.Off;
						return;
					}
					imeMode = ImeMode.Alpha;
					break;
			}
			// Modes with no rule keep their conversion bits, though enable and status were already
			// applied. The OR runs before the AND-NOT, so a bit in both masks ends up cleared.
			// Example: from Native|Katakana|FullShape, the Hiragana rule adds Native|FullShape and
			// removes Katakana, giving Native|FullShape, which GetImeMode reads back as index 4.
			if (ImeModeMap.ConversionRules.ContainsKey(imeMode))
			{
				ImeModeMap rule = ImeModeMap.ConversionRules[imeMode];
				ime.StatusWindow.ConversionMode = (ime.StatusWindow.ConversionMode | rule.AddMode) & ~rule.RemoveMode;
			}
		}

		public static void SetImeSentenceMode(Ime ime, ImeSentenceMode sentenceMode)
		{
			// Only a culture named exactly ja-JP is handled; sentence modes missing from the
			// switch leave the current setting.
			if (ime.Language.Culture.Name != "ja-JP")
			{
				return;
			}
			switch (sentenceMode)
			{
				case ImeSentenceMode.Normal:
					ime.StatusWindow.SentenceMode = Ime.ImeSentenceMode.PhrasePredict;
					break;
				case ImeSentenceMode.BiasForNames:
					ime.StatusWindow.SentenceMode = Ime.ImeSentenceMode.PluralClause;
					break;
				case ImeSentenceMode.BiasForSpeech:
					ime.StatusWindow.SentenceMode = Ime.ImeSentenceMode.Conversation;
					break;
				case ImeSentenceMode.Direct:
					ime.StatusWindow.SentenceMode = Ime.ImeSentenceMode.None;
					break;
			}
		}

		public static ImeSentenceMode GetImeSentenceMode(Ime ime)
		{
			// Inverse of SetImeSentenceMode; other cultures and unmapped IME sentence modes both
			// report NoControl.
			if (ime.Language.Culture.Name != "ja-JP")
			{
				return ImeSentenceMode.NoControl;
			}
			switch (ime.StatusWindow.SentenceMode)
			{
				case Ime.ImeSentenceMode.PhrasePredict:
					return ImeSentenceMode.Normal;
				case Ime.ImeSentenceMode.PluralClause:
					return ImeSentenceMode.BiasForNames;
				case Ime.ImeSentenceMode.Conversation:
					return ImeSentenceMode.BiasForSpeech;
				case Ime.ImeSentenceMode.None:
					return ImeSentenceMode.Direct;
				default:
					return ImeSentenceMode.NoControl;
			}
		}

		public static void Convert(Ime ime, string convertString, ConvertMode mode)
		{
			// Null or empty input, and an IME whose status is not On, are no-ops.
			if (string.IsNullOrEmpty(convertString))
			{
				return;
			}
			if (ime.StatusWindow.Status == Ime.ImeStatus.On)
			{
				// NoCandidate only places the string, FirstInCandidate also converts it, and
				// ShowCandidate further opens the first candidate window and selects its first
				// entry; any other mode does nothing.
				switch (mode)
				{
					case ConvertMode.NoCandidate:
						ime.CompositionWindow.Cancel();
						ime.CompositionWindow.String = convertString;
						break;
					case ConvertMode.ShowCandidate:
						ime.CompositionWindow.Cancel();
						ime.CompositionWindow.String = convertString;
						ime.CompositionWindow.Convert();
						ime.CandidateWindows[0].Show();
						ime.CandidateWindows[0].SelectedCandidateIndex = 0;
						break;
					case ConvertMode.FirstInCandidate:
						ime.CompositionWindow.Cancel();
						ime.CompositionWindow.String = convertString;
						ime.CompositionWindow.Convert();
						break;
				}
			}
		}

		/// <summary>
		/// Table indices used by GetImeMode. Hiragana reads index 5 and HiraganaFull index 4, so
		/// half-width and full-width native input can read back as different modes.
		/// </summary>
		private class ImeModeMap
		{
			/// <summary>
			/// Each constant indexes the ten-element tables below, which line up entry for entry so
			/// one index yields the language-specific ImeMode.
			/// </summary>
			public const int Unset = 0;
			public const int Disabled = 1;
			public const int Toggle = 2;
			public const int Off = 3;
			public const int Hiragana = 5;
			public const int HiraganaFull = 4;
			public const int NativeKatakana = 5;
			public const int Katakana = 6;
			public const int Fullwidth = 7;
			public const int Alphanumeric = 8;
			public const int NativeAlphanumeric = 9;

			public static readonly ImeMode[] JapaneseTable = new ImeMode[]
			{
				ImeMode.Inherit, ImeMode.Disable, ImeMode.Off, ImeMode.Off, ImeMode.Hiragana,
				ImeMode.Hiragana, ImeMode.Katakana, ImeMode.KatakanaHalf, ImeMode.AlphaFull, ImeMode.Alpha
			};

			public static readonly ImeMode[] KoreanTable = new ImeMode[]
			{
				ImeMode.Inherit, ImeMode.Disable, ImeMode.Alpha, ImeMode.Alpha, ImeMode.HangulFull,
				ImeMode.Hangul, ImeMode.HangulFull, ImeMode.Hangul, ImeMode.AlphaFull, ImeMode.Alpha
			};

			public static readonly ImeMode[] ChineseTable = new ImeMode[]
			{
				ImeMode.Inherit, ImeMode.Disable, ImeMode.Off, ImeMode.Close, ImeMode.On,
				ImeMode.On, ImeMode.On, ImeMode.On, ImeMode.Off, ImeMode.Off
			};

			public static readonly ImeMode[] EmptyTable = new ImeMode[0];

			private static Dictionary<ImeMode, ImeModeMap> _conversionRules;

			public readonly Ime.ImeConversionMode AddMode;
			public readonly Ime.ImeConversionMode RemoveMode;

			private ImeModeMap(Ime.ImeConversionMode addMode, Ime.ImeConversionMode removeMode)
			{
				this.AddMode = addMode;
				this.RemoveMode = removeMode;
			}

			public static ImeMode[] LanguageTable
			{
				get
				{
					// The low 16 bits of the input language handle carry its language identifier;
					// unlisted identifiers return EmptyTable, which both public mode methods treat
					// as no IME control.
					switch ((int)InputLanguage.CurrentInputLanguage.Handle & 0xFFFF)
					{
						case 1028:
						case 2052:
						case 3076:
						case 4100:
						case 5124:
							return ChineseTable;
						case 1042:
						case 2066:
							return KoreanTable;
						case 1041:
							return JapaneseTable;
						default:
							return EmptyTable;
					}
				}
			}

			public static Dictionary<ImeMode, ImeModeMap> ConversionRules
			{
				get
				{
					if (_conversionRules == null)
					{
						_conversionRules = new Dictionary<ImeMode, ImeModeMap>();
						_conversionRules.Add(ImeMode.Hiragana, new ImeModeMap(Ime.ImeConversionMode.Native | Ime.ImeConversionMode.FullShape, Ime.ImeConversionMode.Katakana));
						_conversionRules.Add(ImeMode.Katakana, new ImeModeMap(Ime.ImeConversionMode.Native | Ime.ImeConversionMode.Katakana | Ime.ImeConversionMode.FullShape, Ime.ImeConversionMode.Alphanumeric));
						_conversionRules.Add(ImeMode.KatakanaHalf, new ImeModeMap(Ime.ImeConversionMode.Language, Ime.ImeConversionMode.FullShape));
						_conversionRules.Add(ImeMode.AlphaFull, new ImeModeMap(Ime.ImeConversionMode.FullShape, Ime.ImeConversionMode.Language));
						_conversionRules.Add(ImeMode.Alpha, new ImeModeMap(Ime.ImeConversionMode.Alphanumeric, Ime.ImeConversionMode.Native | Ime.ImeConversionMode.Katakana | Ime.ImeConversionMode.FullShape));
						_conversionRules.Add(ImeMode.HangulFull, new ImeModeMap(Ime.ImeConversionMode.Native | Ime.ImeConversionMode.FullShape, Ime.ImeConversionMode.Alphanumeric));
						_conversionRules.Add(ImeMode.Hangul, new ImeModeMap(Ime.ImeConversionMode.Native, Ime.ImeConversionMode.FullShape));
					}
					return _conversionRules;
				}
			}
		}
	}
}
