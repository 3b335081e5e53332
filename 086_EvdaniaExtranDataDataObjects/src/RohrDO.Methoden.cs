/*
 * Adds pipe-level operations to RohrDO. It accumulates groundwater inflow and outflow totals over
 * a given time span and sums or ranks areas linked through ListRefs. It converts the pipe to
 * another edge type and re-points linked areas to the result. It also derives heights such as
 * cover depth and crown heights from invert heights, profile height and wall thickness, dividing
 * profile height and wall thickness by 1000 before adding them to heights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    public partial class RohrDO : KanteProfilDO, IRohr, IHaltungVerlustExt, IExtendedObject, IHaltungLangzeitExt, IGetListRefsFlaechen
    {
        /// <summary>
        /// Default roughness coefficient, the same 1.5 that RauigkeitsbeiwertStandard sets for
        /// Prandtl-Colebrook.
        /// </summary>
        protected double m_Rauigkeitsbeiwert = 1.5;
        protected int? m_Anzahl = 1;
        protected bool m_Rauigkeitsansatz = true;
        protected double m_RauhigkeitAnzeige = 1.5;
        protected EMaterialart m_Materialart = EMaterialart.Unbekannt;
        protected double? m_WasserstandUntenTrocken = 0.0d;
        protected double? m_WasserstandObenTrocken = 0.0d;
        private bool OneInitSchachtRefs = true;
        private double faktor = 1.0;

        #region Methods
        /// <summary>
        /// Creates the GwHaltungMax record on first use, named after this edge. A negative
        /// Grundwasserzufluss counts as outflow, stored as a positive amount. Example: -0.002 over
        /// 60 seconds adds 0.12 to AbflussSumme and raises AbflussMax to 0.002 if it was lower.
        /// Zero falls into the inflow branch and adds nothing.
        /// </summary>
        public void SetGwZufluss(double seconds)
        {
            if (GwHaltungMax == null)
            {
                GwHaltungMax = new GwHaltungMax();
                GwHaltungMax.Kante = this.Name;
            }
            if (Grundwasserzufluss < 0)
            {
                double exfiltrat = -Grundwasserzufluss;
                GwHaltungMax.AbflussSumme += exfiltrat * seconds;
                GwHaltungMax.AbflussMax = Math.Max(GwHaltungMax.AbflussMax, exfiltrat);
            }
            else
            {
                double infiltrat = Grundwasserzufluss;
                GwHaltungMax.ZuflussSumme += infiltrat * seconds;
                GwHaltungMax.ZuflussMax = Math.Max(GwHaltungMax.ZuflussMax, infiltrat);
            }           
        }

        /// <summary>
        /// Adds up Groesse of only those linked GipsEinzugsflaecheDO entries flagged
        /// IsTwEinzugsflaeche, and returns 0 when there are none.
        /// </summary>
        public double EinzugsgebietAusTWEinzugsflaechen()
        {
            var einzugsgebietSumme = 0d;
            this.ListRefs.ForEach(ent =>
            {
                if (ent is GipsEinzugsflaecheDO gipsEinzugsflaecheDO && gipsEinzugsflaecheDO.IsTwEinzugsflaeche)
                {
                    einzugsgebietSumme += gipsEinzugsflaecheDO.Groesse;
                }
            });
            return einzugsgebietSumme;
        }

        /// <summary>
        /// Konvertiert das aktuelle Objekt in den Typ <typeparamref name="T"/>
        /// </summary>
        /// <returns>Kopie/aktualisieretes Objekt</returns>
        public override T Convert<T>()
        {
            // Captured before conversion so the linked areas can be pointed at the new object
            // afterwards. Outside Gips systems this is null, and the ?. calls below skip the
            // re-pointing.
            var refsFlaechen = this.EvdaniaSystem.IsGips ? this.ListRefs.ToList().FindAll(ent => ent is IFlaeche) : null;

            // Pipes without a bend, and any conversion to a Q or H regulator, go straight to the
            // base conversion; only in this branch is Laenge copied explicitly onto the new pipe.
            if (!IsHaltungMitKnick || (typeof(T) == typeof(QReglerDO) || typeof(T) == typeof(HReglerDO)))
            {
                var newEntity = base.Convert<T>();
                var newRohr = newEntity as RohrDO;
                if (newRohr != null)
                {
                    newRohr.Laenge = Laenge;
                    refsFlaechen?.ForEach(flaeche => (flaeche as IFlaeche).HaltungRef = newRohr);
                }
                return newEntity;

            }

            // For a bent pipe, this object's own geometry is replaced by a straight line between
            // the two shaft coordinates before converting. If either shaft or its geometry is
            // missing, the geometry is cleared instead.
            if (SchachtObenRef != null && SchachtObenRef.Geometry != null && SchachtUntenRef != null &&
                SchachtUntenRef.Geometry != null)
            {
                Geometry = GeometryUtils.CreateLineString(new[] { SchachtObenRef.Geometry.Coordinate, SchachtUntenRef.Geometry.Coordinate });
            }
            else
            {
                Geometry = null;
            }

            var newEntity2 = base.Convert<T>();
            var newRohr2 = newEntity2 as RohrDO;
            if (newRohr2 != null)
            {
                refsFlaechen?.ForEach(flaeche => (flaeche as IFlaeche).HaltungRef = newRohr2);
            }

            return newEntity2;
        }

        /// <summary>
        /// Restores the length the pipe had before the base swap, whatever the swap does to it,
        /// then validates.
        /// </summary>
        public override void SchaechteTauschen()
        {
            double laenge = Laenge;
            base.SchaechteTauschen();
            Laenge = laenge;
            Validate();
        }

        protected override double? HoeheUnten => SohlhoeheUntenOr0;

        protected override double? HoeheOben => SohlhoeheObenOr0;

        /// <summary>
        /// Counts the linked FlaecheDO entries per rain gauge name and returns the name used by the
        /// most areas. Areas without a gauge are ignored, and the result is an empty string if no
        /// area has a gauge. Example: gauges A, B, A give A with count 2.
        /// </summary>
        public string CalcRegenschreiberzuordnung()
        {
            Dictionary<string, int> TeilgebietsRegeneinzugsgebiete = new Dictionary<string, int>();
            List<FlaecheDO> Flaechen = new List<FlaecheDO>();
            List<RegenwasserbehandlungDO> Behandlungsanlagen = new List<RegenwasserbehandlungDO>();
            foreach (IBusinessEntity item in ListRefs)
            {
                switch (item)
                {
                    case FlaecheDO flaeche:
                        Flaechen.Add(flaeche);
                        break;
                    case RegenwasserbehandlungDO behandlung:
                        Behandlungsanlagen.Add(behandlung);
                        break;
                }
            }
            foreach (var item in Flaechen)
            {
                if (item.Regenschreiber != null)
                {
                    if (TeilgebietsRegeneinzugsgebiete.ContainsKey(item.Regenschreiber))
                        TeilgebietsRegeneinzugsgebiete[item.Regenschreiber]++;
                    else
                        TeilgebietsRegeneinzugsgebiete.Add(item.Regenschreiber, 1);
                }
            }
            string Regenschreiberzuordnung = String.Empty;
            if (TeilgebietsRegeneinzugsgebiete.Count > 0)
            {
                // On a tie the later entry wins, because the earlier one is kept only when its
                // count is strictly greater.
                Regenschreiberzuordnung = TeilgebietsRegeneinzugsgebiete.Aggregate((x, y) => x.Value > y.Value ? x : y).Key;
            }
            return Regenschreiberzuordnung;
        }

        public override bool CanBeCreatedFrom(Type geometryType)
        {
            // Only line geometries can create a pipe.
            if (geometryType == typeof(LineString)) return true;
            return false;
        }

        public override void OnShapeImportGeometrySet()
        {
            if (Geometry != null)
            {
                // Length follows the imported geometry; without a geometry it stays unchanged.
                Laenge = KanteDO.GetGeometryLength(Geometry);
            }
        }

        /// <summary>
        /// Cover depth at the chosen end: ground height of that shaft minus invert minus (profile
        /// height plus wall thickness) / 1000. Example: ground 100.0, invert 97.5, profile 800,
        /// wall 100 gives 100.0 − 97.5 − 0.9 = 1.6. Without a shaft the result is 0, and a missing
        /// wall thickness counts as none.
        /// </summary>
        public double GetUeberdeckungsHoehe(bool oben)
        {
            double UeberdeckungsHoehe = 0;
            KnotenDO knoten = oben ? SchachtObenRef : SchachtUntenRef;
            double hoeheSohleKante = oben ? SohlhoeheObenOr0 : SohlhoeheUntenOr0;
            if (knoten != null)
            {
                if (Wanddicke != null)
                {
                    UeberdeckungsHoehe = knoten.Gelaendehoehe - hoeheSohleKante- ((Profilhoehe + Wanddicke.Value) / 1000 );
                }
                else
                {
                    UeberdeckungsHoehe = knoten.Gelaendehoehe - hoeheSohleKante- (Profilhoehe / 1000 );
                }
            }
            return UeberdeckungsHoehe;
        }

        public double GetRohrscheitelInnen(bool oben)
        {
            double hoeheRohrscheitel = 0;
            // Inner crown height is the invert from GetRohrSohle plus profile height / 1000.
            hoeheRohrscheitel = GetRohrSohle(oben) + (Profilhoehe / 1000);

            return hoeheRohrscheitel;
        }

        /// <summary>
        /// Outer top edge: invert height at the chosen end plus (profile height plus wall
        /// thickness) / 1000, leaving the wall out when it is null.
        /// </summary>
        public double GetRohroberkanteAussen(bool oben)
        {
            double rohroberkante = 0;
            double hoeheSohleKante = oben ? SohlhoeheObenOr0 : SohlhoeheUntenOr0;
            if (Wanddicke != null)
            {
                rohroberkante = hoeheSohleKante + (Profilhoehe + Wanddicke.Value) / 1000;
            }
            else
            {
                rohroberkante = hoeheSohleKante + (Profilhoehe  / 1000);
            }

            return rohroberkante;
        }

        #endregion

        /// <summary>
        /// Die Hystem-Daten der Haltung (Objekt gleichen Namens); fehlen sie, werden sie angelegt.
        /// </summary>
        public HaltungHystemDO GetHaltungHystem()
        {
            HaltungHystemDO hystem = EvdaniaSystem.GetByName<HaltungHystemDO>(Name, true);
            // The back reference is set on every call, whether the object was found or just
            // created.
            hystem.RohrRef = this;
            return hystem;
        }

        /// <summary>
        /// Setzt den Rauheitsansatz der Haltung (Prandtl-Colebrook oder Manning-Strickler) mit dem Standardbeiwert
        /// 1,5 mm für Prandtl-Colebrook; mit vorh bleiben Ansatz und Beiwert, wie sie sind.
        /// </summary>
        public void RauigkeitsbeiwertStandard(EKBWert ansatz)
        {
            if (ansatz == EKBWert.vorh)
            {
                return;
            }
            // Any value other than Prandtl_Colebrook selects Manning-Strickler. In that case only
            // the flag changes and Rauigkeitsbeiwert keeps its current value.
            Rauigkeitsansatz = ansatz == EKBWert.Prandtl_Colebrook;
            if (Rauigkeitsansatz)
            {
                Rauigkeitsbeiwert = 1.5;
            }
        }
    }
}
