/*
 * Opens the Flurstueck difference-area wizard and, when it closes with OK, applies the chosen
 * options to parcels of type Einzelflaechen. A positive Restflaeche is filled, either by a new
 * sub-area or by enlarging the paved sub-areas. A negative one is removed by shrinking the
 * unpaved, the paved or all sub-areas. The options object made in the constructor is handed to the
 * form and later read by Start, which runs Auffuellen before Reduzieren when both are set. Each
 * per-parcel method returns problems through an out string instead of throwing; these are
 * collected and written by ShowMessages to a text file beside the model database and to the log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    /// <summary>
    /// Commandklasse beinhaltet alle Funktionen zum Start/Behandlung des Differenzflaechenassistent für Flurstuecke 
    /// </summary>

    public class CmdDifferenzflaechenFlurstuecke : IComparer<FlaecheDO>
    {
        /// <summary>
        /// Die zu bearbeitenden Flurstuecke
        /// </summary>
        private ExtranSystem _daten;
        /// <summary>
        /// Optionen zum Aufruf
        /// </summary>
        private DifferenzflaechenFlurstueckeAssistent_Optionen _options;

        /// <summary>
        /// message Datei zum Differenzflaechenassistent für Flurstuecke 
        /// </summary>
        public static string MessageFile = "DifferenzflaechenFlurstueckeAssistent.txt";
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="daten">Flurstuecksdaten</param>
        /// <param name="flurstueck">kann null sein. Manchmal wird Assistent aufgerufen, wenn man weiß welche Flurstücke betroffen sind</param>
        public CmdDifferenzflaechenFlurstuecke(ExtranSystem daten, FlurstueckDO flurstueck = null)
        {
            // The same options object goes to the form in DifferenzflaechenFlurstuecke and to
            // Start in Frm_FormClosed, so whatever it holds when the form closes is what gets
            // applied. The passed parcel is only read when Anwenden is Flurstueck.
            _daten = daten;
            _options = new DifferenzflaechenFlurstueckeAssistent_Optionen();
            _options.Flurstueck = flurstueck;
        }
        public void DifferenzflaechenFlurstuecke()
        {
            try
            {
                // The form only gathers options; the parcels are changed afterwards in
                // Frm_FormClosed, which is attached before the dialog is shown.
                FrmDifferenzflaechenFlurstueckeAssistent frmDifferenzflaechenFlurstueckeAssistent = new FrmDifferenzflaechenFlurstueckeAssistent(_daten, _options);
                frmDifferenzflaechenFlurstueckeAssistent.FormClosed += Frm_FormClosed;

                HE_Editor.Core.EditorManager.Manager.fensterListe.ShowFensterlistenDialog(frmDifferenzflaechenFlurstueckeAssistent);


            }
            catch (Exception e)
            {
                // Only the exception source and stack trace are displayed, not its message.
                MessageBox.Show(e.Source + "- Stack:" + e.StackTrace);
            }
        }

        /// <summary>
        /// /Eventhandler beim Schließen des Assistenfnesters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Frm_FormClosed(object sender, FormClosedEventArgs e)
        {

            FrmDifferenzflaechenFlurstueckeAssistent frm = sender as FrmDifferenzflaechenFlurstueckeAssistent;
            // Closing the form with any result other than OK changes nothing and leaves any
            // earlier message file in place.
            if (frm.DialogResult == DialogResult.OK)
            {
                List<string> meldungen = new List<string>();
                Start(_options, meldungen);
                // Called even with an empty list, so a message file from an earlier run is deleted
                // and none is written.
                ShowMessages(meldungen);
                // The box only points to the message file; the individual messages are not listed
                // in it.
                if (meldungen.Count > 0)
                    MessageBox.Show(Properties.Resources.DifferenzflaechenAss_Meldungen, frm.Text);
            }
        }

        /// <summary>
        /// Write messages to message file
        /// </summary>
        /// <param name="meldungen"></param>
        public void ShowMessages(List<string> meldungen)
        {
            // The message file is placed in the folder of the model database, under the fixed name
            // in MessageFile.
            string fileName = System.IO.Path.GetDirectoryName(_daten.ModelDatabaseName) + "\\" + MessageFile;
            // The old file is removed first, so after a run without messages no file exists at
            // all.
            if (System.IO.File.Exists(fileName))
                System.IO.File.Delete(fileName);
            if (meldungen.Count == 0) return;
            var stream = System.IO.File.CreateText(fileName);
            foreach (string meldung in meldungen)
            {
                stream.WriteLine(meldung);
                // Each message also goes to the application log besides the file.
                Evdania.IO.Logger.Log.Message(meldung);
            }
            stream.Close();
        }

        /// <summary>
        /// Start/Behandlung des Zuweisenassistent je nach Optionen
        /// </summary>
        /// <param name="optionen"></param>
        /// <param name="meldungen"></param>
        public void Start(DifferenzflaechenFlurstueckeAssistent_Optionen optionen, List<string> meldungen)
        {
            string meldung = "";
            // Check puts the reason into meldung when the options are invalid; in that case
            // nothing is changed and the caller's list stays empty.
            if (!optionen.Check(ref meldung))
            {
                MessageBox.Show(meldung);
                return;
            }
            if (optionen.Auffuellen)//Auffuellung hat Vorrang bei gleichzeitig aktiviertem Abziehen
            {
                Auffuellen(optionen, meldungen);

            }
            // Not an else: with both switched on, Reduzieren works on the parcels as Auffuellen
            // left them.
            if (optionen.Reduzieren)
            {
                Reduzieren(optionen, meldungen);
            }
        }

        /// <summary>
        /// Liste der Flurstuecke je nachdem welche Option für Anwenden gesetzt
        /// </summary>
        /// <param name="optionen"></param>
        /// <returns></returns>
        public List<FlurstueckDO> GetFlurstuecke(DifferenzflaechenFlurstueckeAssistent_Optionen optionen)
        {
            // Stays null when Anwenden matches none of the cases below.
            List<FlurstueckDO> flurstuecke = null;
            switch (optionen.Anwenden)
            {
                case EDifferenzflaechenFlurstueckAssistent_Anwenden.Flurstueck:
                    flurstuecke = new List<FlurstueckDO>();
                    // With a single parcel, it is taken only if its type is Einzelflaechen.
                    // Otherwise the list stays empty and nothing is done.
                    if (optionen.Flurstueck.Typ == EFlurstueckTyp.Einzelflaechen)
                    {
                        flurstuecke.Add(optionen.Flurstueck);
                    }
                    break;
                case EDifferenzflaechenFlurstueckAssistent_Anwenden.Alle:
                    // Every parcel in the data whose type is Einzelflaechen; the other selections
                    // apply the same type filter, so other parcel types are never changed by the
                    // wizard.
                    flurstuecke = _daten.GetList<FlurstueckDO>(ent => ent.Typ == EFlurstueckTyp.Einzelflaechen);
                    break;
                case EDifferenzflaechenFlurstueckAssistent_Anwenden.Gruppe:
                    // A parcel counts only if it is of type Einzelflaechen and is in the group. A group of
                    // null matches none.
                    flurstuecke = _daten.GetList<FlurstueckDO>(ent => { if (ent.Typ == EFlurstueckTyp.Einzelflaechen) { return optionen.Gruppe?.Contains(ent) ?? false; } else return false; });
                    break;

            }
            return flurstuecke;
        }
        /// <summary>
        /// Auffuellung je nach auszufuehrender Aktion
        /// </summary>
        /// <param name="optionen"></param>
        /// <param name="meldungen"></param>
        public void Auffuellen(DifferenzflaechenFlurstueckeAssistent_Optionen optionen, List<string> meldungen)
        {
            // Only one fill action runs per call, chosen by AuffuellenAktion; an action not listed
            // below leaves all parcels unchanged.
            List<FlurstueckDO> flurstuecke = GetFlurstuecke(optionen);
            string meldung = "";
            switch (optionen.AuffuellenAktion)
            {
                case EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen.MitEinzelflaechenAuffuellen:
                    // Each per-parcel call resets meldung first, so at most one non-empty text per
                    // parcel is collected.
                    flurstuecke.ForEach(ent =>
                    {
                        MitEinzelflaechenAuffuellen(ent, optionen.Abflussparameter, out meldung);
                        if (!string.IsNullOrEmpty(meldung)) meldungen.Add(meldung);
                    });
                    break;
                case EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen.BefestigteFlaechenVergroessern:
                    flurstuecke.ForEach(ent =>
                    {
                        BefestigteFlaechenVergroessern(ent, optionen.ProzentVergroessern, out meldung);
                        if (!string.IsNullOrEmpty(meldung)) meldungen.Add(meldung);
                    });
                    break;


            }
        }
        /// <summary>
        /// Füllt für das Flurstueck die Restfläche als Einzelfläche mit Abflussparameter<para></para>
        /// Besonderheit: Es wird auch gefüllt, wenn die Systemdaten nicht aktuell.
        /// </summary>
        /// <param name="flurstueck"></param>
        /// <param name="abflussparameter"></param>
        /// <param name="meldung"></param>
        public void MitEinzelflaechenAuffuellen(FlurstueckDO flurstueck, AbflussParameterDO abflussparameter, out string meldung)
        {
            meldung = "";
            string fktname = "MitEinzelflaechenAuffuellen";
            try
            {
                double restflaeche = flurstueck.Restflaeche;
                // A rest below 0.0001 means nothing to fill. Only a clearly negative rest of
                // -0.0002 or less is reported; values between the two thresholds are treated as
                // rounding and pass silently. Example: -0.00015 returns without a message, -0.5
                // returns with one.
                if (restflaeche < 0.0001)
                {
                    if (restflaeche <= -0.0002)
                    {
                        meldung = FormatMeldung(flurstueck, Properties.Resources.DifferenzflaechenAss_RestflaecheNegativ + ":" + flurstueck.Restflaeche.ToString("0.0000"), fktname);

                    }
                    return;

                }
                // The new sub-area takes the whole rest as its size and copies the parcel's
                // Haltung, rain water treatment and rain gauge references; only the parameter set
                // comes from the options.
                FlaecheDO flaecheDB = new FlaecheDO()
                {
                    EvdaniaSystem = flurstueck.EvdaniaSystem,
                    Groesse = flurstueck.Restflaeche,
                    HaltungRef = flurstueck.HaltungRef,
                    RegenwasserbehandlungRef = flurstueck.RegenwasserbehandlungRef,
                    RegenschreiberRef = flurstueck.RegenschreiberRef,
                    ParametersatzRef = abflussparameter,
                    Kommentar = Properties.Resources.DifferenzflaechenAss_Kommentar
                };
                string name = flurstueck.Name + "_add";
                int i = 0;
                // Example trace: for parcel F1 with sub-areas F1_add and F1_add0, the first pass
                // gives F1_add0 (i becomes 1) and the second gives F1_add1, which is free and is
                // used.
                while (flurstueck.Flaechen.Find(ent => ent.Name == name) != null)
                {
                    name = flurstueck.Name + "_add" + i++;//Fläche darf keinen gleichen Namen haben wie eine andere Fläche des Flurstuecks
                }
                flaecheDB.Name = name;
                flaecheDB.FlurstueckRef = flurstueck;
                flaecheDB.CheckReferences();
                _daten.AddNew(flaecheDB);
                flaecheDB.Validate();
                flurstueck.AddFlaeche(flaecheDB);

            }
            catch (Exception e)
            {
                // Errors become this parcel's message, so the loop in Auffuellen goes on with the
                // next parcel.
                meldung = FormatMeldung(flurstueck, e.Message, fktname);

            }


        }
        /// <summary>
        /// Vergroessert die befestigten Fläche im Flurstuecke um Prozent.
        /// Besonderheit: Es wird auch vergrössert, wenn die Systemdaten nicht aktuell.
        /// </summary>
        /// <param name="flurstueck"></param>
        /// <param name="prozentVergroessern"></param>
        /// <param name="meldung"></param>
        public void BefestigteFlaechenVergroessern(FlurstueckDO flurstueck, int prozentVergroessern, out string meldung)
        {
            meldung = "";
            string fktname = "BefestigteFlaechenVergroessern";
            try
            {
                // Same thresholds as in MitEinzelflaechenAuffuellen: nothing is done below 0.0001,
                // and a rest of -0.0002 or less is reported.
                double restflaeche = flurstueck.Restflaeche;
                if (restflaeche< 0.0001)
                {
                    if (restflaeche<= -0.0002)
                    {
                        meldung = FormatMeldung(flurstueck, Properties.Resources.DifferenzflaechenAss_RestflaecheNegativ + ":" + flurstueck.Restflaeche.ToString("0.0000"), fktname);

                    }
                    return;

                }
                double restflaecheInArbeit = restflaeche;//weil die Einzelflächen für das Flurstueck beim Ändern Änderungsereignisse machen

                // Sub-areas without a parameter set yield a null Typ here and are not counted as
                // paved.
                List<FlaecheDO> flaechen = flurstueck.Flaechen.FindAll(ent => ent.ParametersatzRef?.Typ == ETypFlaechenArt.Befestigt);
                if (flaechen.Count == 0)
                {
                    meldung = FormatMeldung(flurstueck, Properties.Resources.DifferenzflaechenAss_KeineBefestigtenFlaechen + " " + Properties.Resources.Restflaeche + ":" + flurstueck.Restflaeche.ToString("0.0000"), fktname);
                    return;

                }

                // A rest between 0.0001 and 0.0002 is too small to spread and is added whole to
                // the first paved sub-area.
                if (restflaecheInArbeit < 0.0002)
                {
                    flaechen[0].Groesse += restflaecheInArbeit;
                }
                else
                {
                    // The full percentage is applied only if it adds less than the rest, which
                    // leaves part of the rest. Example: 40 paved, 10 percent and a rest of 6 add
                    // 4, so about 2 remains. Otherwise a smaller percentage derived from the rest
                    // is used. The int percentage is multiplied with a double here, so no integer
                    // division occurs.
                    if ((flurstueck.BefestigteFlaecheRaw)* prozentVergroessern / 100 < restflaecheInArbeit)
                    {
                        flaechen.ForEach(ent => { ent.Groesse = ent.Groesse * (100 + prozentVergroessern) / 100; });
                        
                    }
                    else
                    {
                        // The share is taken against the raw paved area used in the test above.
                        // Example: rest 2 and 40 paved gives 5 percent on every paved sub-area.
                        double prozentVergroessernRest = restflaecheInArbeit / flurstueck.BefestigteFlaecheRaw * 100;
                        
                        flaechen.ForEach(ent => { ent.Groesse = ent.Groesse * (100 + prozentVergroessernRest) / 100; });
                        
                    }

                    // The rest is read again after the change. A leftover between 0.00001 and
                    // 0.0002 in either direction goes onto the first paved sub-area; larger
                    // leftovers, as in the full-percentage case, remain.
                    restflaecheInArbeit = flurstueck.Restflaeche;
                    if (Math.Abs(restflaecheInArbeit) > 0.00001 && Math.Abs(restflaecheInArbeit) < 0.0002) flaechen[0].Groesse += restflaecheInArbeit;

                }
                flurstueck.BerechneFlaechenwerte();//wichtig für das weitere Vorgehen
            }
            catch (Exception e)
            {
                meldung = FormatMeldung(flurstueck, e.Message, fktname);

            }


        }

        /// <summary>
        /// Reduzieren je nach auszuführender Aktion
        /// </summary>
        /// <param name="optionen"></param>
        /// <param name="meldungen"></param>
        public void Reduzieren(DifferenzflaechenFlurstueckeAssistent_Optionen optionen, List<string> meldungen)
        {
            // Only one reduce action runs per call, chosen by ReduzierenAktion; each parcel adds
            // at most one non-empty message.
            List<FlurstueckDO> flurstuecke = GetFlurstuecke(optionen);
            string meldung = "";

            switch (optionen.ReduzierenAktion)
            {
                case EDifferenzflaechenFlurstueckAssistent_AktionReduzieren.UnbefestigteFlaechenReduzieren:
                    flurstuecke.ForEach(ent =>
                    {
                        UnbefestigteFlaechenReduzieren(ent, out meldung);
                        if(!string.IsNullOrEmpty(meldung)) meldungen.Add(meldung);
                    });
                    break;
                case EDifferenzflaechenFlurstueckAssistent_AktionReduzieren.BefestigteFlaechenReduzieren:
                    flurstuecke.ForEach(ent =>
                    {
                        BefestigteFlaechenAnteiligReduzieren(ent, out meldung);
                        if (!string.IsNullOrEmpty(meldung)) meldungen.Add(meldung);
                    });
                    break;
                case EDifferenzflaechenFlurstueckAssistent_AktionReduzieren.BeideReduzieren:
                    flurstuecke.ForEach(ent =>
                    {
                        UnbefUndBefFlaechenAnteiligReduzieren(ent, out meldung);
                        if (!string.IsNullOrEmpty(meldung)) meldungen.Add(meldung);
                    });
                    break;

            }
        }
        /// <summary>
        /// Meldungstext formatieren
        /// </summary>
        /// <param name="flurstueck"></param>
        /// <param name="meldung"></param>
        /// <param name="fktname"></param>
        /// <returns></returns>
        public string FormatMeldung(FlurstueckDO flurstueck, string meldung, string fktname)
        {
            // The ?. operators turn a null parcel into empty name parts instead of an exception.
            // The result reads display name, name, a colon, the text and the function name in
            // brackets.
            return flurstueck?.GetDisplayName() + " " + flurstueck?.Name + ": " + meldung + " (" + fktname + ")";
        }
        /// <summary>
        /// Unbefestigte Fläche wird um Restfläche gekürzt. Die unbefestigten Einzelflächen werden der Größe nach absteigend<para></para>
        /// verkleinert, bis die Restfläche ausgeglichen ist.
        /// </summary>

        public void UnbefestigteFlaechenReduzieren(FlurstueckDO flurstueck, out string meldung)
        {
            string fktname = "UnbefestigteFlaechenReduzieren";
            meldung = "";
            try
            {
                double restflaeche = flurstueck.Restflaeche;
                // A positive rest is left to the filling actions and returns silently; a rest of
                // zero or below goes on.
                if (restflaeche> 0)
                {

                    return;

                }
                List<FlaecheDO> flaechen = flurstueck.Flaechen.FindAll(ent => ent.ParametersatzRef?.Typ == ETypFlaechenArt.Unbefestigt);
                if (flaechen.Count == 0)
                {
                    meldung = FormatMeldung(flurstueck, Properties.Resources.DifferenzflaechenAss_KeineUnbefestigtenFlaechen, fktname);
                    return;

                }
                // Sorting with this class's Compare puts the largest unpaved sub-area first, so
                // the deficit is taken from the biggest areas.
                flaechen.Sort(this);
                //Restflaeche mit repräsentativer Fläche ausgleichen
                for (int i = 0; i < flaechen.Count && restflaeche <= -0.0001; i++)
                {
                    // An area that can take the whole deficit and still stay above 0.0001 takes
                    // it. Otherwise it is cut to 0.0001 and the rest of the deficit moves on.
                    // Example: rest -5 with areas 3, 2.5 and 1: the 3 goes to 0.0001, leaving
                    // -2.0001; the 2.5 becomes 0.4999 and the loop ends; the 1 is untouched.
                    if (flaechen[i].Groesse + restflaeche> 0.0001)
                    {
                        flaechen[i].Groesse += restflaeche;
                        restflaeche= 0.0;
                    }
                    else
                    {
                        restflaeche+= flaechen[i].Groesse - 0.0001;
                        flaechen[i].Groesse = 0.0001;

                    }
                }
                // Values are recomputed before the rest is read again; a deficit larger than the
                // unpaved areas can give up remains and is reported.
                flurstueck.BerechneFlaechenwerte();
                if (Math.Abs(flurstueck.Restflaeche) > 0.0001)
                {
                    meldung = FormatMeldung(flurstueck, Properties.Resources.DifferenzflaechenAss_RestVorhanden + ":" + flurstueck.Restflaeche.ToString("0.0000"), fktname);

                }
            }
            catch (Exception e)
            {
                meldung = FormatMeldung(flurstueck, e.Message, fktname);

            }


        }
        /// <summary>
        /// Reduzieren der befestigten Fläche im Flurstuecke proportional um die Differenzfläche .
        /// </summary>
        /// <param name="flurstueck"></param>
        /// <param name="meldung"></param>
        public void BefestigteFlaechenAnteiligReduzieren(FlurstueckDO flurstueck, out string meldung)
        {
            string fktname = "BefestigteFlaechenAnteiligReduzieren";
            meldung = "";
            try
            {
                double restflaeche = flurstueck.Restflaeche;
                List<FlaecheDO> flaechen = flurstueck.Flaechen.FindAll(ent => ent.ParametersatzRef?.Typ == ETypFlaechenArt.Befestigt);
                if (flaechen.Count == 0 || Math.Abs(flurstueck.BefestigteFlaecheRaw) < 0.00001)
                {
                    meldung = FormatMeldung(flurstueck, Properties.Resources.DifferenzflaechenAss_KeineBefestigtenFlaechen, fktname);
                    return;

                }


                //Restflaeche mit repräsentativer Fläche ausgleichen

                if (flurstueck.BefestigteFlaecheRaw - 0.0001 * flaechen.Count > Math.Abs(restflaeche))
                {
                    // Reached when the paved area, minus a 0.0001 floor per sub-area, exceeds the
                    // size of the rest. Each paved sub-area changes by the same fraction rest/raw.
                    // Example: raw 40 made of 30 and 10 with rest -4 gives -0.1, so the areas
                    // become 27 and 9.
                    double anteil = (restflaeche) / flurstueck.BefestigteFlaecheRaw;
                    flaechen.ForEach(ent => {

                        ent.Groesse += anteil * ent.Groesse;
                        // The floor keeps each paved sub-area at 0.0001 or more.
                        ent.Groesse = Math.Max(ent.Groesse, 0.0001);
                    }
                    );
                }
                else if (restflaeche < 0)
                {
                    // A negative rest too large for the paved area sets all paved sub-areas to the
                    // floor; a large positive rest passes both branches without change.
                    flaechen.ForEach(ent => { ent.Groesse = 0.0001; });
                    
                }

                // Recomputed before the rest is read again; any leftover beyond 0.0001 is reported
                // for the parcel.
                flurstueck.BerechneFlaechenwerte();
                if (Math.Abs(flurstueck.Restflaeche) > 0.0001)
                {
                    meldung = FormatMeldung(flurstueck, Properties.Resources.DifferenzflaechenAss_RestVorhanden + ":" + flurstueck.Restflaeche.ToString("0.0000"), fktname);

                }
            }
            catch (Exception e)
            {
                meldung = FormatMeldung(flurstueck, e.Message, fktname);

            }


        }
        /// <summary>
        /// Reduzieren der unbefestigten und befestigten Fläche im Flurstuecke proportional um die Differenzfläche .
        /// </summary>
        /// <param name="flurstueck"></param>
        /// <param name="meldung"></param>
        public void UnbefUndBefFlaechenAnteiligReduzieren(FlurstueckDO flurstueck, out string meldung)
        {
            string fktname = "UnbefUndBefFlaechenAnteiligReduzieren";
            meldung = "";
            try
            {
                double restflaeche = flurstueck.Restflaeche;
                // All sub-areas regardless of type, including those without a parameter set.
                List<FlaecheDO> flaechen = flurstueck.Flaechen;
                if (flaechen.Count == 0)
                {
                    meldung = FormatMeldung(flurstueck, Properties.Resources.DifferenzflaechenAss_KeineFlaechen, fktname);
                    return;

                }

                //Restflaeche mit repräsentativer Fläche ausgleichen

                if (flurstueck.Groesse - 0.0001 * flaechen.Count > Math.Abs(restflaeche))
                {
                    // The fraction is taken against the parcel size Groesse, not against the sum
                    // of the sub-areas. Example: Groesse 100 and rest -10 give -0.1, so each
                    // sub-area loses 10 percent, but never drops below 0.0001.
                    double anteil = (restflaeche) / flurstueck.Groesse;
                    flaechen.ForEach(ent => {

                        ent.Groesse += anteil * ent.Groesse;
                        ent.Groesse = Math.Max(ent.Groesse, 0.0001);
                    }
                    );
                }
                else
                {
                    // When the parcel size minus the floors does not exceed the rest in magnitude,
                    // every sub-area is set to 0.0001, whatever the sign of the rest.
                    flaechen.ForEach(ent => { ent.Groesse = 0.0001; });
                   
                }
              
                flurstueck.BerechneFlaechenwerte();
                // Any leftover beyond 0.0001 after recomputation is reported for the parcel.
                if (Math.Abs(flurstueck.Restflaeche) > 0.0001)
                {
                    meldung = FormatMeldung(flurstueck, Properties.Resources.DifferenzflaechenAss_RestVorhanden + ":" + flurstueck.Restflaeche.ToString("0.0000"), fktname);

                }
            }
            catch (Exception e)
            {
                meldung = FormatMeldung(flurstueck, e.Message, fktname);

            }


        }
        /// <summary>
        /// Vergleichsmethode von FlaecheDO nach Grösse. Flaeche mit grösste Groesse kommt zu vorderst
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(FlaecheDO x, FlaecheDO y)
        {
            // Positive when y is larger, so List.Sort puts the largest first. The difference is
            // scaled by 10000 and rounded, so sizes closer than 0.00005 compare equal. Example: x
            // 2.5 and y 3 give 5000, so x is placed after y.
            return (int)Math.Round((y.Groesse - x.Groesse) * 10000);
        }



    }
}
