/*
 * Declares the native entry points of hoetra2016_64.dll and turns their integer error codes into
 * localized messages. Each of the seven imports uses the cdecl convention and reports failure
 * through a trailing fehlerkennung parameter rather than a return value. HoehenTransformation
 * loads a grid by calling BINTBANA, then BINTB1MLES, then BINTPSEU. It later passes the first
 * element of the filled float array by reference to BISPPUN1 or BILIPUN1, which hands the native
 * code a pointer into that array. GetFehler2 translates codes from DEFSYSTEM, and GetFehler
 * translates codes from the grid functions.
 */
using System;
using System.Runtime.InteropServices;

namespace evdania.Hoetra
{
    //Layout-Werte & DLL-Aufrufe für Hoetra 2016-Gitter

    internal class HoetraDll
    {
        /// <summary>
        /// The library is resolved through the normal native library search at the first call of
        /// any import. A missing library therefore raises DllNotFoundException at that call, not
        /// when this class is loaded.
        /// </summary>
        private const string dll = "hoetra2016_64.dll";

        // Bezugssystem definieren
        [DllImport(dll, CharSet = System.Runtime.InteropServices.CharSet.Auto,
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void DEFSYSTEM(ref Int32 bezsysindex, ref Int32 ellipsoidkennung,
            ref Int32 abbildungskennung, ref Int32 fehlerkennung);

        // [nicht verwendet]
        [DllImport(dll, CharSet = System.Runtime.InteropServices.CharSet.Auto,
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void GKOGEG(ref Int32 bezsysindex, ref double rechtswert, ref double hochwert,
            ref double geogr_breite, ref double geogr_laenge, ref Int32 fehlerkennung);

        // Einlesen und speichern der Gitterdatei
        [DllImport(dll, CharSet = System.Runtime.InteropServices.CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void BINTBANA(ref Int64 indMOD,
            [MarshalAs(UnmanagedType.VBByRefStr)] ref string gitterdateinam, Int32 gitterdatnamlaenge, ref Int32 gitterdatkanal,
            ref double breSued, ref double lenWest, ref double breNord, ref double lenOst,
            ref double delBre, ref double delLen, ref Int64 anzGIP,
            ref double ellipAStart, ref double ellipBStart, ref double ellipAZiel, ref double ellipBZiel,
            [MarshalAs(UnmanagedType.VBByRefStr)] ref string bezsysStart, Int32 bezsysStartLaenge,
            [MarshalAs(UnmanagedType.VBByRefStr)] ref string bezsysZiel, Int32 bezsysZielLaenge,
            ref Int32 fehlerkennung, ref Int32 indFehlsatz);

        // Einlesen in Array
        [DllImport(dll, CharSet = System.Runtime.InteropServices.CharSet.Auto,
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void BINTB1MLES(ref Int32 indMod, ref Int32 maxanzGIP, ref Single GIV,
            ref Int32 fehlerkennung);

        // Punkt im Gitter suchen
        [DllImport(dll, CharSet = System.Runtime.InteropServices.CharSet.Auto,
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void BISPPUN1(ref Int32 indMod, ref Single GIP,
            ref double YPUN, ref double XPUN, ref double UPUN, ref Int32 fehlerkennung);

        // Interpolation
        [DllImport(dll, CharSet = System.Runtime.InteropServices.CharSet.Auto,
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void BILIPUN1(ref Int32 indMod, ref Single GIP,
            ref double YPUN, ref double XPUN, ref double UPUN,
            ref Int32 fehlerkennung);

        // Punkt in Gitter setzen
        [DllImport(dll, CharSet = System.Runtime.InteropServices.CharSet.Auto,
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void BINTPSEU(ref Int32 indMod, ref double rapY, ref double rapX,
            ref Int32 fehlerkennung);


        // Fehlermeldungen
        public static string GetFehler2(int FEHLERKENNUNG)
        {
            // Maps DEFSYSTEM codes 0 to 3. Code 1 shares its message with GetFehler, but codes 2
            // and 3 mean something different here than there, so the two tables cannot be swapped.
            switch (FEHLERKENNUNG)
            {
                case 0:
                    return string.Empty;

                case 1:
                    return Properties.Resources.ModellIndexNichtErlaub;

                case 2:
                    return Properties.Resources.KennungEllipsoideNichtErlaubt;

                case 3:
                    return Properties.Resources.KennungAbbildungssystemsNichtErlaubt;

                // Any code outside 0 to 3, negatives included, throws instead of returning a
                // string.
                default:
                    throw new Exception(Properties.Resources.FehlerNichtDefiniert);
            }
        }

        /// <summary>
        /// Maps grid-function codes 0 to 13 to resource strings. Code 0 yields the empty string,
        /// the same value HoehenTransformation returns on success.
        /// </summary>
        public static string GetFehler(int FEHLERKENNUNG)
        {
            switch (FEHLERKENNUNG)
            {
                case 0:
                    return String.Empty;

                case 1:
                    return Properties.Resources.ModellIndexNichtErlaub;

                case 2:
                    return Properties.Resources.FehlerOeffnenDatei;

                case 3:
                    return Properties.Resources.KeinGitterGefunden;

                case 4:
                    return Properties.Resources.MehrAlsMaxAnzGitterpunkte;

                case 5:
                    return Properties.Resources.GitterKeinErstesLesen;

                case 6:
                    return Properties.Resources.GitterKeinZeitesLesen;

                case 7:
                    return Properties.Resources.FormFehlreGitterPunktDatensatz;

                // BerechnePunkt does not report code 8 or 9 from BISPPUN1 straight away. It
                // retries with BILIPUN1 and looks up a message only if that second call also
                // fails.
                case 8:
                    return Properties.Resources.PunktNichtImDefBereich;

                case 9:
                    return Properties.Resources.PunktNichtImRahmenGitter;

                case 10:
                    return Properties.Resources.HeaderFehlerKeyWordNichtErlaubt;

                case 11:
                    return Properties.Resources.HeaderFehlerWertNichtErlaubt;

                case 12:
                    return Properties.Resources.HeaderFehlerAuspaegungNichtRealisiert;

                case 13:
                    return Properties.Resources.HeaderFehlerFehlerhaftesDateiende;

                // Codes outside 0 to 13 throw an exception carrying FehlerNichtDefiniert, so any
                // further native code needs its own case here to yield a message.
                default:
                    throw new Exception(Properties.Resources.FehlerNichtDefiniert);
            }
        }
    }
}
