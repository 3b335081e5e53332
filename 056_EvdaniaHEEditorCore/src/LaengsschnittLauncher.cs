using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq; 

namespace Evdania.HE_Editor.Core
{
  /// <summary>
  /// Builds the longitudinal-section tables on demand and keeps them cached in the dataset field
  /// until a reload is forced.
  /// </summary>
  public class LaengsschnittLauncher : IEvdaniaLaengssschnittLauncher
  {
    #region Felder

    /// <summary>
    /// evdania-System
    /// </summary>
    private EvdaniaSystem evdaniaSytem;

    /// <summary>
    /// Referenz der der Übergabeliste zwischen Diagramm und Netzansicht (IObject)
    /// </summary>
    private IEvdaniaLaengsschnittNetzansicht netzansicht;

    /// <summary>
    /// Längsschnitt-Definition für Werte für dieses Objekt
    /// </summary>
    private TypLaengsschnitt lsDefinition;

    /// <summary>
    /// Null until the first GetLaengsschnittData call. Each ReadData replaces it with a new
    /// DataSet, so callers holding the old one keep stale data.
    /// </summary>
    private DataSet dataset;
    /// <summary>
    /// Taken only from the node loop: yMin from inverts, yMax from the top level of each node. If
    /// no node resolves, they stay at double.MaxValue and double.MinValue.
    /// </summary>
    private double yMin;
    private double yMax;

    #endregion

    #region Konstruktoren

    /// <summary>
    /// Längsschnitt-Launcher, der für das EvdaniaDiagramm-Control der richtigen Wert für den Längsschnitt liefert (und auch liefern kann)
    /// </summary>
    /// <param name="laengsschnittDef">Längsschnitt-Definition für Werte für dieses Control</param>
    /// <param name="extranSystem">extranSystem für den Datenzugriff</param>
    /// <param name="netzansicht">Übergabeliste zwischen Datenmodell und Diagrammobjekt (ggf. leer!)</param>
    public LaengsschnittLauncher(TypLaengsschnitt laengsschnittDef, EvdaniaSystem extranSystem, IEvdaniaLaengsschnittNetzansicht netzansicht)
    {
      evdaniaSytem = extranSystem;
      this.netzansicht = netzansicht;
      lsDefinition = laengsschnittDef;
    }

    #endregion

        #region ReadData

        /// <summary>
        /// Einlesen der Daten in das interne Dataset
        /// </summary>
        private void ReadData()
    {
      // Rebuilt from scratch on every read, so rows never pile up across reloads.
      dataset = new DataSet();

      DataTable tableSohle = new DataTable("Sohle");
      tableSohle.Columns.Add("X", typeof(double));
      tableSohle.Columns.Add("Y", typeof(double));
      dataset.Tables.Add(tableSohle);

      DataTable tableProfil = new DataTable("Profil");
      tableProfil.Columns.Add("X", typeof(double));
      tableProfil.Columns.Add("Y", typeof(double));
      dataset.Tables.Add(tableProfil);

      DataTable tableObereHoehe = new DataTable("ObereHoehe");
      tableObereHoehe.Columns.Add("X", typeof(double));
      tableObereHoehe.Columns.Add("Y", typeof(double));
      dataset.Tables.Add(tableObereHoehe);

      DataTable tableSchacht = new DataTable("Schacht");
      tableSchacht.Columns.Add("X", typeof(double));
      tableSchacht.Columns.Add("Y", typeof(double));
      tableSchacht.Columns.Add("Y1", typeof(double));
      tableSchacht.Columns.Add("ElementtypNr", typeof(int));
      tableSchacht.Columns.Add("Deckel", typeof(double));
      tableSchacht.Columns.Add("Gelaende", typeof(double));
      tableSchacht.Columns.Add("Name", typeof(string));
      dataset.Tables.Add(tableSchacht);
     
      DataTable tableTransportelement = new DataTable("Transportelement");
      tableTransportelement.Columns.Add("IsInFliessrichtung", typeof(bool));
      tableTransportelement.Columns.Add("IsResult", typeof(bool));
      tableTransportelement.Columns.Add("Laenge", typeof(double));
      tableTransportelement.Columns.Add("SohleOben", typeof(double));
      tableTransportelement.Columns.Add("SohleUnten", typeof(double));
      tableTransportelement.Columns.Add("Profilhoehe", typeof(double));
      tableTransportelement.Columns.Add("ElementtypNr", typeof(int));

      tableTransportelement.Columns.Add("BEFESTIGTEFLAECHE", typeof(double));
      tableTransportelement.Columns.Add("UNBEFESTIGTEFLAECHE", typeof(double));
      tableTransportelement.Columns.Add("GESAMTFLAECHE", typeof(double));
      tableTransportelement.Columns.Add("QT", typeof(double));
      tableTransportelement.Columns.Add("DECKELOBEN", typeof(double));
      tableTransportelement.Columns.Add("DECKELUNTEN", typeof(double));
      tableTransportelement.Columns.Add("Profilbreite", typeof(double));
      tableTransportelement.Columns.Add("Profiltyp", typeof(int));
      tableTransportelement.Columns.Add("DURCHFLUSSVOLLFUELLUNG", typeof(double));
      tableTransportelement.Columns.Add("GESCHWINDIGKEITVOLLFUELLUNG", typeof(double));
      dataset.Tables.Add(tableTransportelement);

      // Running station along the section. Each resolved link moves it by its length, so x is
      // cumulative, e.g. links of 40 and 60 give stations 0, 40 and 100.
      double x = 0;

      yMin = double.MaxValue;
      yMax = double.MinValue;

      // Holds one station per listed link plus the end point. Node i is placed at entry i, which
      // assumes the node list lines up with the listed links.
      List<double> xPositions = new List<double>();

      foreach (string linkName in lsDefinition.Kantenliste)
      {
        KanteDO kante = evdaniaSytem.GetByName<KanteDO>(linkName);
        xPositions.Add(x);
        // Links that cannot be resolved by name are skipped and do not advance x.
        if (kante != null)
        {
          double laenge;
          double profilhoehe;
          double profilbreite = 0;
          int profiltyp = 0;
          double gesflaeche = 0;
          double unbefflaeche = 0;
          double befflaeche = 0;
          double deckelUnten = 0;
          double deckelOben = 0;
          double qt = 0;
          double durchflussVollfuellung = 0;
          double geschwVollfuellung = 0;

          if (kante.SchachtObenRef != null)
            deckelOben = kante.SchachtObenRef.GetDeckelhoehe().GetValueOrDefault();
          if (kante.SchachtUntenRef != null)
            deckelUnten = kante.SchachtUntenRef.GetDeckelhoehe().GetValueOrDefault();

          RohrDO rohr = kante as RohrDO;
          if (rohr != null)
          {
            laenge = rohr.Laenge;
            gesflaeche = rohr.Gesamtflaeche;
            befflaeche = rohr.BefestigteFlaeche;
            // Unpaved area is derived rather than read, e.g. 2.0 total minus 1.5 paved gives 0.5.
            unbefflaeche = gesflaeche - befflaeche;
            qt = rohr.GetKonstantenSchmutzZufluss() + rohr.GetKonstantenZuflussTezg();
            durchflussVollfuellung = rohr.DurchflussVollfuellung.GetValueOrDefault();
            geschwVollfuellung = rohr.GeschwindigkeitVollfuellung.GetValueOrDefault();

            // Profile sizes arrive in millimetres and are stored in metres, e.g. 800 mm becomes
            // 0.8.
            profilhoehe = 0;
            if (rohr.GetProfilHoeheMM().HasValue)
              profilhoehe = rohr.GetProfilHoeheMM().Value / 1000.0;
            if (rohr.GetProfilBreiteMM().HasValue)
              profilbreite = rohr.GetProfilBreiteMM().Value / 1000.0;

            KanteProfilDO profil = kante as KanteProfilDO;
            if (profil != null)
              profiltyp = (int)profil.Profiltyp;
          }
          // es gibt keine Länge --> Standardlänge für die Darstellung
          else
          {
            // Links without a length are drawn 50 units long, so the diagram width does not match
            // real distances for such elements.
            laenge = 50;
            profilhoehe = 0;

            KanteProfilDO profil = kante as KanteProfilDO;
            if (profil != null)
            {
              profilhoehe = profil.Geometrie1;
              // For a gate the shown height is the lift above its upper invert, which overrides
              // Geometrie1.
              if (kante is SchieberDO schieber)
                profilhoehe = schieber.MaximaleHubhoehe - schieber.SohlhoeheObenOr0;
            }
            else if (kante is DrosselDO)
              profilhoehe = 0.05;
            else
              profilhoehe = 1;
          }

          // Decides whether the link is drawn with or against its stored flow direction. Start and
          // end inverts and manholes are swapped when it runs against it.
          bool flagFliessrichtung = HelperClassLaengsschnitt.TryGetIsKanteMitFliessrichtung(linkName, lsDefinition.Knotenliste, lsDefinition.Kantenliste, netzansicht);

          // Anfangs- und Endschacht in Richtung des Längsschnitts
          var schachtAnfang = flagFliessrichtung ? kante.SchachtObenRef : kante.SchachtUntenRef;
          var schachtEnde = flagFliessrichtung ? kante.SchachtUntenRef : kante.SchachtObenRef;

          double sohleAnfang;
          double sohleEnde;

          // A weir is drawn flat at its crest height at both ends.
          if (kante is WehrDO wehr)
          {
            sohleAnfang = wehr.Schwellenhoehe;
            sohleEnde = wehr.Schwellenhoehe;
          }
          else if (kante is KanteProfilDO profilKante)
          {
            sohleAnfang = flagFliessrichtung ? profilKante.SohlhoeheObenOr0 : profilKante.SohlhoeheUntenOr0;
            sohleEnde = flagFliessrichtung ? profilKante.SohlhoeheUntenOr0 : profilKante.SohlhoeheObenOr0;
          }
          else if (kante is DrosselDO drossel)
          {
            // A throttle sits at a fixed offset above each manhole invert. Its height is capped so
            // the top does not rise above ground, e.g. a ground of 100.0 and an invert of 99.98
            // cap 0.05 to 0.02.
            double sohlabstand = drossel.Sohlabstand;
            sohleAnfang = (schachtAnfang?.Sohlhoehe ?? 0) + sohlabstand;
            // A missing manhole counts as invert 0 and applies no cap, like the cover lookups above.
            if (schachtAnfang != null)
              profilhoehe = Math.Min(profilhoehe, schachtAnfang.Gelaendehoehe - sohleAnfang);
            sohleEnde = (schachtEnde?.Sohlhoehe ?? 0) + sohlabstand;
            if (schachtEnde != null)
              profilhoehe = Math.Min(profilhoehe, schachtEnde.Gelaendehoehe - sohleEnde);
          }
          else
          {
            sohleAnfang = schachtAnfang?.Sohlhoehe ?? 0;
            sohleEnde = schachtEnde?.Sohlhoehe ?? 0;
          }

                  // Each link adds two points, at start and end, so consecutive links share an x
                  // value where they meet.
                  DataRow rowS = dataset.Tables["Sohle"].NewRow();
                  rowS[0] = x;
                  rowS[1] = sohleAnfang;
                  dataset.Tables["Sohle"].Rows.Add(rowS);

                  DataRow rowS1 = dataset.Tables["Sohle"].NewRow();
                  rowS1[0] = x + laenge;
                  rowS1[1] = sohleEnde;
                  dataset.Tables["Sohle"].Rows.Add(rowS1);

                  DataRow rowP = dataset.Tables["Profil"].NewRow();
                  rowP[0] = x;
                  rowP[1] = sohleAnfang + profilhoehe;
                  dataset.Tables["Profil"].Rows.Add(rowP);
                  
                  DataRow rowP1 = dataset.Tables["Profil"].NewRow();
                  rowP1[0] = x + laenge;
                  rowP1[1] = sohleEnde + profilhoehe;
                  dataset.Tables["Profil"].Rows.Add(rowP1);
                  
                  // These type codes are read by the diagram. Gate is checked before the types
                  // that follow, and an unmatched link gets 0.
                  int elementTyp = 0;
                  if (kante is WehrDO)
                      elementTyp = 1;
                  else if (kante is SchieberDO)
                      elementTyp = 4;
                  else if (kante is PumpeDO)
                      elementTyp = 2;
                  else if (kante is QReglerDO)
                      elementTyp = 5;
                  else if (kante is HReglerDO)
                      elementTyp = 6;
                  else if (kante is DrosselDO)
                      elementTyp = 7;
                  else if (kante is GrundSeitenauslassDO)
                      elementTyp = 3;

                  DataRow rowT = dataset.Tables["Transportelement"].NewRow();
                  rowT["IsInFliessrichtung"] = flagFliessrichtung;
                  // Rows built here never mark result data.
                  rowT["IsResult"] = false;
                  rowT["Laenge"] = laenge;
                  rowT["SohleOben"] = sohleAnfang;
                  rowT["SohleUnten"] = sohleEnde;
                  rowT["Profilhoehe"] = profilhoehe;
                  rowT["ElementtypNr"] = elementTyp;
                  rowT["Profilbreite"] = profilbreite;
                  rowT["Profiltyp"] = profiltyp;

                  rowT["BEFESTIGTEFLAECHE"] = befflaeche;
                  rowT["UNBEFESTIGTEFLAECHE"] = unbefflaeche;
                  rowT["GESAMTFLAECHE"] = gesflaeche;
                  rowT["QT"] = qt;
                  rowT["DECKELOBEN"] = deckelOben;
                  rowT["DECKELUNTEN"] = deckelUnten;
                  rowT["DURCHFLUSSVOLLFUELLUNG"] = durchflussVollfuellung;
                  rowT["GESCHWINDIGKEITVOLLFUELLUNG"] = geschwVollfuellung;
                 
                  dataset.Tables["Transportelement"].Rows.Add(rowT);

                  // x is advanced only after the rows are written, so the rows use the link's
                  // start station.
                  x += laenge;
        }
      }

            // Endpunkt
            xPositions.Add(x); 

            int index = 0;
            // The index counts every listed node, resolved or not. A missing node therefore leaves
            // its station unused, and the next nodes keep their own positions.
            foreach (string knotenName in lsDefinition.Knotenliste)
            {
                KnotenDO v = evdaniaSytem.GetByName<KnotenDO>(knotenName);

                if (v != null)
            {
                    double sohlhoehe = v.Sohlhoehe;
                    double? deckelhoehe;
                    deckelhoehe = null;

                    // The top level falls back in turn through cover, ground, storage maximum and
                    // invert, so it is never null afterwards. double.MaxValue from GetMaxHoehe is
                    // treated as "no maximum".
                    deckelhoehe = (v as SchachtDO)?.Deckelhoehe0;
                    if (deckelhoehe == null)
                        deckelhoehe = v.Gelaendehoehe0;
                    if (deckelhoehe == null)
                        if (v is SpeicherschachtDO speicher)
                        {
                            double max = speicher.GetMaxHoehe();
                            if (max != double.MaxValue)
                                deckelhoehe = max;
                        }
                    deckelhoehe ??= sohlhoehe;

                    int elementTyp = 0;
                    if (v is SpeicherschachtDO)
                        elementTyp = 1;
                    else if (v is AuslassDO)
                        elementTyp = 2;

                    DataRow row = dataset.Tables["Schacht"].NewRow();
                    // Throws if the node list has more entries than the listed links plus one.
                    row[0] = xPositions[index];
                    row[1] = deckelhoehe;
                    row[2] = sohlhoehe;
                    row[3] = elementTyp;
                    // Cover and ground columns stay DBNull when absent, unlike Y, which always
                    // holds the fallback value.
                    row[4] = DBNull.Value;
                    if (v is SchachtDO schachtDeckelhoehe0)
                    {
                        if (schachtDeckelhoehe0.Deckelhoehe0 != null)
                            row[4] = schachtDeckelhoehe0.Deckelhoehe0;
                    }
                    row[5] = DBNull.Value;
                    if (v.Gelaendehoehe0 != null)
                        row[5] = v.Gelaendehoehe0.Value;

                    row[6] = v.Name;
                    dataset.Tables["Schacht"].Rows.Add(row);

                    yMin = Math.Min(sohlhoehe, yMin);
                     // yMax uses the fallback top level, so it may come from a ground, storage or
                     // invert value rather than a cover.
                     yMax = Math.Max(deckelhoehe.Value, yMax);

                    row = dataset.Tables["ObereHoehe"].NewRow();
                    row[0] = xPositions[index];
                    row[1] = deckelhoehe;
                    dataset.Tables["ObereHoehe"].Rows.Add(row);
                }
                index++;
            }
        }
        #endregion

        #region Implementierung Interface IEvdaniaLaengssschnittLauncher

        /// <summary>
        /// Gibt den Titel für den Längsschnitt zurück
        /// </summary>
        public string GetLaengsschnittTitle()
    {
      // First() and Last() throw on an empty node list when the definition has no name.
      if (string.IsNullOrEmpty(lsDefinition.Name))
        return Properties.Resources.Laengsschnitt + ": " + lsDefinition.Knotenliste.First() + " - " + lsDefinition.Knotenliste.Last();
      else
        return lsDefinition.Name;
    }

    /// <summary>
    /// Anzahl der zusätzlichen Projekte neben dem Ziel-Projekt
    /// </summary>
    /// <returns></returns>
    public int GetDatenbankListeCount()
    {
       // This is 0 or 1 only. It counts the model database as the single extra project.
       int count = 0;
      // Wenn das evdaniaSystem existiert, dann ein Zusatz-Projekt
      if (evdaniaSytem != null && evdaniaSytem.ModelDatabase != null)
        count = 1;
      return count;
    }

    /// <summary>
    /// Gibt den Namen der Wasserstands-Tabelle für generierten WaWa-Daten bzw. existierende WaWa-Daten am Knoten welcher am meisten flutet zurück. 
    /// </summary>
    /// <returns></returns>
    public string GetNameWasserstandsTabelle()
    {
      // Option nur für RiVaZu
      return "";
    }

    /// <summary>
    /// Flag-Wasserstand-Prefix
    /// </summary>
    /// <returns></returns>
    public string FlagWasserstandPrefix
    {
      get
      {
        // Option nur für RiVaZu
        return "";
      }
    }

    /// <summary>
    /// Legende X-Achse (lokalisierbar)
    /// </summary>
    /// <returns></returns>
    public string TextXAchse
    {
      get
      {
        return Properties.Resources.Laengsschnitt_TextXAchse;
      }
    }

    /// <summary>
    /// Legende Y-Achse (lokalisierbar)
    /// </summary>
    public string TextYAchse
    {
      get
      {
        return Properties.Resources.Laengsschnitt_TextYAchse;
      }
    }

    /// <summary>
    /// Minimalwert für Y-Achsenbezeichnung 
    /// </summary>
    public double YMinValue
    {
      get
      {
         return yMin;
      }
    }
    /// <summary>
    /// Maximalwert für Y-Achsenbezeichnung 
    /// </summary>
    public double YMaxValue
    {
      get
      {
         return yMax;
      }
    }


    public List<string> ListeNodes
    {
      get
      {
        return lsDefinition.Knotenliste;
      }
    }
    public List<string> ListeLinks
    {
      get
      {
        return lsDefinition.Kantenliste;
      }
    }

    /// <summary>
    /// Gibt die Werte (so identisch wie möglich wie GetValues()) für den Längsschnitt als DataSet zurück
    /// </summary>
    /// <param name="forceReload">Wenn true, dann soll die Methode veranlassen, dass beim nächsten Aufruf unbedingt neu geladen werden muss (sinnvoll z.B. bei Ergebnisansicht)</param>
    /// <returns>Dataset</returns>
    public DataSet GetLaengsschnittData(bool forceReload)
    {
        // The non-short-circuit | still evaluates both operands, which is harmless here because
        // both are plain reads. forceReload rebuilds the data and resets the y range.
        if (dataset == null | forceReload) //Haupt-Request, LS periodisch neu berechnen (live) --> hier die Daten laden
        {
         ReadData();
        }
        return dataset;
    }

    /// <summary>
    /// Versuchen, die angegebene Datenreihe zu entfernen (aus aktuellen Daten entfernen)
    /// </summary>
    /// <param name="dataSerieName">Bezeichner der Datenreihe</param>
    /// <returns>True, wenn erfolgreich, sonst false</returns>
    public bool TryRemoveDatenreihe(string dataSerieName)
    {
      // Entfernen von Datenreihen wird nicht unterstützt
      return false;
    }


    /// <summary>
    /// Gibt true zurück, wenn die Funktionalität "kopiere Zusatzdaten von gleicher Ereigniskurve" verfügbar ist (für RiVaZu)
    /// </summary>
    public bool IsFunctionInsertSameAvailable
    {
      get
      {
        // Option nur für RiVaZu
        return false;
      }
    }



    /// <summary>
    /// Gibt true zurück, wenn die Funktionalität "Aktualisieren der Live-Zustandsdaten" verfügbar ist
    /// </summary>
    public bool IsFunctionRefreshAvailable
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Gibt true zurück, wenn die funktionalität "Zustands- oder Ereigniskurvendaten löschbar sind (für RiVaZu)
    /// </summary>
    public bool IsFunctionDeleteAvailable
    {
      get
      {
        // Option nur für RiVaZu
        return false;
      }
    }

    /// <summary>
    /// Option kopiere Zusatzdaten von gleicher Ereigniskurve (implementieren)
    /// </summary>
    /// <param name="laengsschnittData">Referenz der Daten für den Längsschnitt</param>
    /// <param name="databasePath">Datenbankpfad für diese Option</param>
    /// <param name="programName">Programmname im Einsatz</param>
    /// <returns>Fehlerhashwert: 0=OK, 1=Datenbankpfad nicht gesetzt, 2=Verzeichnis kann nicht geöffnet werden, 3=keine oder falsche Projektdatenbank </returns>
    public int ReadInsertSameData(ref DataSet laengsschnittData, string databasePath, string programName)
    {
      // Option nur für RiVaZu
      return 0;
    }

    /// <summary>
    /// Zusatzobjekt Netzansicht zurück liefern (ggf. null)
    /// </summary>
    /// <returns>ICommFormLaengsschnitt</returns>
    public IEvdaniaLaengsschnittNetzansicht GetLaengsschnittNetzansichtObj()
    {
      return netzansicht;
    }

    #endregion
  }
}
