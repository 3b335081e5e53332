/*
 * Builds table footer texts with counts: the total, the filtered count, the selected count and the
 * deleted count. Each count uses a format string from the resources, with the singular format
 * chosen when a count is exactly 1. Results come back through out parameters, so the caller gets
 * several texts from one call.
 */
using Evdania.Business.Framework;

namespace Evdania.Gui.Forms
{
	public class TabellenfussInfos
	{
		private static string AnzahlText(int anzahl)
		{
			if (anzahl == 1)
			{
				return string.Format(Properties.Resources.AnzahlEiner, anzahl);
			}
			return string.Format(Properties.Resources.Anzahl, anzahl);
		}

		private static string AusgewaehltText(int ausgewaehlt)
		{
			if (ausgewaehlt == 1)
			{
				return $"-  {string.Format(Properties.Resources.AnzahlEiner, ausgewaehlt)} {Properties.Resources.Ausgewaehlt}";
			}
			return $"-  {string.Format(Properties.Resources.Anzahl, ausgewaehlt)} {Properties.Resources.Ausgewaehlt}";
		}

		private static string GefiltertText(int anzahl)
		{
			if (anzahl == 1)
			{
				return $"-  {string.Format(Properties.Resources.AnzahlEiner, anzahl)} {Properties.Resources.Gefiltert}";
			}
			return $"-  {string.Format(Properties.Resources.Anzahl, anzahl)} {Properties.Resources.Gefiltert}";
		}

		public static void Set(out string anzahlText, out string gefiltertText, int anzahlOrg, int anzahl, int? countDeletedEntities = null)
		{
			anzahlText = (gefiltertText = "");
			anzahlText = AnzahlText(anzahlOrg);
			// The filtered text appears only when the counts differ: with anzahlOrg 10 and anzahl
			// 10 it is empty, and with anzahl 4 it reads "-  " plus the count of 4 and the
			// filtered label.
			gefiltertText = ((anzahlOrg != anzahl) ? GefiltertText(anzahl) : "");
			// A null or zero deleted count adds nothing. A positive one is appended after two
			// spaces, even when the filtered text is empty.
			if (countDeletedEntities.HasValue && countDeletedEntities.Value > 0)
			{
				gefiltertText = gefiltertText + "  " + string.Format(Properties.Resources.Geloescht, countDeletedEntities);
			}
		}

		public static void SetAusgewaehlt(out string anzahlText, out string ausgewaehltText, int anzahlOrg, int ausgewaehlt)
		{
			anzahlText = (ausgewaehltText = "");
			anzahlText = AnzahlText(anzahlOrg);
			ausgewaehltText = AusgewaehltText(ausgewaehlt);
		}

		public static void Set(out string anzahlText, out string gefiltertText, out string ausgewaehltText, int anzahlOrg, int anzahl, int ausgewaehlt)
		{
			// This overload passes no deleted count, so its filtered text never carries the
			// deleted note.
			Set(out anzahlText, out gefiltertText, anzahlOrg, anzahl);
			ausgewaehltText = AusgewaehltText(ausgewaehlt);
		}
	}
}
