/*
 * Replaces a feature layer's DotSpatial symbology with fixed styling for one kind of layer, using
 * point schemes, line symbolizers or polygon schemes. Most public methods check the scheme type,
 * clear its categories and add new ones whose FilterExpression picks features by attribute value
 * and also requires [Visible] = true, so hidden features are not drawn. CreateSymbolizer builds
 * line symbolizers for line layers and polygon outlines. AddImageCategory builds image point
 * categories for AddEelCategory and AddNotizCategory. Selection is drawn in turquoise, as a
 * rectangle 4 larger than the symbol or as a 4-wide outline.
 */
using DotSpatial.Symbology;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Evdania.Gis.UI
{
    public static class SymbolHelper
    {
        /// <summary>
        /// Draws every point feature one way: farbe, shape and size with a black 1-wide outline.
        /// Selected points become a turquoise rectangle 4 larger, so size 8 gives 12. If the
        /// layer's symbology is not a PointScheme, the layer is left as it was.
        /// </summary>
        public static void Node(IFeatureLayer layer, Color farbe, double size, PointShape shape = PointShape.Ellipse)
        {
            if (layer.Symbology is not PointScheme pointScheme)
            {
                return;
            }

            // Clearing first makes the category added below sit at index 0, which the lookup after
            // AddCategory relies on.
            pointScheme.Categories.Clear();

            var pointSymbolizer = new PointSymbolizer(farbe, shape, size);
            pointSymbolizer.SetOutline(Color.Black, 1);

            var selectionPointSymbolizer = new PointSymbolizer(Color.Turquoise, PointShape.Rectangle, size + 4);

            var pointCategory = new PointCategory
            {
                Symbolizer = pointSymbolizer,
                SelectionSymbolizer = selectionPointSymbolizer,
            };

            pointScheme.AddCategory(pointCategory);

            // The visibility filter is set on the category read back from the scheme, after it has
            // been added, instead of in the initializer.
            if (pointScheme.Categories[0] is not PointCategory category)
            {
                return;
            }

            category.FilterExpression = "[Visible] = true";
        }

        /// <summary>
        /// Splits points into two categories with opposite conditions, both also requiring Visible.
        /// The first takes points that are not Druckdicht and have PlStatus other than 3. The
        /// second takes points that are Druckdicht or have PlStatus 3. For example, Druckdicht
        /// false with PlStatus 3 falls into the second, gray category.
        /// </summary>
        public static void Schacht(IFeatureLayer layer, Color farbe, double size)
        {
            if (layer.Symbology is not PointScheme pointScheme)
            {
                return;
            }

            pointScheme.Categories.Clear();

            var symbolizer1 = new PointSymbolizer(farbe, PointShape.Ellipse, size);
            symbolizer1.SetOutline(Color.Black, 1);
            // One selection symbolizer instance is shared by both categories added below.
            var selectionSymbolizer = new PointSymbolizer(Color.Turquoise, PointShape.Rectangle, size + 4);

            // No LegendText is set on this category; only the second one gets a legend entry.
            var category1 = new PointCategory()
            {
                Symbolizer = symbolizer1,
                SelectionSymbolizer = selectionSymbolizer,
                FilterExpression = "([Druckdicht] = false and [PlStatus] <> 3) and  [Visible] = true"
            };

            pointScheme.AddCategory(category1);

            // new category for pressure-tight points
            var pressureSymbolizer = new PointSymbolizer(Color.LightGray, PointShape.Ellipse, size);
            pressureSymbolizer.SetOutline(Color.DarkGray, 1);

            var category2 = new PointCategory
            {
                Symbolizer = pressureSymbolizer,
                SelectionSymbolizer = selectionSymbolizer,
                FilterExpression = "([Druckdicht] = true or [PlStatus] = 3) and  [Visible] = true",
                LegendText = Properties.Resources.Druckdicht,
            };

            pointScheme.AddCategory(category2);
        }

        /// <summary>
        /// Sets the layer-wide line symbolizer, with an optional image decoration, and a selection
        /// symbolizer 4 wider than the line, so width 2 selects at 6. Unlike the point methods,
        /// this does not clear any categories first.
        /// </summary>
        public static void Link(IFeatureLayer layer, Color farbe, double width, Bitmap image)
        {
            layer.Symbolizer = CreateSymbolizer(farbe, width, image, null);

            var selectionSymbolizer = new LineSymbolizer(farbe, Color.Turquoise, width + 4, DashStyle.Solid, LineCap.Flat);
            layer.SelectionSymbolizer = selectionSymbolizer;

            // The && short-circuits, so index 0 is only read when the symbology really is a
            // LineScheme.
            if (layer.Symbology is LineScheme lineScheme && lineScheme.Categories[0] is LineCategory category)
            {
                category.FilterExpression = "[Visible] = true";
            }
        }

        /// <summary>
        /// Builds a single-stroke LineSymbolizer in farbe at the given width. A non-null image adds
        /// one decoration to the stroke, and a non-null dashPattern replaces the stroke's default
        /// dash. All callers in this file pass null for dashPattern. Polygon outlines also pass
        /// null for image, so they get a plain stroke.
        /// </summary>
        private static LineSymbolizer CreateSymbolizer(Color farbe, double width, Bitmap image, float[] dashPattern)
        {
            var stroke = new CartographicStroke(farbe);

            if (image != null)
            {
                var ld = new LineDecoration();

                // The decoration image is drawn at size 10 whatever the line width is.
                var ps = new PointSymbolizer(image, 10) { };
                ld.Symbol = ps;
                ld.PercentualPosition = 45; // alle 45% platzieren
                ld.NumSymbols = 1; //nur 1 Pfeil
                // The image keeps its own orientation instead of turning with the line direction.
                ld.RotateWithLine = false;
                ld.FlipFirst = false;
                stroke.Decorations.Add(ld);
            }

            stroke.Width = width;
            if (dashPattern != null)
            {
                stroke.DashPattern = dashPattern;
            }

            return new LineSymbolizer(new[] { stroke });
        }

        /// <summary>
        /// Builds four image categories keyed on AbwArt values 5, 1, 0 and 2, each drawn at size
        /// 12. The call order sets the category order, so the AbwArt 5 category is at index 0.
        /// </summary>
        public static void Einzeleinleiter(IFeatureLayer layer)
        {
            if (layer.Symbology is PointScheme pointScheme)
            {
                pointScheme.ClearCategories();

                AddEelCategory(pointScheme, 5, Properties.Resources.Regen, Properties.Resources.Regenwasser);
                AddEelCategory(pointScheme, 1, Properties.Resources.Gewerbe, Properties.Resources.Gewerblich);
                AddEelCategory(pointScheme, 0, Properties.Resources.Haus, Properties.Resources.Haeuslich);
                AddEelCategory(pointScheme, 2, Properties.Resources.Industrie, Properties.Resources.Industriell);

                // This overwrites the filter AddImageCategory gave the first category ([AbwArt] =
                // 5 AND [Visible] = true) with one that tests visibility only.
                if (pointScheme.Categories[0] is PointCategory category)
                {
                    category.FilterExpression = "[Visible] = true";
                }
            }
        }

        /// <summary>
        /// Styles note points and their labels, then rebuilds the point scheme as two categories
        /// split on Erledigt. The label settings apply only when the label scheme has exactly one
        /// category: white halo, anchored middle-right, shifted 9 to the right with no vertical
        /// offset.
        /// </summary>
        public static void Notiz(IFeatureLayer layer)
        {
            // The cast yields null for a non-point scheme, so every use of schema checks for null
            // first.
            var schema = layer.Symbology as PointScheme;

            // 16 is also the size AddNotizCategory uses, so both paths select with a 20-unit
            // rectangle.
            int size = 16;
            var pointSymbolizer = new PointSymbolizer(Properties.Resources.Message, size);
            var selectionPointSymbolizer = new PointSymbolizer(Color.Turquoise, PointShape.Rectangle, size + 4);

            if (schema != null && schema.Categories.Count == 1)
            {
                schema.Categories[0].Symbolizer = pointSymbolizer;
                schema.Categories[0].SelectionSymbolizer = selectionPointSymbolizer;
            }

            // This block does not depend on schema, so labels are styled even when the symbology
            // is not a PointScheme.
            if (layer.LabelLayer.Symbology.Categories.Count == 1)
            {
                layer.LabelLayer.Symbology.Categories[0].Symbolizer.HaloEnabled = true;
                layer.LabelLayer.Symbology.Categories[0].Symbolizer.HaloColor = Color.White;
                layer.LabelLayer.Symbology.Categories[0].Symbolizer.Orientation = ContentAlignment.MiddleRight;
                layer.LabelLayer.Symbology.Categories[0].Symbolizer.OffsetY = 0;
                layer.LabelLayer.Symbology.Categories[0].Symbolizer.OffsetX = 9;
            }

            if (schema != null)
            {
                // ClearCategories removes whatever categories were there, including the one
                // updated above, before the two Erledigt categories are added.
                schema.ClearCategories();

                AddNotizCategory(schema, false, Properties.Resources.Notiz_unerledigt, Properties.Resources.NichtErledigt);
                AddNotizCategory(schema, true, Properties.Resources.Notiz_erledigt, Properties.Resources.Erledigt);
            }
        }

        /// <summary>
        /// The bool goes into the interpolated filter through bool.ToString. For false this gives
        /// "[Erledigt] = False AND [Visible] = true".
        /// </summary>
        private static void AddNotizCategory(PointScheme schema, bool erledigt, Image image, string text)
        {
            AddImageCategory(schema, "Erledigt", erledigt, image, text, 16);
        }

        /// <summary>
        /// Builds star categories keyed on the Typ field, each with its own ARGB color and legend
        /// text. Legend order follows the call order.
        /// </summary>
        public static void Regenwasserbehandlung(IFeatureLayer layer)
        {
            if (layer.Symbology is PointScheme pointScheme)
            {
                pointScheme.ClearCategories();

                AddRwbCategory(pointScheme, 0, Color.FromArgb(255, 146, 208, 80), Properties.Resources.Mulde);
                AddRwbCategory(pointScheme, 1, Color.FromArgb(255, 103, 54, 2), Properties.Resources.Rigole);
                AddRwbCategory(pointScheme, 2, Color.FromArgb(255, 3, 204, 152), Properties.Resources.MuldenRigolenSystem);
                AddRwbCategory(pointScheme, 3, Color.FromArgb(255, 0, 102, 255), Properties.Resources.Versickerungsbecken);
                AddRwbCategory(pointScheme, 4, Color.FromArgb(255, 237, 28, 36), Properties.Resources.Einleitbegrenzung);
                AddRwbCategory(pointScheme, 5, Color.FromArgb(255, 28, 124, 69), Properties.Resources.Retentionsdach);
                AddRwbCategory(pointScheme, 5, Color.FromArgb(255, 132, 206, 255), Properties.Resources.Regenwassernutzung);

                // Index 0 is the category added first (Typ 0). Its filter is replaced so that it
                // tests visibility only.
                if (pointScheme.Categories[0] is PointCategory category)
                {
                    pointScheme.Categories[0].FilterExpression = "[Visible] = true";
                }
            }
        }

        /// <summary>
        /// Fixes the field to AbwArt and the size to 12, so selected points show a 16-unit
        /// turquoise rectangle.
        /// </summary>
        private static void AddEelCategory(PointScheme schema, int abwasserart, Image image, string text)
        {
            AddImageCategory(schema, "AbwArt", abwasserart, image, text, 12);
        }

        /// <summary>
        /// The value is inserted with string interpolation and no quoting. For example, fieldName
        /// AbwArt and value 5 give "[AbwArt] = 5 AND [Visible] = true". The selection rectangle is
        /// size + 4.
        /// </summary>
        private static void AddImageCategory<T>(PointScheme schema, string fieldName, T value, Image image, string text, int size)
        {
            var symbolizer = new PointSymbolizer(image, size);
            var category = new PointCategory(symbolizer)
            {
                FilterExpression = $"[{fieldName}] = {value} AND [Visible] = true",
                LegendText = text
            };

            var selectionSymbolizer = new PointSymbolizer(Color.Turquoise, PointShape.Rectangle, size + 4);
            category.SelectionSymbolizer = selectionSymbolizer;

            schema.AddCategory(category);
        }

        private static void AddRwbCategory(PointScheme schema, int typ, Color color, string text)
        {
            // Stars are size 12 with a black outline. The selection rectangle below is a fixed 16,
            // which equals 12 + 4.
            var symbolizer = new PointSymbolizer(color, PointShape.Star, 12);
            symbolizer.SetOutline(Color.Black, 1);
            // Only the first symbol of the symbolizer is rotated, by 90 degrees.
            symbolizer.Symbols[0].Angle = 90;

            var category = new PointCategory(symbolizer)
            {
                FilterExpression = string.Format("[Typ] = {0} AND [Visible] = true", typ),
                LegendText = text
            };

            var selectionSymbolizer = new PointSymbolizer(Color.Turquoise, PointShape.Rectangle, 16);

            category.SelectionSymbolizer = selectionSymbolizer;

            schema.AddCategory(category);
        }

        /// <summary>
        /// Sets a layer-wide image symbolizer at size 12 and a 16-unit selection rectangle without
        /// clearing categories. It then adds the visibility filter to the first category when the
        /// scheme is a point scheme.
        /// </summary>
        public static void Aussengebiet(IFeatureLayer layer)
        {
            layer.Symbolizer = new PointSymbolizer(Properties.Resources.AussengebietImage, 12);

            var selectionSymbolizer = new PointSymbolizer(Color.Turquoise, PointShape.Rectangle, 16);
            layer.SelectionSymbolizer = selectionSymbolizer;

            if (layer.Symbology is PointScheme schema && schema.Categories[0] is PointCategory category)
            {
                category.FilterExpression = "[Visible] = true";
            }
        }

        /// <summary>
        /// Replaces the polygon scheme with one category filled and outlined in farbe, with an
        /// outline width of 0. Selection shows only a 4-wide turquoise outline over a transparent
        /// fill. If the symbology is not an IPolygonScheme, nothing changes.
        /// </summary>
        public static void Bauwerk(IFeatureLayer layer, Color farbe)
        {
            if (layer.Symbology is not IPolygonScheme schema)
            {
                return;
            }

            schema.Categories.Clear();

            var symbolizer = new PolygonSymbolizer(farbe)
            {
                OutlineSymbolizer = new LineSymbolizer(farbe, 0)
            };
            // The fill is set explicitly after construction, using the same farbe as the
            // constructor.
            symbolizer.SetFillColor(farbe);

            var selectionSymbolizer = new PolygonSymbolizer(Color.Transparent)
            {
                OutlineSymbolizer = new LineSymbolizer(Color.Turquoise, 4),
            };

            var category = new PolygonCategory
            {
                Symbolizer = symbolizer,
                SelectionSymbolizer = selectionSymbolizer,
                FilterExpression = "[Visible] = true",
                LegendText = string.Empty
            };

            schema.AddCategory(category);
        }

        /// <summary>
        /// Replaces the polygon scheme with one category: a 1-wide ForestGreen outline over a faint
        /// light-gray fill.
        /// </summary>
        public static void Pauschalflaeche(IFeatureLayer layer)
        {
            var selectionSymbolizer = new PolygonSymbolizer(Color.Transparent)
            {
                OutlineSymbolizer = new LineSymbolizer(Color.Turquoise, 4),
            };

            if (layer.Symbology is IPolygonScheme schema)
            {
                schema.Categories.Clear();
                var symbolizer = new PolygonSymbolizer(Color.Beige)
                {
                    OutlineSymbolizer = CreateSymbolizer(Color.ForestGreen, 1, null, null)
                };
                // Alpha 25 of 255 makes the fill about 10% opaque. It keeps LightGray's RGB and
                // replaces the Beige set in the constructor.
                symbolizer.SetFillColor(Color.FromArgb(25, Color.LightGray.R, Color.LightGray.G, Color.LightGray.B));

                var category = new PolygonCategory
                {
                    Symbolizer = symbolizer,
                    SelectionSymbolizer = selectionSymbolizer,
                    FilterExpression = "[Visible] = true",
                    LegendText = string.Empty
                };

                schema.AddCategory(category);
            }
        }

        /// <summary>
        /// Builds three polygon categories. The first two require Haltung true and a non-empty
        /// Regenschr, and differ only in Flächenart (1 is solid green, 0 is hatched). The third
        /// takes Flächenart -1, Haltung false or a null or empty Regenschr. For example, Flächenart
        /// 1 with Regenschr '' falls into the red category.
        /// </summary>
        public static void Einzelflaeche(IFeatureLayer layer)
        {
            var selectionSymbolizer = new PolygonSymbolizer(Color.Transparent)
            {
                OutlineSymbolizer = new LineSymbolizer(Color.Turquoise, 4),
            };

            if (layer.Symbology is IPolygonScheme schema)
            {
                schema.Categories.Clear();

                var outlineSymbolizer = new PolygonSymbolizer(Color.FromArgb(255, 0, 255, 0))
                {
                    OutlineSymbolizer = new LineSymbolizer(Color.FromArgb(255, 19, 112, 86), 1),
                };
                var category0 = new PolygonCategory
                {
                    Symbolizer = outlineSymbolizer,
                    SelectionSymbolizer = selectionSymbolizer,
                    FilterExpression = string.Format("[Flächenart] = {0} and  [Visible] = true and [Haltung] = true and not ([Regenschr] is Null or [Regenschr] = '')", 1)
                };
                category0.LegendText = Properties.Resources.Unbefestigt;
                schema.AddCategory(category0);

                var hatchSymbolizer = new PolygonSymbolizer(Color.AntiqueWhite)
                {
                    OutlineSymbolizer = new LineSymbolizer(Color.AntiqueWhite, 0)
                };
                // A Percent20 hatch draws black dots on AntiqueWhite, which tells this category
                // apart from the solid green one above.
                var cross = new HatchPattern(HatchStyle.Percent20, Color.Black, Color.AntiqueWhite);
                hatchSymbolizer.Patterns.Add(cross);
                var category1 = new PolygonCategory
                {
                    Symbolizer = hatchSymbolizer,
                    SelectionSymbolizer = selectionSymbolizer,
                    FilterExpression = string.Format("[Flächenart] = {0} and  [Visible] = true and [Haltung] = true and not ([Regenschr] is Null or [Regenschr] = '')", 0)
                };
                category1.LegendText = Properties.Resources.Befestigt;
                schema.AddCategory(category1);

                var symbolizer2 = new PolygonSymbolizer(Color.Red)
                {
                    OutlineSymbolizer = new LineSymbolizer(Color.Black, 1),
                };
                var category2 = new PolygonCategory
                {
                    Symbolizer = symbolizer2,
                    SelectionSymbolizer = selectionSymbolizer,
                    FilterExpression = string.Format("([Flächenart] = {0} or [Haltung] = false or [Regenschr] is Null or [Regenschr] = '') and [Visible] = true", -1)
                };
                category2.LegendText = Properties.Resources.NichtGesetzt;
                schema.AddCategory(category2);
            }
        }

        /// <summary>
        /// Adds one category for each of the flags EZF, HF and TW-EZF. All use the same faint gray
        /// fill and differ only in outline color: ForestGreen, Blue and SaddleBrown.
        /// </summary>
        public static void Einzugsflaeche(IFeatureLayer layer, Color farbe)
        {
            var selectionSymbolizer = new PolygonSymbolizer(Color.Transparent)
            {
                OutlineSymbolizer = new LineSymbolizer(Color.Turquoise, 4),
            };

            if (layer.Symbology is IPolygonScheme schema)
            {
                schema.Categories.Clear();

                var symbolizerEzf = new PolygonSymbolizer(farbe)
                {
                    OutlineSymbolizer = CreateSymbolizer(Color.ForestGreen, 1, null, null)
                };
                // The explicit fill replaces farbe from the constructor with LightGray at alpha
                // 25, as in the other area layers.
                symbolizerEzf.SetFillColor(Color.FromArgb(25, Color.LightGray.R, Color.LightGray.G, Color.LightGray.B));
                var ezf = new PolygonCategory
                {
                    Symbolizer = symbolizerEzf,
                    SelectionSymbolizer = selectionSymbolizer,
                    FilterExpression = "[EZF] = true and  [Visible] = true",
                    LegendText = Properties.Resources.Einzugsflaeche
                };
                schema.AddCategory(ezf);


                var symbolizerHf = new PolygonSymbolizer(farbe)
                {
                    OutlineSymbolizer = CreateSymbolizer(Color.Blue, 1, null, null)
                };
                symbolizerHf.SetFillColor(Color.FromArgb(25, Color.LightGray.R, Color.LightGray.G, Color.LightGray.B));
                var haltungsfläche = new PolygonCategory
                {
                    Symbolizer = symbolizerHf,
                    SelectionSymbolizer = selectionSymbolizer,
                    FilterExpression = "[HF] = true and  [Visible] = true",
                    LegendText = Properties.Resources.Haltungsflaeche
                };
                schema.AddCategory(haltungsfläche);

                var symbolizerTwEzf = new PolygonSymbolizer(farbe)
                {
                    OutlineSymbolizer = CreateSymbolizer(Color.SaddleBrown, 1, null, null)
                };
                symbolizerTwEzf.SetFillColor(Color.FromArgb(25, Color.LightGray.R, Color.LightGray.G, Color.LightGray.B));
                var twEzf = new PolygonCategory
                {
                    Symbolizer = symbolizerTwEzf,
                    SelectionSymbolizer = selectionSymbolizer,
                    FilterExpression = "[TW-EZF] = true and  [Visible] = true",
                    LegendText = Properties.Resources.TWEinzugsflaeche
                };
                schema.AddCategory(twEzf);
            }
        }

        /// <summary>
        /// Produces the same single faint-gray, ForestGreen-outlined category as the one-argument
        /// Pauschalflaeche.
        /// </summary>
        public static void Pauschalflaeche(IFeatureLayer layer, Color farbe)
        {
            var selectionSymbolizer = new PolygonSymbolizer(Color.Transparent)
            {
                OutlineSymbolizer = new LineSymbolizer(Color.Turquoise, 4),
            };

            if (layer.Symbology is IPolygonScheme schema)
            {
                schema.Categories.Clear();
                var symbolizerPf = new PolygonSymbolizer(Color.Beige)
                {
                    OutlineSymbolizer = CreateSymbolizer(Color.ForestGreen, 1, null, null)
                };
                symbolizerPf.SetFillColor(Color.FromArgb(25, Color.LightGray.R, Color.LightGray.G, Color.LightGray.B));

                var pauschalflaeche = new PolygonCategory
                {
                    Symbolizer = symbolizerPf,
                    SelectionSymbolizer = selectionSymbolizer,
                    FilterExpression = "[Visible] = true",
                    LegendText = string.Empty
                };
                schema.AddCategory(pauschalflaeche);
            }
        }

        /// <summary>
        /// Adds two categories keyed on Typ 0 and Typ 1. Both have orange outlines, with Tomato or
        /// Yellow fills at alpha 50, about 20% opaque. These filters do not test Visible, so they
        /// match features whatever their Visible value.
        /// </summary>
        public static void Flurstueck(IFeatureLayer layer, Color farbe)
        {
            var selectionSymbolizer = new PolygonSymbolizer(Color.Transparent)
            {
                OutlineSymbolizer = new LineSymbolizer(Color.Turquoise, 4)
            };

            if (layer.Symbology is IPolygonScheme schema)
            {
                schema.Categories.Clear();

                var symbolizerTyp0 = new PolygonSymbolizer(farbe)
                {
                    OutlineSymbolizer = CreateSymbolizer(Color.Orange, 1, null, null)
                };
                symbolizerTyp0.SetFillColor(Color.FromArgb(50, Color.Tomato.R, Color.Tomato.G, Color.Tomato.B));
                var typ0 = new PolygonCategory
                {
                    Symbolizer = symbolizerTyp0,
                    SelectionSymbolizer = selectionSymbolizer,
                    FilterExpression = "[Typ] = 0",
                    LegendText = Properties.Resources.FlurstueckEinzelflaechen
                };
                schema.AddCategory(typ0);

                var symbolizerTyp1 = new PolygonSymbolizer(farbe)
                {
                    OutlineSymbolizer = CreateSymbolizer(Color.Orange, 1, null, null)
                };
                symbolizerTyp1.SetFillColor(Color.FromArgb(50, Color.Yellow.R, Color.Yellow.G, Color.Yellow.B));
                var typ1 = new PolygonCategory
                {
                    Symbolizer = symbolizerTyp1,
                    SelectionSymbolizer = selectionSymbolizer,
                    FilterExpression = "[Typ] = 1",
                    LegendText = Properties.Resources.FlurstueckBefestigungsgrad
                };
                schema.AddCategory(typ1);
            }
        }
    }
}
