using System;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gips
{
    partial class FrmHaltungTeilen
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static string[] ComboListe = {
                Properties.Resources.HaltungObere,
                Properties.Resources.HaltungUntere,
                Properties.Resources.HaltungKeine };


        public enum EHaltungTeilenFlaechenZuweisenZu
        {
            Oben,
            Unten,
            Keine
        }




        public EHaltungTeilenFlaechenZuweisenZu GetZuweisung(System.Windows.Forms.ComboBox combo)
        {
            return (EHaltungTeilenFlaechenZuweisenZu)typeof(EHaltungTeilenFlaechenZuweisenZu).GetEnumValues().GetValue(combo.SelectedIndex);
        }

        public EHaltungTeilenFlaechenZuweisenZu PolygonalflaechenZuweisenZuHaltung
        {
            get
            {
                return GetZuweisung(this.comboZuteilungPoly);
            }
        }

        public EHaltungTeilenFlaechenZuweisenZu EELZuweisenZuHaltung
        {
            get
            {
                return GetZuweisung(this.comboZuteilungEel);
            }
        }

        public EHaltungTeilenFlaechenZuweisenZu FlurstueckeZuweisenZuHaltung
        {
            get
            {
                return GetZuweisung(this.comboZuteilungFlurstuecke);
            }
        }


        private bool _useUserSelectedPoint = false;
        private Teigha.Geometry.Point2d UserSelectedPoint { get; set; } = default;

        private Teigha.Geometry.Point2d NeuerSchachtKoordinate
        {
            get
            {
                if (_useUserSelectedPoint)
                {
                    return UserSelectedPoint;
                }
                else
                {
                    Teigha.Geometry.Point2d result = new Teigha.Geometry.Point2d();
                    Teigha.Geometry.Point3d pt3DonCurve;
                    using (var trans = _doc.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            using (var crv = (Teigha.DatabaseServices.Curve)GetCurve(trans, _doc.Database, AlteHaltung.Handle))
                            {
                                if (crv != null)
                                {
                                    pt3DonCurve = crv.GetPointAtDist(AbstandOben);
                                    result = new Teigha.Geometry.Point2d(pt3DonCurve.X, pt3DonCurve.Y);
                                }
                                else
                                {
                                    Teigha.Geometry.Matrix2d dispMat = Teigha.Geometry.Matrix2d.Displacement(AlteHaltungAsVector.GetNormal() * AbstandOben);
                                    result = AlteHaltungSchachtObenKoord.TransformBy(dispMat);
                                }

                            }
                        }
                        finally
                        {
                            trans.Commit();
                        }

                    }
                    return result;
                }
            }
        }

        public NetTopologySuite.Geometries.Coordinate NeuerSchachtCoordinate
        {
            get
            {
                Teigha.Geometry.Point2d neuerSchachtPoint2d = NeuerSchachtKoordinate;
                return new NetTopologySuite.Geometries.Coordinate(neuerSchachtPoint2d.X, neuerSchachtPoint2d.Y);
            }
        }

        public double AbstandOben
        {
            get { return (double)this.numAbstand.Value; }
        }

        public string NameNeuerSchacht
        {
            get { return this.txtSchachtNewname.Text; }
        }

        public string NameNeueHaltungOben
        {
            get { return this.txtNewnameOben.Text; }
        }

        public string NameNeueHaltungUnten
        {
            get { return this.txtNewnameUnten.Text; }
        }

        public double FlaechenAnteilObenPercent
        {
            get { return (double)this.numFlaechenAnteil.Value / 100.0; }
        }

        private bool LaengsschnittAktiv { get; set; }


        private const string DefaultNewnameTemplate = "{0}-{1}";
        private readonly Evdania.Extran.Data.DataObjects.ExtranSystem _extranSystem;
        private readonly Core.Interface.INetzUpdate _netzUpdate;
        private readonly Core.Interface.ISelection _selection;
        private Extran.Data.DataObjects.RohrDO _alteHaltung;
        private readonly Bricscad.ApplicationServices.Document _doc = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

        public Extran.Data.DataObjects.RohrDO AlteHaltung
        {
            get
            {
                return _alteHaltung;
            }
            private set
            {
                _alteHaltung = value;
                _useUserSelectedPoint = false;
                PopulateControlsWithOldRohr();
                PopulateDefaultNewNames();
                SetAbstandControlMaximum();
            }
        }

        private Teigha.Geometry.Point2d AlteHaltungSchachtObenKoord
        {
            get { return new Teigha.Geometry.Point2d(this.AlteHaltung.SchachtObenRef.XKoordinate.Value, this.AlteHaltung.SchachtObenRef.YKoordinate.Value); }
        }

        private Teigha.Geometry.Point2d AlteHaltungSchachtUntenKoord
        {
            get { return new Teigha.Geometry.Point2d(this.AlteHaltung.SchachtUntenRef.XKoordinate.Value, this.AlteHaltung.SchachtUntenRef.YKoordinate.Value); }
        }

        private Teigha.Geometry.Vector2d AlteHaltungAsVector
        {
            get { return AlteHaltungSchachtObenKoord.GetVectorTo(AlteHaltungSchachtUntenKoord); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmHaltungTeilen"/> class.
        /// </summary>
        public FrmHaltungTeilen(Extran.Data.DataObjects.ExtranSystem extranSystem, Core.Interface.INetzUpdate netzUpdate, Core.Interface.ISelection selection, Extran.Data.DataObjects.RohrDO alteHaltung, bool laengsschnittAktiv)
        {
            this.LaengsschnittAktiv = laengsschnittAktiv;
            _extranSystem = extranSystem;
            _netzUpdate = netzUpdate;
            _selection = selection;
            InitializeComponent();
            AlteHaltung = alteHaltung;
            this.comboZuteilungEel.Items.AddRange(ComboListe);
            this.comboZuteilungPoly.Items.AddRange(ComboListe);
            this.comboZuteilungFlurstuecke.Items.AddRange(ComboListe);
            this.comboZuteilungEel.SelectedIndex = this.comboZuteilungPoly.SelectedIndex = this.comboZuteilungFlurstuecke.SelectedIndex = 0;
        }

        /// <summary>
        /// Populates the controls with alte rohr.
        /// </summary>
        private void PopulateControlsWithOldRohr()
        {
            this.txtOldName.Text = this.AlteHaltung.Name;
            this.txtOldLength.Text = this.AlteHaltung.Laenge.ToString();

            this.txtOldFlaeche.Text = this._extranSystem.GetEnum<Evdania.Extran.Data.DataObjects.FlaecheDO>().Where(f => f.HaltungRef == this.AlteHaltung).Select(f => f.Groesse).Sum().ToString();
        }

        /// <summary>
        /// Populates the new names with defaults
        /// </summary>
        private void PopulateDefaultNewNames()
        {
            this.txtNewnameOben.Text = string.Format(DefaultNewnameTemplate, this.AlteHaltung.Name, "1");
            this.txtNewnameUnten.Text = string.Format(DefaultNewnameTemplate, this.AlteHaltung.Name, "2");
        }

        private void SetAbstandControlMaximum()
        {
            this.numAbstand.Maximum = (decimal)this.AlteHaltung.Laenge;
            this.numAbstand.Value = this.numAbstand.Maximum / 2;
        }

        private void numAbstand_ValueChanged(object sender, EventArgs e)
        {
            _useUserSelectedPoint = false;
            decimal percent = (numAbstand.Value / numAbstand.Maximum) * 100;
            numFlaechenAnteil.Value = percent;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            var haltung = _selection.GetHaltungByUser("", true);
            if (haltung != null)
            {
                if (LaengsschnittAktiv)
                {
                    if (haltung.IsHaltungMitKnick)
                    {
                        MessageBox.Show(Properties.Resources.KeinTeilenGeknickterHaltungenImLaengsschnitt);
                        return;
                    }
                }
                this.AlteHaltung = haltung;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (GetPointOnCurve(out Teigha.Geometry.Point3d point))
            {
                if (point != default(Teigha.Geometry.Point3d))
                {
                    _useUserSelectedPoint = true;
                    UserSelectedPoint = new Teigha.Geometry.Point2d(point.X, point.Y);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.HaltungTeilenPickPointOnGeom);
            }
        }

        private void SetLayerState(string layerName, bool onOff)
        {
            var db = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            using (var trans = db.TransactionManager.StartTransaction())
            {
                try
                {
                    var lt = trans.GetObject(db.LayerTableId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.LayerTable;
                    var ltr = trans.GetObject(lt[layerName], Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.LayerTableRecord;
                    ltr.IsOff = onOff;

                }
                catch { }
                finally
                {
                    trans.Commit();
                }
            }
        }

        private bool GetLayerState(string layerName)
        {
            var db = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            using (var trans = db.TransactionManager.StartTransaction())
            {
                try
                {
                    var lt = trans.GetObject(db.LayerTableId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.LayerTable;
                    var ltr = trans.GetObject(lt[layerName], Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.LayerTableRecord;
                    return ltr.IsOff;
                }
                catch { }
                finally
                {
                    trans.Commit();
                }
            }
            return true;
        }

        public bool GetPointOnCurve(out Teigha.Geometry.Point3d point)
        {
            if (Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument.UserData.ContainsKey(GipsLaengsschnittGraphInfo.LAENGSSCHNITT_DRAWING_INFO_DICT_KEY))
            {
                return GetPointOnCurve_Laengsschnitt(out point);
            }
            else
            {
                return GetPointOnCurve_Netzplan(out point);
            }

        }

        /// <summary>
        /// Bestimmt einen Punkt auf einer Kurve im Längsschnitt
        /// </summary>
        /// <param name="point">Die Koordinate den Schachtes anzeigen.</param>
        /// <returns>True wenn das auf Ja / False wenn das Erstellen Abgebrochen wurde</returns>
        private bool GetPointOnCurve_Laengsschnitt(out Teigha.Geometry.Point3d point)
        {
            var returnValue = false;
            point = default;
            try
            {

                GipsLaengsschnittGraphInfo_Rohr rohrInfo = (Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument.UserData[GipsLaengsschnittGraphInfo.LAENGSSCHNITT_DRAWING_INFO_DICT_KEY] as GipsLaengsschnittGraphInfo).GetDrawingInfoForRohr(this.AlteHaltung.Name);
                if (rohrInfo == null)
                {
                    return returnValue;
                }

                Teigha.Geometry.Point3d point3D = default;
                GetPoint(out point3D);
                if (point3D.X < rohrInfo.XEnd + rohrInfo.Indention.X)
                {
                    if (point3D.X > rohrInfo.XStart + rohrInfo.Indention.X)
                    {
                        double r = Math.Abs((point3D.X - rohrInfo.Indention.X - rohrInfo.XStart) / (rohrInfo.XEnd - rohrInfo.XStart));

                        if (rohrInfo.XStartName == this.AlteHaltung.SchachtOben)
                        {
                            Teigha.Geometry.Vector3d vec = new Teigha.Geometry.Vector3d(
                                this.AlteHaltung.SchachtUntenRef.XKoordinate.Value - this.AlteHaltung.SchachtObenRef.XKoordinate.Value,
                                this.AlteHaltung.SchachtUntenRef.YKoordinate.Value - this.AlteHaltung.SchachtObenRef.YKoordinate.Value,
                                this.AlteHaltung.SohlhoeheUntenOr0 - this.AlteHaltung.SohlhoeheObenOr0) * r;

                            this.numAbstand.Value = (decimal)vec.Length;
                            returnValue = true;
                        }
                        else if (rohrInfo.XStartName == this.AlteHaltung.SchachtUnten)
                        {
                            Teigha.Geometry.Vector3d vec = new Teigha.Geometry.Vector3d(
                                this.AlteHaltung.SchachtUntenRef.XKoordinate.Value - this.AlteHaltung.SchachtObenRef.XKoordinate.Value,
                                this.AlteHaltung.SchachtUntenRef.YKoordinate.Value - this.AlteHaltung.SchachtObenRef.YKoordinate.Value,
                                this.AlteHaltung.SohlhoeheUntenOr0 - this.AlteHaltung.SohlhoeheObenOr0) * (1 - r);

                            this.numAbstand.Value = (decimal)vec.Length;
                            returnValue = true;
                        }
                    }
                }
            }
            catch (Exception) { }
            return returnValue;
        }

        private bool GetPoint(out Teigha.Geometry.Point3d point)
        {
            point = default;
            var curDoc = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            var db = curDoc.Database;
            var ed = curDoc.Editor;
            int osmode = 4133;
            try
            {
                osmode = (short)Bricscad.ApplicationServices.Application.GetSystemVariable("OSMODE");
                //Objektfang "Nächster" zusätzlich einschalten
                Bricscad.ApplicationServices.Application.SetSystemVariable("OSMODE", osmode | 512);
                Bricscad.EditorInput.PromptPointResult res;
                var layer = ((Evdania.Extran.Data.DataObjects.GipsLineConfigurationDO)this.AlteHaltung.GipsObjectExt_ConfigurationObj).LayerProfil;
                var state = true;
                if (!string.IsNullOrWhiteSpace(layer))
                {
                    state = GetLayerState(layer);
                }
                this.SetLayerState(layer, true);
                res = ed.GetPoint(Properties.Resources.HaltungTeilenPickPointOnGeom);
                point = res.Value;
                this.SetLayerState(layer, state);

                if (res.Status != Bricscad.EditorInput.PromptStatus.OK)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                //schalte org ein
                Bricscad.ApplicationServices.Application.SetSystemVariable("OSMODE", osmode);
            }
            return true;
        }

        /// <summary>
        /// Bestimmt einen Punkt auf einer Kurve im Geonetzplan
        /// </summary>
        /// <param name="point">Die Koordinate den Schachtes anzeigen.</param>
        /// <returns>True wenn das auf Ja / False wenn das Erstellen Abgebrochen wurde</returns>
        private bool GetPointOnCurve_Netzplan(out Teigha.Geometry.Point3d point)
        {
            if (!GetPoint(out point))
            {
                return false;
            }
            var curDoc = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            var db = curDoc.Database;
            var ed = curDoc.Editor;


            using (var trans = db.TransactionManager.StartTransaction())
            {
                try
                {
                    using (var crv = (Teigha.DatabaseServices.Curve)GetCurve(trans, db, this.AlteHaltung.Handle))
                    {
                        try
                        {
                            if (crv != null)
                            {
                                if (!IsPointOnCurveGCP(crv, point, ref point))
                                {
                                    return false;
                                }
                                double dist = crv.GetDistanceAtParameter(crv.GetParameterAtPoint(point));
                                this.numAbstand.Value = (decimal)dist;
                                return true;
                            }
                        }
                        catch (Exception)
                        {
                            return false;
                        }

                    }

                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    trans.Commit();
                }
            }
            return false;
        }

        /// <summary>
        /// Bestimmt, ob ein Punkt auf einer Kurve liegt
        /// </summary>
        /// <param name="cv">Die Kurve.</param>
        /// <param name="pt">Der Punkt.</param>
        /// <returns>True wenn der Punkt auf der Kurve liegt</returns>
        private bool IsPointOnCurveGCP(Teigha.DatabaseServices.Curve cv, Teigha.Geometry.Point3d pt, ref Teigha.Geometry.Point3d pointOnCurve)
        {
            try
            {
                if (Math.Abs(pt.Z) > 1e-6)
                {
                    Teigha.Geometry.Point3d ptn = cv.GetClosestPointTo(pt, false);
                    pointOnCurve = ptn;
                    return (ptn - pt).Length <= Teigha.Geometry.Tolerance.Global.EqualPoint;
                }
                else
                {
                    Teigha.Geometry.Point3d ptn = cv.GetProjectedCurve(new Teigha.Geometry.Plane(Teigha.Geometry.Point3d.Origin, Teigha.Geometry.Vector3d.XAxis, Teigha.Geometry.Vector3d.YAxis), Teigha.Geometry.Vector3d.ZAxis).GetClosestPointTo(pt, false);
                    pointOnCurve = cv.GetClosestPointTo(pt, Teigha.Geometry.Vector3d.ZAxis, false);
                    return (ptn - pt).Length <= Teigha.Geometry.Tolerance.Global.EqualPoint;
                }
            }
            catch { }
            return false;

        }


        private bool CheckSchachtnameExists(string neuerSchachtName)
        {
            var knoten = this._extranSystem.GetByName<Evdania.Extran.Data.DataObjects.KnotenDO>(neuerSchachtName);

            if (knoten == null)
            {
                return false;
            }
            return true;
        }

        private Teigha.DatabaseServices.Curve GetCurve(Teigha.DatabaseServices.Transaction trans, Teigha.DatabaseServices.Database db, long? entityHandle)
        {
            try
            {
                var id = db.GetObjectId(false, new Teigha.DatabaseServices.Handle(Convert.ToInt64(entityHandle)), 16);
                if (!id.IsValid)
                {
                    return null;
                }
                var dbObj = trans.GetObject(id, Teigha.DatabaseServices.OpenMode.ForRead);
                return dbObj as Teigha.DatabaseServices.Curve;
            }
            catch
            {
                return null;
            }
        }

        private int CheckHaltungsnameExists(string haltungName)
        {
            var count = _extranSystem.GetList<Evdania.Extran.Data.DataObjects.KanteDO>().Count(k => string.Equals(k.Name, haltungName));

            return count;
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHaltungTeilen));
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.numAbstand = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtOldFlaeche = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtOldLength = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOldName = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.txtNewnameUnten = new System.Windows.Forms.TextBox();
            this.txtNewnameOben = new System.Windows.Forms.TextBox();
            this.txtSchachtNewname = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numFlaechenAnteil = new System.Windows.Forms.NumericUpDown();
            this.grpFlaechen = new System.Windows.Forms.GroupBox();
            this.comboZuteilungPoly = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.numFlaechenanteilUnten = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.grpEEL = new System.Windows.Forms.GroupBox();
            this.comboZuteilungEel = new System.Windows.Forms.ComboBox();
            this.lblEelZuweisen = new System.Windows.Forms.Label();
            this.grpFlurstueck = new System.Windows.Forms.GroupBox();
            this.comboZuteilungFlurstuecke = new System.Windows.Forms.ComboBox();
            this.lblFlurstueckeZuweisen = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numAbstand)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFlaechenAnteil)).BeginInit();
            this.grpFlaechen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFlaechenanteilUnten)).BeginInit();
            this.grpEEL.SuspendLayout();
            this.grpFlurstueck.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // numAbstand
            // 
            this.numAbstand.DecimalPlaces = 2;
            this.numAbstand.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            resources.ApplyResources(this.numAbstand, "numAbstand");
            this.numAbstand.Name = "numAbstand";
            this.numAbstand.ValueChanged += new System.EventHandler(this.numAbstand_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtOldFlaeche);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtOldLength);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtOldName);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txtOldFlaeche
            // 
            resources.ApplyResources(this.txtOldFlaeche, "txtOldFlaeche");
            this.txtOldFlaeche.Name = "txtOldFlaeche";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtOldLength
            // 
            resources.ApplyResources(this.txtOldLength, "txtOldLength");
            this.txtOldLength.Name = "txtOldLength";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtOldName
            // 
            resources.ApplyResources(this.txtOldName, "txtOldName");
            this.txtOldName.Name = "txtOldName";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.txtNewnameUnten);
            this.groupBox2.Controls.Add(this.txtNewnameOben);
            this.groupBox2.Controls.Add(this.txtSchachtNewname);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.numAbstand);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtNewnameUnten
            // 
            resources.ApplyResources(this.txtNewnameUnten, "txtNewnameUnten");
            this.txtNewnameUnten.Name = "txtNewnameUnten";
            // 
            // txtNewnameOben
            // 
            resources.ApplyResources(this.txtNewnameOben, "txtNewnameOben");
            this.txtNewnameOben.Name = "txtNewnameOben";
            // 
            // txtSchachtNewname
            // 
            resources.ApplyResources(this.txtSchachtNewname, "txtSchachtNewname");
            this.txtSchachtNewname.Name = "txtSchachtNewname";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // numFlaechenAnteil
            // 
            this.numFlaechenAnteil.DecimalPlaces = 2;
            this.numFlaechenAnteil.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            resources.ApplyResources(this.numFlaechenAnteil, "numFlaechenAnteil");
            this.numFlaechenAnteil.Name = "numFlaechenAnteil";
            this.numFlaechenAnteil.ValueChanged += new System.EventHandler(this.numFlaechenAnteil_ValueChanged);
            // 
            // grpFlaechen
            // 
            this.grpFlaechen.Controls.Add(this.comboZuteilungPoly);
            this.grpFlaechen.Controls.Add(this.label15);
            this.grpFlaechen.Controls.Add(this.label14);
            this.grpFlaechen.Controls.Add(this.numFlaechenanteilUnten);
            this.grpFlaechen.Controls.Add(this.label13);
            this.grpFlaechen.Controls.Add(this.numFlaechenAnteil);
            this.grpFlaechen.Controls.Add(this.label9);
            this.grpFlaechen.Controls.Add(this.label10);
            resources.ApplyResources(this.grpFlaechen, "grpFlaechen");
            this.grpFlaechen.Name = "grpFlaechen";
            this.grpFlaechen.TabStop = false;
            // 
            // comboZuteilungPoly
            // 
            this.comboZuteilungPoly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboZuteilungPoly.FormattingEnabled = true;
            resources.ApplyResources(this.comboZuteilungPoly, "comboZuteilungPoly");
            this.comboZuteilungPoly.Name = "comboZuteilungPoly";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // numFlaechenanteilUnten
            // 
            this.numFlaechenanteilUnten.DecimalPlaces = 2;
            resources.ApplyResources(this.numFlaechenanteilUnten, "numFlaechenanteilUnten");
            this.numFlaechenanteilUnten.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.numFlaechenanteilUnten.Name = "numFlaechenanteilUnten";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // grpEEL
            // 
            this.grpEEL.Controls.Add(this.comboZuteilungEel);
            this.grpEEL.Controls.Add(this.lblEelZuweisen);
            resources.ApplyResources(this.grpEEL, "grpEEL");
            this.grpEEL.Name = "grpEEL";
            this.grpEEL.TabStop = false;
            // 
            // comboZuteilungEel
            // 
            this.comboZuteilungEel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboZuteilungEel.FormattingEnabled = true;
            resources.ApplyResources(this.comboZuteilungEel, "comboZuteilungEel");
            this.comboZuteilungEel.Name = "comboZuteilungEel";
            // 
            // lblEelZuweisen
            // 
            resources.ApplyResources(this.lblEelZuweisen, "lblEelZuweisen");
            this.lblEelZuweisen.Name = "lblEelZuweisen";
            // 
            // grpFlurstueck
            // 
            this.grpFlurstueck.Controls.Add(this.comboZuteilungFlurstuecke);
            this.grpFlurstueck.Controls.Add(this.lblFlurstueckeZuweisen);
            resources.ApplyResources(this.grpFlurstueck, "grpFlurstueck");
            this.grpFlurstueck.Name = "grpFlurstueck";
            this.grpFlurstueck.TabStop = false;
            // 
            // comboZuteilungFlurstuecke
            // 
            this.comboZuteilungFlurstuecke.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboZuteilungFlurstuecke.FormattingEnabled = true;
            resources.ApplyResources(this.comboZuteilungFlurstuecke, "comboZuteilungFlurstuecke");
            this.comboZuteilungFlurstuecke.Name = "comboZuteilungFlurstuecke";
            // 
            // lblFlurstueckeZuweisen
            // 
            resources.ApplyResources(this.lblFlurstueckeZuweisen, "lblFlurstueckeZuweisen");
            this.lblFlurstueckeZuweisen.Name = "lblFlurstueckeZuweisen";
            // 
            // FrmHaltungTeilen
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grpFlurstueck);
            this.Controls.Add(this.grpEEL);
            this.Controls.Add(this.grpFlaechen);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHaltungTeilen";
            this.Shown += new System.EventHandler(this.FrmHaltungTeilen_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.numAbstand)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFlaechenAnteil)).EndInit();
            this.grpFlaechen.ResumeLayout(false);
            this.grpFlaechen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFlaechenanteilUnten)).EndInit();
            this.grpEEL.ResumeLayout(false);
            this.grpEEL.PerformLayout();
            this.grpFlurstueck.ResumeLayout(false);
            this.grpFlurstueck.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.NumericUpDown numAbstand;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtOldFlaeche;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtOldLength;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtOldName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numFlaechenAnteil;
        private System.Windows.Forms.TextBox txtNewnameUnten;
        private System.Windows.Forms.TextBox txtNewnameOben;
        private System.Windows.Forms.TextBox txtSchachtNewname;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox grpFlaechen;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown numFlaechenanteilUnten;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox grpEEL;
        private System.Windows.Forms.Label lblEelZuweisen;
        private System.Windows.Forms.ComboBox comboZuteilungPoly;
        private System.Windows.Forms.ComboBox comboZuteilungEel;
        private System.Windows.Forms.GroupBox grpFlurstueck;
        private System.Windows.Forms.ComboBox comboZuteilungFlurstuecke;
        private System.Windows.Forms.Label lblFlurstueckeZuweisen;
    }
}
