using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;
using DotSpatial.Projections;
using DotSpatial;
using Geometry=NetTopologySuite.Geometries.Geometry;
using MultiPolygon=NetTopologySuite.Geometries.MultiPolygon;
using Point=NetTopologySuite.Geometries.Point;

namespace Evdania.Extran.Data.DataObjects
{
    public partial class FlaecheDO :
        ModellObjektDO, IFlaeche, IProjectableGeometry, IStaticFilterInMehrfachzuweisung, IImportConstraint
        , IMultiPolygonGeometry
    {
        private List<FlaecheDO> _listRelatedFlachen = new List<FlaecheDO>();

        #region Eigenschaften

        public Double SchneeHoeheStep { get; set; }

        public String ParameterRegenschreiberKey
        {
            get
            {
                // The key is empty unless both the parameter set and the rain gauge are assigned.
                if(ParametersatzRef != null && RegenschreiberRef != null )
                {
                    return String.Format("{0}-{1}", ParametersatzRef.Id, RegenschreiberRef.Id);
                }
                else return "";
            }
        }

        /// <summary>
        /// Werte des Abflusskomponenten der Fläche für die jeweilige Abflußberechnung.
        /// </summary>
        public LFZFlaeche LFZFlaecheWerte { get; set; }

        #endregion Eigenschaften
        #region Geo-Methoden

        public override void ValidationFailed(ValidateResult result)
        {
            base.ValidationFailed(result);
            if (result.Typ == ValidationType.Error || result.Typ == ValidationType.Warning)
            {
                // An unconnected surface, outside 2D runoff mode, has its invalid result
                // downgraded to A_Invalid instead of counting as an error or warning.
                if (HaltungRef == null && RegenwasserbehandlungRef == null && EinzelflaecheRef == null &&
                    !IstInModusAbflussbildung2D)
                {
                    result.Typ = ValidationType.Fatal;
                }
            }
        }
        public override bool IgnoresValidationOfProperty(string property)
        {
            // A missing sewer section or treatment target is ignored in 2D runoff mode. Otherwise
            // it is ignored only when warnings for unconnected surfaces are switched off.
            if ((property == "Haltung" && HaltungRef == null) || (property == "RegenwasserbehandlungRef" && RegenwasserbehandlungRef == null))
            {
                if(IstInModusAbflussbildung2D)
                {
                    return true;
                }
                else
                {
                    return !((ExtranSystem)this.evdaniaSystem).Fehlerkriterien.WarnungenNichtAngeschlossenerFlaechen;
                }
            }

            return false;
        }

        private Double? CalcSchwerpunktXKoordinate()
        {
            // Centroid source order: live geometry, then the stored centroid, then the connected
            // treatment point, then the midpoint of the sewer section. Null only if none exists.
            if (Geometry?.Centroid != null)
            {
                return Geometry.Centroid.X;
            }
            else if (GeomSchwerpunktXKoordinate.HasValue && GeomSchwerpunktYKoordinate.HasValue && !double.IsNaN(GeomSchwerpunktXKoordinate.Value))
            {
                return GeomSchwerpunktXKoordinate.Value;
            }
            else if (m_RegenwasserbehandlungRef?.Geometry != null)
            {
                return m_RegenwasserbehandlungRef.Geometry.X;
            }
            else if (m_HaltungRef != null)
            {
                return m_HaltungRef.GetMittelpunktKoordinate().X;
            }
            else return null;
        }

        /// <summary>
        /// Anzahl der Polygonteilflächen.
        /// </summary>
        private int CalcAnzahlTeilflaechen()
        {
            if (Geometry == null)
            {
                return 0;
            }
            
            return Geometry.NumGeometries;
        }

        /// <summary>
        /// Y-Koordinate des Flächenschwerpunkts.
        /// </summary>
        private Double? CalcSchwerpunktYKoordinate()
        {
            if (Geometry?.Centroid != null)
            {
                return Geometry.Centroid.Y;
            }
            else if (GeomSchwerpunktXKoordinate.HasValue && GeomSchwerpunktYKoordinate.HasValue && !double.IsNaN(GeomSchwerpunktYKoordinate.Value))
            {
                return GeomSchwerpunktYKoordinate.Value;
            }
            else if(m_RegenwasserbehandlungRef?.Geometry != null)
            {
               return m_RegenwasserbehandlungRef.Geometry.Y;
            }
            else if(m_HaltungRef != null)
            {
               return m_HaltungRef.GetMittelpunktKoordinate().Y;
            }
            else return null;
        }
        #endregion

        private bool CalcIstTeilVonFlurstueck()
        {
            return !string.IsNullOrEmpty(m_Flurstueck);
        }
        #region virtuelle Methoden
        /// <summary>
        /// R.a. Prüfung auf die Zuordnung eines/mehrer Regenrasterelemente zu einer FlächenZSiM-Berechnungsfläche.
        /// </summary>
        /// <returns>True - wenn kein (Multi-)Referenzierung vorhanden.<br />
        /// False - wenn (Multi-)Referenzierung voarhanden.</returns>
        private bool CheckZuordnungRasterelement()
        {
            bool bOK = true;
            // With the criterion switched off the check always passes.
            if(!((ExtranSystem) evdaniaSystem).Fehlerkriterien.FlaechenOhneZuordnung)
                return bOK;
            
            // Centroid coordinates are required only when rain grid elements exist, since they are
            // assigned by position.
            if (base.EvdaniaSystem.GetCountFast<RegenrasterDO>() > 0)
            {
                if( !SchwerpunktXKoordinate.HasValue || !SchwerpunktYKoordinate.HasValue )
                    bOK = false;
            }

            return bOK;
        }

        /// <summary>
        /// Referenz, auf die gesetzt wird.<br/>
        /// Typ der Referenzvariablen.<br/>
        /// Name der Referenz (i.d.R. der Eigenschaftenname).
        /// </summary>
        /// <param name="refVariable"></param>
        /// <param name="name"></param>
        public override void SetReferenceName<T>(ref T refVariable, string name)
        {
            // Für FLIS-Import(E1. FIS-E1, FISE11): Das nachträgliches Sezten von Referenzen muss hier ausgelassen werden
            if(evdaniaSystem == null || !evdaniaSystem.SetReferences)
                return;

            // Keeps the old reference so a change can be detected by identity after the base call
            // has possibly replaced it.
            T _refVariable = refVariable;

            base.SetReferenceName<T>(ref refVariable, name);

            // Change notification fires only when the base call actually replaced the reference,
            // and is mapped by the reference type to the matching property name.
            if (!ReferenceEquals(_refVariable, refVariable))
            {
                if (typeof (T) == typeof (RegenschreiberDO))
                    InternalPropertyChanged("RegenschreiberRef");
                else if (typeof (T) == typeof (AbflussParameterDO))
                    InternalPropertyChanged("ParametersatzRef");
                else if (typeof (T) == typeof (RohrDO))
                    InternalPropertyChanged("HaltungRef");
                else if (typeof (T) == typeof (RegenwasserbehandlungDO))
                    InternalPropertyChanged("RegenwasserbehandlungRef");
                else if (typeof (T) == typeof (FlurstueckDO))
                    InternalPropertyChanged("FlurstueckRef");
                else if (typeof (T) == typeof (FlaecheDO))
                    InternalPropertyChanged("EinzelflaecheRef");
            }
        }

        public override void Delete()
        {
            base.Delete();
            // Beim Löschen der Fläche werden auch die Einstände gelöscht ...
            var einstaende = ListRefs.Where(x => x is PauschalSubFlaecheDO);
            if( einstaende.Any() )
            {
                var list = einstaende.ToList();
                foreach (PauschalSubFlaecheDO item in list)
                {
                    // Skips items already in deletion to avoid re-entering Delete.
                    if(!item.IsBeingDeleted)
                        item.Delete();
                }
            }
            
            // Haltungsgesamtfläche aktualisieren
            if (m_bBerechneHaltungGesamtflaeche)
            {
                m_HaltungRef?.BerechneGesamtflaeche();
            }

            // Notifies the parcel only when it is not itself being deleted.
            if (m_FlurstueckRef != null && !m_FlurstueckRef.IsBeingDeleted)
                m_FlurstueckRef.FlaecheDeleted(this);
        }

        /// <summary>
        /// R.a. Prüfung der Zuordnung des Abflussparametersatzes
        /// </summary>
        /// <returns>True - wenn (Multi-)Referenzierung vorhanden.<br />
        /// False - wenn (Multi-)Referenzierung nicht vorhanden.</returns>
        public Boolean CheckAbflussparameter()
        {
            if (ParametersatzRef == null && ((ExtranSystem) evdaniaSystem).Fehlerkriterien.FlaechenOhneAbflussParameter )
                return false;
            else
                return true;
        }

        private bool CheckEinZiel()
        {
            // Teilflächen haben genau ein Ziel und das ist das Flurstück.
            
            // Wir können nicht prüfen, ob das Flurstück existiert.
            if (this.FlurstueckRef != null)
            {
                return true;
            }
            
            // Runs only when no parcel is set, since a parcel counts as the single target of a
            // sub-surface. Two targets set fall through to the final else and fail.
            if (EinzelflaecheRef != null && HaltungRef != null && RegenwasserbehandlungRef != null)
            {
                return false;
            }
            else if ((EinzelflaecheRef != null) ^ (HaltungRef != null) ^ (RegenwasserbehandlungRef != null))
            {
                return true;
            }
            else if (EinzelflaecheRef == null && HaltungRef == null && RegenwasserbehandlungRef == null)
            {
                return true;
            } 
            else
            {
                return false;
            }
        }

        private bool CheckZielFlurstueck()
        {
            // Teilflächen haben genau ein Ziel und das ist das Flurstück.
            
            if (this.FlurstueckRef != null && EinzelflaecheRef != null)
            {
                return false;
            }
            return true;
        }

        private bool CheckEntwaesserungAufSichSelbst()
        {
            // Eine Fläche oder Teilfläche kann nicht auf sich selbst entwässern.
            
            if (this.FlurstueckRef == null && this.EinzelflaecheRef == this)
            {
                return false;
            }
            return true;
        }

        private bool CheckZielVorhanden()
        {
            if (EinzelflaecheRef == null && HaltungRef == null && RegenwasserbehandlungRef == null && ((ExtranSystem) evdaniaSystem).Fehlerkriterien.WarnungenNichtAngeschlossenerFlaechen)
            {
                return false;
            }

            return true;
        }

        public bool CheckHaltungDoesNotHaveTwoOutlets()
        {
            return HaltungRef == null || !HaltungRef.HasTwoOutlets;
        }

        /// <summary>
        /// R.a. Prüfung auf die Zuordnung des Regenschreibers.
        /// </summary>
        /// <returns>True - wenn (Multi-)Referenzierung vorhanden.<br />
        /// False - wenn (Multi-)Referenzierung nicht vorhanden.</returns>
        public Boolean CheckRegenschreiberPresent()
        {
            if(RegenschreiberRef == null && ((ExtranSystem) evdaniaSystem).Fehlerkriterien.FlaechenOhneRegenschreiber)
                return false;
            else
                return true;
        }

        /// <summary>
        /// R.a. Prüfung auf das Vorliegen der Zuordnung Fläche (Teilfläche) - Haltung vom Typ SW (?).
        /// </summary>
        /// <returns></returns>
        public Boolean CheckAnschlussAnSwHaltung()
        {
            if (!((ExtranSystem) evdaniaSystem).Fehlerkriterien.FlaechenAnSwHaltung)
                return true;

            if( HaltungRef == null )
                return true;

            // Fails only for a foul-water section when the surface has both a parameter set and a
            // rain gauge, meaning it would deliver rain runoff.
            if( HaltungRef.Kanalart == EKanalart.Schmutzwasser && ParametersatzRef != null && RegenschreiberRef != null )
                return false;
            else return true;
        }

        /// <summary>
        /// Prüfung der Neigungsklasse auf das Vorliegen eines aus PP gültigen Wertes.
        /// </summary>
        /// <returns></returns>
        public Boolean CheckNeigungsKlasse()
        {
            if (ParametersatzRef != null)
            {
                if (ParametersatzRef.Typ == ETypFlaechenArt.Gerinne)
                    return true;
                else if ((int) Neigungsklasse > 5 || (int) Neigungsklasse < 1)
                    return false;
            }
            
            return true;
        }

        /// <summary>
        /// Prüfung der Schwerpunktlaufzeit auf positiven Wert, falls diese Berechnungsmethode gewählt ist.
        /// </summary>
        /// <returns></returns>
        public bool CheckSchwerpunktLaufzeit()
        {
            // Values below 0.01 count as not positive, so 0.005 fails.
            if(BerechnungSpeicherkonstante == EBerechnungSpeicherkonstante.Schwerpunktlaufzeit && Schwerpunktlaufzeit < 0.01)
                return false;
            else return true;
        }

        /// <summary>
        /// Prüft, ob eine für die Abflussbildung notwendige Haltung angegeben ist bzw. keine Bemessungsregenspende nötig ist
        /// </summary>
        /// <returns>True, wenn einer der beiden Fälle zutrifft, False sonst.</returns>
        public bool Check2DAbflussbildungMitBemessungsregenspendeHaltungExistiert()
        {
            // With no parameter set the comparison is false, so no sewer section is required.
            if(IstInModusAbflussbildung2D && ParametersatzRef?.Bemessungsregenspende > 0)
                return HaltungRef != null;

            return true;
        }

        public void BerechneNeigungsklasse(double gefaelle)
        {
            //unter 1%
            if (gefaelle <= 1)
            {
                this.Neigungsklasse = ENeigungsklasse.eins;
            }
            //1% - 2,5%
            else if (gefaelle <= 2.5)
            {
                this.Neigungsklasse = ENeigungsklasse.zwei;
            }
            //2,6% - 7%
            else if (gefaelle <= 7)
            {
                this.Neigungsklasse = ENeigungsklasse.drei;
            }
            //7,1% - 10%
            else if (gefaelle <= 10)
            {
                this.Neigungsklasse = ENeigungsklasse.vier;
            }
            //> 10%
            else
            {
                this.Neigungsklasse = ENeigungsklasse.fuenf;
            }
        }


        public bool CheckNichtAngeschlOhneAbflussbildung()
        {
            // Passes outside that system type, when the criterion is off, or when the surface
            // takes part in 2D runoff, is 2D, or is connected.
            return !((ExtranSystem)base.EvdaniaSystem).IsFogPro || !((evdaniaSystem as ExtranSystem).Fehlerkriterien.NichtAngeschlOhneAbflussbildung) || (IstInModusAbflussbildung2D || (Flaeche2D || IstVerbunden));
        }

        /// <summary>
        /// Prüft die Differenz zwischen FlaechenGroesse und Geometriegröße.
        /// </summary>
        public bool CheckDifferenzGroesseGeomGroesse()
        {
            // Prüfung kann mitunter nicht durchgeführt werden
            if (GetGeometry() == null)
                return true;

            // Groesse is in hectares and geometry area in square metres. For example, 0.25 ha
            // gives 2500 m², and a polygon of 2500.6 m² passes because the difference is under 1
            // m².
            return !((evdaniaSystem as ExtranSystem).Fehlerkriterien.AbweichungFlaechengroesse) || Math.Abs(this.Groesse*10000 - this.Geometry.Area) < 1;
        }

        public bool CheckSpeicherkonstante()
        {
            // The minimum of 0.001 applies only to connected surfaces using that storage-constant
            // method.
            return !IstVerbunden || BerechnungSpeicherkonstante != EBerechnungSpeicherkonstante.KoenigAgBetrWi51 || Speicherkonstante >= .001;
        }

        #endregion
        public Geometry GetGeometry()
        {
            return GetValidGeometryOrNull(this.Geometry);
        }

        /// <summary>
        /// Liefert die Fläche des aktuellen ZSiM-Objekts und aller unter ihm (over FeatureRefTable 92) angeordneten Objekte.
        /// </summary>
        /// <param name="nurMitGeometrie">Berücksichtigt nur das aktuelle Objekt und darunter angeordnete Objekt mit Geometrie.</param>
        /// <param name="nurMitAbfluss">Berücksichtigt nur das aktuelle Objekt und darunter angeordnete Objekt, wenn Abfluss vorhanden.</param>
        /// <param name="typ">Wenn typ != undef, dann wird der Typ zusätzlich verglichen, Default ist undef </param>
        /// <returns></returns>
        public Double GetFlaeche(bool nurMitGeometrie, bool nurMitAbfluss, ETypFlaechenArt2 typ)
        {
            double flaeche = 0;
            bool bWithGeometry = (Geometry != null); // Geometry-Methode kann null liefern, wenn nicht gültiz, daher Geometry-Eigenschaft im Test verwenden!
            bool bWithAbfluss = ParametersatzRef != null && RegenschreiberRef != null;

            // An early return also skips all children, so a surface without geometry or runoff
            // removes its whole subtree from the sum.
            if (nurMitGeometrie && !bWithGeometry)
            {
                return 0;
            }
            if (nurMitAbfluss && !bWithAbfluss)
            {
                return 0;
            }
            
            // Only this surface's own size depends on the type match; children are still visited
            // and filtered by their own type.
            if (typ == this.Typ)
            {
                flaeche = Groesse;
            }
            
            var childrenList = ListRefs.OfType<FlaecheDO>();
            
            foreach (FlaecheDO fl in childrenList)
            {
                flaeche += fl.GetFlaeche(nurMitGeometrie, nurMitAbfluss, typ);
            }

            return flaeche;
        }

        /// <summary>
        /// Verkettet die verfügbaren Flächen zur Auswertung der Flächensummen und des FV-Blattes.
        /// <param name="onlyWithResult">Wenn TRUE, dann werden nur Flach mit Berechnungsergebniss angehängt </param>
        /// </summary>
        public void PrepareCollectionValues(bool onlyWithResult = false)
        {
            _listRelatedFlachen.Clear();
            AddRelatedFlaechen2List(ref _listRelatedFlachen, onlyWithResult);
        }

        protected void AddRelatedFlaechen2List(ref List<FlaecheDO> listRelatedFlachen, bool onlyWithResult)
        {
            // Adds this surface before its children, so the list is in depth-first pre-order with
            // the caller at index 0.
            listRelatedFlachen.Add(this);

            IEnumerable<FlaecheDO> childrenList;
            if (onlyWithResult)
            {
                // The filter is applied per level, so a child without results also drops its whole
                // subtree.
                childrenList = ListRefs.OfType<FlaecheDO>().Where(fl => fl.LFZFlaecheWerte != null);
            }
            else
            {
                childrenList = ListRefs.OfType<FlaecheDO>();
            }
            
            foreach (FlaecheDO fl in childrenList)
            {
                fl.AddRelatedFlaechen2List(ref listRelatedFlachen, onlyWithResult);
            }
        }

        /// <summary>
        /// Liefert die Fläche des aktuellen ZSiM-Objekts und aller unter ihm (over FeatureRefTable 92) angeordneten Objekte. Beachtet hierbei auch den Flächentyp (=STANDARD) und den Abflusstyp (bebaut, nicht bebaut, nur mit Regenwasserabfluss), wenn diese angegeben sind.
        /// </summary>
        /// <returns>Ergebnis;Fläche in Hektar</returns>
        public double GetRelatedFlaecheOhneAbflus()
        {
            return GetRelatedFlaeche(false, false, true);
        }

        /// <summary>
        /// Liefert die Fläche des aktuellen ZSiM-Objekts und aller unter ihm (over FeatureRefTable 92) angeordneten Objekte. Beachtet hierbei auch den Flächentyp (=STANDARD) und den Abflusstyp (bebaut, nicht bebaut, nur mit Regenwasserabfluss), wenn diese angegeben sind.
        /// </summary>
        /// <param name="bBef">Optionaler Parameter zur Begrenzung der Tiefensuche auf bebaute Flächen.</param>
        /// <param name="bUnbef">Optionaler Parameter zur Begrenzung der Tiefensuche auf unbebaute Flächen.</param>
        /// <returns>Ergebnis;Fläche in Hektar</returns>
        public double GetRelatedFlaeche(bool bBef, bool bUnbef)
        {
            return GetRelatedFlaeche(bBef, bUnbef, false);
        }


        /// <summary>
        /// Liefert die Fläche des aktuellen ZSiM-Objekts und aller unter ihm (over FeatureRefTable 92) angeordneten Objekte. Beachtet hierbei auch den Flächentyp (=STANDARD) und den Abflusstyp (bebaut, nicht bebaut, nur mit Regenwasserabfluss), wenn diese angegeben sind.
        /// </summary>
        /// <param name="bBef">Optionaler Parameter zur Begrenzung der Tiefensuche auf bebaute Flächen.</param>
        /// <param name="bUnbef">Optionaler Parameter zur Begrenzung der Tiefensuche auf unbebaute Flächen.</param>
        /// <param name="bOhneAbfluss">Parameter zur Begrenzung der Tiefensuche auf bebaute Flächen.</param>
        /// <returns>Ergebnis;Fläche in Hektar</returns>
        private double GetRelatedFlaeche(bool bBef, bool bUnbef, bool bOhneAbfluss)
        {
            // Surfaces without runoff and built/unbuilt filtering exclude each other. Any call
            // that combines bOhneAbfluss with bBef or bUnbef throws instead of returning a sum.
            if( ( bBef | bUnbef ) &bOhneAbfluss ) //Abfluss und Bef./Unbef. sind nicht kompatibel
                throw new Exception("Kombination nicht erlaubt");

            double flaeche = 0;

            // Iterates the list built by PrepareCollectionValues, not ListRefs. Without a prior
            // call the result is 0 or reflects an earlier preparation.
            foreach (FlaecheDO fl in _listRelatedFlachen)
            {
                bool bWithAbfluss = fl.ParametersatzRef != null && fl.RegenschreiberRef != null;
                
                // Branch order matters: the no-runoff test wins, and a surface adds its Groesse at
                // most once per pass.
                if (bOhneAbfluss && (fl.Typ == ETypFlaechenArt2.NichtGesetzt
                    || !bWithAbfluss 
                    ))
                {
                    flaeche += fl.Groesse;
                }
                else if (bUnbef && bBef) // Abfrage auf andere Parameterzuweisung
                {
                    flaeche += fl.Groesse;
                }
                else if (bBef && bWithAbfluss && fl.Typ == ETypFlaechenArt2.Befestigt)
                {
                    flaeche += fl.Groesse;
                }
                else if (bUnbef && bWithAbfluss && fl.Typ == ETypFlaechenArt2.Unbefestigt)
                {
                    flaeche += fl.Groesse;
                }
            }

            return flaeche;
        }

        public double GetRelatedBruttoRegen()
        {
            // Every entry in the prepared list must carry LFZFlaecheWerte. This surface itself is
            // always added, even when onlyWithResult filters its children.
            return _listRelatedFlachen.Sum(fl => fl.LFZFlaecheWerte.RegenBrutto);
        }

        public double GetRelatedVerdunstung()
        {
            return _listRelatedFlachen.Sum(fl => fl.LFZFlaecheWerte.Verdunstung);
        }

        public double GetRelatedVersickerung()
        {
            return _listRelatedFlachen.Sum(fl => fl.LFZFlaecheWerte.Versickerung);
        }

        public double GetRelatedSonstVerluste()
        {
            return _listRelatedFlachen.Sum(fl => fl.LFZFlaecheWerte.SonstigeVerluste);
        }

        public double GetRelatedNettoRegen()
        {
            return _listRelatedFlachen.Sum(fl => fl.LFZFlaecheWerte.RegenNetto);
        }

        public double GetRelatedRestVolumen()
        {
            return _listRelatedFlachen.Sum(fl => fl.LFZFlaecheWerte.Restvolumen);
        }

        public double GetRelatedStartVolumen()
        {
            return _listRelatedFlachen.Sum(fl => fl.LFZFlaecheWerte.Startvolumen);
        }

        /// <summary>
        /// Liefert die Fläche des aktuellen ZSiM-Objekts und aller unter ihm (over FeatureRefTable 92) angeordneten Objekte
        /// </summary>
        /// <param name="nurMitGeometrie">Berücksichtigt nur das aktuelle Objekt und darunter angeordnete Objekt mit Geometrie.</param>
        /// <param name="nurMitAbfluss">Berücksichtigt nur das aktuelle Objekt und darunter angeordnete Objekt, wenn Abfluss vorhanden.</param>
        /// <returns></returns>
        public Double GetFlaeche(bool nurMitGeometrie, bool nurMitAbfluss)
        {
            double flaeche = 0;
            bool bWithGeometry = (Geometry != null); // Geometry-Methode kann null liefern, wenn nicht gültiz, daher Geometry-Eigenschaft im Test verwenden!
            bool bWithAbfluss = ParametersatzRef != null && RegenschreiberRef != null;

            if (nurMitGeometrie && !bWithGeometry)
            {
                return 0;
            }
            if (nurMitAbfluss && !bWithAbfluss)
            {
                return 0;
            }

            flaeche = Groesse;

            var childrenList = ListRefs.OfType<FlaecheDO>();
            
            foreach (FlaecheDO fl in childrenList)
            {
                flaeche += fl.GetFlaeche(nurMitGeometrie, nurMitAbfluss);
            }

            return flaeche;
        }

        /// <summary>
        /// Für eine indirekte Fläche wird rekursiv die Haltung die die direkte Vor(gänger)fläche bereitstellt zurückgegeben. Für direkte Flächen wird null zurückgeliefert
        /// </summary>
        /// <returns></returns>
        public RohrDO GetFinalRohr()
        {
            if (EinzelflaecheRef == null)
                return null; //Diese Fläche ist eine direkte Fläche bzw. ist auf kein Ziel eingestellt.

            var currFlaeche = this;

            // Follows EinzelflaecheRef to the end of the chain. It ends only if the chain has no
            // cycle; CheckEntwaesserungAufSichSelbst rejects only a direct self-reference.
            while (currFlaeche.EinzelflaecheRef != null)
            {
                currFlaeche = currFlaeche.EinzelflaecheRef;
            }
            
            // May be null if the last surface in the chain drains to a stormwater treatment
            // instead of a sewer section.
            return currFlaeche.HaltungRef; //Fläche mit HaltungRef zurückgeben
        }

        public Action ReprojectGeometry(ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
        {
            // Nothing to transform when the surface is neither polygonal nor has a stored
            // centroid, so the caller gets a no-op action.
            if (!Polygonflaeche && (!GeomSchwerpunktXKoordinate.HasValue || !GeomSchwerpunktYKoordinate.HasValue))
                return () => { };

            // The work is deferred; nothing is reprojected until the caller invokes the returned
            // action.
            return () =>
            {
                if (GeomSchwerpunktXKoordinate.HasValue && GeomSchwerpunktYKoordinate.HasValue)
                {
                    var p = new[]
                    {
                        GeomSchwerpunktXKoordinate.Value,
                        GeomSchwerpunktYKoordinate.Value
                    };
                    // One point: the xy pair in p, a single z value, and a point count of 1. p is
                    // overwritten in place.
                    Reproject.ReprojectPoints(p, new double[1], pSource, 0, pTarget, 0, dt, 0, 1);
                    GeomSchwerpunktXKoordinate = p[0];
                    GeomSchwerpunktYKoordinate = p[1];
                }
                if (Geometry != null)
                {
                    var mp = ReprojectGeometryHelper.MultiPolygon(Geometry, pSource, pTarget, dt, ignore0Coords);
                    // If the helper yields no result, the old geometry stays and GeomChanged is
                    // not set.
                    if (mp != null)
                    {
                        Geometry = mp;
                        GeomChanged = true;
                    }
                }
            };
        }

        /// <summary>
        /// Flächentyp anhand der Eigenschaften festlegen
        /// </summary>
        public void SetStandardFlaechentyp()
        {
            // No parameter set maps to the watercourse type, which is also the field's initial
            // value.
            if (ParametersatzRef == null)
                Flaechentyp = EFlaechentyp.Gewaesserflaeche;
            else
                Flaechentyp = ParametersatzRef.Typ == ETypFlaechenArt.Gerinne ? EFlaechentyp.Gebaeudeflaeche : EFlaechentyp.Gruenflaeche;
        }

        private bool CalcPolygonflaeche()
        {
            // Null is treated as not polygonal.
            if (IstPolygonalflaeche == null)
            {
                return false;
            }

            return (bool)IstPolygonalflaeche;
        }

        /// <summary>
        /// Die Fläche ist ein hydraulisches Einzugsgebiet (FeatureRefTable = 92) und FlaecheDO.IstTeilVonFlurstueck =false.
        /// </summary>
        public bool StaticFilterInMehrfachzuweisung(EvdaniaObjektDO objekt)
        {
            var fl = objekt as FlaecheDO;

            // Only surfaces that are not part of a parcel may be assigned together.
            if (fl == null || fl.IstTeilVonFlurstueck != false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Erweiterung der Beschreibung für die Mehrfachzuweisung.
        /// </summary>
        public string Mehrfachzuweisung_MeldungElementeNichtOk => Properties.Resources.FlaecheNichtOkInMehrfachzuweisung;

        public void SetConstraintData(List<string> klassenliste)
        {
            // A null class list means no restriction, so the parcel counts as imported.
            if (klassenliste == null)
            {
                FlurstueckInImportListe = true;
                return;
            }

            FlurstueckInImportListe = klassenliste.Contains("FlurstueckDO");
        }
        /// <summary>
        /// Falls Flurstueck gesetzt aber Flurstueck nicht im klassenliste müssen die Flächen raus.
        /// </summary>
        public bool ImportAllowed
        {
            get
            {
                // Import is refused only when the surface names a parcel and parcels are not being
                // imported.
                return !(!string.IsNullOrEmpty(this.Flurstueck) && !FlurstueckInImportListe);
            }
        }

        /// <summary>
        /// Line breaks become spaces or vanish so the label stays on one line; null stays null.
        /// </summary>
        public string Zusatztext1forMap => Zusatztext1?.Trim().Replace("\n", " ").Replace("\r", "");

        public string Zusatztext2forMap => Zusatztext2?.Trim().Replace("\n", " ").Replace("\r", "");

        public override string GetGipsProperty(string content)
        {
            switch (content)
            {
                case "name":
                    return Name;
                case "kommentar":
                    return Kommentar;
                case "h":
                    return Haltung;
                case "rwb":
                    return Regenwasserbehandlung;
                case "Am2":
                    // Converts hectares to whole square metres. For example, 0.12345 ha gives 1235
                    // (rounded from 1234.5).
                    return (Groesse * 10000).ToString("0", nfiNetzplan);
                case "Aha":
                    // Hectares with four decimals.
                    return (Groesse).ToString("0.0000", nfiNetzplan);
                case "art":
                    return ParametersatzRef?.Typ.ToString();
                case "n":
                    return Neigungsklasse.ToString();
                case "r":
                    return Regenschreiber;
                case "ap":
                    return Parametersatz;
                case "zt1":
                    return Zusatztext1forMap;
                case "zt2":
                    return Zusatztext2forMap;
                // Unknown label keys yield an empty string, not null.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Einfügen neuer Polygon-Objekte
        /// </summary>
        /// <param name="geometryType">Einzufügender Geometryobjekttyp</param>
        /// <returns></returns>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            // Only single polygons can create a surface, not multi-polygons.
            if (geometryType == typeof (Polygon))
                return true;

            return false;
        }

        public override void OnShapeImportGeometrySet()
        {
            // An empty geometry is not counted as polygonal, but its size is still recomputed.
            IstPolygonalflaeche = Geometry != null && !Geometry.IsEmpty;
            if (Geometry != null)
            {
                // Geometry area scaled by FaktorGeometry gives the stored size.
                Groesse = Geometry.Area*FaktorGeometry;
            }
        }

        /// <summary>
        /// Gips Id.
        /// </summary>
        public override short GipsNo
        {
            get
            {
                return GIPSNO;
            }
        }
        
        /// <summary>
        /// Initial values for a new surface: three storage cascades, zero flow times, undefined
        /// type, not polygonal, watercourse type.
        /// </summary>
        protected int m_AnzahlSpeicher = 3;
        protected double? m_LaengsteFliesszeitKanal = 0.0;
        protected double? m_FliesszeitOberflaeche = 0.0;
        protected ETypFlaechenArt2 m_Typ = ETypFlaechenArt2.NichtGesetzt;
        protected bool? m_IstPolygonalflaeche = false;
        protected bool m_ZuordnUnabhEZG = true;
        protected bool m_GeomChanged = true;
        protected EFlaechentyp m_Flaechentyp = EFlaechentyp.Gewaesserflaeche;

        public override string GetNewNamePrefix()
        {
            switch (this.Flaechentyp)
            {
                case EFlaechentyp.Strassenflaeche:
                    return NewNamePrefix_Strasse;
                case EFlaechentyp.Gewaesserflaeche:
                    return NewNamePrefix_Gewaesser;
                case EFlaechentyp.Gebaeudeflaeche:
                    return NewNamePrefix_Gebaeude;
                case EFlaechentyp.Gruenflaeche:
                    return NewNamePrefix_Gruenflaeche;
                
                // Types without their own prefix fall back to "FL".
                default:
                    return "FL";
            }
        }
    }
}
