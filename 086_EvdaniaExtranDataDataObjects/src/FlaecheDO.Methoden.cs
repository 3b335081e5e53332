/*
 * Holds the hand-written members of the Flaeche data object, which models a drainage surface. It
 * copies the surface's fields to and from the FlaecheHec transfer object, including the geometry,
 * and maps the surface type to and from the Gips enumeration. It derives storage parameters from a
 * HYSTEM parameter set, both for an existing surface and for the sealed and permeable pair built
 * from a Haltung. InternalPropertyChanged reacts to single property changes: it keeps the Haltung,
 * Regenwasserbehandlung and Einzelflaeche links exclusive, keeps totals on gauges, pipes and
 * parcels current, and in FogPro builds square substitute geometry.
 */
using System;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Database;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;
using IMapObjekt = Evdania.Gis.Interfaces.IMapObjekt;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    ///  class for entity Flaeche
    /// </summary>
    public partial class FlaecheDO : ModellObjektDO, IGipsObjectExt, IExtendedObject, IGeometrieObjekt, IMapObjekt, IFlaeche, IProjectableGeometry, IStaticFilterInMehrfachzuweisung, IImportConstraint, IMultiPolygonGeometry
    {
        /// <inheritdoc/>
        public override Boolean SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            // The cast fails for any transfer object of another type, and the method then reports
            // false without touching this object.
            var lHec = itwhhec as FlaecheHec;

            if (lHec == null)
            {
                return false;
            }

            // Scalar fields come across one by one, including Id and LastModified, so the object
            // takes on the transfer object's identity and timestamp as well as its values.
            Groesse = lHec.Groesse;
            Regenschreiber = lHec.Regenschreiber;
            Haltung = lHec.Haltung;
            AnzahlSpeicher = lHec.AnzahlSpeicher;
            Speicherkonstante = lHec.Speicherkonstante;
            Schwerpunktlaufzeit = lHec.Schwerpunktlaufzeit;
            BerechnungSpeicherkonstante = lHec.BerechnungSpeicherkonstante;
            Parametersatz = lHec.Parametersatz;
            Neigungsklasse = lHec.Neigungsklasse;
            GeomSchwerpunktXKoordinate = lHec.GeomSchwerpunktXKoordinate;
            GeomSchwerpunktYKoordinate = lHec.GeomSchwerpunktYKoordinate;
            Regenwasserbehandlung = lHec.Regenwasserbehandlung;
            Flaechentyp = lHec.Flaechentyp;
            Zusatztext1 = lHec.Zusatztext1;
            Zusatztext2 = lHec.Zusatztext2;
            Belastungskategorie = lHec.Belastungskategorie;
            Flaechengruppe = lHec.Flaechengruppe;
            Einzelflaeche = lHec.Einzelflaeche;
            Name = lHec.Name;
            Id = lHec.Id;
            Kommentar = lHec.Kommentar;
            LastModified = lHec.LastModified;

            // Geometry is handled by the first kind that both sides share, checked in the order
            // point, line, multipolygon. Once a pair matches, the method returns at once and later
            // kinds are not tried.
            if (this is IPunctualGeometry lPunctualBase)
            {
                if (itwhhec is IPunctualGeometryHec lGeomHec)
                {
                    lPunctualBase.XKoordinate = lGeomHec.XKoordinate;
                    lPunctualBase.YKoordinate = lGeomHec.YKoordinate;
                    return true;
                }
            }

            if (this is ILineGeometry lLineBase)
            {
                if (itwhhec is ILineGeometryHec lGeomHec)
                {
                    HECConverterLineGeometry.Set(lLineBase, lGeomHec);
                    return true;
                }
            }

            // The class declares IMultiPolygonGeometry, so this branch is reached whenever the
            // transfer object implements IMultiPolygonGeometryHec and no earlier kind matched.
            if (this is IMultiPolygonGeometry lMultiPolyBase)
            {
                if (itwhhec is IMultiPolygonGeometryHec lGeomHec)
                {
                    HECConverterMultiPolygonGeometry.Set(lMultiPolyBase, lGeomHec, false);
                    return true;
                }
            }

            // Reached when no geometry kind matched. The scalar copy still counts as success.
            return true;
        }

        /// <inheritdoc/>
        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            // Builds the transfer object as the mirror image of SetFromDataObjectHecGenerated,
            // with the same fields and the same point, line, multipolygon order. A round trip
            // therefore carries the same values both ways.
            var lHec = new FlaecheHec();

            lHec.Groesse = Groesse;
            lHec.Regenschreiber = Regenschreiber;
            lHec.Haltung = Haltung;
            lHec.AnzahlSpeicher = AnzahlSpeicher;
            lHec.Speicherkonstante = Speicherkonstante;
            lHec.Schwerpunktlaufzeit = Schwerpunktlaufzeit;
            lHec.BerechnungSpeicherkonstante = BerechnungSpeicherkonstante;
            lHec.Parametersatz = Parametersatz;
            lHec.Neigungsklasse = Neigungsklasse;
            lHec.GeomSchwerpunktXKoordinate = GeomSchwerpunktXKoordinate;
            lHec.GeomSchwerpunktYKoordinate = GeomSchwerpunktYKoordinate;
            lHec.Regenwasserbehandlung = Regenwasserbehandlung;
            lHec.Flaechentyp = Flaechentyp;
            lHec.Zusatztext1 = Zusatztext1;
            lHec.Zusatztext2 = Zusatztext2;
            lHec.Belastungskategorie = Belastungskategorie;
            lHec.Flaechengruppe = Flaechengruppe;
            lHec.Einzelflaeche = Einzelflaeche;
            lHec.Name = Name;
            lHec.Id = Id;
            lHec.Kommentar = Kommentar;
            lHec.LastModified = LastModified;

            if (this is IPunctualGeometry lPunctualBase)
            {
                if (lHec is IPunctualGeometryHec lGeomHec)
                {
                    lGeomHec.XKoordinate = lPunctualBase.XKoordinate;
                    lGeomHec.YKoordinate = lPunctualBase.YKoordinate;
                    return lHec;
                }
            }

            if (this is ILineGeometry lLineBase)
            {
                if (lHec is ILineGeometryHec lGeomHec)
                {
                    HECConverterLineGeometry.Get(lLineBase, lGeomHec);
                    return lHec;
                }
            }

            if (this is IMultiPolygonGeometry lMultiPolyBase)
            {
                if (lHec is IMultiPolygonGeometryHec lGeomHec)
                {
                    HECConverterMultiPolygonGeometry.Get(lMultiPolyBase, lGeomHec);
                    return lHec;
                }
            }

            // With no matching geometry kind, the transfer object goes back with only its scalar
            // fields filled.
            return lHec;
        }

        /// <summary>
        /// Maps the Gips type back onto Flaechentyp for the four values both enumerations share. A
        /// null or any other Gips value, OhneGeometrie among them, leaves Flaechentyp as it was.
        /// </summary>
        public void SetFlaechentypByGips()
        {
            if (GipsFlaechentyp is null)
            {
                return;
            }

            switch (GipsFlaechentyp)
            {
                case global::Gips.Interface.EFlaechentyp.NichtBefestigt:
                    Flaechentyp = EFlaechentyp.NichtBefestigt;
                    return;
                case global::Gips.Interface.EFlaechentyp.SchraegDachUnSanitaer:
                    Flaechentyp = EFlaechentyp.SchraegDachUnSanitaer;
                    return;
                case global::Gips.Interface.EFlaechentyp.FlachDachSanitaer:
                    Flaechentyp = EFlaechentyp.FlachDachSanitaer;
                    return;
                case global::Gips.Interface.EFlaechentyp.SonstigeFlaechen:
                    Flaechentyp = EFlaechentyp.SonstigeFlaechen;
                    return;
            }
        }

        /// <summary>
        /// Inverse of SetFlaechentypByGips. A missing geometry takes precedence over the stored
        /// type, so a surface without Geometry always reports OhneGeometrie.
        /// </summary>
        public void SetGipsFlaechentyp()
        {
            if (Geometry is null)
            {
                GipsFlaechentyp = global::Gips.Interface.EFlaechentyp.OhneGeometrie;
                return;
            }

            // A Flaechentyp outside these four cases leaves GipsFlaechentyp unchanged. If it was
            // null before, it stays null.
            switch (Flaechentyp)
            {
                case EFlaechentyp.NichtBefestigt:
                    GipsFlaechentyp = global::Gips.Interface.EFlaechentyp.NichtBefestigt;
                    return;
                case EFlaechentyp.SchraegDachUnSanitaer:
                    GipsFlaechentyp = global::Gips.Interface.EFlaechentyp.SchraegDachUnSanitaer;
                    return;
                case EFlaechentyp.FlachDachSanitaer:
                    GipsFlaechentyp = global::Gips.Interface.EFlaechentyp.FlachDachSanitaer;
                    return;
                case EFlaechentyp.SonstigeFlaechen:
                    GipsFlaechentyp = global::Gips.Interface.EFlaechentyp.SonstigeFlaechen;
                    return;
            }
        }

        /// <inheritdoc />
        public global::Gips.Interface.EFlaechentyp? GipsFlaechentyp { get; set; }

        /// <inheritdoc />
        public global::Gips.Interface.EFlaechentyp? GetGipsFlaechentyp()
        {
            // Lazy fill: the value is only computed while it is null. Once set, it is not
            // recalculated here after later changes to Flaechentyp or Geometry.
            if (GipsFlaechentyp == null)
            {
                SetGipsFlaechentyp();
            }

            return GipsFlaechentyp;
        }

        /// <inheritdoc />
        public RegenschreiberDO RegenschreiberRefSave { get; set; }

        /// <summary>
        /// Globale Steuerung, ob Flächengrößen automatisch berechnet werden sollen
        /// </summary>
        public bool? FlaecheGoesseAutomAktualisieren { get; set; }

        /// <inheritdoc/>
        protected override bool WhiteSpaceInNameAllowed => !IstRelevantFuer2DModell;
        /// <inheritdoc/>
        protected override bool RequiresValidGeometry => IstRelevantFuer2DModell;

        /// <summary>
        /// A surface counts for the 2D model when it is flagged as 2D or has a 2D soil class. Such
        /// a surface needs a valid geometry and may not have whitespace in its name.
        /// </summary>
        private bool IstRelevantFuer2DModell => Flaeche2D || Bodenklasse2DRef != null;

        #region IStaticFilterInMehrfachzuweisung

        /// <inheritdoc />
        public override bool CanBePartOfGroup()
        {
            return true; // Flächen immer als Gruppe zuweisen
        }

        #endregion

        #region Methods

        /// <summary>
        /// Wert in m2 / Minute
        /// </summary>
        public double MaxDrosselabfluss
        {
            get
            {
                // Without a parameter set, or when the set has no design rain rate, the fixed
                // sentinel 999999.9 is returned instead of a computed limit.
                if (ParametersatzRef == null)
                {
                    return 999999.9;
                }

                if (!ParametersatzRef.Bemessungsregenspende.HasValue)
                {
                    return 999999.9;
                }

                // Size times the set's design rain rate. For example, Groesse 2.0 with a rate of
                // 150 gives 300.
                return Groesse * ParametersatzRef.Bemessungsregenspende.Value;
            }
        }

        /// <summary>
        /// Ist Fläche verbunden mit Haltung, Regenwasserbehandlung oder Einzelfläche
        /// </summary>
        public bool IstVerbunden => HaltungRef != null || RegenwasserbehandlungRef != null || EinzelflaecheRef != null;

        /// <summary>
        /// Ist Fläche abflussbegrenzt
        /// </summary>
        public bool IstAbflussbegrenzt
        {
            get
            {
                if (ParametersatzRef == null)
                {
                    return false; // Kein Parametersatz
                }

                if (!ParametersatzRef.Bemessungsregenspende.HasValue)
                {
                    return false; // Keine Bemessungsregenspende
                }

                // Unlike IstVerbunden, a link only to an Einzelflaeche does not make the surface
                // flow-limited. Only a Haltung or a Regenwasserbehandlung does.
                if (HaltungRef == null && RegenwasserbehandlungRef == null)
                {
                    return false; // Nicht verbunden
                }

                // A Haltung that is a dummy never limits the flow, even when a parameter set and a
                // rain rate are present.
                if (HaltungRef != null && HaltungRef.IsDummy)
                {
                    return false; // Dummy-Haltung
                }

                return true;
            }
        }

        /// <summary>
        /// Berechnung der Flächengröße im betropften Zustand
        /// auf Basis von Systemzustand und Betropfung
        /// und Flächengröße im niedergelegten Zustand
        /// </summary>
        public SystemzustandFlaeche Systemzustand { get; set; }

        /// <summary>
        /// Erstellt einen Token, der die Berechnung der Gesamtfläche von Haltungen unterbricht
        /// </summary>
        /// <returns>Der Token, bei dessen Dispose das Verhalten wieder zurückgesetzt wird.</returns>
        public static IDisposable GetInterruptHaltungsberechnungToken()
        {
            // Each call returns a new token, so callers are expected to dispose it, for example in
            // a using block, to end the interruption.
            return new InterruptHaltungsberechnungToken();
        }

        /// <summary>
        /// Parameteranpassung der Fläche auf Grundlage des mitgegebenen HYSTEM-Parametersatzes
        /// </summary>
        /// <param name="hyspar">Hystem-Parametersatz</param>
        public void Parameteranpassung(HysParParametersatzDO hyspar)
        {
            // Only surfaces typed Befestigt or Unbefestigt are changed. For any other Typ the
            // method leaves all storage values alone.
            if (Typ == ETypFlaechenArt2.Befestigt)
            {
                ParametersatzRef = hyspar.ParametersatzUndurchlaessig;
                // In the storage-cascade approach, the count comes from the parameter set. Because
                // .Value is read on a nullable, SpeicheranzahlU must be set in this mode or the
                // call throws.
                if (hyspar.Modellansatz == HystemParametersatzDO.EHystemModellAnsatz.Speicherkaskade)
                {
                    BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.SkSAbflussfaktor;
                    // The count is assigned before the fallback division below, which depends on
                    // it.
                    AnzahlSpeicher = (int)hyspar.SpeicheranzahlU.Value;

                    if (hyspar.SpeicherkonstanteU.HasValue && hyspar.SpeicherkonstanteU > 0)
                    {
                        Speicherkonstante = (double)hyspar.SpeicherkonstanteU.Value;
                    }
                    else
                    {
                        // Fallback when the set gives no positive constant: the centroid runtime
                        // is split evenly across the stores. For example, Schwerpunktlaufzeit 10
                        // with 3 stores gives 3.333.
                        Speicherkonstante = Math.Round(Schwerpunktlaufzeit / AnzahlSpeicher, 3);
                    }
                }
                else
                {
                    // Any approach other than the storage cascade uses flow times with a fixed
                    // three stores, again splitting the centroid runtime evenly.
                    BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.Fliesszeiten;
                    AnzahlSpeicher = 3;
                    Speicherkonstante = Math.Round(Schwerpunktlaufzeit / AnzahlSpeicher, 3);
                }
            }

            // Mirrors the Befestigt branch using the permeable parameter set and the D values of
            // the HYSTEM set.
            if (Typ == ETypFlaechenArt2.Unbefestigt)
            {
                ParametersatzRef = hyspar.ParametersatzDurchlaessig;
                if (hyspar.Modellansatz == HystemParametersatzDO.EHystemModellAnsatz.Speicherkaskade)
                {
                    AnzahlSpeicher = (int)hyspar.SpeicheranzahlD.Value;
                    if (hyspar.SpeicherkonstanteD.HasValue && hyspar.SpeicherkonstanteD > 0)
                    {
                        Speicherkonstante = (double)hyspar.SpeicherkonstanteD.Value;
                    }
                    else
                    {
                        Speicherkonstante = Math.Round(Schwerpunktlaufzeit / AnzahlSpeicher, 3);
                    }

                    BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.SkSAbflussfaktor;
                }
                else
                {
                    BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.Fliesszeiten;
                    AnzahlSpeicher = 3;
                    Speicherkonstante = Math.Round(Schwerpunktlaufzeit / AnzahlSpeicher, 3);
                }
            }
        }

        /// <summary>
        /// Erstellt assoziierte Flächen zu einer Haltung
        /// </summary>
        /// <param name="hyspar">Der Parametersatz, auf dem die Parameter der Flächen basieren.</param>
        /// <param name="haltung">Die zugehörige Haltung.</param>
        public static void CreateFromHaltung(HysParParametersatzDO hyspar, HaltungHystemDO haltung, bool netzimport = true)
        {
            // Builds or updates up to two surfaces for the Haltung's pipe, named after the pipe
            // with _B for the sealed share and _U for the permeable share. Along the way it also
            // changes the Haltung (missing flow times) and the rain gauge (counters and area
            // totals). The pipe's Laenge and Name are read throughout, so RohrRef must be set.
            var lEvdaniaSystem = haltung.EvdaniaSystem;
            var lRohr = haltung.RohrRef;
            FlaecheDO lFlaeche;
            RegenschreiberDO lRegenschreiber = null;

            // A Haltung whose total area is below FaktorGeometry gets no surfaces at all, and
            // nothing is changed.
            if (haltung.Gesamtflaeche < FaktorGeometry)
            {
                return;
            }

            // The permeable share is whatever remains after the sealed area. For example, a total
            // of 0.8 with 0.3 sealed leaves 0.5.
            double lFlaecheDurchlaessig = haltung.Gesamtflaeche - haltung.UndurchlaessigeFlaeche;
            // A flow time of zero counts as missing and is filled in on the Haltung itself, from
            // the parameter set when one is given.
            if (hyspar != null)
            {
                if (haltung.FliesszeitUndurchlaessig == 0)
                {
                    haltung.FliesszeitUndurchlaessig = hyspar.FliesszeitParameterU;
                }

                if (haltung.FliesszeitDurchlaessig == 0)
                {
                    haltung.FliesszeitDurchlaessig = hyspar.FliesszeitParameterD;
                }
            }
            else
            {
                // Without a parameter set, fixed fallback flow times are written into the Haltung.
                if (haltung.FliesszeitUndurchlaessig == 0)
                {
                    haltung.FliesszeitUndurchlaessig = 11.0;
                }

                if (haltung.FliesszeitDurchlaessig == 0)
                {
                    haltung.FliesszeitDurchlaessig = 2.3;
                }
            }

            // lR3 is the total area times 10000 per metre of pipe, for example 0.5 * 10000 / 100 =
            // 50. It stays 0 for a pipe without positive length, which avoids a division by zero.
            double lR3 = 0;
            if (lRohr.Laenge > 0)
            {
                lR3 = haltung.Gesamtflaeche * 10000.0 / lRohr.Laenge;
            }


            // Regenschreiber suchen, bzw. anlegen
            if (haltung.RegenschreiberNr.HasValue && netzimport)
            {
                // The gauge is only looked up on a network import. It is found by its number
                // written as a name.
                lRegenschreiber = lEvdaniaSystem.GetByName<RegenschreiberDO>(haltung.RegenschreiberNr.ToString());

                if (lRegenschreiber == null)
                {
                    // Without a parameter set, a gauge with that name is fetched or created. A
                    // newly created one takes the Haltung's number.
                    if (hyspar == null)
                    {
                        lRegenschreiber = lEvdaniaSystem.GetByName<RegenschreiberDO>(haltung.RegenschreiberNr.ToString(), true);
                        if (lRegenschreiber.IsNew())
                        {
                            lRegenschreiber.Nummer = haltung.RegenschreiberNr.Value;
                        }
                    }
                    else
                    {
                        // With a parameter set, a missing gauge is replaced by the gauge named
                        // "0", fetched or created.
                        lRegenschreiber = lEvdaniaSystem.GetByName<RegenschreiberDO>("0", true);
                    }
                }

                // If no gauge can be found, a validation error is logged against the Haltung and
                // the method stops before any surface is built. The gauge's counters stay
                // untouched.
                if (lRegenschreiber == null)
                {
                    lEvdaniaSystem.Validator.AddErrorMessage(ValidationType.Error, haltung, "RegenschreiberNr",
                        string.Format(global::Evdania.Extran.Data.DataObjects.Properties.Resources.RegenschreiberExistiertNicht, haltung.RegenschreiberNr, haltung.Name), "Hystem");
                    return;
                }
            }

            // linearer Anteil Neigung
            double[] lNeigung = { 0, 0.5, 2.5, 7.0, 12.0, 20.0 };
            // The slope class indexes a six-entry table, so only classes 0 to 5 are valid. Class 0
            // gives lB = 0, which matters for the permeable formula below.
            double lB = lNeigung[(int)haltung.Neigungsklasse];

            // Outside a network import, the gauge the Haltung already references is used.
            if (!netzimport && haltung.RegenschreiberRef != null)
            {
                lRegenschreiber = haltung.RegenschreiberRef;
            }

            // The gauge counts each call as one Haltung, whether one or both surfaces are created.
            if (lRegenschreiber != null)
            {
                lRegenschreiber.AnzahlHaltungen += 1;
            }


            // undurchlässige Fläche
            if (haltung.UndurchlaessigeFlaeche > 0)
            {
                // The table is indexed by csWert (rows 0 to 4) and cwWert (columns 0 to 5). Row 0
                // and column 0 are all zeros, so such Haltungen get lMass 0.
                int[,] zw = { { 0, 0, 0, 0, 0, 0 }, { 0, 4, 2, 3, 4, 2 }, { 0, 8, 3, 4, 5, 4 }, { 0, 12, 4, 5, 6, 6 }, { 0, 8, 2, 4, 6, 4 } };
                var lMass = zw[haltung.csWert, haltung.cwWert];

                // lDiv combines half the pipe length with the lMass and lR3 term. For example,
                // length 100, lMass 4 and lR3 50 give sqrt(50² + 12.5²), about 51.54.
                var lDiv = Math.Sqrt(Math.Pow(lRohr.Laenge / 2.0, 2) + Math.Pow(lMass * lR3 / 16.0, 2));
                double lFliess = 0;
                if (lDiv > 0)
                {
                    // Continuing that example with a flow time of 11 and a sealed area of 0.3: 11
                    // + 0.87·ln(0.3) − 3·100/51.54 ≈ 11 − 1.05 − 5.82 ≈ 4.13. Results below 0.01
                    // are raised to 0.01. If lDiv is 0, lFliess stays 0.
                    lFliess = haltung.FliesszeitUndurchlaessig + 0.87 * Math.Log(haltung.UndurchlaessigeFlaeche) - 3 * (lRohr.Laenge / lDiv);
                    if (lFliess < 0.01)
                    {
                        lFliess = 0.01;
                    }
                }

                // GetByName with true fetches or creates the surface by name. Running this again
                // for the same pipe updates the existing _B surface rather than adding a second
                // one.
                lFlaeche = lEvdaniaSystem.GetByName<FlaecheDO>(string.Format("{0}_B", lRohr.Name), true);
                lFlaeche.Kommentar = lFlaeche.Name;
                lFlaeche.Typ = ETypFlaechenArt2.Befestigt;
                lFlaeche.RegenschreiberRef = lRegenschreiber;
                lFlaeche.Groesse = haltung.UndurchlaessigeFlaeche;
                lFlaeche.Neigungsklasse = haltung.Neigungsklasse;

                if (hyspar != null)
                {
                    lFlaeche.ParametersatzRef = hyspar.ParametersatzUndurchlaessig;
                    if (hyspar.Modellansatz == HystemParametersatzDO.EHystemModellAnsatz.Speicherkaskade)
                    {
                        lFlaeche.BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.SkSAbflussfaktor;
                        lFlaeche.AnzahlSpeicher = (int)hyspar.SpeicheranzahlU.Value;
                        if (hyspar.SpeicherkonstanteU.HasValue && hyspar.SpeicherkonstanteU > 0)
                        {
                            lFlaeche.Speicherkonstante = (double)hyspar.SpeicherkonstanteU.Value;
                            // When the parameter set supplies a positive constant, lFliess is
                            // recomputed from it, so the centroid runtime below matches constant
                            // times count.
                            lFliess = lFlaeche.Speicherkonstante * lFlaeche.AnzahlSpeicher;
                        }
                        else
                        {
                            // Otherwise the computed flow time is split across the stores. For
                            // example, 4.13 over 3 stores gives 1.377.
                            lFlaeche.Speicherkonstante = Math.Round(lFliess / lFlaeche.AnzahlSpeicher, 3);
                        }
                    }
                    else
                    {
                        lFlaeche.BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.Fliesszeiten;
                        lFlaeche.AnzahlSpeicher = 3;
                        lFlaeche.Speicherkonstante = Math.Round(lFliess / lFlaeche.AnzahlSpeicher, 3);
                    }
                }
                else
                {
                    lFlaeche.ParametersatzRef = AbflussParameterDO.GetDefaultSatz(lEvdaniaSystem, ETypFlaechenArt.Befestigt);
                    lFlaeche.BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.Fliesszeiten;
                    lFlaeche.AnzahlSpeicher = 3;
                    lFlaeche.Speicherkonstante = Math.Round(lFliess / lFlaeche.AnzahlSpeicher, 3);
                }

                // The centroid runtime is at least 1, while the storage constant above was derived
                // from the unclamped lFliess. With lFliess 0.01 the runtime is 1 and the constant
                // 0.003.
                lFlaeche.Schwerpunktlaufzeit = Math.Max(1, lFliess);
                lFlaeche.HaltungRef = lRohr;

                // The gauge's sealed and total areas are increased by the new surface's size on
                // each call. Running the method twice for one pipe adds the area twice.
                if (lRegenschreiber != null)
                {
                    lRegenschreiber.FlaecheUndurchlaessig += lFlaeche.Groesse;
                    lRegenschreiber.FlaecheGesamt += lFlaeche.Groesse;
                }
            }

            // durchlässige Fläche
            if (lFlaecheDurchlaessig > 0)
            {
                // A separate lMass table with the same index ranges, applied to the permeable
                // share.
                int[,] lMassArray = { { 0, 0, 0, 0, 0, 0 }, { 0, 12, 6, 5, 4, 5 }, { 0, 8, 5, 4, 2, 4 }, { 0, 4, 4, 2, 2, 3 }, { 0, 8, 5, 4, 3, 4 } };
                var lMass = lMassArray[haltung.csWert, haltung.cwWert];

                var lDiv = Math.Sqrt(Math.Pow(lRohr.Laenge / 2.0, 2) + Math.Pow(lMass * lR3 / 16.0, 2));

                double lFliess = 0;
                double I = 4.0;
                double E = 0.6;
                double C;

                // C depends on the slope value lB with fixed factors. With slope class 0, lB is 0
                // and C becomes 0, so lFliess stays 0 and the runtime falls back to 1.
                C = Math.Pow((double)lB / 100.0, 0.38) * Math.Pow(I, 0.605) * Math.Pow(E, 0.388);

                // For example, lB 2.5 gives C of about 0.467. With lDiv near 51.5 and a flow time
                // of 2.3, lFliess = 2.3 + 0.4·51.5^0.593/0.467, about 11.17.
                if (C != 0)
                {
                    lFliess = haltung.FliesszeitDurchlaessig + 0.4 * Math.Pow(lDiv, 0.593) / C;
                }

                // The permeable surface is likewise fetched or created by the pipe's name with the
                // suffix _U.
                lFlaeche = lEvdaniaSystem.GetByName<FlaecheDO>(string.Format("{0}_U", lRohr.Name), true);
                lFlaeche.Kommentar = lFlaeche.Name;
                lFlaeche.Typ = ETypFlaechenArt2.Unbefestigt;
                lFlaeche.RegenschreiberRef = lRegenschreiber;
                lFlaeche.Groesse = lFlaecheDurchlaessig;
                lFlaeche.Neigungsklasse = haltung.Neigungsklasse;
                if (hyspar != null)
                {
                    lFlaeche.ParametersatzRef = hyspar.ParametersatzDurchlaessig;
                    if (hyspar.Modellansatz == HystemParametersatzDO.EHystemModellAnsatz.Speicherkaskade)
                    {
                        // Unlike the sealed branch, lFliess is not recomputed from a supplied
                        // constant, so the centroid runtime stays the formula value even when the
                        // set's constant is used.
                        lFlaeche.AnzahlSpeicher = (int)hyspar.SpeicheranzahlD.Value;
                        if (hyspar.SpeicherkonstanteD.HasValue && hyspar.SpeicherkonstanteD > 0)
                        {
                            lFlaeche.Speicherkonstante = (double)hyspar.SpeicherkonstanteD.Value;
                        }
                        else
                        {
                            lFlaeche.Speicherkonstante = Math.Round(lFliess / lFlaeche.AnzahlSpeicher, 3);
                        }

                        lFlaeche.BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.SkSAbflussfaktor;
                    }
                    else
                    {
                        lFlaeche.BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.Fliesszeiten;
                        lFlaeche.AnzahlSpeicher = 3;
                        lFlaeche.Speicherkonstante = Math.Round(lFliess / lFlaeche.AnzahlSpeicher, 3);
                    }
                }
                else
                {
                    lFlaeche.ParametersatzRef = AbflussParameterDO.GetDefaultSatz(lEvdaniaSystem, ETypFlaechenArt.Unbefestigt);
                    lFlaeche.BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.Fliesszeiten;
                    lFlaeche.AnzahlSpeicher = 3;
                    lFlaeche.Speicherkonstante = Math.Round(lFliess / lFlaeche.AnzahlSpeicher, 3);
                }

                // The same lower bound of 1 applies as for the sealed surface.
                lFlaeche.Schwerpunktlaufzeit = Math.Max(1, lFliess);
                lFlaeche.HaltungRef = lRohr;

                if (lRegenschreiber != null)
                {
                    lRegenschreiber.FlaecheDurchlaessig += lFlaecheDurchlaessig;
                    lRegenschreiber.FlaecheGesamt += lFlaecheDurchlaessig;
                }
            }

            // The Haltung takes the surface count kept on its pipe once both surfaces have been
            // assigned to that pipe.
            if (haltung.RohrRef != null)
            {
                haltung.AnzahlFlaechen = haltung.RohrRef.AnzahlFlaechen;
            }
        }
        #endregion

        protected override void InternalPropertyChanged(String property)
        {
            // The base handling runs first. The branches below then act on the property that
            // changed, one branch per name.
            base.InternalPropertyChanged(property);

            // Moves this surface from the previously remembered gauge to the new one, then
            // remembers the new gauge in m_RegenschreiberRefAlt for the next change.
            if (property == "RegenschreiberRef")
            {
                if (m_RegenschreiberRefAlt != null)
                {
                    m_RegenschreiberRefAlt.RemoveFlaeche(this);
                }
                else
                {
                    m_RegenschreiberRefAlt = m_RegenschreiberRef;
                }

                if (m_RegenschreiberRef != null)
                {
                    m_RegenschreiberRef.AddFlaeche(this);
                }

                m_RegenschreiberRefAlt = m_RegenschreiberRef;

                // The Haltung's total is only recalculated while m_bBerechneHaltungGesamtflaeche
                // is set.
                if (m_HaltungRef != null)
                {
                    if (m_bBerechneHaltungGesamtflaeche)
                    {
                        m_HaltungRef.BerechneGesamtflaeche();
                    }
                }
            }
            else if (property == "ParametersatzRef" || property == "Parametersatz")
            {
                // The surface type follows the parameter set's type by a plain cast. Without a
                // set, -1 is cast and used instead.
                ETypFlaechenArt2 typ;
                if (m_ParametersatzRef != null)
                {
                    typ = (ETypFlaechenArt2)m_ParametersatzRef.Typ;
                }
                else
                {
                    typ = (ETypFlaechenArt2)(-1);
                }

                if (m_HaltungRef != null)
                {
                    if (m_bBerechneHaltungGesamtflaeche)
                    {
                        m_HaltungRef.BerechneGesamtflaeche();
                    }
                }

                // Typ is not overwritten while data is loading from the database, so a stored Typ
                // survives loading.
                if (EvdaniaSystem == null || !EvdaniaSystem.FillingFromDatabase)
                {
                    Typ = typ;
                }
            }
            else if (property == "HaltungRef")
            {
                // With validation on, linking a Haltung clears the Regenwasserbehandlung and
                // Einzelflaeche links, keeping the three links mutually exclusive, and asks for a
                // redraw.
                if (HaltungRef != null)
                {
                    var lDoValidation = EvdaniaSystem?.DoValidation ?? false;
                    if (lDoValidation)
                    {
                        RegenwasserbehandlungRef = null;
                        EinzelflaecheRef = null;
                        Redraw = true;
                    }
                }

                // Either the new Haltung is notified, or, when the link was cleared, the old pipe
                // is found by its remembered name m_HaltungOld and notified instead.
                if (m_HaltungRef != null)
                {
                    m_HaltungRef.NotifyPropertyChanged("BefestigteFlaeche");
                }
                else if (!String.IsNullOrEmpty(m_HaltungOld) && EvdaniaSystem != null)
                {
                    var lHaltung = EvdaniaSystem.GetByName<RohrDO>(m_HaltungOld);
                    lHaltung?.NotifyPropertyChanged("BefestigteFlaeche");
                }

                // Both the new pipe and the previous one (by name) recompute their totals, so the
                // area leaves the old sum and joins the new one.
                if (m_bBerechneHaltungGesamtflaeche)
                {
                    m_HaltungRef?.BerechneGesamtflaeche();

                    if (m_HaltungOld != null)
                    {
                        var lRohrOld = EvdaniaSystem?.GetByName<RohrDO>(m_HaltungOld);
                        lRohrOld?.BerechneGesamtflaeche();
                    }
                }
            }
            else if (property == "RegenwasserbehandlungRef")
            {
                // Linking a Regenwasserbehandlung clears the other two links when validation is
                // on.
                if (RegenwasserbehandlungRef != null)
                {
                    var lDoValidation = EvdaniaSystem?.DoValidation ?? false;
                    if (lDoValidation)
                    {
                        // The old Haltung is captured before HaltungRef is cleared, because
                        // afterwards it can no longer be reached to recalculate its total.
                        var lHaltungOldRef = HaltungRef;
                        HaltungRef = null;
                        lHaltungOldRef?.BerechneGesamtflaeche();
                        EinzelflaecheRef = null;
                        Redraw = true;
                    }
                }

                // The treatment recalculates its area sizes whenever this link changes, validation
                // or not.
                m_RegenwasserbehandlungRef?.CalclFlaechenGroessen();
            }
            else if (property == "EinzelflaecheRef")
            {
                // Same exclusivity rule as above, seen from the Einzelflaeche side.
                if (EinzelflaecheRef != null)
                {
                    var lDoValidation = EvdaniaSystem?.DoValidation ?? false;
                    if (lDoValidation)
                    {
                        var lHaltungOldRef = HaltungRef;
                        HaltungRef = null;
                        lHaltungOldRef?.BerechneGesamtflaeche();
                        RegenwasserbehandlungRef = null;
                        Redraw = true;
                    }
                }
            }
            else if (property == "Geometrie" || property == "Flaechentyp")
            {
                // Geometry or type changes are flagged by GeomChanged, except in Gips systems.
                if (EvdaniaSystem == null || !EvdaniaSystem.IsGips)
                {
                    GeomChanged = true;
                }
            }
            else if (property == "FlurstueckRef")
            {
                // The surface is removed from its previous parcel, found by the remembered name
                // m_FlurstueckOld, and then added to the new one.
                if (!String.IsNullOrEmpty(m_FlurstueckOld))
                {
                    var lAltesFlurstueck = evdaniaSystem.GetByName<FlurstueckDO>(m_FlurstueckOld);
                    lAltesFlurstueck?.FlaecheDeleted(this);
                }

                FlurstueckRef?.AddFlaeche(this);
            }
            else if (property == "Flaechengruppe")
            {
                // A chosen group sets the load category. The flag is held around the call so that
                // the Belastungskategorie branch below, if reached from this assignment, keeps the
                // group.
                if (Flaechengruppe != EFlaechengruppe.None)
                {
                    _bBelastungskatVonFlaechengrp = true;
                    SetBelastungsKategorie();
                    _bBelastungskatVonFlaechengrp = false;
                }
            }
            else if (property == "Belastungskategorie")
            {
                // A direct change of the load category resets the group to None, since the
                // category no longer follows from the group.
                if (Flaechengruppe != EFlaechengruppe.None)
                {
                    if (!_bBelastungskatVonFlaechengrp)
                    {
                        Flaechengruppe = EFlaechengruppe.None;
                    }
                }
            }
            else
            {
                // A size change updates the totals of the linked pipe and parcel, but only while
                // m_bBerechneHaltungGesamtflaeche is set.
                if (m_bBerechneHaltungGesamtflaeche)
                {
                    if (property == "Groesse")
                    {
                        m_HaltungRef?.BerechneGesamtflaeche();
                        m_FlurstueckRef?.BerechneFlaechenwerte();
                    }
                    else if (property == "HaltungRef")
                    {
                        if (m_HaltungRef != null)
                        {
                            m_HaltungRef.BerechneGesamtflaeche();
                        }

                        if (m_HaltungOld != null)
                        {
                            var lRohrOld = evdaniaSystem.GetByName<RohrDO>(m_HaltungOld);
                            lRohrOld?.BerechneGesamtflaeche();
                        }
                    }
                }
            }

            // FOGPRO für Flaechen ohne Polygon, die Geometrie (Ersatzgeometrie)
            // aus den vorhandenen Werten erstellen
            if (EvdaniaSystem != null && EvdaniaSystem.IsFogPro)
            {
                // In FogPro, a surface without a real polygon gets a square substitute geometry,
                // rebuilt whenever its size, centroid or polygon flag changes.
                if (IstPolygonalflaeche == false)
                {
                    if (property == "Groesse" || property == "GeomSchwerpunktXKoordinate" ||
                        property == "GeomSchwerpunktYKoordinate" || property == "IstPolygonalflaeche")
                    {
                        Geometry = CreateFiktivGeometrieAsSquare();
                    }
                    // Prüfung GeometryAreaEqualsArea, weil Geometrie gesetzt wird, wenn rechter mouseklick "zoomen auf Objekt"
                    else if (property == "Geometry" && GeometryAreaEqualsArea())
                    {
                        // When a geometry is assigned whose area matches the size, its centroid is
                        // written back into the stored centroid coordinates.
                        var lCentroidX = Geometry?.Centroid?.X;
                        var lCentroidY = Geometry?.Centroid?.Y;

                        if (lCentroidX.HasValue && lCentroidY.HasValue)
                        {
                            GeomSchwerpunktXKoordinate = lCentroidX.Value;
                            GeomSchwerpunktYKoordinate = lCentroidY.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Überprüfung, ob die Fläche der Geometrie der Susas-Fläche entspricht
        /// </summary>
        private bool GeometryAreaEqualsArea()
        {
            // No geometry means no match.
            if (Geometry == null) return false;

            // The geometry area is scaled by FaktorGeometry and must lie within FaktorGeometry of
            // Groesse to count as equal.
            var lAreaGeometry = Geometry.Area * FaktorGeometry;

            return Math.Abs(lAreaGeometry - Groesse) < FaktorGeometry;
        }

        public void UpdateFiktivgeometrie()
        {
            // Real polygon surfaces keep their geometry. Only the others get the square
            // substitute, which is null when size or centroid is missing.
            if (Polygonflaeche)
            {
                return;
            }

            Geometry = CreateFiktivGeometrieAsSquare();
        }

        /// <summary>
        /// Aus dem Schwerpunkt, der als Mittelpunkt für ein Quadrat genommen wird
        /// und der Größe der Fläche, wird die Seite, Höhe und Breite verwendet
        /// </summary>
        private MultiPolygon CreateFiktivGeometrieAsSquare()
        {
            // Returns null when the size is below FaktorGeometry or either centroid coordinate is
            // missing. Assigning that result clears Geometry.
            if (Groesse < FaktorGeometry || (!GeomSchwerpunktXKoordinate.HasValue || !GeomSchwerpunktYKoordinate.HasValue))
            {
                return null;
            }
            // The side length is sqrt(Groesse * 10000). For example, Groesse 0.25 gives 2500 and a
            // side of 50, so with centroid (100, 200) the corners run from (75, 175) to (125,
            // 225).
            var lSide = Math.Sqrt(Groesse * 10000);
            var halfSide = lSide / 2.0;
            // The ring lists the four corners and repeats the first one at the end, because
            // NetTopologySuite requires a closed linear ring.
            var lPolygon = GeometryFactory.Default.CreatePolygon(new[]
            {
                new Coordinate(GeomSchwerpunktXKoordinate.Value - halfSide, GeomSchwerpunktYKoordinate.Value - halfSide),
                new Coordinate(GeomSchwerpunktXKoordinate.Value + halfSide, GeomSchwerpunktYKoordinate.Value - halfSide),
                new Coordinate(GeomSchwerpunktXKoordinate.Value + halfSide, GeomSchwerpunktYKoordinate.Value + halfSide),
                new Coordinate(GeomSchwerpunktXKoordinate.Value - halfSide, GeomSchwerpunktYKoordinate.Value + halfSide),
                new Coordinate(GeomSchwerpunktXKoordinate.Value - halfSide, GeomSchwerpunktYKoordinate.Value - halfSide)
            });

            // The square is wrapped in a MultiPolygon with one member, the type this method
            // returns.
            MultiPolygon lPolygonFiktiverSchwerpunkt = GeometryFactory.Default.CreateMultiPolygon(new[] { lPolygon });

            return lPolygonFiktiverSchwerpunkt;
        }

        private void SetBelastungsKategorie()
        {
            // Each listed group maps to category 1, 2 or 3. Any other group, None included, leaves
            // the category unchanged.
            switch (Flaechengruppe)
            {
                // Belastungskategorie 1
                case EFlaechengruppe.Allg_Wohn_befahren:
                case EFlaechengruppe.Allg_Wohn_nicht_befahren:
                case EFlaechengruppe.Innerortsstraße:
                case EFlaechengruppe.Parkplatz_Allg:
                    Belastungskategorie = EBelastungskategorie.Eins;
                    break;
                // Belastungskategorie 2
                case EFlaechengruppe.Fern_Hauptverkehrsstraße:
                case EFlaechengruppe.Fern_Bundesautobahn:
                case EFlaechengruppe.Parkplatz_Groß_Stor_COP:
                case EFlaechengruppe.Gewerbe_Industriegebiet_weniger_bel:
                case EFlaechengruppe.Gewerbegebiet_mäßig_belas:
                case EFlaechengruppe.Sammelstraße_Wohngebiet:
                    Belastungskategorie = EBelastungskategorie.Zwei;
                    break;

                // Belastungskategorie 3
                case EFlaechengruppe.Erhöhter_Staub_und_Schmutzbela:
                case EFlaechengruppe.Betrieb_mit_Umschlag:
                case EFlaechengruppe.Tankstelle:
                case EFlaechengruppe.Industriegebiet_stark_bela:
                case EFlaechengruppe.Einkaufzentrum_mit_CP:
                case EFlaechengruppe.Metallverarbeitung:
                case EFlaechengruppe.Hafenfläche_befestigt:
                case EFlaechengruppe.Lärmschutzwand:
                case EFlaechengruppe.Altholz_Recyclingplatz:
                    Belastungskategorie = EBelastungskategorie.Drei;
                    break;
            }
        }
    }
}
