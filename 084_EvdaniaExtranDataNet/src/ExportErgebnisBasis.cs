using System.Collections.Generic;
using System.Data;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Basis der Ergebnisexporte: liest aus der Ergebnisdatenbank und schreibt die Exportdatei. Die Stammdaten kommen
    /// aus dem Netz, das die Simulation in die Ergebnisdatenbank schreibt, die Maxima aus KanteMax und KnotenMax.
    /// </summary>
    public abstract class ExportErgebnisBasis
    {
        /// <summary>
        /// Die Ergebnisdatenbank, aus der gelesen wird.
        /// </summary>
        protected DirectDatabase m_db;

        /// <summary>
        /// Name der Exportdatei.
        /// </summary>
        protected string m_strDateiname;

        private ExtranSystem netz;

        protected ExportErgebnisBasis(DirectDatabase datenbank, string dateiname)
        {
            m_db = datenbank;
            m_strDateiname = dateiname;
        }

        /// <summary>
        /// Nur Elemente in Betrieb (Planungsstatus weder stillgelegt noch entfernt) in den Stammdaten.
        /// </summary>
        protected bool NurAktiveElemente { get; set; }

        /// <summary>
        /// Führt den Export aus.
        /// </summary>
        public abstract void Exportieren();

        protected List<EvdaniaProgInfo> GetProgInfos()
        {
            return m_db.GetProgInfos();
        }

        /// <summary>
        /// Der Programmeintrag <paramref name="programm"/> der Ergebnisdatenbank (null, wenn er fehlt); in
        /// <paramref name="parameter"/> die erste Zeile seines Parametersatzes (Tabelle &lt;Programm&gt;PARAMETERSATZ,
        /// null, wenn sie leer ist).
        /// </summary>
        protected EvdaniaProgInfo GetProgInfo(string programm, out DataRow parameter)
        {
            DataTable tabelle = m_db.GetTable(programm.ToUpper() + "PARAMETERSATZ");
            parameter = tabelle.Rows.Count > 0 ? tabelle.Rows[0] : null;
            return GetProgInfos().FirstOrDefault(p => p.Programm.ToUpper() == programm.ToUpper());
        }

        /// <summary>
        /// Das Netz der Ergebnisdatenbank (einmal gelesen, Verweise aufgelöst).
        /// </summary>
        private ExtranSystem Netz
        {
            get
            {
                if (netz == null)
                {
                    netz = new ExtranSystem();
                    netz.FillFromReportDatabase<SchachtDO>(m_db);
                    netz.FillFromReportDatabase<AuslassDO>(m_db);
                    netz.FillFromReportDatabase<SpeicherschachtDO>(m_db);
                    netz.FillFromReportDatabase<RohrDO>(m_db);
                    netz.FillFromReportDatabase<PumpeDO>(m_db);
                    netz.FillFromReportDatabase<WehrDO>(m_db);
                    netz.FillFromReportDatabase<SchieberDO>(m_db);
                    netz.FillFromReportDatabase<GrundSeitenauslassDO>(m_db);
                    netz.CheckAllReferences();
                    netz.DisconnectReportDatabase();
                }
                return netz;
            }
        }

        private IEnumerable<KanteDO> Kanten =>
            Netz.GetList<KanteDO>().Where(k => !NurAktiveElemente || (k.Planungsstatus != EPlanungsstatus.AusserBetrieb && k.Planungsstatus != EPlanungsstatus.Verfuellt))
                .OrderBy(k => k.Id);

        private Dictionary<string, KanteMax> KantenMax =>
            DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteMax>(m_db).GroupBy(k => k.Kante).ToDictionary(g => g.Key, g => g.First());

        private static int Typ(KanteDO kante)
        {
            if (kante is PumpeDO) return (int)HydrObjectTyp.pumpe;
            if (kante is WehrDO) return (int)HydrObjectTyp.wehr;
            if (kante is SchieberDO) return (int)HydrObjectTyp.schieber;
            if (kante is GrundSeitenauslassDO) return (int)HydrObjectTyp.gsauslass;
            return (int)HydrObjectTyp.Haltung;
        }

        /// <summary>
        /// Stammdaten der Elemente (Kanten), nach ihrer Id geordnet; Trockenwetterabfluss aus den Maxima.
        /// </summary>
        protected List<StammdatenElement> GetStammdatenElement()
        {
            var maxima = KantenMax;
            var liste = new List<StammdatenElement>();
            foreach (KanteDO kante in Kanten)
            {
                var element = new StammdatenElement
                {
                    bezeichnung = kante.Name,
                    schachtOben = kante.SchachtOben,
                    schachtUnten = kante.SchachtUnten,
                    gelaendeOben = kante.SchachtObenRef?.Gelaendehoehe ?? 0.0,
                    gelaendeUnten = kante.SchachtUntenRef?.Gelaendehoehe ?? 0.0,
                    Typ = Typ(kante)
                };
                if (kante is KanteSohleDO sohle)
                {
                    element.sohleOben = sohle.SohlhoeheObenOr0;
                    element.sohleUnten = sohle.SohlhoeheUntenOr0;
                }
                if (kante is RohrDO rohr)
                {
                    element.profilhoehe = rohr.Geometrie1 * 1000;
                    element.haltungslaenge = rohr.Laenge;
                    element.rauigkeitsbeiwert = rohr.Rauigkeitsbeiwert;
                    element.qVoll = rohr.DurchflussVollfuellung ?? 0.0;
                    element.vVoll = rohr.GeschwindigkeitVollfuellung ?? 0.0;
                }
                if (maxima.TryGetValue(kante.Name, out KanteMax max))
                {
                    element.qTrocken = max.DurchflussTrocken;
                }
                liste.Add(element);
            }
            return liste;
        }

        /// <summary>
        /// Trockenwetterdaten der Elemente in der Reihenfolge der Stammdaten (die Ergebnisdatenbank hält den Abfluss).
        /// </summary>
        protected List<TrockenDatenKante> GetTrockendatenkante()
        {
            return GetStammdatenElement().Select(e => new TrockenDatenKante { bezeichnung = e.bezeichnung, durchfluss = e.qTrocken }).ToList();
        }

        /// <summary>
        /// Stammdaten der Knoten, nach ihrer Id geordnet.
        /// </summary>
        protected List<StammdatenKnoten> GetStammKnoten()
        {
            var liste = new List<StammdatenKnoten>();
            foreach (KnotenDO knoten in Netz.GetList<KnotenDO>().OrderBy(k => k.Id))
            {
                int typ = (int)HydrObjectTyp.schacht;
                if (knoten is AuslassDO)
                {
                    typ = (int)HydrObjectTyp.frauslass;
                }
                else if (knoten is SpeicherbauwerkDO)
                {
                    typ = (int)HydrObjectTyp.Speicherbauwerk;
                }
                liste.Add(new StammdatenKnoten
                {
                    bezeichnung = knoten.Name,
                    id = knoten.Id,
                    sohlhoehe = knoten.Sohlhoehe,
                    scheitelhoehe = knoten.Scheitelhoehe,
                    gelaendehoehe = knoten.Gelaendehoehe,
                    Typ = typ
                });
            }
            return liste;
        }

        /// <summary>
        /// Bilanz (ExtranBilanz), Maxima der Kanten und Knoten mit ihren Zeitpunkten aus der Ergebnisdatenbank; <paramref name="kanten"/> (null: alle) beschränkt die
        /// Kanten auf diese Namen. Kanten, deren Objekt im Netz steht, tragen es (Vollfüllwerte der Haltungen).
        /// </summary>
        protected Bilanzdaten GetBilanzDaten(ICollection<string> kanten)
        {
            var daten = new Bilanzdaten
            {
                listeKanten = new Dictionary<int, MaxDatenKante>(),
                listeKnoten = new Dictionary<int, MaxDatenKnoten>()
            };
            ExtranBilanz bilanz = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, ExtranBilanz>(m_db).FirstOrDefault();
            if (bilanz != null)
            {
                daten.anfangsvolumen = bilanz.Anfangsvolumen;
                daten.trockenwetterzufluss = bilanz.Trockenwetterzufluss;
                daten.oberflaechenzufluss = bilanz.Oberflaechenzufluss;
                daten.externerzufluss = bilanz.ExternerZufluss;
                daten.gesamtabfluss = bilanz.Gesamtabfluss;
                daten.restvolumen = bilanz.Restvolumen;
                daten.ueberstauvolumen = bilanz.Ueberstauvolumen;
                daten.volumenfehler = bilanz.Volumenfehler;
                daten.zeitschritt = bilanz.Zeitschrittlaenge;
            }
            foreach (KanteMax max in DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteMax>(m_db).OrderBy(k => k.Id))
            {
                if (kanten != null && !kanten.Contains(max.Kante))
                {
                    continue;
                }
                daten.listeKanten[max.Id] = new MaxDatenKante
                {
                    id = max.Id,
                    bezeichnung = max.Kante,
                    durchfluss = max.Durchfluss,
                    durchflussTrocken = max.DurchflussTrocken,
                    geschwindigkeit = max.Geschwindigkeit,
                    wasserstand = max.Wasserstand,
                    wasserstandOben = max.WasserstandOben,
                    wasserstandUnten = max.WasserstandUnten,
                    ganglinienvolumen = max.GanglinieVolumen,
                    gangliniendauer = max.GanglinieDauer,
                    zeitpunktDurchfluss = max.ZeitpunktDurchfluss,
                    zeitpunktGeschwindigkeit = max.ZeitpunktGeschwindigkeit,
                    zeitpunktWasserstandOben = max.ZeitpunktWasserstandOben,
                    zeitpunktWasserstandUnten = max.ZeitpunktWasserstandUnten,
                    istSonderbauwerk = max.IstSonderbauwerk,
                    kante = Netz.GetByName<KanteDO>(max.Kante)
                };
            }
            foreach (KnotenMax max in DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KnotenMax>(m_db).OrderBy(k => k.Id))
            {
                daten.listeKnoten[max.Id] = new MaxDatenKnoten
                {
                    id = max.Id,
                    bezeichnung = max.Knoten,
                    wasserstand = max.Wasserstand,
                    zeitpunktWasserstand = max.ZeitpunktWasserstand,
                    maxvolumen = max.MaxVolumen,
                    ueberstauvolumen = max.Ueberstauvolumen,
                    ueberstauvolumenAmEnde = max.UeberstauvolumenAmEnde,
                    einstaudauer = max.Einstaudauer,
                    ueberstaudauer = max.Ueberstaudauer,
                    durchfluss = max.Durchfluss,
                    sohlhoehe = max.Sohlhoehe,
                    summeZufluss = max.SummeZufluss,
                    summeAbfluss = max.SummeAbfluss,
                    // abgegebenes Volumen eines Auslasses
                    abflussvolumen = max.SummeAbfluss,
                    volumenfehler = max.Volumenfehler
                };
            }
            return daten;
        }
    }
}
