/*
 * Merges two pipes that meet at a shared manhole into one pipe, and splits one pipe into two at a
 * new manhole. In the merge, the user picks two pipes through the selection. After several checks,
 * the lower pipe takes over the upper pipe's far node, references and geometry. The middle manhole
 * and the upper pipe are then deleted. In the split, the FrmHaltungTeilen dialog supplies the
 * position and names. A copy of the old pipe becomes the lower half, and areas, inflows and
 * parcels are redistributed between the two halves. Both paths collect every touched object in
 * ListUpdateEntities, update the longitudinal-profile paths, pass the list to the optional net
 * update and raise an event. ListUpdateEntities and _flaechenCount are instance state that
 * persists across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Interface;
using NetTopologySuite.Geometries;
using Evdania.Gis.Base;

namespace Evdania.Gips
{
    internal class CmdMergeSplitHaltung : IListUpdateEntities 
    {
        private ExtranSystem _extranSystem;
        private ISelection _selektion;
        private INetzUpdate _netzUpdate;
        /// <summary>
        /// Created lazily by whichever method runs first and never cleared, so repeated commands on
        /// the same instance keep adding to one list, and each UpdateEntities call receives
        /// everything collected so far.
        /// </summary>
        public List<EvdaniaObjektDO> ListUpdateEntities { get; private set; }
        /// <summary>
        /// Shared suffix counter for both name generators; it only increments, so suffixes keep
        /// rising across calls on the same instance, even when a proposed name is rejected.
        /// </summary>
        private int _flaechenCount = 1;

        /// <summary>
        /// netzUpdate may be null; then every UpdateEntities call is skipped, and a merge exposes
        /// its result through HaltungNeu instead of opening the pipe dialog.
        /// </summary>
        public CmdMergeSplitHaltung(ExtranSystem extranSystem,ISelection selektion, INetzUpdate netzUpdate = null)
        {
            _extranSystem = extranSystem;
            _selektion = selektion;
            _netzUpdate = netzUpdate;
        }

        public event EventHandler<MergePipesArgs> PipesMerged;
        public event EventHandler<SplitPipeArgs> PipeSplitted;
        /// <summary>
        /// Haltung wenn merge abgeschlossen
        /// </summary>
        public RohrDO HaltungNeu { get; private set; } = null;

        public void HaltungenZusammenfassen()
        {
            // The user picks the upper pipe first; null means the pick was cancelled, and the
            // method returns before anything is changed.
            RohrDO obereHaltung = _selektion.GetHaltungByUser(Properties.Resources.CmdMergeSplitHaltung_ObereHaltungAuswaehlen, true);
            RohrDO untereHaltung = null;
            if (obereHaltung == null)
            {
                return;
            }
            untereHaltung = _selektion.GetHaltungByUser(Properties.Resources.CmdMergeSplitHaltung_UntereHaltungAuswaehlen, true);
            if (untereHaltung == null)
            {
                return;
            }
            // Pipes that share the same upper node or the same lower node run towards or away from
            // each other rather than in sequence. For example, two pipes that both end in manhole
            // S have equal SchachtUntenRef and are rejected.
            if (untereHaltung.SchachtObenRef == obereHaltung.SchachtObenRef || untereHaltung.SchachtUntenRef == obereHaltung.SchachtUntenRef)
            {
               System.Windows.Forms.MessageBox.Show(Properties.Resources.CmdMergeSplitHaltung_HaltungenMuessenGleicheFliessrichtungHaben);
                return;
            }
            // The shared node must be a manhole; a shared node of another type, or no shared node
            // at all, yields null.
            SchachtDO schacht = HaltungZusammenfassenGetMiddleSchacht(obereHaltung, untereHaltung);
            if (schacht == null)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.CmdMergeSplitHaltung_MittlererSchachtNichtOk);
                return;
            }
            // More than two edges at the middle manhole mean that something besides the two
            // selected pipes is connected, so removing the manhole is refused.
            if (schacht.ListRefs.OfType<KanteDO>().Count() > 2)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.CmdMergeSplitHaltung_MittlererSchachtHatWeitereElemente);
                return;
            }
            if (schacht.ListRefs.OfType<AussengebietDO>().Any())
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.CmdMergeSplitHaltung_MittlererSchachtHatAussengebiet);
                return;
            }
            // Inflows on either pipe only trigger a warning; OK continues the merge and Cancel
            // aborts it with nothing changed.
            if (untereHaltung.ListRefs.Any(lr => lr is EinzeleinleiterDO)
                || obereHaltung.ListRefs.Any(lr => lr is EinzeleinleiterDO))
            {
                if (DialogResult.OK != MessageBox.Show(Properties.Resources.CmdMergeSplitHaltung_HaltungenHabenEel, Properties.Resources.Warnung,MessageBoxButtons.OKCancel))
                {
                    return;
                }
            }
            // Picks the far end of each pipe, the end that is not the middle manhole. For example,
            // with upper A→S and lower S→B, neuerSchachtOben is A and neuerSchachtUnten is B.
            KnotenDO neuerSchachtOben = obereHaltung.SchachtObenRef == schacht ? obereHaltung.SchachtUntenRef : obereHaltung.SchachtObenRef;
            KnotenDO neuerSchachtUnten = untereHaltung.SchachtObenRef == schacht ? untereHaltung.SchachtUntenRef : untereHaltung.SchachtObenRef;

            // These snapshots of the upper pipe's related objects are taken before any
            // reassignment. The polygonal list excludes parcel parts, and the non-polygonal list
            // also counts areas whose IstPolygonalflaeche is null.
            List<FlurstueckDO> obereHaltungFlurstuecke = obereHaltung.ListRefs.OfType<FlurstueckDO>().ToList();
            List<EinzeleinleiterDO> einzeleinleiterDos = obereHaltung.ListRefs.OfType<EinzeleinleiterDO>().ToList();
            List<FlaecheDO> obereHaltungPolygonalFlaechenList = obereHaltung.ListRefs.OfType<FlaecheDO>().Where(f => !f.IstTeilVonFlurstueck && f.IstPolygonalflaeche.HasValue && f.IstPolygonalflaeche.Value).ToList();
            List<FlaecheDO> obereHaltungNichtPolygonalFlaechenList = obereHaltung.ListRefs.OfType<FlaecheDO>().Where(f => !f.IstTeilVonFlurstueck && (!f.IstPolygonalflaeche.HasValue || (f.IstPolygonalflaeche.HasValue && !f.IstPolygonalflaeche.Value))).ToList();

            // The lower pipe's geometry is copied before its node references are rewritten;
            // despite the name, the coordinates are not reversed and are used as the second half
            // of the merged line.
            LineString reverse = (LineString)untereHaltung.Geometry.Copy();
            // The lower pipe keeps its own far end and replaces its middle-manhole end. Traced for
            // A→S and S→B: SchachtObenRef is S and SchachtUntenRef is B, which equals
            // neuerSchachtUnten, so SchachtObenRef becomes A and the pipe runs A→B. The invert
            // height is then taken from the new node.
            if (untereHaltung.SchachtObenRef == schacht)
            {
                if (untereHaltung.SchachtUntenRef == neuerSchachtUnten)
                {
                    untereHaltung.SchachtObenRef = neuerSchachtOben;
                }
                else if (untereHaltung.SchachtUntenRef == neuerSchachtOben)
                {
                    untereHaltung.SchachtObenRef = neuerSchachtUnten;
                }
                untereHaltung.SohlhoeheOben = untereHaltung.SchachtObenRef.Sohlhoehe;
            }
            else if (untereHaltung.SchachtUntenRef == schacht)
            {
                if (untereHaltung.SchachtObenRef == neuerSchachtUnten)
                {
                    untereHaltung.SchachtUntenRef = neuerSchachtOben;
                }
                else if (untereHaltung.SchachtObenRef == neuerSchachtOben)
                {
                    untereHaltung.SchachtUntenRef = neuerSchachtUnten;
                }
                untereHaltung.SohlhoeheUnten = untereHaltung.SchachtUntenRef.Sohlhoehe;
            }
            if (ListUpdateEntities == null)
            {
                ListUpdateEntities = new List<EvdaniaObjektDO>();
            }
            // Catchment areas of the upper pipe move to the surviving lower pipe before the upper
            // pipe is deleted.
            obereHaltung.ListRefs.Where(ent => ent is GipsEinzugsflaecheDO).Cast<GipsEinzugsflaecheDO>().ToList().ForEach(ent => ent.HaltungRef = untereHaltung);
            // Coordinates are concatenated only when at least one pipe has intermediate vertices;
            // if both are two-point lines, the lower pipe's geometry is left as it is.
            if (obereHaltung.Geometry.NumPoints > 2 || reverse.NumPoints > 2)
            {
                LineString mergedGeometry = GetMergedGeometry(obereHaltung.Geometry, reverse);
                if (mergedGeometry != null)
                {
                    untereHaltung.Geometry = mergedGeometry;
                }
            }
            foreach (FlurstueckDO flurstueckDo in obereHaltungFlurstuecke)
            {
                flurstueckDo.HaltungRef = untereHaltung;
            }
            foreach (EinzeleinleiterDO einzeleinleiterDo in einzeleinleiterDos)
            {
                einzeleinleiterDo.RohrRef = untereHaltung;
            }
            foreach (FlaecheDO flaecheDo in obereHaltungPolygonalFlaechenList)
            {
                flaecheDo.HaltungRef = untereHaltung;
            }
            // The surviving pipe is renamed after its new upper node unless it already carries
            // that name. If another edge already uses that name, the name gets a numeric suffix.
            if (untereHaltung.Name != untereHaltung.SchachtObenRef.Name)
            {
                untereHaltung.Name = HaltungZusammenfassenCreateNPHaltungsname(untereHaltung.SchachtObenRef.Name);
            }
            // The middle manhole and the upper pipe are deleted, yet both are still added to
            // ListUpdateEntities below, so the update list reports the removals as well.
            _extranSystem.Delete(schacht);
            _extranSystem.Delete(obereHaltung);
            // The length comes from BerechneteLaenge; .Value throws if that computed length is
            // null.
            untereHaltung.Laenge = untereHaltung.BerechneteLaenge.Value;
            // Runs after the upper pipe is deleted and works from the snapshot taken earlier, so
            // the upper pipe's non-polygonal areas are merged with the lower pipe's own.
            HaltungZusammenfassenMergeNPFlaechen(untereHaltung, obereHaltungNichtPolygonalFlaechenList);
            ListUpdateEntities.Add(obereHaltung);
            ListUpdateEntities.Add(schacht);
            ListUpdateEntities.Add(untereHaltung);
            untereHaltung.Validate();
            // The args are built after the rename, so Haltung2 and HaltungNeu both carry the
            // surviving pipe's new name, while Haltung1 keeps the deleted upper pipe's name.
            MergePipesArgs e = new MergePipesArgs
            {
                Haltung1 = obereHaltung.Name,
                Haltung2 = untereHaltung.Name,
                SchachtRemoved = schacht.Name,
                HaltungNeu = untereHaltung.Name
            };
            GipsLaengsschnittPfadUpdater.HaltungenZusammenfassen(_extranSystem, e);
            _netzUpdate?.UpdateEntities(ListUpdateEntities, true);
            // Without a net update, the merged pipe is only stored in HaltungNeu; with one, its
            // dialog is opened. PipesMerged is raised in both cases.
            if (_netzUpdate == null)
            {
                HaltungNeu = untereHaltung;
            }
            else
            {
                untereHaltung.ShowDialog();
            }
            PipesMerged?.Invoke(this, e);
        }

        /// <summary>
        /// Takes all of the upper pipe's coordinates, then the lower pipe's coordinates from index
        /// 1 on. This assumes the lower line starts where the upper one ends, which the code does
        /// not check. For example, 3 points plus 2 points give 3 + 2 − 1 = 4 points.
        /// </summary>
        private LineString GetMergedGeometry(LineString obereHaltungGeometry, LineString untereHaltungGeometry)
        {
            Coordinate[] newLStrCoordinates = new Coordinate[obereHaltungGeometry.NumPoints + untereHaltungGeometry.NumPoints - 1];
            int i = 0;
            for (; i < obereHaltungGeometry.NumPoints; i++)
            {
                newLStrCoordinates[i] = obereHaltungGeometry.GetCoordinateN(i);
            }
            for (int j = 1; j < untereHaltungGeometry.NumPoints; j++)
            {
                newLStrCoordinates[i++] = untereHaltungGeometry.GetCoordinateN(j);
            }
            LineString mergedLineString = new LineString(newLStrCoordinates);
            return mergedLineString;
        }

        /// <summary>
        /// Finds the common node by intersecting the two endpoint sets. If the pipes share both
        /// ends, the set holds two nodes and First picks one of them; if the node found is not a
        /// SchachtDO, the result is null.
        /// </summary>
        private SchachtDO HaltungZusammenfassenGetMiddleSchacht(RohrDO rohrOben, RohrDO rohrUnten)
        {
            HashSet<KnotenDO> knotenOben = new HashSet<KnotenDO>();
            knotenOben.Add(rohrOben.SchachtObenRef);
            knotenOben.Add(rohrOben.SchachtUntenRef);
            HashSet<KnotenDO> knotenUnten = new HashSet<KnotenDO>();
            knotenUnten.Add(rohrUnten.SchachtObenRef);
            knotenUnten.Add(rohrUnten.SchachtUntenRef);
            knotenOben.IntersectWith(knotenUnten);
            if (knotenOben.Count == 0 || !(knotenOben.First() is SchachtDO))
            {
                return null;
            }
            return (SchachtDO)knotenOben.First();
        }

        /// <summary>
        /// Erzeugt einen Namen für die neue nicht-Polygonale Fläche
        /// </summary>
        /// <param name="nameNeueHaltung">Haltungsname</param>
        /// <returns></returns>
        private string HaltungZusammenfassenCreateNPFlaechenName(string nameNeueHaltung)
        {
            string proposedName = "";
            do
            {
                proposedName = $"{nameNeueHaltung}_{_flaechenCount++}";
            }
            while (_extranSystem.EntityList.Any(ent => ent.Value.Name == proposedName));

            return proposedName;
        }

        /// <summary>
        /// Erzeugt einen Namen für die neue Haltung im Falle von HaltungZusammenfassen
        /// </summary>
        /// <param name="nameNeueHaltung">Haltungsname</param>
        /// <returns></returns>
        private string HaltungZusammenfassenCreateNPHaltungsname(string nameNeueHaltung)
        {
            bool res = _extranSystem.EntityList.Any(ent => ent.Value is KanteDO && ent.Value.Name == nameNeueHaltung);
            if (!res)
            {
                //neuer Name war eindeutig
                return nameNeueHaltung;
            }
            string proposedName = "";
            do
            {
                proposedName = $"{nameNeueHaltung}_{_flaechenCount++}";
            }
            while (_extranSystem.EntityList.Any(ent => ent.Value is KanteDO && ent.Value.Name == proposedName));

            return proposedName;

        }

        /// <summary>
        /// Fügt NP-Flächen zusammen, wenn parametersatz und regenschreiber identisch sind
        /// Ansonsten werden die NP-Flächen direkt der neuen Haltung zugeordnet
        /// </summary>
        /// <param name="neueHaltung"></param>
        /// <param name="nichtPolygonalFlaechenAlteHaltung"></param>
        private void HaltungZusammenfassenMergeNPFlaechen(RohrDO neueHaltung, List<FlaecheDO> nichtPolygonalFlaechenAlteHaltung)
        {
            // Merges the lower pipe's own non-polygonal areas with the snapshot from the upper
            // pipe. The first area of each (Parametersatz, Regenschreiber) pair creates a fresh
            // FlaecheDO; later matches add their Groesse to it and raise its Neigungsklasse to the
            // larger value. For example, sizes 2 and 3 with the same pair give one new area of 5.
            // Every original is then deleted and reported.
            List<FlaecheDO> nichtPolygonalFlaechenNeueHaltung = neueHaltung.ListRefs.OfType<FlaecheDO>().Where(f => !f.IstTeilVonFlurstueck && (!f.IstPolygonalflaeche.HasValue || (f.IstPolygonalflaeche.HasValue && !f.IstPolygonalflaeche.Value))).ToList();
            //Befüllung der Liste legt die Zuordnung der Flächen auf die HAltung fest
            nichtPolygonalFlaechenNeueHaltung.AddRange(nichtPolygonalFlaechenAlteHaltung);
            List<FlaecheDO> neueHaltungNPFlaechenMergeList = new List<FlaecheDO>();
            foreach (var npNeue in nichtPolygonalFlaechenNeueHaltung)
            {
                if (neueHaltungNPFlaechenMergeList.Exists(f => f.Parametersatz == npNeue.Parametersatz && f.Regenschreiber == npNeue.Regenschreiber))
                {
                    //NP-Fläche aus selber Haltung bzw. NP-Fläche der alten bzw. neuen Haltung wird schon als NP-Fläche gefunden
                    FlaecheDO flaecheDo = neueHaltungNPFlaechenMergeList.Find(f => f.Parametersatz == npNeue.Parametersatz && f.Regenschreiber == npNeue.Regenschreiber);
                    flaecheDo.Groesse += npNeue.Groesse;
                    //zu def Neigungsklasse: Da es sich um NP-Flächen handelt, gibt es nur zwei verschiedene Neigungsklassen
                    //--> einfache If-Abfrage zum Vergleich genügt und max ist nicht nötig
                    flaecheDo.Neigungsklasse = npNeue.Neigungsklasse > flaecheDo.Neigungsklasse ? npNeue.Neigungsklasse : flaecheDo.Neigungsklasse;
                }
                else
                {
                    //NP-Fläche ist neu und wird der NP-Fläche-Liste der neuen Haltung hinzugefügt
                    FlaecheDO flaecheDoNeu = new FlaecheDO();
                    // The new area is added to the system before its references and name are set,
                    // and it is named after the surviving pipe, which was already renamed.
                    _extranSystem.AddNew(flaecheDoNeu);
                    flaecheDoNeu.HaltungRef = neueHaltung;
                    flaecheDoNeu.Name = HaltungZusammenfassenCreateNPFlaechenName(neueHaltung.Name);
                    flaecheDoNeu.ParametersatzRef = npNeue.ParametersatzRef;
                    flaecheDoNeu.Neigungsklasse = npNeue.Neigungsklasse;
                    flaecheDoNeu.Kommentar = Properties.Resources.CmdMergeSplitHaltung_ErzeugtAusFlaechenzusammenfuehrung;
                    flaecheDoNeu.Groesse = npNeue.Groesse;
                    flaecheDoNeu.RegenschreiberRef = npNeue.RegenschreiberRef;
                    neueHaltungNPFlaechenMergeList.Add(flaecheDoNeu);
                }
            }
            // All originals are deleted, including the first of each group, because only the newly
            // created areas carry the merged sizes.
            foreach (FlaecheDO npNeueAlt in nichtPolygonalFlaechenNeueHaltung)
            {
                _extranSystem.Delete(npNeueAlt);
                ListUpdateEntities.Add(npNeueAlt);
            }
        }

        /// <summary>
        /// teilt ausgewählte Haltung in 2 Teile und updatet PK
        /// </summary>
        /// <param name="laengsschnittAktiv"></param>
        public void HaltungTeilen(bool laengsschnittAktiv)
        {
            if (ListUpdateEntities == null)
            {
                ListUpdateEntities = new List<EvdaniaObjektDO>();
            }
            // The empty prompt string is passed as is; a null result means the user cancelled.
            RohrDO alteHaltung = _selektion.GetHaltungByUser("", true);
            if (alteHaltung == null)
            {
                return;
            }
            FrmHaltungTeilen frmHaltungTeilen = new FrmHaltungTeilen(_extranSystem, _netzUpdate, _selektion, alteHaltung, laengsschnittAktiv);
            // Cancelling the dialog leaves everything unchanged, apart from the update list
            // created above.
            if (frmHaltungTeilen.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // These values are captured before the old pipe is renamed and relinked further down,
            // so the event args can still report the original names.
            string schachtOben = frmHaltungTeilen.AlteHaltung.SchachtOben;
            string schachtUnten = frmHaltungTeilen.AlteHaltung.SchachtUnten;
            string alteHaltungName = frmHaltungTeilen.AlteHaltung.Name;

            // The invert height drops linearly with distance, with Gefaelle treated as a
            // percentage. For example, an upper invert of 100.00 with a slope of 2 and AbstandOben
            // 25 gives 100 − 25·2/100 = 99.50.
            var neuerSchacht = new SchachtDO
            {
                Name = frmHaltungTeilen.NameNeuerSchacht,
                XKoordinate = frmHaltungTeilen.NeuerSchachtCoordinate.X,
                YKoordinate = frmHaltungTeilen.NeuerSchachtCoordinate.Y,
                Sohlhoehe = frmHaltungTeilen.AlteHaltung.SohlhoeheObenOr0 - (frmHaltungTeilen.AbstandOben * frmHaltungTeilen.AlteHaltung.Gefaelle / 100),
                Kanalart = frmHaltungTeilen.AlteHaltung.Kanalart
            };

            // ggf. Deckel- und Geländehöhe interpoliert/extrapoliert
            if (frmHaltungTeilen.AlteHaltung.SchachtObenRef is SchachtDO schachtObenDo
                && frmHaltungTeilen.AlteHaltung.SchachtUntenRef is SchachtDO schachtUntenDo)
            {
                if (schachtObenDo.Gelaendehoehe0!=null && schachtUntenDo.Gelaendehoehe0 != null)
                {
                    double abstandGelaendehoehen = (schachtObenDo.Gelaendehoehe0.Value - schachtUntenDo.Gelaendehoehe0.Value);
                    double gewichtung1 = frmHaltungTeilen.AbstandOben / frmHaltungTeilen.AlteHaltung.Laenge;
                    neuerSchacht.Gelaendehoehe = schachtObenDo.Gelaendehoehe0.Value - (abstandGelaendehoehen * gewichtung1);
                }
                if (schachtObenDo.Deckelhoehe0 != null && schachtUntenDo.Deckelhoehe0 != null)
                {
                    double abstandDeckelhoehen = (schachtObenDo.Deckelhoehe0.Value - schachtUntenDo.Deckelhoehe0.Value);
                    double gewichtung2 = frmHaltungTeilen.AbstandOben / frmHaltungTeilen.AlteHaltung.Laenge;
                    neuerSchacht.Deckelhoehe = schachtObenDo.Deckelhoehe0.Value - (abstandDeckelhoehen * gewichtung2);
                }                    
            }
            else if (frmHaltungTeilen.AlteHaltung.SchachtObenRef.Gelaendehoehe0!=null && frmHaltungTeilen.AlteHaltung.SchachtUntenRef.Gelaendehoehe0 != null)
            {
                double abstandGelaendehoehen = (frmHaltungTeilen.AlteHaltung.SchachtObenRef.Gelaendehoehe0.Value - frmHaltungTeilen.AlteHaltung.SchachtUntenRef.Gelaendehoehe0.Value);
                double gewichtung = frmHaltungTeilen.AbstandOben / frmHaltungTeilen.AlteHaltung.Laenge;
                neuerSchacht.Gelaendehoehe = frmHaltungTeilen.AlteHaltung.SchachtObenRef.Gelaendehoehe0.Value - (abstandGelaendehoehen * gewichtung);
                neuerSchacht.Deckelhoehe = (double)neuerSchacht.Gelaendehoehe;
            }

            // am wahrscheinlichsten hat neuerSchacht jetzt bereits Gelaendehoehe/Deckelhoehe. Eine Überschreibung mit DEM muss aber außerhalb voneinander belibar sein
            if (GipsManager.Manager.HoehenmodellManager != null && GipsManager.Manager.HoehenmodellManager.IsDEMLoaded())
            {
                double? demHoehe = GipsManager.Manager.HoehenmodellManager.Hoehenmodell.GetHoehe((double)neuerSchacht.XKoordinate, (double)neuerSchacht.YKoordinate);
                if (demHoehe != null)
                {
                    if (GipsEinstellungen.Settings.Einstellungsdialog.GHausDEM)
                    {
                        neuerSchacht.Gelaendehoehe = (double)demHoehe;
                    }
                    if (GipsEinstellungen.Settings.Einstellungsdialog.DHausDEM)
                    {
                        neuerSchacht.Deckelhoehe = (double)demHoehe;
                    }
                }
            }
            
            _extranSystem.AddNew(neuerSchacht);


            LineString neueHaltungLStrOben = null;
            LineString neueHaltungLStrUnten = null;
            // For a kinked pipe, the loop subtracts segment lengths until the remaining distance
            // falls inside a segment; lastCoordNUpper is the index where that segment starts. For
            // example, with segments of 10, 15 and 20 and AbstandOben 18: 18 is not below 10, so 8
            // remains, and 8 is below 15, so the index is 1. The upper line is points 0 and 1 plus
            // the new point, and the lower line is the new point plus points 2 and 3.
            bool isPipeChanged = frmHaltungTeilen.AlteHaltung.IsHaltungMitKnick;
            if (frmHaltungTeilen.AlteHaltung.IsHaltungMitKnick)
            {
                LineString currentLstr = frmHaltungTeilen.AlteHaltung.Geometry;
                double currentDist = frmHaltungTeilen.AbstandOben;
                int lastCoordNUpper = 0;
                for (int i = 1; i < currentLstr.NumPoints; i++)
                {
                    double distCurrent = currentLstr.Coordinates[i - 1].Distance(currentLstr.Coordinates[i]);
                    if (currentDist < distCurrent)
                    {
                        lastCoordNUpper = i - 1;
                        break;
                    }
                    currentDist -= distCurrent;
                }
                List<Coordinate> upperCoordinates = new List<Coordinate>();
                for (int i = 0; i <= lastCoordNUpper; i++)
                {
                    upperCoordinates.Add(currentLstr.GetCoordinateN(i));
                }
                upperCoordinates.Add(frmHaltungTeilen.NeuerSchachtCoordinate);
                neueHaltungLStrOben = GeometryUtils.CreateLineString(upperCoordinates.ToArray());

                List<Coordinate> lowerCoordinates = new List< Coordinate> { frmHaltungTeilen.NeuerSchachtCoordinate };
                for (int i = lastCoordNUpper + 1; i < currentLstr.NumPoints; i++)
                {
                    lowerCoordinates.Add(currentLstr.GetCoordinateN(i));
                }
                neueHaltungLStrUnten = GeometryUtils.CreateLineString(lowerCoordinates.ToArray());
            }

            // A copy of the old pipe becomes the lower half, running from the new manhole to the
            // old downstream node. The old pipe object is shortened in place to become the upper
            // half. For example, a length of 40 with AbstandOben 10 gives 10 for the upper half
            // and 30 for the lower.
            RohrDO neueHaltung = frmHaltungTeilen.AlteHaltung.Copy<RohrDO>();
            neueHaltung.Name = frmHaltungTeilen.NameNeueHaltungUnten;
            neueHaltung.SchachtObenRef = neuerSchacht;
            neueHaltung.SohlhoeheOben = neuerSchacht.Sohlhoehe;
            neueHaltung.SohlhoeheUnten = frmHaltungTeilen.AlteHaltung.SohlhoeheUntenOr0;
            neueHaltung.Laenge = frmHaltungTeilen.AlteHaltung.Laenge - frmHaltungTeilen.AbstandOben;
            neueHaltung.IsCopy = false;
            frmHaltungTeilen.AlteHaltung.SchachtUntenRef = neuerSchacht;
            // Reads the copy's upper invert, which was set two statements earlier, so this
            // assignment must stay after it.
            frmHaltungTeilen.AlteHaltung.SohlhoeheUnten = neueHaltung.SohlhoeheObenOr0;
            frmHaltungTeilen.AlteHaltung.Name = frmHaltungTeilen.NameNeueHaltungOben;
            frmHaltungTeilen.AlteHaltung.Laenge = frmHaltungTeilen.AbstandOben;
            // Straight pipes get no new geometry here; only the kinked case has cut lines to
            // assign.
            if (isPipeChanged)
            {
                frmHaltungTeilen.AlteHaltung.Geometry = neueHaltungLStrOben;
                neueHaltung.Geometry = neueHaltungLStrUnten;
            }
            // FlaechenAnteilObenPercent is used as a fraction, with 1 meaning everything stays
            // with the upper half. Areas are split only when the value differs from 1 by more than
            // 0.01.
            if (Math.Abs(frmHaltungTeilen.FlaechenAnteilObenPercent - 1) > 0.01)
            {
                HaltungTeilenFlaechenEntfernenUndAufteilen(frmHaltungTeilen.AlteHaltung, neueHaltung, frmHaltungTeilen.FlaechenAnteilObenPercent, frmHaltungTeilen.PolygonalflaechenZuweisenZuHaltung);
            }
            // Inflows and parcels are redistributed on every split, whether or not the areas were
            // split.
            HaltungTeilenEELAufteilen(frmHaltungTeilen.AlteHaltung, neueHaltung, frmHaltungTeilen.EELZuweisenZuHaltung);
            HaltungTeilenFlurstueckeAufteilen(frmHaltungTeilen.AlteHaltung, neueHaltung, frmHaltungTeilen.FlurstueckeZuweisenZuHaltung);
            ListUpdateEntities.Add(neueHaltung);
            ListUpdateEntities.Add(frmHaltungTeilen.AlteHaltung);
            ListUpdateEntities.Add(neuerSchacht);
            HaltungNeu = neueHaltung;
            // The old pipe was already renamed, so Haltung carries the name captured before the
            // rename and HaltungNeu1 carries the new upper name.
            SplitPipeArgs e = new SplitPipeArgs
            {
                Haltung = alteHaltungName,
                HaltungNeu1 = frmHaltungTeilen.AlteHaltung.Name,
                HaltungNeu2 = neueHaltung.Name,
                SchachtNeu = neuerSchacht.Name,
                SchachtOben = schachtOben,
                SchachtUnten = schachtUnten
            };
            // The profile paths are updated before the net update, and the event is raised last;
            // ListUpdateEntities has by then also been passed to UpdateEntities from the area
            // split if that ran.
            GipsLaengsschnittPfadUpdater.HaltungTeilen(_extranSystem, e);
            _netzUpdate?.UpdateEntities(ListUpdateEntities, true);

            PipeSplitted?.Invoke(this, e);
        }
        
        /// <summary>
        /// Einzeleinleiter der alten Haltung werden je nach Auswahl der neuen Haltung zugewiesen, 
        /// von der Haltung gelöst oder bleiben an der alten Haltung
        /// </summary>
        /// <param name="alteHaltung"></param>
        /// <param name="neueHaltung"></param>
        /// <param name="x"></param>
        private void HaltungTeilenEELAufteilen(RohrDO alteHaltung, RohrDO neueHaltung, FrmHaltungTeilen.EHaltungTeilenFlaechenZuweisenZu x)
        {
            List<EinzeleinleiterDO> einzeleinleiterDos = alteHaltung.ListRefs.Where(r => r is EinzeleinleiterDO).Cast<EinzeleinleiterDO>().ToList(); ;


            if (einzeleinleiterDos.Any())
            {
                if (x == FrmHaltungTeilen.EHaltungTeilenFlaechenZuweisenZu.Keine || x==FrmHaltungTeilen.EHaltungTeilenFlaechenZuweisenZu.Unten)
                {
                    //alte Einzeleinleiter aus altem Rohr löschen, rohrRef der alten neu befüllen
                    foreach (var e in einzeleinleiterDos)
                    {
                        e.RohrRef = x == FrmHaltungTeilen.EHaltungTeilenFlaechenZuweisenZu.Keine ? null : neueHaltung;
                    }
                }
                //obere Fläche: nothing more to do
            }
        }

        /// <summary>
        /// Flurstücke der alten Haltung werden je nach Auswahl der neuen Haltung zugewiesen, 
        /// von der Haltung gelöst oder bleiben an der alten Haltung
        /// </summary>
        /// <param name="alteHaltung"></param>
        /// <param name="neueHaltung"></param>
        /// <param name="x"></param>
        private void HaltungTeilenFlurstueckeAufteilen(RohrDO alteHaltung, RohrDO neueHaltung, FrmHaltungTeilen.EHaltungTeilenFlaechenZuweisenZu x)
        {
            List<FlurstueckDO> flurstueckDos = alteHaltung.ListRefs.Where(r => r is FlurstueckDO).Cast<FlurstueckDO>().ToList(); ;


            if (flurstueckDos.Any())
            {
                if (x == FrmHaltungTeilen.EHaltungTeilenFlaechenZuweisenZu.Keine || x == FrmHaltungTeilen.EHaltungTeilenFlaechenZuweisenZu.Unten)
                {
                    //alte Flurstuecke aus altem Rohr löschen, rohrRef der alten neu befüllen
                    foreach (var e in flurstueckDos)
                    {
                        e.HaltungRef = x == FrmHaltungTeilen.EHaltungTeilenFlaechenZuweisenZu.Keine ? null : neueHaltung;
                    }
                }
                //obere Fläche: nothing more to do
            }
        }

        /// <summary>
        /// Polygonale Flächen auf unteres Rohr rechnen, wenn gewünscht - dann obere Flächen auf Null, sonst obere Flächen abschneiden, neues Rohr hängt am abgeschnittene Rohr
        /// </summary>
        /// <param name="alteHaltung"></param>
        /// <param name="neueHaltung"></param>
        /// <param name="anteilObere"></param>
        /// <param name="e"></param>
        private void HaltungTeilenFlaechenEntfernenUndAufteilen(RohrDO alteHaltung,
            RohrDO neueHaltung, double anteilObere, FrmHaltungTeilen.EHaltungTeilenFlaechenZuweisenZu e)
        {
            if (ListUpdateEntities == null)
            {
                ListUpdateEntities = new List<EvdaniaObjektDO>();
            }

            // Captured before reassignment, so the Contains check below can still exclude these
            // areas when they stay on the old pipe.
            List<FlaecheDO> polygonalFlaechenAlteHaltung = alteHaltung.ListRefs.Where(t => t is FlaecheDO).Cast<FlaecheDO>().Where(flaeche => flaeche.IstPolygonalflaeche.HasValue && flaeche.IstPolygonalflaeche.Value && !flaeche.IstTeilVonFlurstueck).ToList();

            // Like the inflows, here Keine sets the reference to null, Unten moves the polygonal
            // areas to the lower pipe, and any other value keeps them on the upper pipe.
            RohrDO haltungZuweisung = alteHaltung;
            if (e == FrmHaltungTeilen.EHaltungTeilenFlaechenZuweisenZu.Keine)
            {
                haltungZuweisung = null;
            }
            else if (e == FrmHaltungTeilen.EHaltungTeilenFlaechenZuweisenZu.Unten)
            {
                haltungZuweisung = neueHaltung;
            }

            foreach (var f in polygonalFlaechenAlteHaltung)
            {                
                f.HaltungRef = haltungZuweisung;
                ListUpdateEntities.Add(f);
            }

            foreach (GipsEinzugsflaecheDO ent in alteHaltung.ListRefs.Where(ent => ent is GipsEinzugsflaecheDO).Cast<GipsEinzugsflaecheDO>().ToList()) {
                ent.HaltungRef = haltungZuweisung;
                ListUpdateEntities.Add(ent);
            }

            // Local counter that numbers the split areas of each pipe from 1 per call; it does not
            // use the shared counter or check for existing names.
            int flaecheCounter = 1;

            //fasse alle nicht-polygonalen Flächen in der alten Haltung zusammen
            foreach (FlaecheDO f in alteHaltung.ListRefs.Where(t => t is FlaecheDO).Cast<FlaecheDO>().ToList())
            {
                if (!polygonalFlaechenAlteHaltung.Contains(f) && !f.IstTeilVonFlurstueck)
                {
                    // wichtig: restliche Flaeche muss im Anteil geändert werden sowie eine neue anlegen
                    double ursprungGroesse = f.Groesse;
                    double neueGroesse = ursprungGroesse * anteilObere;

                    //Groesse wird geändert auf Groesse*Anteil Haltung oben
                    f.Name = $"{alteHaltung.Name}_{flaecheCounter}";
                    f.Kommentar = Properties.Resources.CmdMergeSplitHaltung_FlaechengroesseAusHaltungsteilung;
                    f.Groesse = neueGroesse;

                    //Groesse Kopie wird geändert auf Groesse*(1-Anteil) --> Haltung neu
                    FlaecheDO flaecheDoNeu = null;
                    //Wenn Fläche vorher nur einem Schacht zugewiesen wurde GroesseNew = 0.0
                    //--> neue Fläche wird auch keiner neuen Haltung zugewiesen
                    if (Math.Abs(ursprungGroesse - neueGroesse) >= 0.0001)
                    {
                        flaecheDoNeu = f.Copy<FlaecheDO>();
                        flaecheDoNeu.Groesse = ursprungGroesse - neueGroesse;
                        flaecheDoNeu.HaltungRef = neueHaltung;
                        flaecheDoNeu.Name = $"{neueHaltung.Name}_{flaecheCounter}";
                    }

                    // A share of 0 leaves the original with size 0, so it is deleted instead of
                    // being reported as updated.
                    if (Math.Abs(f.Groesse) < 0.0001)
                    {
                        // wenn das gewichtete Teil so klein ist, dass man es schon vorm Runden weggeworfen hätte, einfach loswerden
                        _extranSystem.Delete(f, true);
                    }
                    else
                    {
                        ListUpdateEntities.Add(f);
                    }

                    if (flaecheDoNeu != null)
                    {
                        ListUpdateEntities.Add(flaecheDoNeu);
                    }

                    flaecheCounter++;
                }
            }

            // ListUpdateEntities is passed to UpdateEntities here, and HaltungTeilen passes the
            // same, now larger list again after this method returns.
            _netzUpdate?.UpdateEntities(ListUpdateEntities, true);
        }
    }
}
