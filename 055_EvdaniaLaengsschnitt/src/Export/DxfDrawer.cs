/*
 * Writes a longitudinal section to a DXF file through netDxf. Setup creates an empty AutoCAD 2013
 * document and keeps the section for its name. Each Draw method turns its arguments into a netDxf
 * entity and adds it to that document, using the section's own coordinates with no padding or Y
 * flip. Line types and the single ULF text style are created in the document only when a drawing
 * call first needs them. Finish asks the user for a target path and saves there, so Result stays
 * null and HasResult stays false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using netDxf;
using netDxf.Entities;
using Vector3D = System.Windows.Media.Media3D.Vector3D;
using MSVector3D = System.Windows.Media.Media3D.Vector3D;
using Color = System.Windows.Media.Color;
using Rect = System.Windows.Rect;
using Evdania.Laengsschnitt.config;

using Vector2 = netDxf.Vector2;
using Vector3 = netDxf.Vector3;
using netDxf.Tables;
using System.Windows.Forms;
using System.IO;

namespace Evdania.Laengsschnitt.Export
{
    public class DxfDrawer : IEvdaniaExportAdapter
    {
        DxfDocument _doc;
        EvdaniaLaengsschnittDO _laengsschnitt;

        const string ULF_TextStyleName = "ULF";

        public string ExportedFilePath { get; private set; }

        public string Name => Properties.Resources.DXFExport;

        public void Setup(EvdaniaLaengsschnittDO laengsschnitt, Rect laengsschnittExtents)
        {
            // laengsschnittExtents is not used; DXF keeps model coordinates as they are.
            _laengsschnitt = laengsschnitt;
            _doc = new DxfDocument(netDxf.Header.DxfVersion.AutoCad2013);
        }

        public void Finish()
        {
            // A modal Windows Forms dialog proposes the section name with a dxf extension, e.g. a
            // name A1 becomes A1.dxf.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "AutoCAD 2013 DXF (*.dxf)|*.dxf";
            dialog.FileName = Path.ChangeExtension(_laengsschnitt.Name, "dxf");
            var dialogResult = dialog.ShowDialog();
            if (dialogResult != DialogResult.OK)
            {
                // Cancelling surfaces as OperationCanceledException, so callers must catch it. In
                // that case nothing is saved and ExportedFilePath is not updated.
                throw new OperationCanceledException();
            }

            ExportedFilePath = dialog.FileName;
            // The true argument selects binary DXF output in netDxf's Save.
            _doc.Save(ExportedFilePath, true);
        }

        /// <summary>
        /// The saved file is the output, so there is no in-memory result.
        /// </summary>
        public object Result => null;

        public bool HasResult => Result != null;

        public bool IsDefault => false;

        public void DrawLine(Vector3D start, Vector3D end, Color? color, EEvdaniaLaengsschnittLinientyp? lineType, Type entityType = null, EvdaniaObjektDO entity = null)
        {
            // Z is dropped. Without a colour, the entity gets AciColor.Default.
            var entit = new Line(ToVector2(start), ToVector2(end));

            if (color.HasValue)
            {
                entit.Color = color.Value.ToAciColor();
            }
            else
            {
                entit.Color = AciColor.Default;
            }
            if (lineType.HasValue)
            {
                // assign linetype
                var lt = GetLineType(lineType.Value);
                if (lt != null)
                {
                    entit.Linetype = lt;
                }
            }
            _doc.AddEntity(entit);
        }

        public void DrawPolyline(IEnumerable<Vector3D> vertices, Color? color, EEvdaniaLaengsschnittLinientyp? lineType, Type entityType = null, EvdaniaObjektDO entity = null)
        {
            // ToVector3 sets Z to 0, and only X and Y reach the LwPolyline.
            var converted = vertices.Select(ToVector3).ToList();
            var coords = converted.Select(coord => new Vector2(coord.X, coord.Y));

            // The polyline is left open, matching the canvas output.
            LwPolyline entit = new LwPolyline(coords)
            {
                IsClosed = false
            };

            if (color.HasValue)
            {
                entit.Color = color.Value.ToAciColor();
            }
            else
            {
                entit.Color = AciColor.Default;
            }
            if (lineType.HasValue)
            {
                // assign linetype
                var lt = GetLineType(lineType.Value);
                if (lt != null)
                {
                    entit.Linetype = lt;
                }
            }
            _doc.AddEntity(entit);
        }

        public void DrawHatch(EEvdaniaLaengsschnittSchraffurTyp schraffurTyp, List<Vector3D> vertices, Color color)
        {
            // The vertices form a closed polyline with Z kept, which ConvertTo turns back into an
            // entity to serve as the single boundary loop.
            var edge = new HatchBoundaryPath.Polyline(new Polyline(vertices.Select(v => new Vector3(v.X, v.Y, v.Z))) { IsClosed = true });
            var boundary = new HatchBoundaryPath(new List<EntityObject> { edge.ConvertTo() });

            // A SchraffurTyp outside these four cases leaves hatchPattern null.
            HatchPattern hatchPattern = null;
            switch (schraffurTyp)
            {
                case EEvdaniaLaengsschnittSchraffurTyp.Homogen:
                    hatchPattern = HatchPattern.Solid;
                    break;
                case EEvdaniaLaengsschnittSchraffurTyp.Punktiert:
                    hatchPattern = HatchPattern.Dots;
                    break;
                case EEvdaniaLaengsschnittSchraffurTyp.Strich:
                    hatchPattern = HatchPattern.Line;
                    break;
                case EEvdaniaLaengsschnittSchraffurTyp.Kaestchen:
                    hatchPattern = HatchPattern.Net;
                    break;
            }

            // Opacity maps to a 0–90 transparency: alpha 255 gives 0 and alpha 0 gives 90. Alpha
            // 128 gives (1 − 0.502) × 90 ≈ 44.8, which is cast to 44. Math.Min caps the value at
            // 90.
            var transparency = (short)((1 - color.A / 255.0) * 90.0);

            // The false argument creates the hatch without associativity to its boundary.
            Hatch h = new Hatch(hatchPattern, new List<HatchBoundaryPath> { boundary }, false)
            {
                // ToAciColor drops alpha, which is carried only by Transparency.
                Color = color.ToAciColor(),
                Transparency = new Transparency(Math.Min(transparency, (short)90)),
            };
            _doc.AddEntity(h);
        }

        public void DrawEllipsis(double x, double y, double durchmesserX, double durchmesserY, Color? color)
        {
            // Both axes are diameters. By default the Y diameter is the major axis, turned 90
            // degrees so it runs vertically. When X is wider the axes swap and the rotation is 0:
            // X 6 and Y 2 give major 6, minor 2, rotation 0. Equal diameters keep the 90-degree
            // case.
            double MajorAxis = durchmesserY;
            double MinorAxis = durchmesserX;
            double RotationAngle = 90;

            if (durchmesserX > durchmesserY)
            {
                double tmp = durchmesserY;

                MajorAxis = durchmesserX;
                MinorAxis = tmp;
                RotationAngle = 0;
            }


            var entit = new netDxf.Entities.Ellipse(new Vector2(x, y), MajorAxis, MinorAxis)
            {
                Rotation = RotationAngle
            };

            // Without a colour, the entity keeps netDxf's default colour.
            if (color.HasValue)
            {
                entit.Color = color.Value.ToAciColor();
            }
            _doc.AddEntity(entit);
        }

        public void DrawText(Vector3D insertionPoint, Vector3D? centerPoint, string textContent, string fontName, double textWidth, double textHeight, int textAngle, Color? color, Type entityType = null, EvdaniaObjektDO entity = null)
        {
            // The ULF style is created once, from the first call's font name and width. Later
            // calls reuse it whatever their fontName, and textHeight is not stored in the style.
            if (!HasULFTextStyle())
            {
                CreateTextStyle(fontName, textWidth, textHeight);
            }

            var hasCenterPoint = centerPoint != null;
            // A centre point, when given, is the anchor and pairs with MiddleCenter alignment
            // below; otherwise the insertion point is used with BottomLeft.
            var Coordinate = hasCenterPoint ? ToVector2(centerPoint.Value) : ToVector2(insertionPoint);
            // A textWidth of 0 is treated as unset and becomes width factor 1.
            var entit = new Text(textContent, Coordinate, textHeight)
            {
                Rotation = textAngle,
                Style = GetULFTextStyle(),
                WidthFactor = textWidth.Equals(0) ? 1 : textWidth
            };

            if (color != null)
            {
                entit.Color = color.Value.ToAciColor();
            }
            else
            {
                entit.Color = AciColor.Default;
            }

            entit.Alignment = hasCenterPoint ? netDxf.Entities.TextAlignment.MiddleCenter: netDxf.Entities.TextAlignment.BottomLeft;
            _doc.AddEntity(entit);
        }

        /// <summary>
        /// Both conversions drop the source Z; ToVector3 sets it to 0.
        /// </summary>
        private Vector3 ToVector3(MSVector3D vector) => new Vector3(vector.X, vector.Y, 0);
        private Vector2 ToVector2(MSVector3D vector) => new Vector2(vector.X, vector.Y);

        /// <summary>
        /// Creates the "ULF"-Text style responsible for drawing ULF texts
        /// </summary>
        void CreateTextStyle(string fontName, double fontWidthFactor, double fontHeight)
        {
            // The font file is the font name with .TTF appended, e.g. X becomes X.TTF. Width
            // factors below 1 are raised to 1.
            var textStyle = new TextStyle(ULF_TextStyleName, $"{fontName}.TTF")
            {
                WidthFactor = Math.Max(1, fontWidthFactor)
            };

            _doc.TextStyles.Add(textStyle);
        }

        bool HasULFTextStyle()
        {
            return _doc.TextStyles.Any(ts => ts.Name == ULF_TextStyleName);
        }

        /// <summary>
        /// First throws when the style is missing, which is why DrawText checks HasULFTextStyle
        /// beforehand.
        /// </summary>
        TextStyle GetULFTextStyle()
        {
            return _doc.TextStyles.First(ts => ts.Name == ULF_TextStyleName);
        }

        void CreateLinetype(EEvdaniaLaengsschnittLinientyp laengsschnittLinientyp)
        {
            if(laengsschnittLinientyp == EEvdaniaLaengsschnittLinientyp.Punktiert)
            {
                var curLineType = EvdaniaLaengsschnittLineTypes.Punktiert;
                var punktiert = new Linetype(EvdaniaLaengsschnittLineTypes.Punktiert.Name, ConvertSegmentList(curLineType.Segments));
                _doc.Linetypes.Add(punktiert);
            }
            else if (laengsschnittLinientyp == EEvdaniaLaengsschnittLinientyp.Strichpunkt)
            {
                // Strichpunkt is mapped to the Strichlinie definition.
                var curLineType = EvdaniaLaengsschnittLineTypes.Strichlinie;
                var strichPunkt = new Linetype(EvdaniaLaengsschnittLineTypes.Strichlinie.Name, ConvertSegmentList(curLineType.Segments));
                _doc.Linetypes.Add(strichPunkt);
            }
        }

        List<LinetypeSegment> ConvertSegmentList(List<double> segmentList)
        {
            // even segments are drawn, odd segments are skipped
            List<LinetypeSegment> ret = new List<LinetypeSegment>();
            // The sign marks drawn versus skipped lengths in DXF. E.g. {2, 1} becomes segments 2
            // and −1.
            for (int i = 0; i < segmentList.Count; i++)
            {
                if(i % 2 == 0)
                {
                    ret.Add(new LinetypeSimpleSegment(segmentList[i]));
                }
                else
                {
                    ret.Add(new LinetypeSimpleSegment(-(segmentList[i])));
                }
            }
            return ret;
        }

        Linetype GetLineType(EEvdaniaLaengsschnittLinientyp laengsschnittLinientyp)
        {
            if (laengsschnittLinientyp == EEvdaniaLaengsschnittLinientyp.Punktiert)
            {
                // Each line type is added to the document on first use only, so repeated lines
                // share one definition. Any other value returns null, leaving the entity's default
                // line type.
                if (_doc.Linetypes.All(lt => lt.Name != EvdaniaLaengsschnittLineTypes.Punktiert.Name))
                {
                    CreateLinetype(laengsschnittLinientyp);
                }
                return _doc.Linetypes.First(lt => lt.Name == EvdaniaLaengsschnittLineTypes.Punktiert.Name);
            }
            else if (laengsschnittLinientyp == EEvdaniaLaengsschnittLinientyp.Strichpunkt)
            {
                if (_doc.Linetypes.All(lt => lt.Name != EvdaniaLaengsschnittLineTypes.Strichlinie.Name))
                {
                    CreateLinetype(laengsschnittLinientyp);
                }
                return _doc.Linetypes.First(lt => lt.Name == EvdaniaLaengsschnittLineTypes.Strichlinie.Name);
            }
            return null;
        }
    }

    /// <summary>
    /// Helper to convert WPF Color to AciColor
    /// </summary>
    internal static class Color_Ext
    {
        /// <summary>
        /// Creates an <see cref="netDxf.AciColor">AutoCAD color</see> from this color
        /// </summary>
        internal static AciColor ToAciColor(this Color color)
        {
            // Alpha is not carried over; only R, G and B reach the AciColor.
            return new AciColor(color.R, color.G, color.B);
        }
    }
}
