using System.Text;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
   /// <summary>
   /// Reads a run file line by line. Each line starts with a keyword, and its fields are then read
   /// strictly by position. Results go into the current extranSystem and its ReportDatabase.
   /// </summary>
   public class ImportZebevCSV : ImportBasis
   {
      private CSVReaderMitException datei;
      private ZebevParametersatzDO zebpar;

      /// <summary>
      /// The first line must be exactly the format header, or the import throws before anything is
      /// changed or subscribed. Lines with unknown keywords are skipped whole by NextLine.
      /// </summary>
      protected override void ReadFile()
      {
         CheckFile(Properties.Resources.CSVDateiExisiertNicht);

         //Datei einlesen
         datei = new CSVReaderMitException(Dateiname, Encoding.Default);

         // EVDANIA ZEBEV 6.3 ist die erste Zeile
         if (datei.CurrentLine != "EVDANIA ZEBEV 6.3")
            throw new EvdaniaImportException(string.Format(Properties.Resources.KeinZebevCSVFormat, Dateiname));

         // Validation-Event registrieren, 
         // um den Import im Falle eines Validation-Errors abzubrechen
         extranSystem.Validator.ValidationFailed += Validator_ValidationFailed;

         //in die nächste Zeile gehen
         datei.NextLine();

         // An existing parameter set is reused and overwritten field by field. A new one is
         // created only when none exists.
         zebpar = extranSystem.GetFirst<ZebevParametersatzDO>();
         if (zebpar == null)
            zebpar = extranSystem.CreateEntity<ZebevParametersatzDO>();

         // The loop ends at end of file, or as soon as abbruch is set. The parameter set is still
         // exported and the handler removed after either exit.
         while (!datei.EOF && !abbruch)
         {
            //Keyword
            string keyword = datei.ReadString();
            switch (keyword)
            {
               // Titel
               case "ZEBEV_TITEL":
                  ReadTitel();
                  break;

               // Dateien
               case "ZEBEV_DATEIEN":
                  ReadDateien();
                  break;

               // Simulation
               case "ZEBEV_SIMULATION":
                  ReadSimulation();
                  break;

               // Statistik
               case "ZEBEV_STATISTIK":
                  ReadStatistik();
                  break;

               // Teileinzugsgebiet
               case "ZEBEV_TEZG":
                  ReadTeileinzugsgebiet();
                  break;

               // Haltung
               case "ZEBEV_HALTUNG":
                  ReadHaltung();
                  break;

               // Netzverknüpfung
               case "ZEBEV_NETZVERKNUEPFUNG":
                  ReadNetzverknuepfung();
                  break;

               // Mischwasserkanal
               case "ZEBEV_MISCHWASSERKANAL":
                  ReadMischwasserkanal();
                  break;

               // Regenwasserkanal
               case "ZEBEV_REGENWASSERKANAL":
                  ReadRegenwasserkanal();
                  break;

               // Schmutzwasserkanal
               case "ZEBEV_SCHMUTZWASSERKANAL":
                  ReadSchmutzwasserkanal();
                  break;

               // Extran Version
               case "VERSION":
                  // The first value after VERSION is discarded. Only the second becomes
                  // ProgrammVersion.
                  datei.ReadString();
                  extranSystem.ProgrammVersion = datei.ReadString();
                  break;

            }
            //in die nächste Zeile gehen
            datei.NextLine();
         }

         // Option ExportToResultDB setzen 
         // damit ZebevParametersatz im Result-DB angelegt wird, wenn
         // ExportAllDataObjects aufgerufen wird und in dem Datenpaket vorhanden ist
         zebpar.ExportToResultDB(extranSystem.ReportDatabase);

         // event wieder abmelden 
         extranSystem.Validator.ValidationFailed -= Validator_ValidationFailed;
      }

      /// <summary>
      /// Titel lesen
      /// </summary>
      private void ReadTitel()
      {
         // The third title field is read and dropped so that Anwendername comes from the fourth
         // position.
         zebpar.Kommentar1 = datei.ReadString();
         zebpar.Kommentar2 = datei.ReadString();
         /*Bearbeitungstext*/ datei.ReadString();
         zebpar.Anwendername = datei.ReadString();
      }

      /// <summary>
      /// Dateien lesen
      /// </summary>
      private void ReadDateien()
      {
         zebpar.Kanalnetzdatei = datei.ReadString();
         zebpar.KanalnetzdateiAusgabe = datei.ReadString();
         zebpar.LaufendeAusgabedateiAlt = datei.ReadString();
         zebpar.LaufendeAusgabedateiCSV = datei.ReadString();
         zebpar.LaufendeAusgabedateiIsybauEY = datei.ReadString();
         zebpar.ErgebnisAusgabedatei = datei.ReadString();
         zebpar.ZebevCSVAusgabedatei = datei.ReadString();
      }

      /// <summary>
      /// Simulation lesen
      /// </summary>
      private void ReadSimulation()
      {
         /*Löschen bisheriger Ergebnisse bei neuer Simulation*/ datei.ReadLong();
         /*Bildung Maximalwerte*/ datei.ReadLong();
         /*Berechnungsverfahren: 0=nach Rimag, 1=nach ATV-Handbuch Kanalisation 3*/ datei.ReadInt();
         // Positional layout: the three values before this were read only to advance the cursor.
         // Dropping or reordering any read shifts every later field.
         zebpar.Abminderung = datei.ReadBoolean();
         zebpar.Gleichung18 = datei.ReadBoolean();
         zebpar.Neubemessung = datei.ReadBoolean();
         zebpar.Mindestdurchmesser = datei.ReadIntNull();
         zebpar.Auslastungsgrad = datei.ReadDoubleNull();
         zebpar.Orientierung = (ZebevParametersatzDO.EOrientierung)datei.ReadInt();
         zebpar.MittlereNeigungsklasse = datei.ReadInt();
         zebpar.MinRegendauer = datei.ReadDoubleNull();
         zebpar.Kostra = datei.ReadBoolean();
         zebpar.Regenhoehe_15_1 = datei.ReadDouble();
         zebpar.Regenhoehe_15_100 = datei.ReadDouble();
         zebpar.Regenhoehe_60_1 = datei.ReadDouble();
         zebpar.Regenhoehe_60_100 = datei.ReadDouble();
         zebpar.Regenhoehe_720_1 = datei.ReadDouble();
         zebpar.Regenhoehe_720_100 = datei.ReadDouble();
         zebpar.Regenspende = datei.ReadDoubleNull();
         // The next value in the file is a second rain intensity. It is read and discarded, so
         // Regenspende keeps the nullable value read above.
         zebpar.Bemessungshaeufigkeit = datei.ReadDouble();
         /*Regenspende*/ datei.ReadDouble();
         zebpar.MinSpitzenabflussbeiwert = datei.ReadDouble();
         zebpar.Bebauungsanteil = datei.ReadDouble();
      }

      /// <summary>
      /// Statistik lesen
      /// </summary>
      private void ReadStatistik()
      {
         // Object initialisers run in source order, so the property order here must match the
         // field order in the file.
         NetzStatistik stat = new NetzStatistik
               {
                  AnzahlTeileinzugsgebiete = datei.ReadInt(),
                  AnzahlElemente = datei.ReadInt(),
                  AnzahlHaltungen = datei.ReadInt(),
                  AnzahlSchaechte = datei.ReadInt(),
                  LaengeKanalnetz = datei.ReadDouble(),
                  RohrlaengeMin = datei.ReadDouble(),
                  RohrlaengeMax = datei.ReadDouble(),
                  RohrsohleMin = datei.ReadDouble(),
                  RohrsohleMax = datei.ReadDouble(),
                  SchachtsohleMin = datei.ReadDouble(),
                  SchachtsohleMax = datei.ReadDouble(),
                  SchachtscheitelMin = datei.ReadDouble(),
                  SchachtscheitelMax = datei.ReadDouble(),
                  GelaendeMin = datei.ReadDouble(),
                  GelaendeMax = datei.ReadDouble(),
                  FlaecheGesamt = datei.ReadDouble(),
                  FlaecheUndurchlaessig = datei.ReadDouble(),
                  FlaecheDurchlaessig = datei.ReadDouble(),
                  FlaecheTeileinzugsgebiete = datei.ReadDouble()
            };

         //Statistik
         /*TWQTagMittel*/ datei.ReadDouble();
         // File values are divided by 1000, e.g. 2500 becomes 2.5. TWQTagMittel before them is
         // skipped.
         stat.TWAbflussSchmutz = datei.ReadDouble() / 1000;
         stat.TWAbflussFremd = datei.ReadDouble() / 1000;
         stat.TWAbflussKonstant = datei.ReadDouble() / 1000;

         stat.ExportToResultDB(extranSystem.ReportDatabase);
      }

      /// <summary>
      /// Teileinzugsgebiet lesen
      /// </summary>
      private void ReadTeileinzugsgebiet()
      {
         var name = datei.ReadString();
         // The name read from the file is also written back onto the returned object.
         var tezgDO = extranSystem.GetByName<TeileinzugsgebietDO>(name, true);
         tezgDO.Name = name;

         // The last three values are read only to reach the end of the record.
         tezgDO.Einwohnerdichte = datei.ReadDouble();
         tezgDO.Wasserverbrauch = datei.ReadDouble();
         tezgDO.Stundenmittel = datei.ReadDouble();
         tezgDO.Fremdwasseranteil = datei.ReadDouble();
         /*Fliesszeit*/ datei.ReadDouble();
         /*Anschlussgrad*/ datei.ReadDouble();
         /*Spitzenabflussbeiwert*/ datei.ReadDouble();
      }

      /// <summary>
      /// Haltung lesen
      /// </summary>
      private void ReadHaltung()
      {
         string haltung = datei.ReadString();
         // The same lookup is used by the three sewer sections, so their results attach to the
         // pipe read here.
         var rohrDO = extranSystem.GetByName<RohrDO>(haltung, true);
         rohrDO.Name = haltung;

         rohrDO.SchachtOben = datei.ReadString();
         rohrDO.SchachtUnten = datei.ReadString();
         rohrDO.Teileinzugsgebiet = datei.ReadString();
         // The ground level is always read to keep the position. It is stored only when the upper
         // manhole reference is set.
         var hoehe = datei.ReadDouble();
         // Wenn die geladenen SchachtDO (über das ein Kanten-TEZG auch gesetzt werden kann) nicht null sind 
         // (werden z.B. auf null gesetzt, weil nur eine Kante geladen wird, aber der Schacht nicht) 
         // wird der Gelaendehoehe gesetzt
         // sonst wird die Höhe nur gelesen (kann visuell sonst später nicht genutzt werdene.
         if (rohrDO.SchachtObenRef != null)
            rohrDO.SchachtObenRef.Gelaendehoehe = hoehe;

         hoehe = datei.ReadDouble();
         // Wenn die geladenen SchachtDO (über das ein Kanten-TEZG auch gesetzt werden kann) nicht null sind 
         // (werden z.B. auf null gesetzt, weil nur eine Kante geladen wird, aber der Schacht nicht) 
         // wird der Gelaendehoehe gesetzt
         // sonst wird die Höhe nur gelesen (kann visuell sonst später nicht genutzt werdene.
         if (rohrDO.SchachtUntenRef != null)
            rohrDO.SchachtUntenRef.Gelaendehoehe = hoehe;

         rohrDO.SohlhoeheOben = datei.ReadDouble();
         rohrDO.SohlhoeheUnten = datei.ReadDouble();
         rohrDO.Laenge = datei.ReadDouble();
         /*Fließgefälle*/ datei.ReadDouble();
         // Called only after both invert levels and the length have been assigned.
         rohrDO.GetHaltungHystem();

         // Four values are skipped here, then the constant inflow follows.
         datei.ReadDouble();
         datei.ReadDouble();
         datei.ReadInt();
         datei.ReadDouble();

         // Divided by 1000, e.g. 1500 becomes 1.5.
         rohrDO.KonstanterZufluss = datei.ReadDouble() / 1000;

         rohrDO.Profiltyp = (EProfiltyp)datei.ReadInt();
         // Stored as integers in the file. Dividing by 1000.0 keeps the fraction, e.g. 300 becomes
         // 0.3. Dividing by 1000 would truncate it to 0.
         rohrDO.Geometrie1 = datei.ReadInt() / 1000.0;
         rohrDO.Geometrie2 = datei.ReadInt() / 1000.0;
         rohrDO.Rauigkeitsbeiwert = datei.ReadDouble();

         rohrDO.Querschnitt = datei.ReadDouble();
         rohrDO.DurchflussVollfuellung = datei.ReadDouble();
         rohrDO.GeschwindigkeitVollfuellung = datei.ReadDouble();
      }

      /// <summary>
      /// Netzverknüpfung lesen 
      /// </summary>
      /// <remarks>
      /// Netzverknüpfung wird im Minimum-Profil nicht gelesen, weil keine Berechnung 
      /// durchgeführt wird
      /// Siehe auch ExtranSystemZebev.OpenNetwork()
      /// </remarks>
      private void ReadNetzverknuepfung()
      {
      }

      /// <summary>
      /// Mischwasserkanal lesen
      /// </summary>
      private void ReadMischwasserkanal()
      {
         int reihenfolge = datei.ReadInt();
         string haltung = datei.ReadString();

         // Mischwasserkanal ist eine Haltung
         var rohrDO = extranSystem.GetByName<RohrDO>(haltung, true);
         // A pipe listed in several sewer sections shares one MaxZebev. Each later section
         // overwrites the fields it sets. Fields it does not set keep earlier values.
         if (rohrDO.MaxZebev == null)
         {
            rohrDO.MaxZebev = new KanteMaxZebev();
            rohrDO.MaxZebev.KanteRef = rohrDO;
            rohrDO.MaxZebev.Kante = haltung;
         }

         rohrDO.MaxZebev.ReihenfolgeNr = reihenfolge;

         // Only the foul-water flows are divided by 1000, e.g. 12.5 becomes 0.0125. Rain flows and
         // runoff are stored as read.
         rohrDO.MaxZebev.QSchmutz = datei.ReadDouble() / 1000;
         rohrDO.MaxZebev.QSchmutzSumme = datei.ReadDouble() / 1000;
         rohrDO.MaxZebev.QRegen = datei.ReadDouble();
         rohrDO.MaxZebev.QRegenSumme = datei.ReadDouble();
         /*Qf*/ datei.ReadDouble();

         rohrDO.MaxZebev.QAbfluss = datei.ReadDouble();
         rohrDO.MaxZebev.Auslastung = datei.ReadDouble();
         rohrDO.MaxZebev.Hoehe = datei.ReadDouble();
         /*Fuellungsgrad (immer 0)*/ datei.ReadDouble();

         // The dry-weather velocity is stored on the pipe itself, not on MaxZebev.
         rohrDO.GeschwindigkeitTrocken = datei.ReadDouble();
         rohrDO.MaxZebev.Geschwindigkeit = datei.ReadDouble();

         rohrDO.MaxZebev.PsiS = datei.ReadDouble();
         rohrDO.MaxZebev.Zeitbeiwert = datei.ReadDouble();
         rohrDO.MaxZebev.FliesszeitSumme = datei.ReadDouble();

         // export ink. Parent
         rohrDO.MaxZebev.ExportToResultDB(extranSystem.ReportDatabase);
      }

      /// <summary>
      /// Regenwasserkanal lesen
      /// </summary>
      private void ReadRegenwasserkanal()
      {
         int reihenfolge = datei.ReadInt();
         string haltung = datei.ReadString();

         var rohrDO = extranSystem.GetByName<RohrDO>(haltung, true);
         if (rohrDO.MaxZebev == null)
         {
            rohrDO.MaxZebev = new KanteMaxZebev();
            rohrDO.MaxZebev.KanteRef = rohrDO;
            rohrDO.MaxZebev.Kante = haltung;
         }

         rohrDO.MaxZebev.ReihenfolgeNr = reihenfolge;
         // This section sets no foul-water flows and no dry-weather velocity. Values from a
         // combined-sewer record of the same pipe remain.
         rohrDO.MaxZebev.QRegen = datei.ReadDouble();
         rohrDO.MaxZebev.QRegenSumme = datei.ReadDouble();
         rohrDO.MaxZebev.QAbfluss = datei.ReadDouble();
         rohrDO.MaxZebev.Auslastung = datei.ReadDouble();
         rohrDO.MaxZebev.Hoehe = datei.ReadDouble();
         /*Fuellungsgrad (immer 0)*/ datei.ReadDouble();
         rohrDO.MaxZebev.Geschwindigkeit = datei.ReadDouble();
         rohrDO.MaxZebev.PsiS = datei.ReadDouble();
         rohrDO.MaxZebev.Zeitbeiwert = datei.ReadDouble();
         rohrDO.MaxZebev.FliesszeitSumme = datei.ReadDouble();

         // export ink. Parent
         rohrDO.MaxZebev.ExportToResultDB(extranSystem.ReportDatabase);
      }

      /// <summary>
      /// Schmutzwasserkanal lesen
      /// </summary>
      private void ReadSchmutzwasserkanal()
      {
         int reihenfolge = datei.ReadInt();
         string haltung = datei.ReadString();

         var rohrDO = extranSystem.GetByName<RohrDO>(haltung, true);
         if (rohrDO.MaxZebev == null)
         {
            rohrDO.MaxZebev = new KanteMaxZebev();
            rohrDO.MaxZebev.KanteRef = rohrDO;
            rohrDO.MaxZebev.Kante = haltung;
         }

         rohrDO.MaxZebev.ReihenfolgeNr = reihenfolge;
         // Divided by 1000, e.g. 8 becomes 0.008.
         rohrDO.MaxZebev.QSchmutz = datei.ReadDouble() / 1000;
         rohrDO.MaxZebev.QSchmutzSumme = datei.ReadDouble() / 1000;
         rohrDO.MaxZebev.Auslastung = datei.ReadDouble();
         rohrDO.MaxZebev.Hoehe = datei.ReadDouble();
         /*Fuellungsgrad*/ datei.ReadDouble();

         rohrDO.GeschwindigkeitTrocken = datei.ReadDouble();
         // This section has a single velocity, so it is used for both the dry-weather and the peak
         // value.
         rohrDO.MaxZebev.Geschwindigkeit = rohrDO.GeschwindigkeitTrocken;

         rohrDO.MaxZebev.PsiS = datei.ReadDouble();
         rohrDO.MaxZebev.Zeitbeiwert = datei.ReadDouble();
         rohrDO.MaxZebev.FliesszeitSumme = datei.ReadDouble();

         // export ink. Parent
         rohrDO.MaxZebev.ExportToResultDB(extranSystem.ReportDatabase);
      }

      // gemeldete Datenfehler weiterreichen, wenn das Einlesen über die 
      // statischen Validierungsmethoden läuft
      // wenn das Einlesen über die BKDGSX-Validierung der DO-Eigenschaft erfolgt, 
      // ist das eigene Reporting unnötig -> Property-Änderung wird im der Liste der ValidationEvents
      // von der allgemeinen Datenhaltung erfasst und so bei der Datenbank angezeigt.
      private void Validator_ValidationFailed(object sender, ValidationFailedEventArgs e)
      {
         // Only errors and warnings mark the import as failed. Other result types only receive the
         // line number.
         if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Warning)
            HatFehler = true;

         // Zeilennummer erfassen
         if (datei != null)
            e.Result.Zeile = datei.CurrentRow;
      }

      /// <summary>
      /// Sets datei to null, so a second call does nothing. The line number is no longer recorded
      /// after this.
      /// </summary>
      public override void Close()
      {
         if (datei != null)
         {
            datei.Close();
            datei.Dispose();
            datei = null;
         }
      }
   }
}
