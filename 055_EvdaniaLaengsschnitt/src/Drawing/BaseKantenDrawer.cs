/*
 * Builds the draw calls for one edge element of a longitudinal section: a reference-height line,
 * water levels for each calculation run and, when enabled, ground and lid connection lines. Draw
 * runs these steps in a fixed order into one DrawCalls list, and reads the current element, its
 * front and back nodes, x positions and configuration from DrawingManager. Every height passes
 * through AdjustHeight before it becomes a y coordinate. Water levels come from ResultsManager for
 * each node and each run from 1 to 4. Each run's GipsGanglinienTyp chooses HW, TW or both, and the
 * configuration chooses full lines with optional hatching or short marks at the nodes.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Visuals;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Evdania.Laengsschnitt.Drawing
{
    /// <summary>
    /// Abstract drawer class for drawing kanten graphical elements e.g.
    /// pumps, kanten, schieber,...
    /// </summary>
    abstract class BaseKantenDrawer : ElementDrawer
    {
        public override DrawCalls Draw()
        {
            DrawCalls dc = new DrawCalls();

            DrawBezugshoehenLinie(dc);
            DrawWasserstaende(dc);

            // Connections are optional: with ConnectHeights off, only the reference line and the
            // water levels are emitted. The two Skip checks are evaluated separately, but both
            // exclude the same four element types.
            if (DrawingManager.LaengsschnittWrapper.ConnectHeights)
            {
                if (!SkipGelaendehoehen())
                {
                    DrawGelaendehoeheVerbindung(dc);
                }
                if (!SkipDeckelhoehen())
                {
                    DrawDeckelhoehenVerbindung(dc);
                }
            }

            return dc;
        }

        /// <summary>
        /// Returns true for PumpeDO, WehrDO, SchieberDO and DrosselDO elements, so Draw leaves out
        /// the ground connection for them; any other element type returns false.
        /// </summary>
        private bool SkipGelaendehoehen()
        {
            if (DrawingManager.CurrentElement is PumpeDO)
            {
                return true;
            }
            else if (DrawingManager.CurrentElement is WehrDO)
            {
                return true;
            }
            else if (DrawingManager.CurrentElement is SchieberDO)
            {
                return true;
            }
            else if (DrawingManager.CurrentElement is DrosselDO)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same type test as SkipGelaendehoehen; a true result suppresses the lid connection line.
        /// </summary>
        private bool SkipDeckelhoehen()
        {
            if (DrawingManager.CurrentElement is PumpeDO)
            {
                return true;
            }
            else if (DrawingManager.CurrentElement is WehrDO)
            {
                return true;
            }
            else if (DrawingManager.CurrentElement is SchieberDO)
            {
                return true;
            }
            else if (DrawingManager.CurrentElement is DrosselDO)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the sole height at the front node. GetRohrSohle gets true when the front node is
        /// the edge's SchachtObenRef and false otherwise, so the end chosen follows SchachtObenRef,
        /// not the drawing direction.
        /// </summary>
        protected double SohlhoeheVorne
        {
            get
            {

                if (KanteRef.SchachtObenRef == KnotenVorneRef)
                {
                    return KanteRef.GetRohrSohle(true);
                }
                else
                {
                    return KanteRef.GetRohrSohle(false);
                }
            }
        }

        /// <summary>
        /// Mirrors SohlhoeheVorne for the back node. If the back node is SchachtObenRef, the back
        /// sole uses true and the front sole uses false.
        /// </summary>
        protected double SohlhoeheHinten
        {
            get
            {
                if (KanteRef.SchachtObenRef == KnotenHintenRef)
                {
                    return KanteRef.GetRohrSohle(true);
                }
                else
                {
                    return KanteRef.GetRohrSohle(false);
                }
            }
        }



        /// <summary>
        /// Draws a horizontal line at the adjusted Bezugshoehe from Stationierung to Stationierung
        /// + ElementLaenge; for example, station 120 and length 35 give x from 120 to 155.
        /// </summary>
        private void DrawBezugshoehenLinie(DrawCalls drawCalls)
        {
            var newY = AdjustHeight(DrawingManager.Bezugshoehe);
            LineDrawCall line = new LineDrawCall(
                new System.Windows.Media.Media3D.Vector3D(DrawingManager.Stationierung, newY, 0),
                new System.Windows.Media.Media3D.Vector3D(DrawingManager.Stationierung + DrawingManager.ElementLaenge,
                newY, 0)
                )
            {
                Color = ColorSet.GetColor(EColorPurpose.BezugshoehenVerbindung)
            };
            drawCalls.Add(line);
        }

        protected void DrawWasserstaende(DrawCalls drawCalls)
        {

            // Maps a run's GipsGanglinienTyp to what gets drawn: Beide draws HW and TW, Max draws
            // only HW, and Trocken draws only TW. Rechenlaeufe is indexed by the run number cast
            // to short, and any type outside these three keys makes the dictionary indexer throw
            // KeyNotFoundException.
            EEvdaniaLaengsschnittGanglinienType getGanglinienType(int idx)
            {
                var ganglinienTypes = new Dictionary<EGipsGanglinienTyp, EEvdaniaLaengsschnittGanglinienType>()
                {
                    { EGipsGanglinienTyp.Beide, EEvdaniaLaengsschnittGanglinienType.ENSchraffiert },
                    { EGipsGanglinienTyp.Max, EEvdaniaLaengsschnittGanglinienType.HW },
                    { EGipsGanglinienTyp.Trocken, EEvdaniaLaengsschnittGanglinienType.TW }
                };

                return ganglinienTypes[DrawingManager.LaengsschnittWrapper.Rechenlaeufe[(short)idx].GipsGanglinienTyp];
            }

            // Each call returns a dictionary for one node, keyed by run number. IMWLGWASS values
            // feed the HW levels and IMWLBWASS values feed the TW levels. The nodes are queried
            // separately, so a run may exist at one node and not the other.
            var wasserstaendeVorneEN = DrawingManager.ResultsManager.GetWasserstaendeAll(DrawingManager.KnotenVorneRef, EEvdaniaLaengsschnittColumns.IMWLGWASS);
            var wasserstaendeHintenEN = DrawingManager.ResultsManager.GetWasserstaendeAll(DrawingManager.KnotenHintenRef, EEvdaniaLaengsschnittColumns.IMWLGWASS);

            var wasserstaendeVorneTW = DrawingManager.ResultsManager.GetWasserstaendeAll(DrawingManager.KnotenVorneRef, EEvdaniaLaengsschnittColumns.IMWLBWASS);
            var wasserstaendeHintenTW = DrawingManager.ResultsManager.GetWasserstaendeAll(DrawingManager.KnotenHintenRef, EEvdaniaLaengsschnittColumns.IMWLBWASS);

            // A run is skipped unless both nodes have an IMWLGWASS value. This holds even for TW
            // runs, which draw IMWLBWASS values.
            for (int i = 1; i <= 4; i++)
            {
                if (!wasserstaendeVorneEN.ContainsKey(i) || !wasserstaendeHintenEN.ContainsKey(i))
                {
                    continue;
                }

                switch (getGanglinienType(i))
                {
                    // EN draws two levels per run: the IMWLGWASS value as HW and the IMWLBWASS
                    // value as TW. The TW level is only drawn when both nodes have an IMWLBWASS
                    // value for the run.
                    case EEvdaniaLaengsschnittGanglinienType.ENSchraffiert:

                        if (wasserstaendeVorneEN.ContainsKey(i) && wasserstaendeHintenEN.ContainsKey(i))
                        {
                            DrawWasserstand(
                                drawCalls,
                                rlNum: i,
                                wasserstaendeVorne: wasserstaendeVorneEN[i],
                                wasserstaendeHinten: wasserstaendeHintenEN[i],
                                rlType: EEvdaniaLaengsschnittGanglinienType.HW);

                            // The TW level follows as in the TW case, with its own key check.
                            goto case EEvdaniaLaengsschnittGanglinienType.TW;
                        }
                        break;
                    // The loop head has already confirmed that both IMWLGWASS entries exist for
                    // this run.
                    case EEvdaniaLaengsschnittGanglinienType.HW:
                        DrawWasserstand(
                            drawCalls,
                            rlNum: i,
                            wasserstaendeVorne: wasserstaendeVorneEN[i],
                            wasserstaendeHinten: wasserstaendeHintenEN[i],
                            rlType: EEvdaniaLaengsschnittGanglinienType.HW);
                        break;
                    // This case is reached directly for TW runs and through goto from
                    // ENSchraffiert. The loop head checked only IMWLGWASS keys, so the IMWLBWASS
                    // keys need their own check here.
                    case EEvdaniaLaengsschnittGanglinienType.TW:
                        if (wasserstaendeVorneTW.ContainsKey(i) && wasserstaendeHintenTW.ContainsKey(i))
                        {
                            DrawWasserstand(
                                drawCalls,
                                rlNum: i,
                                wasserstaendeVorne: wasserstaendeVorneTW[i],
                                wasserstaendeHinten: wasserstaendeHintenTW[i],
                                rlType: EEvdaniaLaengsschnittGanglinienType.TW);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Converts the raw levels to y values with AdjustHeight, then uses KurzeWasserstMarken to
        /// choose between short marks and a full line. Both routines clamp the levels to the sole
        /// and take their colour from rlType and rlNum.
        /// </summary>
        private void DrawWasserstand(DrawCalls drawCalls, int rlNum, double wasserstaendeVorne,
             double wasserstaendeHinten, EEvdaniaLaengsschnittGanglinienType rlType)
        {
            //Invert y Axis
            var wasserstandVorneAbs = 0.0;
            var wasserstandHintenAbs = 0.0;

            if (KanteRef.SchachtObenRef == KnotenVorneRef)
            {
                wasserstandVorneAbs = AdjustHeight(wasserstaendeVorne);
                wasserstandHintenAbs = AdjustHeight(wasserstaendeHinten);
            }
            else
            {
                wasserstandVorneAbs = AdjustHeight(wasserstaendeVorne);
                wasserstandHintenAbs = AdjustHeight(wasserstaendeHinten);
            }

            if (DrawingManager.Konfiguration.KurzeWasserstMarken)
            {
                DrawWasserstandsMarke(drawCalls, rlNum, wasserstandVorneAbs, wasserstandHintenAbs, rlType);
            }
            else
            {
                DrawWasserstandsLinie(drawCalls, rlNum, wasserstandVorneAbs, wasserstandHintenAbs, rlType);
            }
        }

        private void DrawWasserstandsLinie(DrawCalls drawCalls, int rlNum, double wasserstandVorneAbs,
            double wasserstandHintenAbs, EEvdaniaLaengsschnittGanglinienType rlType)
        {
            // The sole heights go through the same AdjustHeight as the water levels, so the clamp
            // below compares values on one scale.
            var sohlhoeheVorne = AdjustHeight(SohlhoeheVorne);
            var sohlHoeheHinten = AdjustHeight(SohlhoeheHinten);

            // Catch wasserstand lower than specified height (some bug with same removal from first and last module)
            if (wasserstandVorneAbs < sohlhoeheVorne) wasserstandVorneAbs = sohlhoeheVorne;
            if (wasserstandHintenAbs < sohlHoeheHinten) wasserstandHintenAbs = sohlHoeheHinten;

            // The water line runs between XKoordinateVorne and XKoordinateHinten. The reference
            // line uses Stationierung and ElementLaenge instead.
            LineDrawCall line = new LineDrawCall(
                new System.Windows.Media.Media3D.Vector3D(DrawingManager.XKoordinateVorne, wasserstandVorneAbs, 0),
                new System.Windows.Media.Media3D.Vector3D(DrawingManager.XKoordinateHinten, wasserstandHintenAbs, 0)
                );

            // Every TW level shares the single RechenlaufTrocken colour. HW levels take the
            // Rechenlauf colour indexed by rlNum, so runs 1 to 4 can be told apart.
            if (rlType is EEvdaniaLaengsschnittGanglinienType.TW)
            {
                line.Color = ColorSet.GetColor(EColorPurpose.RechenlaufTrocken);
            }
            else
            {
                line.Color = ColorSet.GetColor(EColorPurpose.Rechenlauf, rlNum);
            }
            line.LaengsschnittLinientyp = GetLinientypByRLNum(rlNum, rlType);
            drawCalls.Add(line);

            // The hatch uses the clamped values, so it fills between the sole and the drawn line.
            // CreateWasserstandHatch returns null when no hatch colour is configured, and then
            // nothing is added.
            if (DrawingManager.Konfiguration.SchraffGL)
            {
                HatchDrawCall hatch = CreateWasserstandHatch(
                    sohlhoeheVorne,
                    sohlHoeheHinten,
                    wasserstandVorneAbs,
                    wasserstandHintenAbs,
                    rlNum,
                    rlType);

                if (hatch != null)
                {
                    drawCalls.Add(hatch);
                }
            }

        }

        /// <summary>
        /// Draws a stub of DEFAULT_KNOTENDURCHMESSER length at each node instead of one line across
        /// the edge. For example, XKoordinateVorne 10 and diameter 1 give a front stub from x 10 to
        /// 11, and XKoordinateHinten 40 gives a back stub from 39 to 40. This routine sets no line
        /// type and adds no hatch.
        /// </summary>
        private void DrawWasserstandsMarke(DrawCalls drawCalls, int rlNum, double wasserstandVorneAbs, double wasserstandHintenAbs, EEvdaniaLaengsschnittGanglinienType rlType)
        {
            var sohlhoeheVorne = AdjustHeight(SohlhoeheVorne);
            var sohlHoeheHinten = AdjustHeight(SohlhoeheHinten);

            // Catch wasserstand lower than specified height (some bug with same removal from first and last module)
            if (wasserstandVorneAbs < sohlhoeheVorne) wasserstandVorneAbs = sohlhoeheVorne;
            if (wasserstandHintenAbs < sohlHoeheHinten) wasserstandHintenAbs = sohlHoeheHinten;

            LineDrawCall lineVorne = new LineDrawCall(
                new System.Windows.Media.Media3D.Vector3D(DrawingManager.XKoordinateVorne, wasserstandVorneAbs, 0),
                new System.Windows.Media.Media3D.Vector3D(DrawingManager.XKoordinateVorne + DrawingManager.DEFAULT_KNOTENDURCHMESSER, wasserstandVorneAbs, 0)
                );
            drawCalls.Add(lineVorne);

            LineDrawCall lineHinten = new LineDrawCall(
                new System.Windows.Media.Media3D.Vector3D(DrawingManager.XKoordinateHinten - DrawingManager.DEFAULT_KNOTENDURCHMESSER, wasserstandHintenAbs, 0),
                new System.Windows.Media.Media3D.Vector3D(DrawingManager.XKoordinateHinten, wasserstandHintenAbs, 0)
                );



            // Both stubs get one colour, chosen by the same rule as in DrawWasserstandsLinie.
            if (rlType is EEvdaniaLaengsschnittGanglinienType.TW)
            {
                lineVorne.Color = lineHinten.Color = ColorSet.GetColor(EColorPurpose.RechenlaufTrocken);
            }
            else
            {
                lineVorne.Color = lineHinten.Color = ColorSet.GetColor(EColorPurpose.Rechenlauf, rlNum);
            }
            drawCalls.Add(lineHinten);
        }

        /// <summary>
        /// TW levels always use RLTWLineType whatever the run. HW levels use the configured type
        /// for runs 1 to 4. The Durchgezogen default covers other run numbers, which never arrive
        /// here because the loop in DrawWasserstaende runs from 1 to 4.
        /// </summary>
        private EEvdaniaLaengsschnittLinientyp GetLinientypByRLNum(int rlNum, EEvdaniaLaengsschnittGanglinienType rlType)
        {
            if (rlType is EEvdaniaLaengsschnittGanglinienType.TW)
            {
                return DrawingManager.Konfiguration.RLTWLineType;
            }

            switch (rlNum)
            {
                case 1:
                    return DrawingManager.Konfiguration.RL1LineType;
                case 2:
                    return DrawingManager.Konfiguration.RL2LineType;
                case 3:
                    return DrawingManager.Konfiguration.RL3LineType;
                case 4:
                    return DrawingManager.Konfiguration.RL4LineType;
                default:
                    return EEvdaniaLaengsschnittLinientyp.Durchgezogen;
            }
        }

        private HatchDrawCall CreateWasserstandHatch(double sohleVorne, double sohleHinten, double wasserstandVorne,
            double wasserstandHinten, int rlNum, EEvdaniaLaengsschnittGanglinienType rlType)
        {
            // Turns the transparency percentage into an opacity byte. For example, 40 gives 255 −
            // round(102.0) = 153, 0 gives 255 and 100 gives 0. The result stays within the byte
            // range only for percentages from 0 to 100.
            byte alpha = (byte)(255 - Math.Round(DrawingManager.Konfiguration.SchraffGLAlphaPcnt / 100.0 * 255));

            // The outline runs from the front sole to the front water level, the back water level
            // and the back sole, then repeats the first point to close the polygon around the
            // water body.
            HatchDrawCall hatch = new HatchDrawCall()
            {
                DefiningGeometry = new List<System.Windows.Media.Media3D.Vector3D>()
                {
                    new System.Windows.Media.Media3D.Vector3D((float)DrawingManager.XKoordinateVorne, sohleVorne, 0),
                    new System.Windows.Media.Media3D.Vector3D((float)DrawingManager.XKoordinateVorne, wasserstandVorne, 0),
                    new System.Windows.Media.Media3D.Vector3D(DrawingManager.XKoordinateHinten,wasserstandHinten, 0),
                    new System.Windows.Media.Media3D.Vector3D(DrawingManager.XKoordinateHinten, sohleHinten, 0),
                    new System.Windows.Media.Media3D.Vector3D((float)DrawingManager.XKoordinateVorne, sohleVorne, 0)
                },
                SchraffurTyp = DrawingManager.Konfiguration.SchraffGLPattern
            };

            // The hatch colour is chosen in this order: the run colour when
            // SchraffWasserstandUseGLColor is set, otherwise the configured RGB with the computed
            // alpha, otherwise no hatch. The alpha applies only in the RGB branch.
            if (DrawingManager.Konfiguration.SchraffWasserstandUseGLColor)
            {
                if (rlType is EEvdaniaLaengsschnittGanglinienType.TW)
                {
                    hatch.HatchColor = (Color)ColorSet.GetColor(EColorPurpose.RechenlaufTrocken);
                }
                else
                {
                    hatch.HatchColor = (Color)ColorSet.GetColor(EColorPurpose.Rechenlauf, rlNum);
                }
            }
            else if (DrawingManager.Konfiguration.SchraffFarbeGLRGB.HasValue)
            {
                // FromArgb(int) unpacks a packed 32-bit ARGB value. Only its R, G and B bytes are
                // kept, and the alpha comes from the percentage above.
                var convertedColor = System.Drawing.Color.FromArgb(DrawingManager.Konfiguration.SchraffFarbeGLRGB.Value);
                hatch.HatchColor = Color.FromArgb(alpha, convertedColor.R, convertedColor.G, convertedColor.B);
            }
            else
            {
                return null;
            }


            return hatch;
        }

        /// <summary>
        /// Draws the ground line across the element. At each end it adds a vertical line between
        /// the node's ground height and its lid height.
        /// </summary>
        private void DrawGelaendehoeheVerbindung(DrawCalls drawCalls)
        {
            KnotenDO knotenVorneRef = DrawingManager.KnotenVorneRef;
            KnotenDO knotenHintenRef = DrawingManager.KnotenHintenRef;

            // Nothing is drawn unless both nodes have Gelaendehoehe0, although the lines
            // themselves use Gelaendehoehe.
            if (!knotenVorneRef.Gelaendehoehe0.HasValue || !knotenHintenRef.Gelaendehoehe0.HasValue)
            {
                return;
            }

            var gelaendehoeheVorne = AdjustHeight(knotenVorneRef.Gelaendehoehe);
            var gelaendehoeheHinten = AdjustHeight(knotenHintenRef.Gelaendehoehe);
            var deckelhoeheVorne = knotenVorneRef.GetDeckelhoehe();
            var deckelhoeheHinten = knotenHintenRef.GetDeckelhoehe();

            // Gelaendehöhe Lines
            System.Windows.Media.Color? gelLineColor = ColorSet.GetColor(EColorPurpose.GelaendeVerbindung);
            drawCalls.Add(new LineDrawCall()
            {
                Start = new System.Windows.Media.Media3D.Vector3D(DrawingManager.Stationierung, gelaendehoeheVorne, 0),
                End = new System.Windows.Media.Media3D.Vector3D(DrawingManager.Stationierung + DrawingManager.ElementLaenge, gelaendehoeheHinten, 0),
                Color = gelLineColor
            });

            // An end line is drawn only when the lid height is present and is not double.MinValue
            // or double.MaxValue. Each end is checked on its own, so one end line can appear
            // without the other. The nullable variable is reused to hold the adjusted value.
            if (deckelhoeheVorne.HasValue && !deckelhoeheVorne.Equals(double.MinValue) && !deckelhoeheVorne.Equals(double.MaxValue))
            {
                deckelhoeheVorne = AdjustHeight(deckelhoeheVorne.Value);
                drawCalls.Add(new LineDrawCall()
                {
                    Start = new System.Windows.Media.Media3D.Vector3D(DrawingManager.Stationierung, gelaendehoeheVorne, 0),
                    End = new System.Windows.Media.Media3D.Vector3D(DrawingManager.Stationierung, deckelhoeheVorne.Value, 0),
                    Color = gelLineColor
                });
            }

            if (deckelhoeheHinten.HasValue && !deckelhoeheHinten.Equals(double.MinValue) && !deckelhoeheHinten.Equals(double.MaxValue))
            {
                deckelhoeheHinten = AdjustHeight(deckelhoeheHinten.Value);
                drawCalls.Add(new LineDrawCall()
                {
                    Start = new System.Windows.Media.Media3D.Vector3D(DrawingManager.Stationierung + DrawingManager.ElementLaenge, gelaendehoeheHinten, 0),
                    End = new System.Windows.Media.Media3D.Vector3D(DrawingManager.Stationierung + DrawingManager.ElementLaenge, deckelhoeheHinten.Value, 0),
                    Color = gelLineColor
                });
            }


        }

        /// <summary>
        /// Draws the lid line between the node x positions. Unlike the ground end lines, it needs
        /// valid lid heights at both nodes, with the same MinValue/MaxValue exclusion, and
        /// otherwise draws nothing.
        /// </summary>
        private void DrawDeckelhoehenVerbindung(DrawCalls drawCalls)
        {
            KnotenDO knotenVorneRef = DrawingManager.KnotenVorneRef;
            KnotenDO knotenHintenRef = DrawingManager.KnotenHintenRef;

            if (!knotenVorneRef.GetDeckelhoehe().HasValue || !knotenHintenRef.GetDeckelhoehe().HasValue
                || knotenVorneRef.GetDeckelhoehe().Equals(double.MinValue) || knotenVorneRef.GetDeckelhoehe().Equals(double.MaxValue)
                || knotenHintenRef.GetDeckelhoehe().Equals(double.MinValue) || knotenHintenRef.GetDeckelhoehe().Equals(double.MaxValue))
            {
                return;
            }

            var deckelhoeheVorne = AdjustHeight(knotenVorneRef.GetDeckelhoehe().Value);
            var deckelhoeheHinten = AdjustHeight(knotenHintenRef.GetDeckelhoehe().Value);

            System.Windows.Media.Color? deckelLineColor = ColorSet.GetColor(EColorPurpose.DeckelhoehenVerbindung);
            drawCalls.Add(new LineDrawCall()
            {
                Start = new System.Windows.Media.Media3D.Vector3D(DrawingManager.XKoordinateVorne, deckelhoeheVorne, 0),
                End = new System.Windows.Media.Media3D.Vector3D(DrawingManager.XKoordinateHinten, deckelhoeheHinten, 0),
                Color = deckelLineColor
            });
        }

        /// <summary>
        /// Shortcuts to DrawingManager's current front and back nodes. They are compared with
        /// KanteRef.SchachtObenRef to choose which sole height belongs to which end.
        /// </summary>
        protected KnotenDO KnotenVorneRef { get { return DrawingManager.KnotenVorneRef; } }
        protected KnotenDO KnotenHintenRef { get { return DrawingManager.KnotenHintenRef; } }

        /// <summary>
        /// Casts CurrentElement to KanteDO, and any other type throws InvalidCastException. Every
        /// sole-height and water-level routine therefore needs an edge element as CurrentElement.
        /// </summary>
        private KanteDO KanteRef
        {
            get
            {
                return (KanteDO)DrawingManager.CurrentElement;
            }
        }
    }
}
