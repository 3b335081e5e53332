/*
 * Applies an affine transformation in place to the data objects of a network model: point objects,
 * areas, nodes, edges and their height attributes. Each step calls Transform on the transformation
 * and then reads its X, Y or Z property, so the transformation holds the last result as shared
 * state, and each read must come directly after its own call. Nodes and single dischargers go
 * through TransformAndRedraw and the IPunctualGeometry overload. Areas hand their polygon to the
 * geometry's AffineTansform. Edges transform each vertex and then the height fields of their
 * subtypes.
 */
using Evdania.Business.Framework;
using Evdania.Gis.Base;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Extension methods that overwrite the coordinates and heights of the passed objects. The bool
    /// results are the ones returned by the transformation's Transform calls.
    /// </summary>
    public static class AffineTransformationExtensions
    {
        /// <summary>
        /// Führt eine affine Transformation der Koordinate aus.
        /// </summary>
        /// <param name="transformation">Die affine Transformation.</param>
        public static bool AffineTransform(this IPunctualGeometry coordinate, IAffineTransformation transformation)
        {
            // The planar call only moves X and Y, and the result is read back from the
            // transformation afterwards. A Z coordinate of the point stays untouched.
            var result = transformation.Transform(coordinate.XKoordinate, coordinate.YKoordinate);

            coordinate.XKoordinate = transformation.X;
            coordinate.YKoordinate = transformation.Y;

            return result;
        }

        /// <summary>
        /// Shared helper for node-like objects: moves the point coordinates and then sets Redraw,
        /// by default to true.
        /// </summary>
        private static bool TransformAndRedraw(EvdaniaObjektDO obj, IAffineTransformation transformation, bool redraw = true)
        {
            var result = AffineTransform(obj as IPunctualGeometry, transformation);
            obj.Redraw = redraw;
            return result;
        }

        public static bool AffineTransform(this FlaecheDO flaeche, IAffineTransformation transformation, bool redraw = true)
        {
            if (flaeche.Geometry != null && !flaeche.Geometry.IsEmpty)
            {
                // The transformed polygon replaces the old one, and GeomChanged marks the change.
                // Null or empty geometries are skipped, and GeomChanged then keeps its previous
                // value.
                flaeche.Geometry = flaeche.Geometry.AffineTansform(transformation, true);
                flaeche.GeomChanged = true;
            }

            // The returned result comes from the centroid call only. The polygon transformation
            // above has no effect on the return value.
            var result = transformation.Transform(flaeche.GeomSchwerpunktXKoordinate, flaeche.GeomSchwerpunktYKoordinate);

            // A centroid coordinate without a value stays null, whatever the transformation
            // produced for it.
            if (flaeche.GeomSchwerpunktXKoordinate.HasValue)
            {
                flaeche.GeomSchwerpunktXKoordinate = transformation.X;
            }

            if (flaeche.GeomSchwerpunktYKoordinate.HasValue)
            {
                flaeche.GeomSchwerpunktYKoordinate = transformation.Y;
            }

            flaeche.Redraw = redraw;
            return result;
        }

        public static bool AffineTransform(this RegenschreiberDO regenschreiber, IAffineTransformation transformation)
        {
            // Unlike the generic point overload, rain gauges also pass their Z coordinate, so
            // height and position are transformed together.
            var result = transformation.Transform(regenschreiber.XKoordinate, regenschreiber.YKoordinate, regenschreiber.ZKoordinate);

            regenschreiber.XKoordinate = transformation.X;
            regenschreiber.YKoordinate = transformation.Y;
            regenschreiber.ZKoordinate = transformation.Z;
            regenschreiber.Redraw = true;
            return result;
        }

        public static bool AffineTransform(this BauwerkDO bauwerk, IAffineTransformation transformation)
        {
            var result = AffineTransform((IPunctualGeometry)bauwerk, transformation);

            // The geometry is rebuilt only after the coordinates have been written. Calling it
            // earlier would leave it at the old position.
            bauwerk.UpdateGeometry();
            bauwerk.Redraw = true;

            return result; 
        }

        public static bool AffineTransform(this EinzeleinleiterDO eel, IAffineTransformation transformation)
        {
            return TransformAndRedraw(eel, transformation);
        }

        public static bool AffineTransform(this KnotenDO knoten, IAffineTransformation transformation)
        {
            // The heights are transformed from the values stored in Sohlhoehe0 and Gelaendehoehe0
            // and written to Sohlhoehe and Gelaendehoehe. Null sources leave the target unchanged.
            // The bool results of these height calls are discarded, so only the planar result is
            // returned.
            if (knoten.Sohlhoehe0 != null)
            {
                transformation.Transform(knoten.Sohlhoehe0);
                knoten.Sohlhoehe = transformation.Z;
            }

            if (knoten.Gelaendehoehe0 != null)
            {
                transformation.Transform(knoten.Gelaendehoehe0);
                knoten.Gelaendehoehe = transformation.Z;
            }

            if (knoten is SchachtDO schacht)
            {
                if (schacht.Deckelhoehe0 != null)
                {
                    transformation.Transform(schacht.Deckelhoehe0);
                    schacht.Deckelhoehe = transformation.Z;
                }

                // For this field, source and target are the same property, so the stored water
                // level itself is overwritten.
                if (schacht.Anfangswasserstand != null)
                {
                    transformation.Transform(schacht.Anfangswasserstand);
                    schacht.Anfangswasserstand = transformation.Z;
                }
            }

            if (knoten is SpeicherbauwerkDO spb)
            {
                if (spb.Anfangswasserstand != null)
                {
                    transformation.Transform(spb.Anfangswasserstand);
                    spb.Anfangswasserstand = transformation.Z;
                }

                // The full-fill height is transformed without a null check, unlike the other
                // height fields.
                transformation.Transform(spb.HoeheVollfuellung);
                spb.HoeheVollfuellung = transformation.Z;
            }
            return TransformAndRedraw(knoten, transformation);
        }

        public static void AffineTransform(this KanteDO kante, IAffineTransformation transformation)
        {
            // The edge is marked as modified only when the transformation is not the identity, so
            // an identity run does not flag unchanged edges.
            if (!transformation.IsIdentity)
            {
                kante.SetModified();
            }

            // Each vertex is transformed with the flag set to false. Redraw is set once for the
            // whole edge at the end.
            for (int i = 0; i < kante.Geometry.NumPoints; i++)
            {
                kante.Geometry[i].AffineTransform(transformation, false);
            }

            if (kante is KanteSohleDO kanteSohle)
            {
                if (kanteSohle.SohlhoeheObenNullable != null)
                {
                    // Like the node heights, the top and bottom invert levels read from their
                    // nullable properties and write to the plain ones.
                    transformation.Transform(kanteSohle.SohlhoeheObenNullable);
                    kanteSohle.SohlhoeheOben = transformation.Z;
                }
                if (kanteSohle.SohlhoeheUntenNullable != null)
                {
                    transformation.Transform(kanteSohle.SohlhoeheUntenNullable);
                    kanteSohle.SohlhoeheUnten = transformation.Z;
                }
            }

            if (kante is PumpeDO pumpe)
            {
                transformation.Transform(pumpe.Anfangswasserstand);
                pumpe.Anfangswasserstand = transformation.Z;
                if (pumpe.Ausschalthoehe != null)
                {
                    transformation.Transform(pumpe.Ausschalthoehe);
                    pumpe.Ausschalthoehe = transformation.Z;
                }

                // Only the keys of the pump table entries are transformed as heights. The values
                // stay as they are.
                if (pumpe.Tabelle != null)
                {
                    foreach (var item in pumpe.Tabelle)
                    {
                        transformation.Transform(item.Key);
                        item.Key = transformation.Z;
                    }
                }

                if (pumpe.TabelleRunter != null)
                {
                    foreach (var item in pumpe.TabelleRunter)
                    {
                        transformation.Transform(item.Key);
                        item.Key = transformation.Z;
                    }
                }
            }

            if (kante is WehrDO wehr)
            {
                // The sill height is transformed without a null check. The initial position is
                // handled only when it is set.
                transformation.Transform(wehr.Schwellenhoehe);
                wehr.Schwellenhoehe = transformation.Z;

                if (wehr.Anfangsstellung != null)
                {
                    transformation.Transform(wehr.Anfangsstellung);
                    wehr.Anfangsstellung = transformation.Z;
                }
            }

            if (kante is SchieberDO schieber)
            {
                // All four gate values are transformed without a null check, each one immediately
                // followed by its read of Z.
                transformation.Transform(schieber.Nulllage);
                schieber.Nulllage = transformation.Z;
                transformation.Transform(schieber.MaximaleHubhoehe);
                schieber.MaximaleHubhoehe = transformation.Z;
                transformation.Transform(schieber.Stellung);
                schieber.Stellung = transformation.Z;
                transformation.Transform(schieber.Anfangsstellung);
                schieber.Anfangsstellung = transformation.Z;
            }

            if (kante is GrundSeitenauslassDO bottomSectionalOutlet)
            {
                // The water level and the lower edge height are handled without a null check.
                transformation.Transform(bottomSectionalOutlet.Anfangswasserstand);
                bottomSectionalOutlet.Anfangswasserstand = transformation.Z;
                transformation.Transform(bottomSectionalOutlet.HoeheUnterkante);
                bottomSectionalOutlet.HoeheUnterkante = transformation.Z;
            }

            kante.Redraw = true;
        }

        /// <summary>
        /// Same area handling as for FlaecheDO, but without centroid coordinates and without a
        /// return value.
        /// </summary>
        public static void AffineTransform(this IFlaeche element, IAffineTransformation transformation, bool redraw = true)
        {
            if (element.Geometry != null && !element.Geometry.IsEmpty)
            {
                element.Geometry = element.Geometry.AffineTansform(transformation, true);
                element.GeomChanged = true;
            }

            // Redraw is set even when the geometry was null or empty and nothing was transformed.
            element.Redraw = redraw;
        }
    }
}
