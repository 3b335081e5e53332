/*
 * Supplies the common base of the file formats of an EvdaniaSystem: it holds the file name, the
 * system reference and the output and error flags, and finds where a file really lies. CheckFile
 * tries the name as given, then the directory hint through ApplyDirectoryHinweis, then the
 * DatenDir2 variable of the system, and throws when all three fail. The two GetAuslKennziffer
 * overloads grade maximum water levels of a node or a pipe into classes 1 to 3, or give null when
 * data are missing or unusable. Dispose only calls the virtual Close, so derived formats release
 * their files there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.Net
{
	public abstract class FormatBasis : IDisposable
	{
		/// <summary>
		/// Set by the initialising constructor or by the ExtranSystem property; CheckFile reads
		/// DatenDir2 from it, so it must be set before CheckFile runs.
		/// </summary>
		protected EvdaniaSystem extranSystem;
		// Name der einzulesenden Datei; kann auch als Eigenschaft gesetzt werden
		public string Dateiname { get; set; }
		// Hinweis auf das Datenverzeichnis auf dem zuvor ein Hotstart erfolgt ist
		public virtual string DirectoryHinweis { get; set; }
		// Datei wird geschrieben
		public bool Ausgabedatei { get; set; }
		// Fehler in der Datei
		public bool HatFehler { get; set; }

        /// <summary>
        /// ist DirectoryHinweis gesetzt so wird der vorausgesetzt
        /// </summary>
        public void UseDirectoryHint()
        {
            // Overwrites Dateiname in place, so the next File.Exists in CheckFile sees the
            // resolved path.
            Dateiname = ApplyDirectoryHinweis(Dateiname, DirectoryHinweis, Ausgabedatei);

        }

        /// <summary>
        /// Returns the name unchanged when it is already usable, otherwise moves it into the folder
        /// of DirectoryHinweis. The hint is taken as a file path, so only its DirectoryName counts:
        /// with hint C:\proj\hot.dat, daten\x.dat becomes C:\proj\daten\x.dat and D:\a\x.dat
        /// becomes C:\proj\x.dat.
        /// </summary>
        public static string ApplyDirectoryHinweis(string Dateiname, string DirectoryHinweis, bool Ausgabedatei)
        {
            bool useDirHint;
        	string erg = Dateiname;
        	if (Ausgabedatei)
        	{
        		FileInfo fi = new FileInfo(erg);
        		// An output file counts as usable when its name has a folder part whose folder
        		// exists; the file itself need not exist yet.
        		useDirHint = fi.Directory.Exists && erg != fi.Name;
        	}
        	else
        	{
        		useDirHint = File.Exists(erg);
        	}
            // A null or empty hint leaves the name as it is, even when the file is missing.
            if (!useDirHint && !string.IsNullOrEmpty(DirectoryHinweis))
            {

                FileInfo filenamOfile = new FileInfo(erg);

                FileInfo fi = new FileInfo(DirectoryHinweis);

                // A relative path with subfolders keeps them below the hint folder; a drive-rooted
                // path or a bare name is cut down to its file name.
                if (erg.Contains(@"\") && erg[1] != ':')
                    erg = fi.DirectoryName + "\\" + erg;
                else
                    erg = fi.DirectoryName + "\\" + filenamOfile.Name;
            }
            return erg;
        }
        
        /// <summary>
        /// message is a format string whose {0} receives Dateiname; because Dateiname is rewritten
        /// on each attempt, the exception names the last path tried.
        /// </summary>
        protected void CheckFile(string message)
		{

            //Datei einlesen falls Dateinamen in Variable steht
            if (!System.IO.File.Exists(Dateiname))
            {
                UseDirectoryHint();
            }

            
            //suche die Datei in den TSD-Verzeichnissen
            if (!System.IO.File.Exists(Dateiname))
            {
                bool gefunden = false;

                // Null when the variable is not set; then no further path is tried and the
                // exception follows.
                string datendir2 = Evdania.Extran.Data.DataObjects.VariablenDO.GetVariable(this.extranSystem, "DatenDir2");
                if (datendir2 != null)
                {
                    if (Dateiname.Contains(@"\") && Dateiname[1] != ':')
                        Dateiname = datendir2 + "\\" + Dateiname;
                    else
                    {
                        System.IO.FileInfo filenamOfile = new System.IO.FileInfo(Dateiname);
                        Dateiname = datendir2 + "\\" + filenamOfile.Name;
                    }
                    gefunden = System.IO.File.Exists(Dateiname);
                }

                if (!gefunden)
                {
                    // Fehler: Datei not found
                    throw new EvdaniaImportException(string.Format(message, Dateiname));
                }

            }
        }


        /// <summary>
        /// Grades a node by its maximum water level: 1 below the crown (the invert when no crown is
        /// stored), 2 below ground level, otherwise 3. Example: level 101.2 against crown 101.5
        /// gives 1; level 102.0 against crown 101.5 and ground 103.0 gives 2.
        /// </summary>
        protected int? GetAuslKennziffer(MaxDatenKnoten knoten, StammdatenKnoten sdk)
        {
            // Any exception while grading is caught and gives null, the same result as missing
            // data.
            try
            {  // auslastungskenziffer
                if (sdk != null)
                {
                    if (knoten.wasserstand != null)
                    {
                        // Scheitelhoehe fehlt, wenn der Auslastung über Sohlhoehe berechnet wird
                        double wl = (double)knoten.wasserstand;
                        double? sh = sdk.scheitelhoehe;
                        if (sh == null)
                            sh = sdk.sohlhoehe;
                        // If crown and invert are both null, the lifted comparison is false and
                        // grading goes on with ground level, giving 2 or 3.
                        if (wl < sh)
                            return 1;
                        else if (knoten.wasserstand.Value < sdk.gelaendehoehe)
                            return 2;
                        else
                            return 3;
                    }
                    else
                        return null;

                }
                
                return null;
            }
            catch (Exception)
            { }
            return null;
        }


        

        /// <summary>
        /// Grades a pipe by the maximum levels at both ends: 1 only when both stay below their
        /// crowns, 2 only when both stay below ground, otherwise 3; special structures give null.
        /// Heights come from the pipe object when the record has one, else from the stamm data
        /// element and its two shafts.
        /// </summary>
        protected int? GetAuslKennziffer(MaxDatenKante kanteMax, StammdatenElement sde, System.Collections.Generic.List<StammdatenKnoten> listStammKnoten)
        {

           
            double whObenGehoehe = 0;
            double whUntenGehoehe = 0;
            
            double whObenSohlhoehe = 0;
            double whUntenSohlhoehe = 0;
            double whObenScheitel = 0;
            double whUntenScheitel = 0;
            double profilhoehe = 0;

            try
            {

                if (kanteMax.istSonderbauwerk == true)
                    return null;

                //Knoten gefunden?
                KanteDO kante = kanteMax.kante;

                if (kante != null)
                {
                    //Haltungen gefunden
                    if (kante.SchachtObenRef == null || kante.SchachtUntenRef == null)
                        return null;

                    KnotenDO knotenOben = kante.SchachtObenRef;
                    KnotenDO knotenUnten = kante.SchachtUntenRef;

                    //Gelaendehoehe
                    whObenGehoehe = knotenOben.Gelaendehoehe;
                    whUntenGehoehe = knotenUnten.Gelaendehoehe;
                    //Sohlhoehe
                    whObenSohlhoehe = ((RohrDO)kante).SohlhoeheObenOr0;
                    // The casts to RohrDO throw for any other edge type, and the catch below turns
                    // that into null.
                    whUntenSohlhoehe = ((RohrDO)kante).SohlhoeheUntenOr0;

                    //Profilhoehe
                    profilhoehe = ((RohrDO)kante).Geometrie1MM / 1000;
                }
                else
                {
                    //Keine Eingabekante,z.b Aussengebiet

                    //Daten an den intermedialen Knoten

                    //suche k* in stammdatenKnoten (schachtOben,schachtUnten)
                    StammdatenKnoten sdkOben = listStammKnoten.Find(delegate(StammdatenKnoten y) { return y.bezeichnung.Equals(sde.schachtOben); });
                    // Find gives null for a shaft name not in the list; the height access that
                    // follows then throws and the method returns null.
                    StammdatenKnoten sdkUnten = listStammKnoten.Find(delegate(StammdatenKnoten y) { return y.bezeichnung.Equals(sde.schachtUnten); });

                    //Gelaendehoehe
                    whObenGehoehe = sdkOben.gelaendehoehe;
                    whUntenGehoehe = sdkUnten.gelaendehoehe;

                    //sohle, profilhoehe aus stammdatenelment
                    if (sde != null)
                    {
                        //Sohlhoehe
                        whObenSohlhoehe = sde.sohleOben;
                        whUntenSohlhoehe = sde.sohleUnten;

                        //Profilhoehe                    
                        profilhoehe = sde.profilhoehe / 1000;
                    }


                }

                // Profile heights are stored in millimetres and divided by 1000 above, so a 100.00
                // invert with an 800 mm profile gives a crown of 100.80.
                whUntenScheitel = whUntenSohlhoehe + profilhoehe;
                whObenScheitel = whObenSohlhoehe + profilhoehe;

                // Example: crowns 100.8 and 100.5, levels 100.6 and 100.7; the lower end is above
                // its crown, so not 1, but both stay below grounds 103 and 102, giving 2.
                double wl_oben = kanteMax.wasserstandOben;
                double wl_unten = kanteMax.wasserstandUnten;

                //auslastungskenziffer
                if (wl_unten < whUntenScheitel && wl_oben < whObenScheitel)
                    return 1;
                else if (wl_oben < whObenGehoehe && wl_unten < whUntenGehoehe)
                    return 2;
                else
                    return 3;

            }
            catch (Exception)
            { }
            return null;
        }

		public EvdaniaSystem ExtranSystem
		{
			get { return extranSystem; }
			set { extranSystem = value; }
		}

		protected FormatBasis()
		{

		}
		/// <summary>
		/// Empty here; formats that hold an open file override it, and Dispose relies on that
		/// override.
		/// </summary>
		public virtual void  Close()
		{
		}
		/// <summary>
		/// Ende des letzten Zeitschritts: jeder Zeitschritt ist beim Aufruf schon geschrieben, nichts steht aus.
		/// </summary>
		public virtual void EndTimestep()
		{
		}
		#region implementiert Interface IDisposable

		/// <summary>
		/// Init
		/// </summary>
		/// <param name="datei">Dateiname</param>
		/// <param name="system">System</param>
		protected FormatBasis(string datei, EvdaniaSystem system)
		{
			// A format starts as an input file without errors; setting Ausgabedatei later changes
			// how ApplyDirectoryHinweis judges the name.
			Dateiname = datei;
			extranSystem = system;
			Ausgabedatei = false;
			HatFehler = false;
		}

		/// <summary>
		/// Dispose
		/// </summary>
		public void Dispose()
		{
			Close();
		}
	
		#endregion
	}
}
