/*
 * Interactively draws a chain of manholes linked by circular pipes in the active AutoCAD drawing,
 * one picked point at a time, until the point prompt ends without a point. UpdateConfig must
 * supply the settings before CreateHaltungsstrang runs. The loop gets each point from
 * GetKoordinateByUser and builds a SchachtDO with CreateSchacht. From the second point on,
 * CreateHaltung links the new node to the previous one with a RohrDO, and every object goes into
 * the project data. The running invert and crown fields carry heights from one pipe to the next,
 * falling by the slope over each pipe length, or rising when drawing backwards.
 */
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gips.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Gips
{
    public class CmdHaltungsstrang
    {
        #region Fields
        /// <summary>
        /// Model that receives every created object through Daten.AddNew; its EntityList is also
        /// scanned for name clashes.
        /// </summary>
        private readonly GipsProject _projekt;
        private HaltungsStrangConfig _config;
        /// <summary>
        /// Set by GetKoordinateByUser when the prompt returns anything but a point; it ends the
        /// while loop in CreateHaltungsstrang.
        /// </summary>
        private bool _cancelRequest;
        /// <summary>
        /// Number that GenerateName puts into the next node name; it restarts at NamingInfixStart
        /// on each CreateHaltungsstrang call.
        /// </summary>
        private int _currentNameInfixValue;
        /// <summary>
        /// Invert and crown at the open end of the chain; CreateHaltung moves them to the far end
        /// of each new pipe.
        /// </summary>
        private double _currentSohlhoehe;
        private double _currentScheitelhoehe;

        #endregion Fields
        #region Constructors

        public CmdHaltungsstrang(GipsProject projekt)
        {
            _projekt = projekt;
        }

        #endregion Constructors
        #region Methods
        /// <summary>
        /// Appends "_" and a number from 0 to 999 until no entity of any type has that name. On a
        /// repeated clash the number goes onto the already suffixed name, so "S10" can become
        /// "S10_42_907".
        /// </summary>
        private string RandomSuffix(string name)
        {
            var random = new Random();
            do
            {
                name = name + "_" + random.Next(1000);
            } while (_projekt.Daten.EntityList.Any(ent => ent.Value.Name == name) == true);

            return name;
        }

        /// <summary>
        /// Runs the drawing loop. Each pass creates one node and, once a previous node exists, one
        /// pipe. After the prompt ends, all created nodes are validated together.
        /// </summary>
        public void CreateHaltungsstrang()
        {
            KnotenDO aktLastKnoten = null;
            _currentNameInfixValue = _config.NamingInfixStart;
            _currentSohlhoehe = _config.Sohlhoehe;
            // Durchmesser is in millimetres, so 100.0 with a diameter of 300 gives a crown of
            // 100.3.
            _currentScheitelhoehe = _config.Sohlhoehe + (_config.Durchmesser / 1000);
            var dbKnoten = new List<SchachtDO>();

            while (!_cancelRequest)
            {
                double? lastKnotenXCoordFiltered = null;
                double? lastKnotenYCoordFiltered = null;

                if (aktLastKnoten != null)
                {
                    lastKnotenXCoordFiltered = aktLastKnoten.XKoordinate;
                    lastKnotenYCoordFiltered = aktLastKnoten.YKoordinate;
                }

                double knotenXCoordFiltered;
                double knotenYCoordFiltered;

                // The base point comes from the previous node only, so the first pick shows no
                // rubber band even when a start node is set, since that node is assigned further
                // down.
                if (GetKoordinateByUser(lastKnotenXCoordFiltered, lastKnotenYCoordFiltered, out knotenXCoordFiltered, out knotenYCoordFiltered, "") == false)
                    break;

                var knotenName = GenerateName();

                // Only nodes are checked here, but RandomSuffix then avoids names of every entity
                // type.
                if (_projekt.Daten.EntityList.Any(ent => (ent.Value is KnotenDO) && ent.Value.Name == knotenName))
                {
                    knotenName = RandomSuffix(knotenName);
                }

                // On the first pass, a configured start node becomes the previous node, so the
                // first pick already yields a pipe from it, and its invert replaces the configured
                // one.
                if (_config.UseStartKnoten == true && aktLastKnoten == null)
                {
                    aktLastKnoten = _config.Startknoten;
                    lastKnotenXCoordFiltered = aktLastKnoten.XKoordinate;
                    lastKnotenYCoordFiltered = aktLastKnoten.YKoordinate;
                    _currentSohlhoehe = _config.Startknoten.Sohlhoehe;
                    // Takes the first pipe touching the start node at either end; its Profilhoehe
                    // sets the crown that Scheitelgleich mode aligns to.
                    RohrDO rohr = _config.Startknoten.ListRefs.Find(ent => ((ent is RohrDO) && (((ent as RohrDO).SchachtObenRef == _config.Startknoten) || ((ent as RohrDO).SchachtUntenRef == _config.Startknoten)))) as RohrDO;

                    if (rohr != null)
                    {
                        _currentScheitelhoehe = _config.Startknoten.Sohlhoehe + (rohr.Profilhoehe / 1000);
                    }
                    else
                    {
                        _currentScheitelhoehe = _config.Startknoten.Sohlhoehe + (_config.Durchmesser / 1000);
                    }
                }

                // Needs a previous position; the first free node stays where it was picked.
                if (_config.KonstSchachtabstand.HasValue && lastKnotenXCoordFiltered.HasValue && lastKnotenYCoordFiltered.HasValue)
                {
                    CalcSchachtPositionKonstLaenge(lastKnotenXCoordFiltered.Value, lastKnotenYCoordFiltered.Value, ref knotenXCoordFiltered, ref knotenYCoordFiltered);
                }

                SchachtDO knoten = CreateSchacht(knotenName, knotenXCoordFiltered, knotenYCoordFiltered);

                AddToModelDb(knoten);

                if (aktLastKnoten != null)
                {
                    double currentSohlhoeheOben;
                    double currentSohlhoeheUnten;
                    double length = CalcLaenge(aktLastKnoten, knoten);

                    // This must run before CreateHaltung, which advances _currentSohlhoehe. Both
                    // compute the same far-end invert from the same state, and the new node gets
                    // it here.
                    CalcSohlhoehen(length, out currentSohlhoeheOben, out currentSohlhoeheUnten);
                    UpdateHoehen(knoten, currentSohlhoeheUnten);

                    // The pipe takes the name of its upper manhole: the previous node when drawing
                    // forwards, the new one when drawing backwards.
                    var knotenForName = _config.Rueckwaerts == true ? knoten : aktLastKnoten;

                    var name = _projekt.Daten.EntityList.Any(ent => (ent.Value is RohrDO) && ent.Value.Name == knotenForName.Name) == true ? RandomSuffix(knotenForName.Name) : knotenForName.Name;

                    // The argument order fixes the flow direction: forwards the flow runs from the
                    // previous node to the new one, backwards it runs the other way.
                    RohrDO haltung = _config.Rueckwaerts == true ? CreateHaltung(name, aktLastKnoten, knoten) : CreateHaltung(name, knoten, aktLastKnoten);
                    haltung.CalcBerechneteLaenge();

                    AddToModelDb(haltung);
                }
                aktLastKnoten = knoten;

                dbKnoten.Add(knoten);
            }

            // Validation waits until every node and pipe is in the model, so the checks see the
            // whole chain.
            dbKnoten.ForEach((ent) =>
            {
                ent.Validate();
                ent.ValidateClass();

                EKnotenart art = ent.Art;
            });
        }
        private void UpdateHoehen(SchachtDO knoten, double sohlhoehe)
        {
            // The manager's handler is attached only while these heights change, so just these
            // changes reach it.
            knoten.PropertyChanged += GipsManager.Manager.aPropertyChangedEventHandler;
            knoten.Sohlhoehe = sohlhoehe;
            // Ground and cover start at invert plus installation depth; with invert 99.8 and depth
            // 2.0 both become 101.8 unless the elevation model overrides them.
            knoten.Deckelhoehe = sohlhoehe + _config.Einbautiefe;
            knoten.Gelaendehoehe = sohlhoehe + _config.Einbautiefe;

            if (_config.UseHoehenmodell &&
                GipsManager.Manager.HoehenmodellManager != null &&
                GipsManager.Manager.HoehenmodellManager.IsDEMLoaded())
            {
                double? lagehoehe = GipsManager.Manager.HoehenmodellManager.Hoehenmodell.GetHoehe(knoten.XKoordinate.Value, knoten.YKoordinate.Value);
                if (lagehoehe != null)
                {
                    if (GipsEinstellungen.Settings.Einstellungsdialog.GHausDEM)
                    {
                        knoten.Gelaendehoehe = lagehoehe.Value;
                    }
                    if (GipsEinstellungen.Settings.Einstellungsdialog.DHausDEM)
                    {
                        knoten.Deckelhoehe = lagehoehe.Value;
                    }
                }
            }
            knoten.PropertyChanged -= GipsManager.Manager.aPropertyChangedEventHandler;
        }

        private string GenerateName()
        {
            // With prefix "S", start 10, increment 10 and an empty suffix, the calls return "S10",
            // "S20", "S30".
            var prefix = _config.NamingPrefix;
            var namingInfix = _currentNameInfixValue;
            var suffix = _config.NamingSuffix;

            var name = prefix + namingInfix + suffix;
            _currentNameInfixValue += _config.NamingInfixInkrement;
            return name;
        }

        /// <summary>
        /// Keeps only the direction of the picked point and places the node exactly
        /// KonstSchachtabstand from the previous node. A pick 3 east and 4 north with a spacing of
        /// 50 gives an offset of 30 east and 40 north.
        /// </summary>
        private void CalcSchachtPositionKonstLaenge(double xKoordinateLastSchacht, double yKoordinateLastSchacht, ref double xKoordinateNewSchacht, ref double yKoordinateNewSchacht)
        {
            var lastKnotenPos = new Point2d(xKoordinateLastSchacht, yKoordinateLastSchacht);
            var userPrompt = new Point2d(xKoordinateNewSchacht, yKoordinateNewSchacht);

            var toUser = lastKnotenPos.GetVectorTo(userPrompt);
            // Scales the vector to length 1, so only the direction of the pick survives.
            toUser = toUser.MultiplyBy(1 / toUser.Length);

            Vector2d scaled = toUser.MultiplyBy(_config.KonstSchachtabstand.Value);

            var newLocation = lastKnotenPos.TransformBy(Matrix2d.Displacement(scaled));

            xKoordinateNewSchacht = newLocation.X;
            yKoordinateNewSchacht = newLocation.Y;
        }

        private SchachtDO CreateSchacht(string name, double xKoordinate, double yKoordinate)
        {
            var knoten = new SchachtDO()
            {
                Name = name,
                XKoordinate = xKoordinate,
                YKoordinate = yKoordinate,
                Kanalart = _config.Kanalart,
                Sohlhoehe = _currentSohlhoehe,
                Gelaendehoehe = _currentSohlhoehe + _config.Einbautiefe,
                Deckelhoehe = _currentSohlhoehe + _config.Einbautiefe,
                Redraw = true
            };
            // The elevation model applies only when enabled, loaded and able to return a height at
            // the point; the two settings flags decide independently whether it replaces the
            // ground height, the cover height or both.
            if (_config.UseHoehenmodell &&
                GipsManager.Manager.HoehenmodellManager != null &&
                GipsManager.Manager.HoehenmodellManager.IsDEMLoaded())
            {
                double? lagehoehe = GipsManager.Manager.HoehenmodellManager.Hoehenmodell.GetHoehe(xKoordinate, yKoordinate);
                if (lagehoehe != null)
                {
                    if (GipsEinstellungen.Settings.Einstellungsdialog.GHausDEM)
                    {
                        knoten.Gelaendehoehe = lagehoehe.Value;
                    }
                    if (GipsEinstellungen.Settings.Einstellungsdialog.DHausDEM)
                    {
                        knoten.Deckelhoehe = lagehoehe.Value;
                    }
                }
            }
            // The rules (unique name, name length) ask the model, which the new object joins only after this.
            knoten.EvdaniaSystem = _projekt.Daten;
            knoten.Validate();
            return knoten;
        }

        private void CalcSohlhoehen(double laenge, out double currentSohlhoeheOben, out double currentSohlhoeheUnten)
        {
            // When crowns are aligned, the invert comes from the running crown minus this
            // diameter, so pipes of different size keep a continuous crown line.
            if (_config.Scheitelgleich == true)
            {
                currentSohlhoeheOben = _currentScheitelhoehe - (_config.Durchmesser / 1000);
                currentSohlhoeheUnten = BerechneAndereSohlhoehe(currentSohlhoeheOben, laenge, AdjustGefaelle(), true);
            }
            else
            {
                currentSohlhoeheOben = _currentSohlhoehe;
                currentSohlhoeheUnten = BerechneAndereSohlhoehe(currentSohlhoeheOben, laenge, AdjustGefaelle(), true);
            }
        }

        /// <summary>
        /// Also advances the running invert and crown, so each call must follow the CalcSohlhoehen
        /// call of the same pass.
        /// </summary>
        private RohrDO CreateHaltung(string name, KnotenDO schachtUnten, KnotenDO schachtOben)
        {
            var length = CalcLaenge(schachtOben, schachtUnten);

            // Same start invert as in CalcSohlhoehen. For example, a crown of 100.4 with a 300 mm
            // diameter gives 100.1.
            var currentInvert = _config.Scheitelgleich == true ? _currentScheitelhoehe - (_config.Durchmesser / 1000) : _currentSohlhoehe;
            var newInvert = BerechneAndereSohlhoehe(currentInvert, length, AdjustGefaelle(), true);
            _currentSohlhoehe = newInvert;
            _currentScheitelhoehe = newInvert + (_config.Durchmesser / 1000);
            var haltung = new RohrDO
            {
                Name = name,
                SchachtObenRef = schachtOben,
                SchachtUntenRef = schachtUnten,
                SohlhoeheOben = schachtOben.Sohlhoehe,
                SohlhoeheUnten = schachtUnten.Sohlhoehe,
                Profiltyp = EProfiltyp.Kreis,
                Geometrie1MM = _config.Durchmesser,
                Laenge = length,
                Kanalart = _config.Kanalart,
                Redraw = true
            };

            if (_config.Scheitelgleich == true)
            {
                // Drawing backwards, the new node is the upper end, so the pipe's computed invert
                // goes to the top and the existing invert to the bottom.
                haltung.SohlhoeheOben = _config.Rueckwaerts== true ? newInvert : currentInvert;
                haltung.SohlhoeheUnten = _config.Rueckwaerts == true ? currentInvert : newInvert;

                if (_config.Rueckwaerts == true)
                {
                    // The previous node is lowered only when the aligned invert lies below it.
                    // With start invert 100.0, a 400 mm connected pipe and a 500 mm diameter, the
                    // invert is 99.9, so the node drops to 99.9. Ground and cover are reset from
                    // depth, not from the elevation model.
                    if (currentInvert != schachtUnten.Sohlhoehe)
                    {
                        schachtUnten.Sohlhoehe = Math.Min(currentInvert, schachtUnten.Sohlhoehe);
                        schachtUnten.Gelaendehoehe = schachtUnten.Sohlhoehe + _config.Einbautiefe;
                        var schachtUntenDO = schachtUnten as SchachtDO;
                        if (schachtUntenDO != null)
                            schachtUntenDO.Deckelhoehe = schachtUnten.Gelaendehoehe;
                    }
                }
                else
                {
                    if (currentInvert != schachtOben.Sohlhoehe)
                    {
                        schachtOben.Sohlhoehe = Math.Min(currentInvert, schachtOben.Sohlhoehe);
                        schachtOben.Gelaendehoehe = schachtOben.Sohlhoehe + _config.Einbautiefe;
                        var schachtObenDO = schachtOben as SchachtDO;
                        if (schachtObenDO != null)
                            schachtObenDO.Deckelhoehe = schachtOben.Gelaendehoehe;
                    }
                }
            }
            // The rules (unique name, name length) ask the model, which the new object joins only after this.
            haltung.EvdaniaSystem = _projekt.Daten;
            haltung.Validate();
            return haltung;
        }

        /// <summary>
        /// Drawing backwards runs against the flow, so the sign flips and inverts rise along the
        /// chain.
        /// </summary>
        private double AdjustGefaelle()
        {
            if (_config.Rueckwaerts == true)
                return _config.Gefaelle * -1;
            else
                return _config.Gefaelle;
        }
        /// <summary>
        /// Gefaelle is in percent: invert 100.0, slope 0.5 and length 40 give 100.0 − 0.2 = 99.8;
        /// with the sign flipped for backwards drawing the result is 100.2.
        /// </summary>
        private double BerechneAndereSohlhoehe(double sohlhoehe, double laenge, double gefaelle, bool dir)
        {
            return sohlhoehe - (gefaelle / 100 * laenge);
        }

        private void AddToModelDb(ElementDO element)
        {
            _projekt.Daten.AddNew(element);
        }

        public void Cancel()
        {
        }

        private double CalcLaenge(KnotenDO so, KnotenDO su)
        {
            var soPoint = new Point2d(so.XKoordinate.Value, so.YKoordinate.Value);
            var suPoint = new Point2d(su.XKoordinate.Value, su.YKoordinate.Value);
            return soPoint.GetDistanceTo(suPoint);
        }

        public bool GetKoordinateByUser(double? basePointX, double? basePointY, out double xCoord, out double yCoord, String message)
        {
            // Prompt for the point
            bool retVal = false;
            var doc = Drawing.MdiActiveDocument;
            var ed = doc.Editor;
            xCoord = double.MinValue;
            yCoord = double.MinValue;
            PromptPointOptions pPtOpts = null;

            // An empty message falls back to the standard prompt text from the resources.
            if (string.IsNullOrEmpty(message))
                pPtOpts = new PromptPointOptions("\n" + Resources.BittePositionFuerPunktWaehlen);
            else
                pPtOpts = new PromptPointOptions("\n" + message);

            if (basePointX.HasValue && basePointY.HasValue)
            {
                pPtOpts.BasePoint = new Point3d(basePointX.Value, basePointY.Value, 0);
                pPtOpts.UseBasePoint = true;
            }
            // This lets Enter end the prompt with status None. Any status other than OK, including
            // cancel, sets _cancelRequest, and the coordinates stay at double.MinValue.
            pPtOpts.AllowNone = true;
            PromptPointResult pPtRes = ed.GetPoint(pPtOpts);

            if (pPtRes.Status == PromptStatus.OK)
            {
                xCoord = pPtRes.Value.X;
                yCoord = pPtRes.Value.Y;
                retVal = true;
            }
            else
            {
                _cancelRequest = true;
            }
            return retVal;
        }

        /// <summary>
        /// Must be called before CreateHaltungsstrang, which reads _config throughout. The running
        /// invert is reset only without a start node, because a start node supplies its own invert.
        /// </summary>
        public void UpdateConfig(HaltungsStrangConfig config, bool sohlhoeheChanged)
        {
            _config = config;
            if (_config.UseStartKnoten == false)
            {
                if (sohlhoeheChanged)
                {
                    _currentSohlhoehe = _config.Sohlhoehe;
                }
            }
        }
        #endregion Methods

        /// <summary>
        /// Durchmesser is in millimetres and Gefaelle in percent. A null KonstSchachtabstand keeps
        /// the picked positions. A start node, when set, switches UseStartKnoten on.
        /// </summary>
        public class HaltungsStrangConfig
        {
            public double Durchmesser { get; set; }
            public double Gefaelle { get; set; }
            public double Sohlhoehe { get; set; }
            public double Einbautiefe { get; set; }
            public double? KonstSchachtabstand { get; set; }
            public bool UseHoehenmodell { get; set; }
            public bool Rueckwaerts { get; set; }
            public bool UseStartKnoten { get { return Startknoten != null; } }
            public bool Scheitelgleich { get; set; }
            public string NamingPrefix { get; set; }
            public int NamingInfixStart { get; set; }
            public int NamingInfixInkrement { get; set; }
            public string NamingSuffix { get; set; }

            public EKanalart Kanalart { get; set; }

            public KnotenDO Startknoten { get; set; }
        }
    }
}
