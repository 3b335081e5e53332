using System;
using System.IO;
using System.Reflection;

namespace evdania.Hoetra
{
    /// <summary>
    /// Wraps one loaded height grid; IniGitter must succeed before BerechnePunkt, because mHoeGit
    /// stays null until then and indexing it would throw.
    /// </summary>
    public class HoehenTransformation
    {
        /// <summary>
        /// Grid values kept on the managed side and handed to the native interpolation routines by
        /// reference to the first element.
        /// </summary>
        private float[] mHoeGit;

        /// <summary>
        /// Grid bounds and spacing below are filled in by BINTBANA during IniGitter and stay zero
        /// before that.
        /// </summary>
        private double mBrMin;
        private double mLeMin;
        private double mBrMax;
        private double mLeMax;
        private double mBrInt;
        private double mLeInt;

        private const String GITTERDATEI = "Hoetra2016.gsb";

        /// <summary>
        /// Grenzen des Gitterbereiches (kleinste Breite)
        /// </summary>
        public double BrMin
        {
            get
            {
                return this.mBrMin;
            }
        }
        /// <summary>
        /// Grenzen des Gitterbereiches (kleinste Länge)
        /// </summary>
        public double LeMin
        {
            get
            {
                return this.mLeMin;
            }
        }
        /// <summary>
        /// Grenzen des Gitterbereiches (größte Breite)
        /// </summary>
        public double BrMax
        {
            get
            {
                return this.mBrMax;
            }
        }
        /// <summary>
        /// Grenzen des Gitterbereiches (größte Länge)
        /// </summary>
        public double LeMax
        {
            get
            {
                return this.mLeMax;
            }
        }
        /// <summary>
        /// Entfernung zwischen zwei Gitterpunkten in Richtung des Breitenkreises
        /// </summary>
        public double BrInt
        {
            get
            {
                return this.mBrInt;
            }
        }
        /// <summary>
        /// Entfernung zwischen zwei Gitterpunkten in Richtung des Längenkreises
        /// </summary>
        public double LeInt
        {
            get
            {
                return this.mLeInt;
            }
        }

        /// <summary>
        /// Einlesen und speichern der Gitterdatei
        /// </summary>
        /// <param name="indMOD">Nummer des Modells</param>
        /// <returns>Fehlermeldung; "" Erfolg</returns>
        public string IniGitter(long indMOD = 1)
        {

            // The native read and lookup routines take a 32-bit model index, while BINTBANA takes
            // the 64-bit one directly.
            int indMod = (int)indMOD;

            // Pfad der Datei für die Geländehöhen-Gitter bestimmen
            string assembley = Assembly.GetAssembly(typeof(HoehenTransformation)).Location;
            // The grid file is expected next to this assembly, not in the working directory.
            string gld_Geo122 = Path.Combine(Path.Combine(Path.GetDirectoryName(assembley)), GITTERDATEI);


            // Variablen für den DLL-Aufruf
            Int64 anzGIP = 0;
            Int32 anzFelder = 0;
            double ellipAStart = 0;
            double ellipBStart = 0;
            double ellipAZiel = 0;
            double ellipBZiel = 0;
            // Fixed-length buffers of 8 characters that the library writes the system names into;
            // the length passed alongside must match the buffer.
            string bezsysStart = new String('\0', 8);
            string bezsysZiel = new String('\0', 8);
            int kanal = 0;
            int fehlerkennung = 0; // Fehlerkennung
            int indFehlsatz = 0; // Nummer der fehlerhaften Satzes

            // Reads the grid header: bounds, spacing, point count and ellipsoid axes come back
            // through the ref arguments.
            HoetraDll.BINTBANA(ref indMOD, ref gld_Geo122, gld_Geo122.Length, ref kanal,
                ref mBrMin, ref mLeMin, ref mBrMax, ref mLeMax, ref mBrInt, ref mLeInt, ref anzGIP,
                ref ellipAStart, ref ellipBStart, ref ellipAZiel, ref ellipBZiel,
                ref bezsysStart, bezsysStart.Length, ref bezsysZiel, bezsysZiel.Length,
                ref fehlerkennung, ref indFehlsatz);
            // Any nonzero code aborts initialisation and mHoeGit is left unallocated.
            if (fehlerkennung != 0)
                return HoetraDll.GetFehler(fehlerkennung);

            // Einlesen ins Array zur Wiederverwendung
            mHoeGit = new float[anzGIP];
            // The point count is narrowed to 32 bits for the array read, so a count above
            // Int32.MaxValue would not survive the cast.
            anzFelder = (int)anzGIP;
            // The library writes the values starting at mHoeGit[0]; the count passed here tells it
            // how many it may write.
            HoetraDll.BINTB1MLES(ref indMod, ref anzFelder, ref mHoeGit[0], ref fehlerkennung);
            if (fehlerkennung != 0)
                return HoetraDll.GetFehler(fehlerkennung);

            // Punkt bekommt Wert außerhalb des Gitters zugewiesen
            double yPos = 999999;
            double xPos = 0;
            // Registers a position far outside the grid (999999, 0) with the library as the value
            // for points without a grid hit.
            HoetraDll.BINTPSEU(ref indMod, ref yPos, ref xPos, ref fehlerkennung);
            if (fehlerkennung != 0)
                return HoetraDll.GetFehler(fehlerkennung);

            return String.Empty;
        }

        /// <summary>
        /// Bezugsysteme GEO und GKK mit Bessel als Referenz erstellen
        /// </summary>
        /// <returns>Fehlermeldung; "" Erfolg</returns>
        public string CreateBezSysteme()
        {
            string fehler = CreateBezSystemeIntern();
            return fehler;
        }

        /// <summary>
        /// Defines the two reference systems by library index; the index, ellipsoid and projection
        /// codes must match what the library expects.
        /// </summary>
        private string CreateBezSystemeIntern()
        {
            // Bessel GEO
            int bezsysIndex = 2;
            int ellIndex = 1;
            int abbIndex = 1;
            int fehler = 0;
            // System 2 uses ellipsoid code 1 and projection code 1.
            HoetraDll.DEFSYSTEM(ref bezsysIndex, ref ellIndex, ref abbIndex, ref fehler);
            if (fehler != 0)
                return HoetraDll.GetFehler2(fehler);

            // Bessel GKK
            bezsysIndex = 3;
            ellIndex = 4;
            abbIndex = 2;
            fehler = 0;
            // System 3 uses ellipsoid code 4 and projection code 2.
            HoetraDll.DEFSYSTEM(ref bezsysIndex, ref ellIndex, ref abbIndex, ref fehler);
            if (fehler != 0)
                return HoetraDll.GetFehler2(fehler);

            return String.Empty;
        }

        /// <summary>
        /// Berechnung Höhe für Gauß-Krüger-Koords
        /// </summary>
        /// <param name="brPun">X</param>
        /// <param name="lePun">Y</param>
        /// <param name="dh">Antwort vom Gitter</param>
        /// <param name="indMOD">Nummer des Modells</param>
        /// <returns>Fehlermeldung; "" Erfolg</returns>
        public string BerechnePunkt(double brPun, double lePun, ref double dh, long indMOD = 1)
        {
            int fehlerkennung = 0; // Fehlerkennung
            int indMod = (int)indMOD;

            // Spline interpolation first; codes 8 and 9 mean the point lies outside the defined
            // range or the grid frame.
            HoetraDll.BISPPUN1(ref indMod, ref this.mHoeGit[0], ref brPun, ref lePun, ref dh, ref fehlerkennung);
            // For those two codes the call falls back to linear interpolation, which may still
            // fail and is checked again below.
            if (fehlerkennung == 8 || fehlerkennung == 9)
                HoetraDll.BILIPUN1(ref indMod, ref this.mHoeGit[0], ref brPun, ref lePun, ref dh, ref fehlerkennung);
            else if (fehlerkennung != 0)
                return HoetraDll.GetFehler(fehlerkennung);

            // Reports the result of whichever interpolation ran last.
            if (fehlerkennung != 0)
                return HoetraDll.GetFehler(fehlerkennung);

            return String.Empty;
        }

        public HoehenTransformation()
        {
        }
    }
}
