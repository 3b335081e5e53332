/*
 * Keeps the attribute row of each line feature in step with the edge object (KanteDO) it draws,
 * such as RohrDO, PumpeDO or SchieberDO. The constructor sets the line symbol. It then adds the
 * columns that fit the layer's element type, plus PlStatus, Zusatz1 and Zusatz2 for every type.
 * FillProperties writes the whole row once. OnPropertyChanged rewrites only the column tied to the
 * changed property and returns true if it or the base changed anything. Both methods write by
 * column name, so they depend on the columns the constructor created for the same element type.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using DotSpatial.Data;
using System;
using System.Drawing;
using System.ComponentModel;

namespace Evdania.Gis.Editor
{
    /// <summary>
    /// Layer für Kanten, z.B. Kanäle, Hilfsobjekte, Pumpen etc.
    /// </summary>
    public class LinkLayer : BasisLayer
    {
        #region Konstanten Attributnamen
        /// <summary>
        /// Names of the attribute table columns. KANALART, TYP and PROFILTYP are also compared as
        /// data object property names in OnPropertyChanged.
        /// </summary>
        private const string PLSTATUS = "PlStatus";
        private const string ZUSATZ1 = "Zusatz1";
        private const string ZUSATZ2 = "Zusatz2";
        private const string KANALART = "Kanalart";
        private const string TYP = "Typ";
        private const string NENNWEITE = "Nennweite";
        private const string PROFILTYP = "Profiltyp";
        private const string PROFIL = "Profil";
        private const string PROFILGEOMETRIE = "Profilgeometrie";
        #endregion

        #region Ctors

        /// <summary>
        /// The image goes to SymbolHelper.Link together with the colour and the configured edge
        /// width. The element type then selects the extra columns. The three shared columns are
        /// added for every type, including types that match none of the branches.
        /// </summary>
        public LinkLayer(string bezeichnung, Color farbe, Bitmap image, Type elementType, EvdaniaLayerManager layerManager)
            : base(FeatureType.Line, bezeichnung, farbe, elementType, layerManager)
        {
            #region Symbolik
            SymbolHelper.Link(layer, farbe, Einstellungen.KanteWidth, image);
            #endregion
            
            #region Datenherkunft // wird zum Kopieren verwendet
            // Each branch compares the exact type, so a type not named in any branch gets only the
            // shared columns.
            if (elementType == typeof(RohrDO))
            {
                AddColumn(KANALART, typeof(int));
                AddColumn(NENNWEITE, typeof(string));
                AddColumn(PROFIL, typeof(string));
                AddColumn(PROFILGEOMETRIE, typeof(string));
            }
            else if (elementType == typeof(HReglerDO) || elementType == typeof(QReglerDO))
            {
                AddColumn(KANALART, typeof(int));
                AddColumn(PROFIL, typeof(string));
                AddColumn(PROFILGEOMETRIE, typeof(string));
            }
            else if (elementType == typeof(PumpeDO)
                     || elementType == typeof(DrosselDO)
                     || elementType == typeof(WehrDO)
                     || elementType == typeof(GrundSeitenauslassDO))
            {
                AddColumn(TYP, typeof(int));
            }
            else if (elementType == typeof(SchieberDO))
            {
                // This literal is the same name as PROFILTYP, and both methods write that column
                // for SchieberDO.
                AddColumn("Profiltyp", typeof(int));
            }

            AddColumn(PLSTATUS, typeof(int));
            AddColumn(ZUSATZ1, typeof(string));
            AddColumn(ZUSATZ2, typeof(string));
            #endregion
        }
        #endregion

        /// <summary>
        /// The base handling runs first. After that, only the column tied to the changed property
        /// is written, and changed is set to true. A property that maps to no column for this
        /// object's type leaves the base result as it is. Example: a change of Planungsstatus on
        /// any KanteDO casts the enum to int, stores it in PlStatus and returns true.
        /// </summary>
        protected override bool OnPropertyChanged(IGeometrieObjekt geoObjekt, PropertyChangedEventArgs args, IFeature feature)
        {
            bool changed = base.OnPropertyChanged(geoObjekt, args, feature);

            // Colour changes touch no attribute column here, so the base result is returned at
            // once.
            if (args.PropertyName == "Color" || args.PropertyName == "ColorIndex")
            {
                return changed;
            }

            if (geoObjekt is KanteDO && feature != null)
            {
                KanteDO kante = (KanteDO)geoObjekt;

                if (args.PropertyName == "Zusatztext1")
                {
                    feature.DataRow[ZUSATZ1] = kante.Zusatztext1;
                    changed = true;
                }
                else if (args.PropertyName == "Zusatztext2")
                {
                    feature.DataRow[ZUSATZ2] = kante.Zusatztext2;
                    changed = true;
                }
                else if (args.PropertyName == "Planungsstatus")
                {
                    feature.DataRow[PLSTATUS] = (int)kante.Planungsstatus;
                    changed = true;
                }
                else if (args.PropertyName == KANALART)
                {
                    // Only RohrDO and its subtypes carry Kanalart. For other edges the name
                    // matches, but nothing is written.
                    if (kante is RohrDO)
                    {
                        feature.DataRow[KANALART] = (int)(kante as RohrDO).Kanalart;
                        changed = true;
                    }
                }
                else if (args.PropertyName == TYP)
                {
                    // Each edge type has its own Typ, so each is cast separately to the int stored
                    // in the Typ column. The checks are not exclusive, so every matching check
                    // writes the column.
                    if (kante is PumpeDO)
                    {
                        feature.DataRow[TYP] = (int)(kante as PumpeDO).Typ;
                        changed = true;
                    }
                    if (kante is WehrDO)
                    {
                        feature.DataRow[TYP] = (int)(kante as WehrDO).Typ;
                        changed = true;
                    }
                    if (kante is DrosselDO)
                    {
                        feature.DataRow[TYP] = (int)(kante as DrosselDO).Typ;
                        changed = true;
                    }
                    if (kante is GrundSeitenauslassDO)
                    {
                        feature.DataRow[TYP] = (int)(kante as GrundSeitenauslassDO).Typ;
                        changed = true;
                    }
                }
                else if (args.PropertyName == "ProfiltypSchieber")
                {
                    // The data object property is named ProfiltypSchieber, but its value is stored
                    // in the Profiltyp column.
                    if (kante is SchieberDO)
                    {
                        feature.DataRow[PROFILTYP] = (int)(kante as SchieberDO).ProfiltypSchieber;
                        changed = true;
                    }
                }
                else
                {
                    // The remaining profile-related names apply only to RohrDO and its subtypes.
                    if (kante is RohrDO rohr)
                    {
                        // An exact RohrDO has a Nennweite column, so any of the four profile
                        // inputs refreshes Nennweite, Profil and Profilgeometrie together. For
                        // subtypes, Sonderprofilbezeichnung changes nothing.
                        if (kante.GetType() == typeof(RohrDO))
                        {
                            if (args.PropertyName == PROFILTYP
                                || args.PropertyName == "Geometrie1"
                                || args.PropertyName == "Geometrie2"
                                || args.PropertyName == "Sonderprofilbezeichnung")
                            {
                                feature.DataRow[NENNWEITE] = rohr.Nennweite;
                                feature.DataRow[PROFIL] = rohr.Profil;
                                feature.DataRow[PROFILGEOMETRIE] = rohr.Profilgeometrie;
                                changed = true;
                            }
                        }
                        else if (args.PropertyName == PROFILTYP)
                        {
                            // For subtypes, Profiltyp refreshes only Profil, and Geometrie1 or
                            // Geometrie2 refreshes only Profilgeometrie.
                            feature.DataRow[PROFIL] = rohr.Profil;
                            changed = true;
                        }
                        else if (args.PropertyName == "Geometrie1" || args.PropertyName == "Geometrie2")
                        {
                            feature.DataRow[PROFILGEOMETRIE] = rohr.Profilgeometrie;
                            changed = true;
                        }
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// The base fills its part first. Each type branch below returns, so the first match wins,
        /// and the SchieberDO case is reached only by edges that match none of the earlier checks.
        /// Nothing extra is written when the object is not a KanteDO or the feature is null.
        /// </summary>
        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            if ((geoObjekt is KanteDO kante) && !(feature is null))
            {
                feature.DataRow[ZUSATZ1] = kante.Zusatztext1;
                feature.DataRow[ZUSATZ2] = kante.Zusatztext2;
                feature.DataRow[PLSTATUS] = (int)kante.Planungsstatus;
                if (kante is RohrDO rohr)
                {
                    feature.DataRow[KANALART] = (int)rohr.Kanalart;
                    // Nennweite is written only for an exact RohrDO, which matches the
                    // constructor: it adds that column only for RohrDO.
                    if (kante.GetType() == typeof(RohrDO))
                    {
                        feature.DataRow[NENNWEITE] = rohr.Nennweite;
                    }

                    feature.DataRow[PROFIL] = rohr.Profil;
                    feature.DataRow[PROFILGEOMETRIE] = rohr.Profilgeometrie;
                    return;
                }

                if (kante is PumpeDO pumpe)
                {
                    feature.DataRow[TYP] = (int)pumpe.Typ;

                    return;
                }

                if (kante is WehrDO wehr)
                {
                    feature.DataRow[TYP] = (int)wehr.Typ;

                    return;
                }

                if (kante is DrosselDO drossel)
                {
                    feature.DataRow[TYP] = (int)drossel.Typ;

                    return;
                }

                if (kante is GrundSeitenauslassDO gruse)
                {
                    feature.DataRow[TYP] = (int)gruse.Typ;

                    return;
                }

                if (kante is SchieberDO schieber)
                {
                    feature.DataRow[PROFILTYP] = (int)schieber.ProfiltypSchieber;
                }
            }
        }
    }
}
