/*
 * Writes a complete DrawingML theme XML document to a supplied XmlWriter: a color scheme built
 * from a color array taken from the document, a font scheme from a fixed per-script table, and a
 * format scheme of fill, line, effect and background styles. WriteTheme drives the whole output in
 * the element order the theme schema expects. It hands each gradient fill to WriteGradientFill,
 * which forwards to WriteGradientFillWithPath with an empty path, so a linear gradient is
 * produced. Most style values are held in string tables where an empty cell means the attribute or
 * child element is left out. The methods share only the writer, the document field and
 * DrawingMainNamespace, and the writer's document has been ended when WriteTheme returns.
 */
namespace C1.Word {
    using System;
    using System.Drawing;
    using System.IO.Compression;
    using System.Xml;

    internal partial class DocxBodyWriter {

        /// <summary>
        /// Emits the entire theme part, from the XML declaration to the closed root, and nothing
        /// here flushes or closes the writer. Nesting is tracked by hand, so each WriteStartElement
        /// below is matched by a WriteEndElement at a fixed point, and moving one shifts the
        /// structure of everything after it.
        /// </summary>
        private void WriteTheme(XmlWriter writer) {
            // Passing false puts standalone="no" into the XML declaration; the raw newline that
            // follows only places the root element on its own line.
            writer.WriteStartDocument(false);
            writer.WriteRaw(Environment.NewLine);
            writer.WriteStartElement("a", "theme", DrawingMainNamespace);
            // Declares the a prefix on the root element. Child elements below give only the
            // namespace, and XmlWriter reuses the in-scope prefix for it, so they are all written
            // as a: elements.
            writer.WriteAttributeString("xmlns", "a", null, DrawingMainNamespace);
            writer.WriteAttributeString("name", "Office Theme");
            writer.WriteStartElement("themeElements", DrawingMainNamespace);
            // The array is read at indexes 0 through 11 below, so it needs at least twelve
            // entries; otherwise an IndexOutOfRangeException is thrown partway through, with
            // elements still open on the writer.
            Color[] color = this.document.m_an("Office");
            writer.WriteStartElement("clrScheme", DrawingMainNamespace);
            writer.WriteAttributeString("name", "Office");
            // The system colors take their lastClr with indexes swapped relative to element order:
            // dk1 uses entry 1 and lt1 uses entry 0. Likewise, dk2 uses entry 3 and lt2 uses entry
            // 2 below.
            writer.WriteStartElement("dk1", DrawingMainNamespace);
            writer.WriteStartElement("sysClr", DrawingMainNamespace);
            writer.WriteAttributeString("val", "windowText");
            writer.WriteAttributeString("lastClr", C1WordDocument.m_au(color[1]));
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("lt1", DrawingMainNamespace);
            writer.WriteStartElement("sysClr", DrawingMainNamespace);
            writer.WriteAttributeString("val", "window");
            writer.WriteAttributeString("lastClr", C1WordDocument.m_au(color[0]));
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("dk2", DrawingMainNamespace);
            writer.WriteStartElement("srgbClr", DrawingMainNamespace);
            writer.WriteAttributeString("val", C1WordDocument.m_au(color[3]));
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("lt2", DrawingMainNamespace);
            writer.WriteStartElement("srgbClr", DrawingMainNamespace);
            writer.WriteAttributeString("val", C1WordDocument.m_au(color[2]));
            writer.WriteEndElement();
            writer.WriteEndElement();
            string[,] list;
            // The six accents occupy consecutive entries 4 through 9: i = 1 reads color[4] and i =
            // 6 reads color[9]. Hyperlink and followed hyperlink then take entries 10 and 11.
            for (int i = 1; i <= 6; i++) {
                writer.WriteStartElement("accent" + i.ToString(), DrawingMainNamespace);
                writer.WriteStartElement("srgbClr", DrawingMainNamespace);
                writer.WriteAttributeString("val", C1WordDocument.m_au(color[i + 3]));
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteStartElement("hlink", DrawingMainNamespace);
            writer.WriteStartElement("srgbClr", DrawingMainNamespace);
            writer.WriteAttributeString("val", C1WordDocument.m_au(color[10]));
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("folHlink", DrawingMainNamespace);
            writer.WriteStartElement("srgbClr", DrawingMainNamespace);
            writer.WriteAttributeString("val", C1WordDocument.m_au(color[11]));
            writer.WriteEndElement();
            writer.WriteEndElement();
            // Closes clrScheme; fontScheme must follow it inside themeElements.
            writer.WriteEndElement();
            writer.WriteStartElement("fontScheme", DrawingMainNamespace);
            writer.WriteAttributeString("name", "Office");
            // Each row holds a script code, the typeface used for the major font, and an optional
            // different typeface for the minor font. An empty third column makes the minor font
            // reuse the second column, and an empty second column writes an empty typeface
            // attribute.
            string[,] scriptFonts = new string[,] {
                { "Grek", string.Empty, string.Empty},
                { "Cyrl", string.Empty, string.Empty},
                { "Jpan", "ＭＳ Ｐゴシック", string.Empty},
                { "Hang", "맑은 고딕", string.Empty},
                { "Hans", "宋体", string.Empty},
                { "Hant", "微軟正黑體", "新細明體"},
                { "Arab", "Times New Roman", "Arial"},
                { "Hebr", "Times New Roman", "Arial"},
                { "Thai", "Angsana New", "Cordia New"},
                { "Ethi", "Nyala", string.Empty},
                { "Beng", "Vrinda", string.Empty},
                { "Gujr", "Shruti", string.Empty},
                { "Khmr", "MoolBoran", "DaunPenh"},
                { "Knda", "Tunga", string.Empty},
                { "Guru", "Raavi", string.Empty},
                { "Cans", "Euphemia", string.Empty},
                { "Cher", "Plantagenet Cherokee", string.Empty},
                { "Yiii", "Microsoft Yi Baiti", string.Empty},
                { "Tibt", "Microsoft Himalaya", string.Empty},
                { "Thaa", "MV Boli", string.Empty},
                { "Deva", "Mangal", string.Empty},
                { "Telu", "Gautami", string.Empty},
                { "Taml", "Latha", string.Empty},
                { "Syrc", "Estrangelo Edessa", string.Empty},
                { "Orya", "Kalinga", string.Empty},
                { "Mlym", "Kartika", string.Empty},
                { "Laoo", "DokChampa", string.Empty},
                { "Sinh", "Iskoola Pota", string.Empty},
                { "Mong", "Mongolian Baiti", string.Empty},
                { "Viet", "Times New Roman", "Arial"}};
            // The major font writes its Latin typeface and empty east Asian and complex-script
            // typefaces, then one font element per table row using column 1.
            writer.WriteStartElement("majorFont", DrawingMainNamespace);
            writer.WriteStartElement("latin", DrawingMainNamespace);
            writer.WriteAttributeString("typeface", "Cambria");
            writer.WriteEndElement();
            writer.WriteStartElement("ea", DrawingMainNamespace);
            writer.WriteAttributeString("typeface", string.Empty);
            writer.WriteEndElement();
            writer.WriteStartElement("cs", DrawingMainNamespace);
            writer.WriteAttributeString("typeface", string.Empty);
            writer.WriteEndElement();
            for (int i = 0; i < scriptFonts.GetLength(0); i++) {
                writer.WriteStartElement("font", DrawingMainNamespace);
                writer.WriteAttributeString("script", scriptFonts[i, 0]);
                writer.WriteAttributeString("typeface", scriptFonts[i, 1]);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteStartElement("minorFont", DrawingMainNamespace);
            writer.WriteStartElement("latin", DrawingMainNamespace);
            writer.WriteAttributeString("typeface", "Calibri");
            writer.WriteEndElement();
            writer.WriteStartElement("ea", DrawingMainNamespace);
            writer.WriteAttributeString("typeface", string.Empty);
            writer.WriteEndElement();
            writer.WriteStartElement("cs", DrawingMainNamespace);
            writer.WriteAttributeString("typeface", string.Empty);
            writer.WriteEndElement();
            // As an example, the "Hant" row has a non-empty third column, so its minor typeface is
            // that value. The "Jpan" row has an empty third column and falls back to its second
            // column.
            for (int i = 0; i < scriptFonts.GetLength(0); i++) {
                writer.WriteStartElement("font", DrawingMainNamespace);
                writer.WriteAttributeString("script", scriptFonts[i, 0]);
                string text = scriptFonts[i, 2];
                if (text != string.Empty) {
                    writer.WriteAttributeString("typeface", text);
                }
                else {
                    writer.WriteAttributeString("typeface", scriptFonts[i, 1]);
                }
                writer.WriteEndElement();
            }
            // Closes minorFont, then fontScheme on the next line.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("fmtScheme", DrawingMainNamespace);
            writer.WriteAttributeString("name", "Office");
            // The fill style list holds three fills in order: a solid fill of the placeholder
            // color and two gradient fills. The placeholder phClr stands for whatever color a
            // style reference supplies.
            writer.WriteStartElement("fillStyleLst", DrawingMainNamespace);
            writer.WriteStartElement("solidFill", DrawingMainNamespace);
            writer.WriteStartElement("schemeClr", DrawingMainNamespace);
            writer.WriteAttributeString("val", "phClr");
            writer.WriteEndElement();
            writer.WriteEndElement();
            // Gradient stop rows hold position, tint, shade and saturation modulation, each in
            // thousandths of a percent as DrawingML measures them. An empty cell drops that
            // modifier, so the third row writes tint 5000 and satMod 350000 but no shade.
            list = new string[,] {
                { "0", "50000", "98000", "300000"},
                { "25000", "37000", "98000", "300000"},
                { "100000", "5000", string.Empty, "350000" }};
            this.WriteGradientFill(writer, list, true);
            string[,] secondFillStops = new string[,] {
                { "0", string.Empty, "75000", "160000"},
                { "62000", string.Empty, string.Empty, "125000"},
                { "100000", "80000", string.Empty, "140000"}};
            // Only this gradient passes false, so its lin element gets scaled="0"; the other three
            // gradient fills get scaled="1".
            this.WriteGradientFill(writer, secondFillStops, false);
            writer.WriteEndElement();
            // Line widths are in EMUs at 12700 per point, so the three rows give 0.5, 2 and 2.75
            // point lines. Each is written with round caps, a single compound line, center
            // alignment and the placeholder color.
            string[,] lineStyles = new string[,] {
                { "6350", "solid"},
                { "25400", "solid"},
                { "34925", "solid"}};
            writer.WriteStartElement("lnStyleLst", DrawingMainNamespace);
            for (int i = 0; i < secondFillStops.GetLength(0); i++) {
                writer.WriteStartElement("ln", DrawingMainNamespace);
                writer.WriteAttributeString("w", lineStyles[i, 0]);
                writer.WriteAttributeString("cap", "rnd");
                writer.WriteAttributeString("cmpd", "sng");
                writer.WriteAttributeString("algn", "ctr");
                writer.WriteStartElement("solidFill", DrawingMainNamespace);
                writer.WriteStartElement("schemeClr", DrawingMainNamespace);
                writer.WriteAttributeString("val", "phClr");
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteStartElement("prstDash", DrawingMainNamespace);
                writer.WriteAttributeString("val", lineStyles[i, 1]);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            // Each row has 13 columns: blur radius, reflection start alpha, reflection end
            // position, distance, direction, vertical scale, shadow alpha, camera revolution,
            // light revolution, contour width, material, bevel width and bevel height. Empty cells
            // omit that attribute or element.
            string[,] effectStyles = new string[,] {
                { "63500", string.Empty, string.Empty, "25400", "5400000", string.Empty, "43137", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
                { "50800", string.Empty, string.Empty, "38100", "5400000", string.Empty, "45882", "0", "16500000", "12700", "powder", string.Empty, "50800"},
                { "12700", "25000", "28000", "38100", "5400000", "-100000", string.Empty, "0", "0", string.Empty, string.Empty, "139700", "38100"}};
            writer.WriteStartElement("effectStyleLst", DrawingMainNamespace);
            for (int i = 0; i < effectStyles.GetLength(0); i++) {
                writer.WriteStartElement("effectStyle", DrawingMainNamespace);
                writer.WriteStartElement("effectLst", DrawingMainNamespace);
                string blurRadius = effectStyles[i, 0];
                string startAlpha = effectStyles[i, 1];
                string endPosition = effectStyles[i, 2];
                string distance = effectStyles[i, 3];
                string direction = effectStyles[i, 4];
                string scaleY = effectStyles[i, 5];
                // A non-empty start alpha makes the effect a reflection instead of an outer
                // shadow. Rows 0 and 1 therefore produce outerShdw, and row 2 produces a
                // reflection with blurRad 12700, stA 25000, endPos 28000, dist 38100, dir 5400000
                // and sy -100000.
                writer.WriteStartElement(startAlpha != string.Empty ? "reflection" : "outerShdw", DrawingMainNamespace);
                if (blurRadius != string.Empty) {
                    writer.WriteAttributeString("blurRad", blurRadius);
                }
                if (startAlpha != string.Empty) {
                    writer.WriteAttributeString("stA", startAlpha);
                }
                if (endPosition != string.Empty) {
                    writer.WriteAttributeString("endPos", endPosition);
                }
                if (distance != string.Empty) {
                    writer.WriteAttributeString("dist", distance);
                }
                if (direction != string.Empty) {
                    writer.WriteAttributeString("dir", direction);
                }
                if (scaleY != string.Empty) {
                    writer.WriteAttributeString("sy", scaleY);
                }
                // Only rows with a shadow alpha get a black srgbClr child carrying that alpha; row
                // 2 has none, so its reflection carries no color element.
                string alpha = effectStyles[i, 6];
                if (alpha != string.Empty) {
                    writer.WriteStartElement("srgbClr", DrawingMainNamespace);
                    writer.WriteAttributeString("val", "000000");
                    writer.WriteStartElement("alpha", DrawingMainNamespace);
                    writer.WriteAttributeString("val", alpha);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                // Closes the shadow or reflection, then effectLst, so any scene3d and sp3d that
                // follow are siblings of effectLst inside effectStyle.
                writer.WriteEndElement();
                writer.WriteEndElement();
                string cameraRevolution = effectStyles[i, 7];
                string lightRevolution = effectStyles[i, 8];
                string contourWidth = effectStyles[i, 9];
                string material = effectStyles[i, 10];
                string bevelWidth = effectStyles[i, 11];
                string bevelHeight = effectStyles[i, 12];
                // Row 0 has both revolution cells empty and gets no scene3d or sp3d at all; rows 1
                // and 2 get both.
                if (cameraRevolution != string.Empty || lightRevolution != string.Empty) {
                    writer.WriteStartElement("scene3d", DrawingMainNamespace);
                    if (cameraRevolution != string.Empty) {
                        writer.WriteStartElement("camera", DrawingMainNamespace);
                        writer.WriteAttributeString("prst", "orthographicFront");
                        writer.WriteAttributeString("fov", "0");
                        writer.WriteStartElement("rot", DrawingMainNamespace);
                        writer.WriteAttributeString("lat", "0");
                        writer.WriteAttributeString("lon", "0");
                        writer.WriteAttributeString("rev", cameraRevolution);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    if (lightRevolution != string.Empty) {
                        writer.WriteStartElement("lightRig", DrawingMainNamespace);
                        // A revolution of exactly "0" selects the threePt rig, and any other value
                        // selects contrasting. Row 2 ("0") gives threePt and row 1 ("16500000")
                        // gives contrasting. The test compares strings, so "00" would pick
                        // contrasting.
                        writer.WriteAttributeString("rig", lightRevolution != "0" ? "contrasting" : "threePt");
                        writer.WriteAttributeString("dir", "t");
                        writer.WriteStartElement("rot", DrawingMainNamespace);
                        writer.WriteAttributeString("lat", "0");
                        writer.WriteAttributeString("lon", "0");
                        writer.WriteAttributeString("rev", lightRevolution);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    // sp3d and its bevelT are written whenever scene3d is, even if their cells are
                    // empty, which gives a bevelT with no attributes. Row 1 writes contourW 12700,
                    // prstMaterial powder and bevel h 50800. Row 2 writes only bevel w 139700 and
                    // h 38100.
                    writer.WriteStartElement("sp3d", DrawingMainNamespace);
                    if (contourWidth != string.Empty) {
                        writer.WriteAttributeString("contourW", contourWidth);
                    }
                    if (material != string.Empty) {
                        writer.WriteAttributeString("prstMaterial", material);
                    }
                    writer.WriteStartElement("bevelT", DrawingMainNamespace);
                    if (bevelWidth != string.Empty) {
                        writer.WriteAttributeString("w", bevelWidth);
                    }
                    if (bevelHeight != string.Empty) {
                        writer.WriteAttributeString("h", bevelHeight);
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("contourClr", DrawingMainNamespace);
                    writer.WriteStartElement("schemeClr", DrawingMainNamespace);
                    writer.WriteAttributeString("val", "phClr");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                // Closes the effectStyle for this row.
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            // The background list mirrors the fill style list: one solid placeholder fill, then
            // two gradients, both passed true for scaled.
            writer.WriteStartElement("bgFillStyleLst", DrawingMainNamespace);
            writer.WriteStartElement("solidFill", DrawingMainNamespace);
            writer.WriteStartElement("schemeClr", DrawingMainNamespace);
            writer.WriteAttributeString("val", "phClr");
            writer.WriteEndElement();
            writer.WriteEndElement();
            string[,] firstBackgroundStops = new string[,] {
                { "0", string.Empty, "75000", "250000"},
                { "20000", string.Empty, "85000", "175000"},
                { "100000", "5000", string.Empty, "350000"}};
            this.WriteGradientFill(writer, firstBackgroundStops, true);
            string[,] secondBackgroundStops = new string[,] {
                { "0", string.Empty, "50000", "145000"},
                { "30000", string.Empty, "65000", "155000"},
                { "100000", "60000", string.Empty, "170000"}};
            this.WriteGradientFill(writer, secondBackgroundStops, true);
            writer.WriteEndElement();
            // Closes fmtScheme, then themeElements; the two empty elements after it complete the
            // root before it is closed.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("objectDefaults", DrawingMainNamespace);
            writer.WriteEndElement();
            writer.WriteStartElement("extraClrSchemeLst", DrawingMainNamespace);
            writer.WriteEndElement();
            writer.WriteEndElement();
            // WriteEndDocument closes any elements still open and ends the document.
            writer.WriteEndDocument();
        }

        /// <summary>
        /// Each gradient written by WriteTheme goes through here, and the empty path sends it to
        /// the linear branch of WriteGradientFillWithPath.
        /// </summary>
        private void WriteGradientFill(XmlWriter writer, string[,] stops, bool scaled) {
            this.WriteGradientFillWithPath(writer, stops, scaled, string.Empty);
        }

        /// <summary>
        /// Writes one gradFill with a gs stop per row of stops. Each row needs at least four
        /// columns, and each cell must be non-null because its Length is read. A non-empty path
        /// produces a path gradient toward a fixed rectangle and ignores scaled; an empty path
        /// produces a linear gradient.
        /// </summary>
        private void WriteGradientFillWithPath(XmlWriter writer, string[,] stops, bool scaled, string path) {
            writer.WriteStartElement("gradFill", DrawingMainNamespace);
            // rotWithShape="1" makes the gradient rotate along with the shape it fills.
            writer.WriteAttributeString("rotWithShape", "1");
            writer.WriteStartElement("gsLst", DrawingMainNamespace);
            for (int i = 0; i < stops.GetLength(0); i++) {
                writer.WriteStartElement("gs", DrawingMainNamespace);
                writer.WriteAttributeString("pos", stops[i, 0]);
                writer.WriteStartElement("schemeClr", DrawingMainNamespace);
                writer.WriteAttributeString("val", "phClr");
                // With the first fill's row { "25000", "37000", "98000", "300000" }, the stop at
                // position 25000 gets a phClr scheme color carrying tint 37000, shade 98000 and
                // satMod 300000, written in that order.
                if (stops[i, 1].Length > 0) {
                    writer.WriteStartElement("tint", DrawingMainNamespace);
                    writer.WriteAttributeString("val", stops[i, 1]);
                    writer.WriteEndElement();
                }
                if (stops[i, 2].Length > 0) {
                    writer.WriteStartElement("shade", DrawingMainNamespace);
                    writer.WriteAttributeString("val", stops[i, 2]);
                    writer.WriteEndElement();
                }
                if (stops[i, 3].Length > 0) {
                    writer.WriteStartElement("satMod", DrawingMainNamespace);
                    writer.WriteAttributeString("val", stops[i, 3]);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            if (path.Length > 0) {
                writer.WriteStartElement("path", DrawingMainNamespace);
                writer.WriteAttributeString("path", path);
                // All four insets of the fill rectangle are fixed at 100000 and are not taken from
                // any argument.
                writer.WriteStartElement("fillToRect", DrawingMainNamespace);
                writer.WriteAttributeString("l", "100000");
                writer.WriteAttributeString("t", "100000");
                writer.WriteAttributeString("r", "100000");
                writer.WriteAttributeString("b", "100000");
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            else {
                // The angle 16200000 is in 60000ths of a degree, which is 270 degrees. scaled maps
                // true to "1" and false to "0".
                writer.WriteStartElement("lin", DrawingMainNamespace);
                writer.WriteAttributeString("ang", "16200000");
                writer.WriteAttributeString("scaled", scaled ? "1" : "0");
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
