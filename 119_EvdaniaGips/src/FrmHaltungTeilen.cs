/*
 * Dialog for splitting the pipe held in AlteHaltung at a distance from its upper manhole: it shows
 * the pipe's name, length and summed FlaecheDO area, proposes names for the two new pipes and asks
 * for a new manhole name. The distance comes from numAbstand, which the user can type in or derive
 * by picking a point in the drawing, either in a Laengsschnitt view (found through the document's
 * UserData) or in the plan via the pipe's AutoCAD curve. Changing the distance recomputes the
 * upper/lower area shares. btnOK_Click validates names and distance before closing with OK, after
 * which callers read the public properties.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Interface;
using Evdania.Gips.Properties;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Evdania.Gips {
    public partial class FrmHaltungTeilen : Form {
        /// <summary>
        /// True only after a successful pick in button1_Click; every distance change and every new
        /// AlteHaltung resets it, so NeuerSchachtKoordinate then falls back to deriving the point
        /// from AbstandOben.
        /// </summary>
        private bool _useUserSelectedPoint;
        /// <summary>
        /// Placeholders are the old pipe name and a suffix, giving for example "H17-1" and "H17-2".
        /// </summary>
        private const string DefaultNewnameTemplate = "{0}-{1}";
        
        private readonly ExtranSystem _extranSystem;
        private readonly INetzUpdate _netzUpdate;
        private readonly ISelection _selection;

        private RohrDO _alteHaltung;
        private Point2d UserSelectedPoint { get; set; }

        /// <summary>
        /// Either the picked point, or the point AbstandOben along the pipe's drawing curve, or,
        /// when no curve is found, the same distance along the straight line between the two
        /// manholes.
        /// </summary>
        private Point2d NeuerSchachtKoordinate {
            get {
                if (_useUserSelectedPoint) {
                    return UserSelectedPoint;
                }
                // The transaction only reads, but it is committed in finally so both return paths
                // end it the same way.
                using (Transaction trans = _doc.Database.TransactionManager.StartTransaction()) {
                    try {
                        using (var curve = GetCurve(trans, _doc.Database, AlteHaltung.Handle)) {
                            if (curve != null) {
                                Point3d pointAtDist = curve.GetPointAtDist(AbstandOben);
                                return new Point2d(pointAtDist.X, pointAtDist.Y);
                            }
                            // Straight-line example: upper (0,0), lower (30,40), AbstandOben 25,
                            // unit vector (0.6,0.8), so the result is (15,20).
                            Matrix2d displacement = Matrix2d.Displacement(AlteHaltungAsVector.GetNormal() * AbstandOben);
                            return AlteHaltungSchachtObenKoord.TransformBy(displacement);
                        }
                    } finally {
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Same point as NeuerSchachtKoordinate, converted to a NetTopologySuite coordinate for
        /// callers outside AutoCAD.
        /// </summary>
        public NetTopologySuite.Geometries.Coordinate NeuerSchachtCoordinate {
            get {
                Point2d point = NeuerSchachtKoordinate;
                return new NetTopologySuite.Geometries.Coordinate(point.X, point.Y);
            }

        }
        public double AbstandOben=> (double)numAbstand.Value;

        public string NameNeuerSchacht => txtSchachtNewname.Text;
        public string NameNeueHaltungOben => txtNewnameOben.Text;
        public string NameNeueHaltungUnten => txtNewnameUnten.Text;
        /// <summary>
        /// Order must match the declaration order of EHaltungTeilenFlaechenZuweisenZu, because
        /// GetZuweisung maps the combo index directly onto the enum value at that position.
        /// </summary>
        private static string[] ComboListe = new string[] { Resources.HaltungObere, Resources.HaltungUntere, Resources.HaltungKeine };

        public enum EHaltungTeilenFlaechenZuweisenZu { Oben, Unten, Keine }

        /// <summary>
        /// Index 0 gives Oben, 1 Unten, 2 Keine; a combo with no selection (-1) would make GetValue
        /// throw.
        /// </summary>
        public EHaltungTeilenFlaechenZuweisenZu GetZuweisung( ComboBox combo) 
            => (EHaltungTeilenFlaechenZuweisenZu)typeof(EHaltungTeilenFlaechenZuweisenZu).GetEnumValues().GetValue(combo.SelectedIndex);


        /// <summary>
        /// Returns a fraction, not a percentage: a control value of 37.5 yields 0.375.
        /// </summary>
        public double FlaechenAnteilObenPercent => (double)numFlaechenAnteil.Value / 100.0;
        public EHaltungTeilenFlaechenZuweisenZu PolygonalflaechenZuweisenZuHaltung => GetZuweisung(comboZuteilungPoly);
        public EHaltungTeilenFlaechenZuweisenZu EELZuweisenZuHaltung => GetZuweisung(comboZuteilungEel);
        public EHaltungTeilenFlaechenZuweisenZu FlurstueckeZuweisenZuHaltung => GetZuweisung(comboZuteilungFlurstuecke);
        private bool LaengsschnittAktiv { get; set; }
        /// <summary>
        /// Fields must be set before InitializeComponent and AlteHaltung, because the AlteHaltung
        /// setter already uses _extranSystem.
        /// </summary>
        public FrmHaltungTeilen(ExtranSystem extranSystem, INetzUpdate netzUpdate, ISelection selection, RohrDO alteHaltung, bool laengsschnittAktiv) {
            LaengsschnittAktiv = laengsschnittAktiv;
           
            _extranSystem = extranSystem;
            _netzUpdate = netzUpdate;
            _selection = selection;
            InitializeComponent();
          


            // Set after InitializeComponent because the setter writes into the controls.
            AlteHaltung = alteHaltung;

            comboZuteilungEel.Items.AddRange(ComboListe);
            comboZuteilungPoly.Items.AddRange(ComboListe);
            comboZuteilungFlurstuecke.Items.AddRange(ComboListe);
            // All three combos start on the upper pipe (index 0).
            comboZuteilungPoly.SelectedIndex = comboZuteilungFlurstuecke.SelectedIndex = comboZuteilungEel.SelectedIndex = (int)EHaltungTeilenFlaechenZuweisenZu.Oben;
        }

        /// <summary>
        /// Every assignment reloads the whole dialog: clears the picked point, refills the old-pipe
        /// fields, resets both new names and resets the distance range and value.
        /// </summary>
        public RohrDO AlteHaltung {
            get => _alteHaltung;
            private set {
                _alteHaltung = value;
                _useUserSelectedPoint = false;
                PopulateControlsWithOldRohr();
                PopulateDefaultNewNames();
                SetAbstandControlMaximum();
            }
        }

        private Point2d AlteHaltungSchachtObenKoord
            => new Point2d(AlteHaltung.SchachtObenRef.XKoordinate.Value, AlteHaltung.SchachtObenRef.YKoordinate.Value);

        private Point2d AlteHaltungSchachtUntenKoord
            => new Point2d(AlteHaltung.SchachtUntenRef.XKoordinate.Value, AlteHaltung.SchachtUntenRef.YKoordinate.Value);

        private Vector2d AlteHaltungAsVector
            => AlteHaltungSchachtObenKoord.GetVectorTo(AlteHaltungSchachtUntenKoord);

        private void PopulateControlsWithOldRohr() {
            txtOldName.Text = AlteHaltung.Name;
            txtOldLength.Text = AlteHaltung.Laenge.ToString();
            // Sums the Groesse of every FlaecheDO whose HaltungRef is this very pipe object; with
            // no such areas the field shows 0.
            txtOldFlaeche.Text = _extranSystem.GetEnum<FlaecheDO>()
                .Where(f => f.HaltungRef == AlteHaltung)
                .Sum(f => f.Groesse)
                .ToString();
        }

        private void PopulateDefaultNewNames() {
            txtNewnameOben.Text = string.Format(DefaultNewnameTemplate, AlteHaltung.Name, "1");
            txtNewnameUnten.Text = string.Format(DefaultNewnameTemplate, AlteHaltung.Name, "2");
        }

        /// <summary>
        /// The distance may range up to the pipe length and starts at half of it; setting Value
        /// fires numAbstand_ValueChanged, which updates the area shares too.
        /// </summary>
        private void SetAbstandControlMaximum() {
            numAbstand.Maximum = (decimal)AlteHaltung.Laenge;
            numAbstand.Value = numAbstand.Maximum / 2;
        }

        /// <summary>
        /// Example: length 50, distance 20 gives 20/50*100 = 40 for the upper share, and
        /// numFlaechenAnteil_ValueChanged then sets the lower share to 60.
        /// </summary>
        private void numAbstand_ValueChanged(object sender, EventArgs e) {
            _useUserSelectedPoint = false;
            decimal newValue = numAbstand.Value / numAbstand.Maximum * 100;
            numFlaechenAnteil.Value = newValue;
        }

        /// <summary>
        /// Lets the user pick a different pipe in the drawing; cancelling the pick leaves the
        /// current pipe unchanged.
        /// </summary>
        private void button2_Click(object sender, EventArgs e) {
            RohrDO selectedRohr = _selection.GetHaltungByUser("", true);
            if (selectedRohr == null) {
                return;
            }

            // In a Laengsschnitt view pipes with IsHaltungMitKnick are refused, the same rule
            // FrmHaltungTeilen_Shown applies to the initial pipe.
            if (LaengsschnittAktiv) {
                if (selectedRohr.IsHaltungMitKnick) {
                    MessageBox.Show(Resources.KeinTeilenGeknickterHaltungenImLaengsschnitt);
                    return;
                }
            }
            AlteHaltung = selectedRohr;
        }

        /// <summary>
        /// Captured once when the form is created; NeuerSchachtKoordinate always reads from this
        /// document.
        /// </summary>
        private readonly Document _doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        /// <summary>
        /// The pick sets numAbstand, whose ValueChanged clears _useUserSelectedPoint; it is set
        /// back to true here afterwards. In the Laengsschnitt path point stays at its default, so
        /// only the distance is taken over.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {

            if (GetPointOnCurve(out var point)) {//funktioniert nur, wenn auf Kurve geckickt!!!!
                if (point != default(Point3d)) {
                    _useUserSelectedPoint = true;
                    UserSelectedPoint = new Point2d(point.X, point.Y);
                }
            }
            else MessageBox.Show(Resources.HaltungTeilenPickPointOnGeom);
        }
        /// <summary>
        /// onOff is assigned to IsOff, so false switches the layer on; any failure, such as a
        /// missing layer name, is silently ignored.
        /// </summary>
        private void SetLayerState(string layerName, bool onOff) {
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction trans = db.TransactionManager.StartTransaction()) {
                try {
                    if (trans.GetObject(db.LayerTableId, OpenMode.ForRead) is LayerTable lt) (trans.GetObject(lt[layerName], OpenMode.ForWrite) as LayerTableRecord).IsOff = onOff;

                } catch { }
                finally { trans.Commit(); }
            }
        }
        /// <summary>
        /// Returns true (treated as off) whenever the layer cannot be read.
        /// </summary>
        private bool GetLayerState(string layerName) {
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction trans = db.TransactionManager.StartTransaction()) {
                try {
                    if (trans.GetObject(db.LayerTableId, OpenMode.ForRead) is LayerTable lt) return (trans.GetObject(lt[layerName], OpenMode.ForWrite) as LayerTableRecord).IsOff;

                } catch { }
                finally { trans.Commit(); }
            }
            return true;
        }
        /// <summary>
        /// Abfrage eines Punktes an der alten Haltung, die geteilt werden soll, Rückgabe erfolg als bool, punkt ist auf geom
        /// </summary>
        public bool GetPointOnCurve(out Point3d point) {
            // The presence of the Laengsschnitt info in the active document's UserData decides
            // which picking method applies.
            if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.UserData.ContainsKey(GipsLaengsschnittGraphInfo.LAENGSSCHNITT_DRAWING_INFO_DICT_KEY)) {
                return GetPointOnCurve_Laengsschnitt(out point);
            } else {
                return GetPointOnCurve_Netzplan(out point);
            }
        }
        /// <summary>
        /// Converts a picked X position in the Laengsschnitt drawing into a distance along the real
        /// pipe; the returned point stays at its default value.
        /// </summary>
        private bool GetPointOnCurve_Laengsschnitt(out Point3d point) {
            bool b = false;
            point = new Point3d();
            try {
                GipsLaengsschnittGraphInfo_Rohr rohrInfo = (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.UserData[GipsLaengsschnittGraphInfo.LAENGSSCHNITT_DRAWING_INFO_DICT_KEY] as GipsLaengsschnittGraphInfo).GetDrawingInfoForRohr(AlteHaltung.Name);
                if (rohrInfo == null)
                    return b;
                var result = GetPoint(out Point3d selectedPoint);

                // Only clicks strictly between the pipe's drawn start and end X, shifted by
                // Indention.X, are accepted.
                if (selectedPoint.X < rohrInfo.XEnd + rohrInfo.Indention.X && selectedPoint.X > rohrInfo.XStart + rohrInfo.Indention.X) {

                    //auf Kante rechnen
                    var absX = Math.Abs((selectedPoint.X - rohrInfo.Indention.X - rohrInfo.XStart) / (rohrInfo.XEnd - rohrInfo.XStart));

                    //Abstand Schacht oben berechnen Naeherung:



                    if (rohrInfo.XStartName == AlteHaltung.SchachtOben) {

                        // Example: XStart 100, XEnd 200, Indention.X 10, clicked X 135 gives absX
                        // 0.25; with a 3D vector length of 40 (plan offset plus invert difference)
                        // the distance is 10.
                        Vector3d hypothenuseAbstand = new Vector3d((AlteHaltung.SchachtUntenRef.XKoordinate.Value - AlteHaltung.SchachtObenRef.XKoordinate.Value), (AlteHaltung.SchachtUntenRef.YKoordinate.Value - AlteHaltung.SchachtObenRef.YKoordinate.Value), (AlteHaltung.SohlhoeheUntenOr0 - AlteHaltung.SohlhoeheObenOr0)) * absX;
                        numAbstand.Value = (decimal)hypothenuseAbstand.Length;//die Kanten verlaufen nicht waagerecht, deswegen hypothenuse
                 b = true;
                    } else if (rohrInfo.XStartName == AlteHaltung.SchachtUnten) {
                        // Drawn from the lower manhole, the fraction is measured from the other
                        // end: with the same numbers the distance is 0.75 * 40 = 30. If neither
                        // end name matches, false is returned.
                        Vector3d hypothenuseAbstand = new Vector3d((AlteHaltung.SchachtUntenRef.XKoordinate.Value - AlteHaltung.SchachtObenRef.XKoordinate.Value), (AlteHaltung.SchachtUntenRef.YKoordinate.Value - AlteHaltung.SchachtObenRef.YKoordinate.Value), (AlteHaltung.SohlhoeheUntenOr0 - AlteHaltung.SohlhoeheObenOr0)) * (1 - absX);
                        numAbstand.Value = (decimal)hypothenuseAbstand.Length;
                        b = true;

                    }

                }




            } catch (Exception) {

            }
            return b;
        }

        /// <summary>
        /// Prompts for one point with the nearest object snap added and the pipe's profile layer
        /// temporarily switched on; OSMODE is restored in finally whatever happens.
        /// </summary>
        private bool GetPoint(out Point3d point) {
            point = Point3d.Origin;

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor adEd = doc.Editor;

            // Kept as the value to restore only if reading OSMODE throws.
            int store = 4133;
            try {
                store = (short)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("OSMODE");
                Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", store | 512);//Objektfang Nächster

                // The profile layer name is read from the pipe's line configuration when that is a
                // GipsLineConfigurationDO.
                string layerProfil = (AlteHaltung.GipsObjectExt_ConfigurationObj as GipsLineConfigurationDO)?.LayerProfil;
                bool onOff = true;
                if (!string.IsNullOrWhiteSpace(layerProfil))
                    onOff = GetLayerState(layerProfil);
                SetLayerState(layerProfil, false);
                PromptPointResult res = adEd.GetPoint(Resources.HaltungTeilenPickPointOnGeom);
                point = res.Value;
                // The layer state is restored before the prompt status is checked, so a cancelled
                // prompt also restores it.
                SetLayerState(layerProfil, onOff);
                if (res.Status != PromptStatus.OK) {
                    return false;
                }
            } catch (Exception ex) {
                return false;
            } finally {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", store);
            }
            return true;

        }
        /// <summary>
        /// Plan-view pick: the clicked point must lie on the pipe's curve, and the curve length
        /// from its start to that point becomes the distance.
        /// </summary>
        private bool GetPointOnCurve_Netzplan(out Point3d point) {
            if (!GetPoint(out point))
                return false;

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = doc.Database;
            Editor acCurEd = doc.Editor;

            using (Transaction trans = acCurDb.TransactionManager.StartTransaction()) {
  try {
                
                using (var curve = GetCurve(trans, acCurDb, AlteHaltung.Handle)) {
                    try {
                     

                        if (curve != null) {
                            // point is replaced here by the closest point on the curve, so the
                            // distance below is measured at that projected point.
                            if (!IsPointOnCurveGCP(curve, point, ref point)) {
                                return false;
                            }
                            
                            // Setting this value fires numAbstand_ValueChanged and updates the
                            // area shares.
                            numAbstand.Value = (decimal)curve.GetDistanceAtParameter(curve.GetParameterAtPoint(point));

                            return true;
                        }
                    } catch (Exception ex) {
                        return false;
                    }
                }
            } catch (Exception ex) {
                return false;
            }finally { trans.Commit(); }
               
            }

            return false;
        }

        /// <summary>
        /// A point with a Z value must lie on the curve in 3D; a flat point is compared against the
        /// curve projected onto the XY plane, so a 3D pipe can be picked in a 2D view.
        /// </summary>
        private bool IsPointOnCurveGCP(Curve cv, Point3d pt, ref Point3d pointOnCurve) {
            try {
                if (Math.Abs(pt.Z) > 1e-6) {
                    //If the point has a Z value, set pointOnCurve using
                    //GetClosestPointTo and return whether the distance
                    //between pt and this point is equal (within tolerance):
                    Point3d pntCrv = cv.GetClosestPointTo(pt, false);
                    pointOnCurve = pntCrv;
                    return (pntCrv - pt).Length <= Tolerance.Global.EqualPoint;
                } else {
                    //If the point has no Z value, get the closest point in the XY plane:
                    Point3d flatPoint =
                      cv
                        .GetProjectedCurve(
                          new Plane(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis),
                          Vector3d.ZAxis
                        )
                        .GetClosestPointTo(pt, false);

                    //If the curve is planar and parallel with an XY plane, set pointOnCurve
                    //using GetClosestPointTo
                    pointOnCurve = cv.GetClosestPointTo(pt, Vector3d.ZAxis, false);
                    // pointOnCurve is the curve point found along the Z axis, while the tolerance
                    // test uses the projected curve.
                    return (flatPoint - pt).Length <= Tolerance.Global.EqualPoint;
                }
            } catch {
            }

            return false;
        }

        /// <summary>
        /// A manhole name is taken if any KnotenDO has it.
        /// </summary>
        private bool CheckSchachtnameExists(string neuerSchachtName) {
            var exists = _extranSystem.GetByName<KnotenDO>(neuerSchachtName) != null;
            return exists;
        }

        /// <summary>
        /// Resolves the stored handle to a curve in the given transaction; invalid handles,
        /// non-curve objects and any exception give null.
        /// </summary>
        private Curve GetCurve(Transaction trans, Database db, long? entityHandle) {
            try {
                ObjectId id = db.GetObjectId(false, new Handle(Convert.ToInt64(entityHandle)), 16);
                if (!id.IsValid) {
                    return null;
                }

                return trans.GetObject(id, OpenMode.ForRead) as Curve;
            } catch {
            }

            return null;
        }
        /// <summary>
        /// Counts every KanteDO with exactly this name (case-sensitive), so the caller can tell
        /// whether the only match is the old pipe itself.
        /// </summary>
        private int CheckHaltungsnameExists(string haltungName) {
            var n = _extranSystem.GetList<KanteDO>().Count(k => string.Equals(k.Name, haltungName));
            return n;

        }

        /// <summary>
        /// Checks run in order and stop at the first failure: identical new names, empty fields or
        /// a distance below 0.01, an existing manhole name, a distance equal to the old length,
        /// then each new pipe name.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            if (string.Equals(NameNeueHaltungOben,NameNeueHaltungUnten)) {
                MessageBox.Show(Resources.FrmHaltungTeilen_ObereHaltungIdentischUntere);
            
                return;
            }
            //Prüfe auf POflicht-Eingaben 
            if (string.IsNullOrEmpty(NameNeuerSchacht)
                || string.IsNullOrEmpty(NameNeueHaltungOben)
                || string.IsNullOrEmpty(NameNeueHaltungUnten)
                || Math.Abs(AbstandOben) < 0.01) {
                MessageBox.Show(Resources.UnvollstaendigeEingabe);
                return;
            }

            //Prüfe auf bereits existierendes Schacht
            if (CheckSchachtnameExists(NameNeuerSchacht)) {
                MessageBox.Show($"{string.Format(Resources.FrmHaltungTeilen_CheckSchachtName, NameNeuerSchacht)} {Resources.BitteAnderenNamenWaehlen}");
                txtSchachtNewname.Text = string.Empty;
                return;
            }

            // Compares the text forms of the distance and the displayed old length.
            if (numAbstand.Value.ToString() == txtOldLength.Text) {
                MessageBox.Show(Resources.FrmHaltungTeilen_AbstandGleichLaenge);
                return;
            }

            //Prüfe auf bereits existierende Haltung                 
            var n = CheckHaltungsnameExists(NameNeueHaltungOben);
            var _alteHaltungsnameNochMalImNetz = false;
            if (n > 0) {
                // An upper name matching exactly one pipe is allowed only if that pipe is the old
                // one, whose name becomes free after the split.
                if (n==1&&string.Equals(NameNeueHaltungOben, AlteHaltung.Name)) {
                    _alteHaltungsnameNochMalImNetz = true;
                } else {

                    MessageBox.Show($"{string.Format(Resources.FrmHaltungTeilen_CheckKanteName, NameNeueHaltungOben)} {Resources.BitteAnderenNamenWaehlen}");

                    txtNewnameOben.Text = string.Empty;
                    return;
                }
            }
            var n2 = CheckHaltungsnameExists(NameNeueHaltungUnten);
            if (n2 > 0) {
                // The lower pipe may reuse the old pipe's name only if it is the single match and
                // the upper pipe has not already claimed that name.
                if (n2!=1 ||!string.Equals(NameNeueHaltungUnten, AlteHaltung.Name) || _alteHaltungsnameNochMalImNetz) {


                    MessageBox.Show($"{string.Format(Resources.FrmHaltungTeilen_CheckKanteName, NameNeueHaltungUnten)} {Resources.BitteAnderenNamenWaehlen}");

                    txtNewnameUnten.Text = string.Empty;
                    return;
                }
            }

             DialogResult = DialogResult.OK;
            Close();
        }

     

        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e) {
            Gui.Controls.EvdaniaHelp.ShowHelp(Gui.Controls.EvdaniaHelpTopicId_Gesamt.GipsHaltungTeilen);
        }

        /// <summary>
        /// Keeps both shares summing to 100: an upper value of 40 sets the lower one to 60.
        /// </summary>
        private void numFlaechenAnteil_ValueChanged(object sender, EventArgs e) {
            numFlaechenanteilUnten.Value = 100 - numFlaechenAnteil.Value;
        }

        /// <summary>
        /// Closes right after opening when the initial pipe cannot be split in an active
        /// Laengsschnitt view, mirroring the check in button2_Click.
        /// </summary>
        private void FrmHaltungTeilen_Shown(object sender, EventArgs e) {
            if (LaengsschnittAktiv) {
                if (AlteHaltung.IsHaltungMitKnick) {
                    MessageBox.Show(Resources.KeinTeilenGeknickterHaltungenImLaengsschnitt);
                    this.Close();
                }
            }
        }
    }
}
