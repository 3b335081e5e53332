using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Xml;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core.Coloring;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Wasserstände am oberen und unteren Ende einer Kante zu einem Zeitpunkt (null: unbekannt).
    /// </summary>
    public class AnimationLaengsschnitt
    {
        public double? oben;
        public double? unten;
    }

    /// <summary>
    /// Die Einstellungen einer Animation, wie der Animationsdialog sie übergibt.
    /// </summary>
    public class AnimationEinstellungen
    {
        /// <summary>Die Einfärbedefinition der Knoten (Netzansicht/Knoten/Einfaerben mit Kind Animation), null: keine.</summary>
        public XmlNode KnotenDefinition { get; set; }
        public XmlNode KantenDefinition { get; set; }
        /// <summary>Die Farbstufen (Farbe, Von, Bis, Anzahl gefunden).</summary>
        public DataTable TableKnoten { get; set; }
        public DataTable TableKanten { get; set; }
        public bool AnimateGanglinien { get; set; }
        public bool AnimateLaengsschnitt { get; set; }
        /// <summary>Die halbe Breite des Ausschnitts der Ganglinien um den aktuellen Zeitpunkt.</summary>
        public TimeSpan GanglinieDauer { get; set; }
        /// <summary>Die Anzeigenamen der anzuzeigenden Balkendiagramme (Viewdefinition/Animation/Balken).</summary>
        public List<string> Balken { get; set; }
    }

    /// <summary>
    /// Der Zustand einer Animation zum aktuellen Zeitschritt: schreitet die Berichtszeitschritte der Ergebnisdatenbank
    /// vom Simulationsbeginn bis zum Simulationsende ab und zeigt je Schritt die Einfärbung der Knoten und Kanten, die
    /// Balkendiagramme, die Zeitlinie der Ganglinien und die Wasserstände der Längsschnitte.
    /// Die Abfragen (Text des Kindes Animation bzw. SQL des Balkens) erhalten den Zeitausschnitt des Schritts als
    /// Parameter @ZeitVon und @ZeitBis (in dieser Reihenfolge); die Einfärbeabfrage dazu wie die Einfärbung @1 und @2,
    /// die Grenzen der Farbstufe, und liefert die Namen der Elemente in der ersten Spalte.
    /// </summary>
    public class Animation
    {
        private readonly Dictionary<string, AnimationLaengsschnitt> wasserstaende = new Dictionary<string, AnimationLaengsschnitt>();

        /// <summary>Ein Eintrag der Auswahllisten: Anzeigename und Einfärbedefinition (null: keine).</summary>
        public class EinfaerbenItem
        {
            private readonly string displayName;

            public EinfaerbenItem(string displayName, XmlNode xml)
            {
                this.displayName = displayName;
                XML = xml;
            }

            public XmlNode XML { get; private set; }

            public override string ToString()
            {
                return displayName;
            }
        }

        /// <summary>Ein gewähltes Balkendiagramm hat keine Elemente mit Werten.</summary>
        public class AnimationBalkenNoDataException : Exception
        {
            public AnimationBalkenNoDataException(string balken) : base(balken)
            {
            }
        }

        private readonly DatenbankManager datenbank;
        private readonly AnimationEinstellungen einstellungen;
        private readonly DateTime beginn;
        private readonly TimeSpan schritt;
        private int aktuellerStep;
        private DbCommand commandKnoten;
        private DbCommand commandKanten;
        private DbCommand commandLaengsschnitt;
        private readonly List<UcShowBalken> balken = new List<UcShowBalken>();

        public Animation(DatenbankManager datenbank, AnimationEinstellungen einstellungen)
        {
            this.datenbank = datenbank;
            this.einstellungen = einstellungen;
            beginn = datenbank.Simulationsbeginn;
            schritt = datenbank.Berichtszeitschritt;
            if (schritt > TimeSpan.Zero && datenbank.Simulationsende > beginn)
                MaxAnzahlSteps = (int)((datenbank.Simulationsende - beginn).Ticks / schritt.Ticks);

            if (einstellungen.KnotenDefinition != null)
                commandKnoten = NewCommand(einstellungen.KnotenDefinition.SelectSingleNode("Animation").InnerText);
            if (einstellungen.KantenDefinition != null)
                commandKanten = NewCommand(einstellungen.KantenDefinition.SelectSingleNode("Animation").InnerText);
            XmlNode nodeLaengsschnitt = GetLaengsschnittAnimationXmlNode(datenbank);
            if (einstellungen.AnimateLaengsschnitt && nodeLaengsschnitt != null)
                commandLaengsschnitt = NewCommand(nodeLaengsschnitt.InnerText);

            if (einstellungen.Balken != null)
            {
                foreach (string name in einstellungen.Balken)
                {
                    XmlNode xmlBalken = GetBalkenNodes(datenbank).First(n => n.Attributes["DisplayName"].Value == name);
                    var uc = new UcShowBalken(name, xmlBalken, NewCommand(xmlBalken.SelectSingleNode("SQL").InnerText), datenbank);
                    balken.Add(uc);
                    if (!uc.HasElems)
                    {
                        CloseBalken();
                        throw new AnimationBalkenNoDataException(name);
                    }

                    uc.PlaceUserControl();
                }
            }

            Anzeigen();
        }

        /// <summary>Die Anzahl der Schritte vom Simulationsbeginn bis zum Simulationsende.</summary>
        public int MaxAnzahlSteps { get; private set; }

        public DateTime AktuellerZeitpunkt
        {
            get { return beginn + TimeSpan.FromTicks(schritt.Ticks * aktuellerStep); }
        }

        /// <summary>Die Anzeigenamen der Balkendiagramme der Viewdefinition.</summary>
        public static List<string> GetBalkenliste(DatenbankManager datenbank)
        {
            return GetBalkenNodes(datenbank).Select(n => n.Attributes["DisplayName"].Value).ToList();
        }

        /// <summary>Die Abfrage der Wasserstände an den Kantenenden (Kante, oben, unten), null: keine.</summary>
        public static XmlNode GetLaengsschnittAnimationXmlNode(DatenbankManager datenbank)
        {
            return datenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Laengsschnitt/Animation");
        }

        private static IEnumerable<XmlNode> GetBalkenNodes(DatenbankManager datenbank)
        {
            return datenbank.CurrentMode.Config.SelectNodes("/Viewdefinition/Animation/Balken").Cast<XmlNode>();
        }

        /// <summary>Der nächste Zeitschritt; false, wenn der letzte erreicht ist.</summary>
        public bool Step()
        {
            if (aktuellerStep >= MaxAnzahlSteps)
                return false;
            aktuellerStep++;
            Anzeigen();
            return true;
        }

        public void Reset()
        {
            SetzeStep(0);
        }

        public void SetzeStep(int step)
        {
            aktuellerStep = Math.Max(0, Math.Min(step, MaxAnzahlSteps));
            Anzeigen();
        }

        /// <summary>Beendet die Animation: die Ganglinien zeigen wieder ihren ganzen Bereich, die Balken schließen.</summary>
        public void Close()
        {
            foreach (UcShowGraph graph in datenbank.fensterListe.OfType<UcShowGraph>().ToList())
                graph.AnimationBeendet();
            CloseBalken();
        }

        /// <summary>Setzt die Wasserstände einer Kante für den aktuellen Zeitschritt.</summary>
        public void SetWasserstand(string kante, double? oben, double? unten)
        {
            wasserstaende[kante] = new AnimationLaengsschnitt { oben = oben, unten = unten };
        }

        /// <summary>
        /// Die Wasserstände der Kanten eines Längsschnitts in seiner Reihenfolge; gegen die Fließrichtung
        /// durchlaufene Kanten mit vertauschten Enden.
        /// </summary>
        public List<AnimationLaengsschnitt> GetLaengsschnittData(List<string> kanten, List<bool> inFliessrichtung)
        {
            List<AnimationLaengsschnitt> werte = new List<AnimationLaengsschnitt>();
            for (int i = 0; i < kanten.Count; i++)
            {
                AnimationLaengsschnitt wert;
                if (!wasserstaende.TryGetValue(kanten[i], out wert))
                {
                    wert = new AnimationLaengsschnitt();
                }

                bool richtung = i >= inFliessrichtung.Count || inFliessrichtung[i];
                werte.Add(richtung ? wert : new AnimationLaengsschnitt { oben = wert.unten, unten = wert.oben });
            }

            return werte;
        }

        /// <summary>Ein Befehl mit den Parametern des Zeitausschnitts, dazu @1 und @2, wenn der Text sie nennt.</summary>
        private DbCommand NewCommand(string sql)
        {
            DbCommand cmd = datenbank.DB.NewCommand(sql);
            foreach (string name in new[] { "@ZeitVon", "@ZeitBis" })
            {
                DbParameter param = cmd.CreateParameter();
                param.ParameterName = name;
                param.DbType = DbType.DateTime;
                cmd.Parameters.Add(param);
            }

            foreach (string name in new[] { "@1", "@2" }.Where(sql.Contains))
            {
                DbParameter param = cmd.CreateParameter();
                param.ParameterName = name;
                param.DbType = DbType.Double;
                cmd.Parameters.Add(param);
            }

            return cmd;
        }

        /// <summary>Zeigt den aktuellen Zeitschritt: Einfärbung, Balken, Ganglinien, Längsschnitte.</summary>
        private void Anzeigen()
        {
            TimeSpan delta = TimeSpan.FromTicks(schritt.Ticks / 2);
            DateTime zeit = AktuellerZeitpunkt;

            if (commandKnoten != null || commandKanten != null)
            {
                Dictionary<string, EvdaniaColor> knoten = Einfaerbung(commandKnoten, einstellungen.TableKnoten, zeit, delta);
                Dictionary<string, EvdaniaColor> kanten = Einfaerbung(commandKanten, einstellungen.TableKanten, zeit, delta);
                NetzEinfaerben.EinfaerbenAusfuehren(knoten, kanten, null, null, true);
            }

            foreach (UcShowBalken uc in balken)
                uc.Animation(zeit, delta);

            if (einstellungen.AnimateGanglinien)
            {
                foreach (UcShowGraph graph in datenbank.fensterListe.OfType<UcShowGraph>().ToList())
                    graph.Animation(zeit - einstellungen.GanglinieDauer, zeit + einstellungen.GanglinieDauer, zeit);
            }

            if (commandLaengsschnitt != null)
            {
                SetzeZeitausschnitt(commandLaengsschnitt, zeit, delta);
                using (DbDataReader reader = datenbank.DB.ReadSelect(commandLaengsschnitt))
                {
                    while (reader.Read())
                    {
                        SetWasserstand(reader.GetValue(0).ToString(),
                            reader.IsDBNull(1) ? null : reader.GetDouble(1),
                            reader.IsDBNull(2) ? null : reader.GetDouble(2));
                    }
                }

                foreach (UcShowLaengsschnitt ls in datenbank.alleControls.OfType<UcShowLaengsschnitt>().Where(c => !c.IsDisposed))
                {
                    LaengsschnittLauncher launcher = ls.GetLauncher() as LaengsschnittLauncher;
                    if (launcher != null)
                    {
                        launcher.SetzeAktuellerWasserstand(this);
                        ls.ShowLaengsschnitt(false);
                    }
                }
            }
        }

        private static void SetzeZeitausschnitt(DbCommand cmd, DateTime zeit, TimeSpan delta)
        {
            cmd.Parameters[0].Value = zeit - delta;
            cmd.Parameters[1].Value = zeit + delta;
        }

        /// <summary>
        /// Die Farben der Elemente zum Zeitpunkt: je Farbstufe die Abfrage mit ihren Grenzen; ein Element behält die
        /// Farbe der ersten Stufe, die es liefert (wie in der Einfärbung). Die Anzahl je Stufe steht in Spalte 3.
        /// </summary>
        private Dictionary<string, EvdaniaColor> Einfaerbung(DbCommand cmd, DataTable table, DateTime zeit, TimeSpan delta)
        {
            var farben = new Dictionary<string, EvdaniaColor>();
            if (cmd == null || table == null)
                return farben;

            SetzeZeitausschnitt(cmd, zeit, delta);
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row[0] == DBNull.Value)
                    continue;
                for (int i = 2; i < cmd.Parameters.Count; i++)
                    cmd.Parameters[i].Value = row[cmd.Parameters[i].ParameterName == "@1" ? 1 : 2];

                int total = 0;
                using (DbDataReader reader = datenbank.DB.ReadSelect(cmd))
                {
                    while (reader.Read())
                    {
                        string name = reader.GetValue(0).ToString();
                        if (!farben.ContainsKey(name))
                        {
                            farben.Add(name, new EvdaniaColor((Color)row[0]));
                            total++;
                        }
                    }
                }

                row[3] = total;
            }

            return farben;
        }

        private void CloseBalken()
        {
            foreach (UcShowBalken uc in balken)
                uc.Close();
            balken.Clear();
        }
    }
}
