/*
 * Validation checks, display helpers, change handling, loss-coefficient calculations and HEC
 * conversion for a pipe (RohrDO) object. The private Check methods return true when the pipe
 * passes, and most apply their rule only when the matching switch in the ExtranSystem
 * Fehlerkriterien is on. ValidationFailed turns the raw messages of failed checks into localized
 * texts built from the current values. InternalPropertyChanged is the central reaction to edits:
 * it updates geometry, keeps the two roughness values in sync, recomputes lengths and loss data,
 * and raises change notifications for derived properties. The Calc methods fill the
 * HaltungVerlustExt counters and the junction loss coefficient from length, neighbouring pipes and
 * the matrixVbw table.
 */
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Evdania.Extran.Data.DataObjects
{
    public partial class RohrDO : KanteProfilDO, IRohr, IHaltungVerlustExt, IExtendedObject, IHaltungLangzeitExt, IGetListRefsFlaechen
    {
        /// <summary>
        /// Check ob bei Einzugsgebiet > 0 gleichzeitig auch Siedlungstyp gesetzt ist und somit
        /// Eigenschaft Einzugsgebiet in die Simulation reinlaeuft.
        /// </summary>
        /// <returns>
        /// True wenn in Ordnung
        /// </returns>
        private bool CheckEinzugsgebietSiedlungstyp()
        {
            // Fails only when a positive Einzugsgebiet has no TeileinzugsgebietRef; an
            // Einzugsgebiet of zero or less always passes.
            if ((Einzugsgebiet > 0 && TeileinzugsgebietRef == null))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Check ob die Anzahl der Einzeleinleiger im Vergleich zur Flaeche nicht zu viel ist
        /// </summary>
        /// <returns>
        /// True wenn in Ordnung
        /// </returns>
        private bool CheckZuvielEinzeleinleiterTezg()
        {
            return true;
        }

        /// <summary>
        /// Combines two slope rules, each applied only when its Fehlerkriterien switch is on: a
        /// magnitude limit and, for pipes starting at a start node, a ban on negative slope.
        /// </summary>
        private bool CheckGefaelle()
        {

            bool bGefaelle = true;
            if (((ExtranSystem)evdaniaSystem).Fehlerkriterien.GefaelleEnabled)
            {
                // The absolute value makes the limit apply in both directions, e.g. with
                // GefaelleWarnung 50 a Gefaelle of -60 fails and 40 passes.
                bGefaelle = Math.Abs(Gefaelle) <= ((ExtranSystem)evdaniaSystem).Fehlerkriterien.GefaelleWarnung;
            }

            bool bAnfangsgefaelle = true;
            // The upper node must be a StartKnoten, so only the first pipe of a branch is held to
            // the non-negative slope rule; a missing upper node skips it.
            if (((ExtranSystem)evdaniaSystem).Fehlerkriterien.AnfangsgefaelleWarnung &&
                SchachtObenRef != null &&
                SchachtObenRef.Art == EKnotenart.StartKnoten)
            {
                bAnfangsgefaelle = Gefaelle >= 0;
            }
            return bGefaelle && bAnfangsgefaelle;
        }

        /// <summary>
        /// Passes when the switch is off or no TeileinzugsgebietRef is set; otherwise Einzugsgebiet
        /// must be at least Gesamtflaeche.
        /// </summary>
        private bool CheckEinzugsgebietInfo()
        {
            if (!((ExtranSystem)evdaniaSystem).Fehlerkriterien.TWEinzugsgebietInfo)
                return true;
            if (TeileinzugsgebietRef == null)
                return true;
            // Rounding both to four decimals stops tiny floating-point differences from failing
            // the check, e.g. 1.23449 and 1.2345 both round to 1.2345 and pass.
            return Math.Round(Einzugsgebiet, 4) >= Math.Round(Gesamtflaeche, 4);
        }

        /// <summary>
        /// Only trapezoid profiles are checked; Geometrie3 and Geometrie4 must both be set and
        /// non-negative, and every other profile type passes.
        /// </summary>
        private bool CheckNeigungTrapez()
        {
            if (Profiltyp == EProfiltyp.Trapez)
            {
                if (!Geometrie3.HasValue || !Geometrie4.HasValue)
                {
                    return false;
                }

                if (Geometrie3.Value < 0
                    || Geometrie4.Value < 0)
                {
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Special profiles and pressure pipes skip the range check; for the rest the allowed range
        /// of RauhigkeitAnzeige depends on Rauigkeitsansatz.
        /// </summary>
        private bool CheckRauigkeit()
        {
            if ((Profiltyp != EProfiltyp.Sonderprofil) &&
                (Profiltyp != EProfiltyp.Sonderprofil_neu) &&
                (Profiltyp != EProfiltyp.Druckrohrleitung))
            {
                // With Rauigkeitsansatz true RauhigkeitAnzeige must lie in 0.01 to 1000; with
                // false it must lie in 5 to 120, matching the inverse value that SyncRauigkeiten
                // stores, e.g. Rauigkeitsbeiwert 0.0125 shows as 80.
                if (Rauigkeitsansatz)
                {
                    if (RauhigkeitAnzeige > 1000|| (RauhigkeitAnzeige < 0.01))
                        return false;
                }
                else
                {
                    if (RauhigkeitAnzeige < 5 || RauhigkeitAnzeige > 120)
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Applies only to transport pipes with the switch on; the pipe fails as soon as it
        /// references any area, parcel, Gips catchment area, single discharger or a
        /// Teileinzugsgebiet.
        /// </summary>
        private bool CheckTransportkanalFehlanschluss()
        {
            if (!Transporthaltung)
                return true;
            if (!((ExtranSystem)evdaniaSystem).Fehlerkriterien.FehlanschlussTransportkanal)
                return true;
            if (ListRefs.OfType<FlaecheDO>().Any() || ListRefs.OfType<FlurstueckDO>().Any()
              || ListRefs.OfType<GipsEinzugsflaecheDO>().Any() || ListRefs.OfType<EinzeleinleiterDO>().Any()
                    || TeileinzugsgebietRef != null)
                return false;
            return true;
        }

        /// <summary>
        /// NaN fails every comparison, so CheckRauigkeit would let it through; this separate check
        /// catches it.
        /// </summary>
        private bool CheckRauigkeitNaN()
        {
            if (double.IsNaN(RauhigkeitAnzeige))
                return false;
            return true;
        }

        /// <summary>
        /// With the switch on, a Schmutzwasser pipe fails when any referenced FlaecheDO has both a
        /// ParametersatzRef and a RegenschreiberRef; areas missing either are ignored.
        /// </summary>
        private bool CheckFlaecheWennSWKanal()
        {
            if (!((ExtranSystem)evdaniaSystem).Fehlerkriterien.FlaechenAnSwHaltung)
                return true;
            if (Kanalart == EKanalart.Schmutzwasser)
            {
                if (ListRefs.Where(m =>
                    (m is FlaecheDO && ((FlaecheDO)m).ParametersatzRef != null && ((FlaecheDO)m).RegenschreiberRef != null)).Any())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The Kanalart is compared with both end nodes only when both references are set; an end
        /// node that is not a SchachtDO is not compared.
        /// </summary>
        private bool CheckKanalartSchacht()
        {
            if (!((ExtranSystem)evdaniaSystem).Fehlerkriterien.KArtHaltungSchachtUngleich)
                return true;
            if (SchachtObenRef != null && SchachtUntenRef != null)
            {
                if (SchachtUntenRef is SchachtDO && Kanalart != ((SchachtDO)SchachtUntenRef).Kanalart)
                {
                    return false;
                }
                if (SchachtObenRef is SchachtDO &&  Kanalart != ((SchachtDO)SchachtObenRef).Kanalart)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Passes when there is no TeileinzugsgebietRef or the pipe does not run between two
        /// outlets.
        /// </summary>
        public bool CheckRohrMit2AuslaessenSollKeinenSiedlungstypHaben()
        {
            return TeileinzugsgebietRef == null || !HasTwoOutlets;
        }

        public bool HasTwoOutlets
        {
            // The null-conditional operators make a missing end node count as "not an outlet", so
            // the result is false instead of an exception.
            get { return SchachtObenRef?.ElementTyp == EElementtypKnoten.Auslass && SchachtUntenRef?.ElementTyp == EElementtypKnoten.Auslass; }
        }

        /// <summary>
        /// Prefix matching makes Geometrie1, Geometrie1MM, Geometrie2MM and similar names all
        /// report mm; the two roughness aliases get their own units and all other names fall back
        /// to the base class.
        /// </summary>
        public override string GetUnit(string property)
        {
            if (property.StartsWith("Geometrie1") || property.StartsWith("Geometrie2"))
            {
                return "mm";
            }

            if (property == nameof(RauhigkeitAnzeigeMM))
            {
                return "mm";
            }

            if (property == nameof(RauhigkeitAnzeigeM13S))
            {
                return "m^(1/3)/s";
            }
             
            return base.GetUnit(property);
        }

        public string Nennweite
        {
            get
            {
                // Only circular profiles get the "DN " prefix in front of the nominal width text.
                if (Profiltyp == EProfiltyp.Kreis)
                {
                    return "DN " + GetNennweite();
                }
                else
                {
                    return GetNennweite();
                }
            }
        }

        public string Profilgeometrie
        {
            get
            {
                return GetNennweite();
            }
        }

        public string Profil
        {
            get
            {
                // The special profile name is appended in parentheses only when the reference's
                // exact runtime type fits the profile type (SonderprofilDO for Sonderprofil,
                // OffenesSonderprofilDO for Sonderprofil_neu) and the name is not empty; otherwise
                // the plain abbreviation is returned.
                if (Profiltyp == EProfiltyp.Sonderprofil || Profiltyp == EProfiltyp.Sonderprofil_neu)
                {
                    if ((Profiltyp == EProfiltyp.Sonderprofil && SonderprofilbezeichnungRef?.GetType() == typeof(SonderprofilDO)) ||
                        (Profiltyp == EProfiltyp.Sonderprofil_neu && SonderprofilbezeichnungRef?.GetType() == typeof(OffenesSonderprofilDO)))
                    {
                        if (!string.IsNullOrEmpty(Sonderprofilbezeichnung))
                        {
                            return ProfilKuerzel(Profiltyp, (!EvdaniaSystem.IsGips)) + "(" + Sonderprofilbezeichnung + ")";
                        }
                    }
                }
                return ProfilKuerzel(Profiltyp, (!EvdaniaSystem.IsGips));
            }
        }

        /// <summary>
        /// Property für Gefaelle < 1 DN, es soll angezeigt werden, dass das Gefälle kleiner als 1 DN ist
        /// </summary>
        /// <remarks>
        /// Diese Property hängt nicht an der Datenbank und wird nur zur Anzeige benutzt
        /// </remarks>
        public bool GefaelleKleiner1DN
        {
            get 
            {
                // The zero check avoids dividing by a zero Profilhoehe; such profiles simply
                // report false.
                if (Profilhoehe == 0)
                {
                    return false;
                }
                else
                {
                    return (Gefaelle < (1/Profilhoehe)*100);
                }
            }
        }

        public override string this[string property]
        {
            get
            {
                // Any property name beginning with RauhigkeitAnzeige, such as the MM and M13S
                // aliases, is read through RauhigkeitAnzeige so all of them share its validation
                // text.
                if (property.StartsWith(nameof(RauhigkeitAnzeige)))
                {
                    property = nameof(RauhigkeitAnzeige);
                }
                return base[property];
            }
        }

        public override string GetColumnWarning(string property)
        {
            // Redirects the roughness aliases to RauhigkeitAnzeige in the same way as the indexer,
            // so column warnings match the base property.
            if (property.StartsWith(nameof(RauhigkeitAnzeige)))
            {
                property = nameof(RauhigkeitAnzeige);
            }
            return base.GetColumnWarning(property);
        }
        /// <summary>
        /// Replaces the raw message of a failed check with a localized text that contains the
        /// current values; the else-if chain picks the first matching case, and the final Kanalart
        /// check runs on its own.
        /// </summary>
        public override void ValidationFailed(ValidateResult result)
        {
            base.ValidationFailed(result);
            var check = result.Check as CheckCondition<RohrDO>;
            if (check != null)
            {
                // Slope failures are recognized by the raw expression or the resource text; the
                // magnitude message wins when the limit is exceeded, otherwise the start-slope
                // message is used when that rule is on.
                if (result.Message == "Me.CheckGefaelle()" || result.Message == ExtranDataModel_resx.ResourceManager.GetString("RohrDO_Gefaelle_ConditionValidator1"))
                {
                    var system = evdaniaSystem as ExtranSystem;
                    if (system != null && system.Fehlerkriterien.GefaelleEnabled && Math.Abs(Gefaelle) > system.Fehlerkriterien.GefaelleWarnung)
                    {
                        // Shows the rounded absolute slope next to the limit and appends the pipe
                        // length with its display name and unit, e.g. "(Laenge 42.50 m)".
                        result.Message = string.Format(Properties.Resources.ValidationGefaelle, Math.Round(Math.Abs(Gefaelle), 2), system.Fehlerkriterien.GefaelleWarnung);
                        result.Message += string.Format(" ({0} {1:0.00} {2})", GetDisplayName(nameof(Laenge)), Laenge, GetUnit(nameof(Laenge)));
                    }
                    else if (((ExtranSystem)evdaniaSystem).Fehlerkriterien.AnfangsgefaelleWarnung)
                    {
                        result.Message = Properties.Resources.ValidationAnfangsgefaelle;
                    }
                }
            }
            else if (result.Message == "Me.CheckGeometrie1Negativ()" || result.Message == "Me.CheckGeometrie1Range()")
            {
                if (result.Typ == ValidationType.Error)
                {
                    result.Message = string.Format(Properties.Resources.FehlerProfilhoeheNegativ,
                    Geometrie1MM);
                }
                else
                {
                    result.Message = string.Format(Properties.Resources.WarnungProfilhoeheBereich,
                    Geometrie1MM);
                }
            }
            else if (result.HashCodePart == "ruleKanteProfilGeometrie2".GetHashCode() && result.Check as CheckDouble != null)
            {
                if (result.Typ == ValidationType.Error)
                {
                    if (Profiltyp == EProfiltyp.Druckrohrleitung)
                    {
                        result.Message = string.Format(Properties.Resources.FehlerRauheitNegativ,
                    Geometrie2MM);
                    }
                    else 
                    {
                        result.Message = string.Format(Properties.Resources.FehlerProfilbreiteNegativ,
                                            Geometrie2MM);
                    }
                }
            }
            else if (result.HashCodePart == "ruleRohrAnzahl".GetHashCode() && result.Check as CheckInt != null && result.Typ == ValidationType.Warning)
            {
                result.Message = Properties.Resources.WarnungRohrAnzahl;
            }

            // Independent of the chain above, so it can overwrite a message already set there; the
            // text depends on whether the pipe is Schmutzwasser.
            if (result.Message == "Me.CheckKanalartEEL()" && result.Typ == ValidationType.Warning)
            {
                if (Kanalart == EKanalart.Schmutzwasser)
                {
                    result.Message = Properties.Resources.WarnungKanalartEelSW;
                }
                else
                {
                    result.Message = Properties.Resources.WarnungKanalartEelRW;
                }
            }
        }

        /// <summary>
        /// Hold the last seen end node references so InternalPropertyChanged calls UpdateGeometry
        /// only when a reference has really changed, not on every notification.
        /// </summary>
        private KnotenDO SchachtObenRef_alt { get; set; }
        private KnotenDO SchachtUntenRef_alt { get; set; }
        protected override void InternalPropertyChanged(String property)
        {
            // During a simulation run all change handling is skipped, including the base handling
            // and every derived notification.
            if (evdaniaSystem != null && evdaniaSystem.Simulation == true)
            {
                return;
            }

            base.InternalPropertyChanged(property);

            // Length and mean laying depth depend on the end nodes, so listeners are told to
            // reread them.
            if (property == nameof(RohrDO.SchachtOben) || property == nameof(RohrDO.SchachtUnten))
            {
                NotifyPropertyChanged(nameof(RohrDO.BerechneteLaenge));
                NotifyPropertyChanged(nameof(RohrDO.MittlereEinbautiefe));
            }

            if (property == nameof(RohrDO.SchachtUntenRef))
            {
                // Comparing with the stored reference avoids a geometry rebuild when the same node
                // is set again; the stored value is updated in both cases.
                if (SchachtUntenRef != SchachtUntenRef_alt)
                {
                    UpdateGeometry();
                }
                SchachtUntenRef_alt = SchachtUntenRef;
            }

            if (property == nameof(RohrDO.SchachtObenRef))
            {
                if (SchachtObenRef != SchachtObenRef_alt)
                {
                    UpdateGeometry();
                }
                SchachtObenRef_alt = SchachtObenRef;
            }

            // Gefaelle is derived from both invert levels and the length, so a change to any of
            // them refreshes it.
            if (property == nameof(RohrDO.SohlhoeheOben) || property == nameof(RohrDO.SohlhoeheUnten)
                || property == nameof(RohrDO.Laenge))
            {
                NotifyPropertyChanged(nameof(RohrDO.Gefaelle));
            }

            // Individualkonzept auf "ja" gesetzt => Rauheit MUSS im Verlustmodul liegen, bzw m/m ermöglichen
            if (property == nameof(RohrDO.Individualkonzept))
            {
                SwitchRauhigkeitsNutzung();
            }
            // Keeps RauhigkeitAnzeige and Rauigkeitsbeiwert consistent whichever one the user
            // edited or when the approach flag changes.
            if (property == nameof(RohrDO.RauhigkeitAnzeige) || property == nameof(RohrDO.Rauigkeitsansatz) || property == nameof(RohrDO.Rauigkeitsbeiwert))
            {
                SyncRauigkeiten(property);
            }
            if (property == nameof(RohrDO.BefestigteFlaeche))
            {
                // Each Gips catchment area attached to this pipe is marked modified; ToList takes
                // a snapshot before the loop.
                this.ListRefs.OfType<GipsEinzugsflaecheDO>().ToList().ForEach(gef => gef.SetModified());
            }
            if (property == nameof(RohrDO.Rauigkeitsbeiwert))
            {
                // Both unit aliases read RauhigkeitAnzeige, which SyncRauigkeiten derives from
                // Rauigkeitsbeiwert, so their displays must refresh too.
                NotifyPropertyChanged(nameof(RohrDO.RauhigkeitAnzeigeMM));
                NotifyPropertyChanged(nameof(RohrDO.RauhigkeitAnzeigeM13S));
            }
            if (property == nameof(RohrDO.HaltungLangzeitExt_Bebauungsklasse))
            {
                // Recomputes the rain frequency from the building class, passing the current
                // frequency to GetAHA_RegenspendeHaeufigkeit.
                this.HaltungLangzeitExt_RegenspendeHaeufigkeit = HaltungLangzeitExt.GetAHA_RegenspendeHaeufigkeit(this.HaltungLangzeitExt_Bebauungsklasse, this.HaltungLangzeitExt_RegenspendeHaeufigkeit);
            }

            // A new geometry may change Laenge: with the Grobnetztool active only SetGeometryAlt
            // runs; without a stored old geometry the length follows the line (or becomes 0 when
            // it is null); otherwise a custom length is kept unless the user agreed to update it.
            if (property == nameof(RohrDO.Geometry))
            {
                NotifyPropertyChanged(nameof(RohrDO.BerechneteLaenge));
                if (evdaniaSystem != null && evdaniaSystem.ActiveGrobnetztool)
                {
                    SetGeometryAlt();
                }
                else if (m_GeometryOld == null)
                {
                    // A null geometry resets Laenge to 0 only when there is no system or
                    // validation is on; with validation off and no geometry the length is left
                    // unchanged.
                    if (this.Geometry == null && (evdaniaSystem == null || evdaniaSystem.DoValidation))
                    {
                        this.Laenge = 0;
                    }
                    else if (evdaniaSystem != null && evdaniaSystem.DoValidation)
                    {
                        this.Laenge = GetGeometryLength(Geometry);
                    }

                }
                else
                {
                    // true, wenn geaenderte Streife mind 1 Prozent der eigenen Streife betraegt.
                    if (!CheckHatCustomLaenge(m_GeometryOld) || UserAnswer_DoAktualisiereLaenge)
                    if (this.Geometry != null)
                    {
                        this.Laenge = GetGeometryLength(Geometry);
                    }
                }

            }

            if (evdaniaSystem != null && evdaniaSystem.DoValidation)
            {
                
                // Wichtig: Wenn neue Eigenschaft hinzugefuegt wird, muss Real Validation manuell angestoßen werden!
                if(property == nameof(RauhigkeitAnzeige) || property == nameof(Rauigkeitsansatz) || property == nameof(Rauigkeitsbeiwert) ||
                    property == nameof(SohlhoeheOben) || property == nameof(SohlhoeheUnten) || property == nameof(Laenge) || property == nameof(Anzahl))
                {
                    // Hands the pipe to the system's RohrFullCalculator, if one exists, to
                    // recompute the full-flow values after hydraulic inputs change.
                    if (evdaniaSystem is ExtranSystem system)
                    {
                        system.RohrFullCalculator?.CalcFull(this);
                    }
                }

                // A new Teileinzugsgebiet changes the constant inflow, which is recomputed before
                // the three litre values are refreshed.
                if (property == nameof(Teileinzugsgebiet))
                {
                    BerechneKonstantenZuflussTezg();
                    NotifyPropertyChanged(nameof(KonstanterZuflussLiter));
                    NotifyPropertyChanged(nameof(KonstanterZuflussTezgLiter));
                    NotifyPropertyChanged(nameof(KonstanterZuflussGesamtLiter));
                }
                if (property == nameof(Einzugsgebiet))
                {
                    NotifyPropertyChanged(nameof(KonstanterZuflussLiter));
                    NotifyPropertyChanged(nameof(KonstanterZuflussTezgLiter));
                    NotifyPropertyChanged(nameof(KonstanterZuflussGesamtLiter));
                }
                if (property == nameof(KonstanterZufluss))
                {
                    NotifyPropertyChanged(nameof(KonstanterZuflussLiter));
                    NotifyPropertyChanged(nameof(KonstanterZuflussGesamtLiter));
                }
                if (property == nameof(KonstanterZuflussTezg))
                {
                    NotifyPropertyChanged(nameof(KonstanterZuflussTezgLiter));
                    NotifyPropertyChanged(nameof(KonstanterZuflussGesamtLiter));
                }

                // A changed special profile name makes the referenced profile recompute its
                // normalized height and width, if a reference is set.
                if(property == nameof(Sonderprofilbezeichnung))
                {
                    (SonderprofilbezeichnungRef)?.SetProfilhoeheBreiteNormiert();
                }
                // Wall thickness, height and width all feed the outer dimensions.
                if(property == nameof(Wanddicke) || property == nameof(Geometrie1) || property == nameof(Geometrie2))
                {
                    NotifyPropertyChanged(nameof(AussenmassBreite));
                    NotifyPropertyChanged(nameof(AussenmassHoehe));
                }
            }
            // A changed Kanalart resets the Gips configuration, but only outside Gips systems,
            // with validation on and not while loading from the database.
            if(property == nameof(Kanalart) && 
                evdaniaSystem != null &&
                !evdaniaSystem.IsGips&&
                evdaniaSystem.DoValidation && !evdaniaSystem.FillingFromDatabase)
            {
                SetGipsConfiguration(null);
            }
        }

        internal bool CheckHatCustomLaenge(LineString lineStringGeometry)
        {
            double dGeometrieLaenge = GetGeometryLength(lineStringGeometry);
            double dHaltungLaenge = Laenge;
            double difPercentageOfHaltung = Math.Abs(dGeometrieLaenge - dHaltungLaenge) * 100 / dHaltungLaenge;
            var bResult = difPercentageOfHaltung >= 1;
            return bResult;
        }

        /// <summary>
        /// bOnSyncingRauheit stops a nested call from syncing back while a sync runs, which matters
        /// if the assignments below raise change notifications for the other property; the finally
        /// block clears the flag even when a setter throws.
        /// </summary>
        private void SyncRauigkeiten(string property)
        {
            if (!bOnSyncingRauheit)
            {
                bOnSyncingRauheit = true;
                try
                {
                    // When Rauigkeitsbeiwert was edited it sets the display value: copied as is
                    // when Rauigkeitsansatz is true, otherwise inverted, e.g. 0.0125 becomes 80,
                    // with 0 kept as 0 to avoid division by zero.
                    if (property == nameof(Rauigkeitsbeiwert))
                    {
                        // Rauigkeitsbeiwert ist bestimmend für Rauigkeit Anzeige
                        if (Rauigkeitsansatz)
                        {
                            RauhigkeitAnzeige = Rauigkeitsbeiwert;
                        }
                        else if (Rauigkeitsbeiwert != 0)
                        {
                            RauhigkeitAnzeige = 1d / Rauigkeitsbeiwert;
                        }
                        else
                        {
                            RauhigkeitAnzeige = 0;
                        }
                    }
                    else
                    {
                        // Any other trigger takes the display value as the source and sets
                        // Rauigkeitsbeiwert by the same rule, e.g. 80 becomes 0.0125 without
                        // Rauigkeitsansatz.
                        if (Rauigkeitsansatz)
                        {
                            Rauigkeitsbeiwert = RauhigkeitAnzeige;
                        }
                        else if (RauhigkeitAnzeige != 0)
                        {
                            Rauigkeitsbeiwert = 1d / RauhigkeitAnzeige;
                        }
                        else
                        {
                            Rauigkeitsbeiwert = 0;
                        }
                    }
                }
                finally
                {
                    bOnSyncingRauheit = false;
                }
            }
        }

        /// <summary>
        /// Both position helpers use the point on a perpendicular through the pipe's midpoint; a
        /// distance of 0 gives the midpoint itself.
        /// </summary>
        public PointF GetEinleiterKoordinaten(double dDistanz, bool bRight)
        {
            return GetKoordinateSenkrechtAufMittelpunkt(dDistanz, bRight);
        }

        public PointF GetMittelpunktKoordinate()
        {
            return GetKoordinateSenkrechtAufMittelpunkt(0.0, true);
        }

        /// <summary>
        /// Rauigkeitsbeiwert in dem Rauigkeitsansatz gemäß UI
        /// </summary>
        [Unit("mm", "mm", "Millimeter")]
        [System.ComponentModel.Description("Rauheitsbeiwert des Hauptgerinnes")]
        [EvdaniaMetaData("RohrDO_RauhigkeitAnzeige", 2, false, false, false, false, false, -1, true)]
        public double RauhigkeitAnzeigeMM
        {
            // Alias of RauhigkeitAnzeige; it differs from RauhigkeitAnzeigeM13S only by the unit
            // attribute, so both always show and store the same number.
            get { return RauhigkeitAnzeige; }
            set { RauhigkeitAnzeige = value; }
        }

        /// <summary>
        /// Rauigkeitsbeiwert in dem Rauigkeitsansatz gemäß UI
        /// </summary>
        [Unit("m^(1/3)/s", "m^(1/3)/s", "m^(1/3)/s")]
        [System.ComponentModel.Description("Rauheitsbeiwert des Hauptgerinnes")]
        [EvdaniaMetaData("RohrDO_RauhigkeitAnzeige", 2, false, false, false, false, false, -1, true)]
        public double RauhigkeitAnzeigeM13S
        {
            get { return RauhigkeitAnzeige; }
            set { RauhigkeitAnzeige = value; }
        }


        /// <summary>
        /// Geometrie1 is kept at one thousandth of the mm value, e.g. a stored 0.3 shows as 300 mm
        /// and entering 300 stores 0.3.
        /// </summary>
        [Unit("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("KanteProfilDO_Geometrie1", 0, false, true, false, false, false, -1, true)]
        public override double Geometrie1MM
        {
            get
            {
                return (Geometrie1 * 1000);
            }
            set
            {
                Geometrie1 = ((double)value) / 1000;
            }
        }


        /// <summary>
        /// With Individualkonzept on, the loss terms in this object are reported as 0; otherwise
        /// the stored value, possibly null, is returned. The two following properties follow the
        /// same rule.
        /// </summary>
        public double? WandreibungsverlustBer
        {
            get
            {
                if (Individualkonzept)
                {
                    return 0;
                }
                else
                {
                    return Wandreibungsverlust;

                }
            }
        }

        public double? EintrittsverlustBer
        {
            get
            {
                if (Individualkonzept)
                {
                    return 0;
                }
                else
                {
                    return Eintrittsverlust;

                }
            }
        }

        public double? AustrittsverlustBer
        {
            get
            {
                if (Individualkonzept)
                {
                    return 0;
                }
                else
                {
                    return Austrittsverlust;

                }
            }
        }

        /// <summary>
        /// Nullable variant of the mm conversion; a null Geometrie2 gives null and setting null
        /// stores null.
        /// </summary>
        [Unit("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("KanteProfilDO_Geometrie2", 0, true, true, false, false, false, -1, true)]
        public override double? Geometrie2MM
        {
            get
            {
                return Geometrie2 * 1000;
            }
            set
            {
                Geometrie2 = (value / 1000);
            }
        }

        /// <summary>
        /// Both branches exchange Rauigkeitsbeiwert with HaltungVerlustExt_Rauheit_Alt, so
        /// switching Individualkonzept makes the value kept aside active and stores the current
        /// one; switching back restores it. Nothing happens without a loss extension object.
        /// </summary>
        public void SwitchRauhigkeitsNutzung()
        {
            if (Individualkonzept)
            {
                // Wert im Verlustmodul ist aktiv => der Wert muss ins verlustmodul 
                // Der Wert von "frueher" im Rohrobjekt wird wieder aktiv
                if (m_HaltungVerlustExt != null)
                {
                    double rauheit = HaltungVerlustExt_Rauheit_Alt;
                    HaltungVerlustExt_Rauheit_Alt = Rauigkeitsbeiwert;
                    Rauigkeitsbeiwert = rauheit;
                }
            }
            else
            {
                // Wert im Rohrobjekt ist aktiv => dieser muss ins Verlustmodul verlegt werden, bzw. so behandelt werden, als weren die namen vertauscht
                // Der altnen Wert im Rohrobjekt wird wieder aktiv
                if (m_HaltungVerlustExt != null)
                {
                    double rauheit = Rauigkeitsbeiwert;
                    Rauigkeitsbeiwert = HaltungVerlustExt_Rauheit_Alt;
                    HaltungVerlustExt_Rauheit_Alt = rauheit;
                }
            }

        }

        /// <summary>
        /// Counts single pipes as length minus GetHalbenSchachtDM divided by the single pipe
        /// length, rounded; e.g. Laenge 51 and pipe length 5 give 50 / 5 = 10. A remaining length
        /// not longer than one pipe gives 0.
        /// </summary>
        public void CalcAnzEinzelrohre()
        {
            int anzahl = 0;
            // GetHalbenSchachtDM always returns 1, so 1 is subtracted from Laenge.
            double laenge = (Laenge - GetHalbenSchachtDM());
            if (laenge > 0 && HaltungVerlustExt_EinzelrohrLaenge > 0)
            {
                if (laenge > HaltungVerlustExt_EinzelrohrLaenge)
                    anzahl = (int)Math.Round(laenge / HaltungVerlustExt_EinzelrohrLaenge, 0);
            }
            // Assigning only on a real change avoids needless change notifications.
            if (HaltungVerlustExt_EinzelrohrAnzahl != anzahl)
            {
                HaltungVerlustExt_EinzelrohrAnzahl = anzahl;
            }


        }

        /// <summary>
        /// Same count as CalcAnzEinzelrohre, reduced by one, since n pipes in a row have n - 1
        /// joints; e.g. 10 pipes give 9 connections and 0 stays 0.
        /// </summary>
        public void CalcAnzRohrVerbindungen()
        {
            int anzahl = 0;
            double laenge = (Laenge - GetHalbenSchachtDM());
            if (Laenge > 0 && HaltungVerlustExt_EinzelrohrLaenge > 0)
            {
                if (laenge > 0 && HaltungVerlustExt_EinzelrohrLaenge > 0)
                    if (laenge > HaltungVerlustExt_EinzelrohrLaenge)
                        anzahl = (int)Math.Round(laenge / HaltungVerlustExt_EinzelrohrLaenge, 0);
            }

            if (anzahl >= 1)
                anzahl--;

            if (HaltungVerlustExt_RohrverbAnzahl != anzahl)
            {
                HaltungVerlustExt_RohrverbAnzahl = anzahl;
            }


        }

        public double GetHalbenSchachtDM()
        {
            return 1;
        }

        /// <summary>
        /// Scales the count per 100 m by the length: (Laenge / 1000) * (n * 10) equals Laenge * n /
        /// 100, e.g. 250 m and 3 per 100 m give 7.5, which Math.Round's round-half-to-even turns
        /// into 8. CalcAnzStrassenAnschl uses the same formula.
        /// </summary>
        public void CalcAnzHausAnschl(int iAnzHApro100m)
        {
            int _anzahl = (int)Math.Round((Laenge / 1000) * (iAnzHApro100m * 10), 0);
            if (HaltungVerlustExt_HausAnschlAnzahl != _anzahl)
            {
                HaltungVerlustExt_HausAnschlAnzahl = _anzahl;
            }
        }

        public void CalcAnzStrassenAnschl(int iAnzSApro100m)
        {
            int _anzahl = (int)Math.Round((Laenge / 1000) * (iAnzSApro100m * 10), 0);
            if (HaltungVerlustExt_StrassenEinlAnzahl != _anzahl)
            {
                HaltungVerlustExt_StrassenEinlAnzahl = _anzahl;
            }
        }

        /// <summary>
        /// Berechnet Verlustbeiwert für Ströumungszusammenführung bei
        /// Mehrfacheinleitung an Prüfschacht bei Zusammenführung zweier Haltungen in eine dritte; 
        /// </summary>
        public void CalcVerlBeiwStroemungszusamenfuehrung()
        {
            // Works on the pipes attached to the upper node; with two or fewer RohrDO references
            // there is no merge of two inflows, and the coefficient is 0.
            if (SchachtObenRef != null)
            {
                List<IBusinessEntity> lRohre = SchachtObenRef.ListRefs.Where(n => n is RohrDO).ToList();
                if (lRohre.Count <= 2)
                {
                    HaltungVerlustExt_VerlBeiwStroemZusammenfrng = 0;
                }
                else
                {
                    List<KeyValuePair<double, RohrDO>> lWinkel = new List<KeyValuePair<double, RohrDO>>();
                    foreach (RohrDO rohr in lRohre)
                    {
                        // The angle is measured for every other pipe at the node; a pipe with
                        // exactly the same upper and lower node as this one is left out.
                        if (rohr != this)
                        {
                            try
                            {
                                if (rohr.SchachtObenRef != SchachtObenRef || rohr.SchachtUntenRef != SchachtUntenRef)
                                {
                                    // Stores the deviation from a straight line, e.g. an angle of
                                    // 150 degrees becomes 30; a failed angle calculation only adds
                                    // a warning, and that pipe is skipped.
                                    double dWinkel = Math.Abs(GetWinkel(rohr) - 180);
                                    KeyValuePair<double, RohrDO> pair = new KeyValuePair<double, RohrDO>(dWinkel, rohr);
                                    lWinkel.Add(pair);
                                }
                            }
                            catch
                            {
                                evdaniaSystem.Validator.AddErrorMessage(ValidationType.Warning,
                                   rohr, "", string.Format(Properties.Resources.WinkelZuHaltungXnichtErmittelt, Name));
                            }
                        }
                    }
                    // More than two candidates trigger a warning, and ReduceList shortens the list
                    // before the first two entries are used.
                    if (lWinkel.Count > 2)
                    {
                        evdaniaSystem.Validator.AddErrorMessage(ValidationType.Warning, this, "", Properties.Resources.VerlBeiwStroemungZusammenUeber2H);
                        ReduceList(lWinkel);
                    }
                    if (lWinkel.Count > 1)
                    {
                        // The first two entries are the two inflows, and this pipe is the outflow;
                        // with fewer than two the coefficient is 0.
                        BerechneVerBeiwStroemZusammen(lWinkel[0].Value, Math.Abs(lWinkel[0].Key), lWinkel[1].Value, Math.Abs(lWinkel[1].Key), this);
                    }
                    else
                    {
                        HaltungVerlustExt_VerlBeiwStroemZusammenfrng = 0;
                    }
                }

            }
        }

        /// <summary>
        /// Berechnet den Wert des Verlustbeiwertes für die Ströumungszusammenführung
        /// </summary>
        /// <param name="rohr1">Rohr mit kleinerem Winkel</param>
        /// <param name="dWinkel1">gemeinsamer Winkel zwischen rohr1 und rohr3 (Rohr, was gewählt wurde)</param>
        /// <param name="rohr2">Rohr mit größerem Winkel</param>
        /// <param name="dWinkel2">gemeinsamer Winkel zwischen rohr2 und rohr3 (Rohr, was gewählt wurde)</param>
        /// <param name="rohr3">Rohr, wo der kleinere Winkel zu (rohr mit kleinerem Winkel (rohr1)) und der größere Winkel zu (Rohr mit größerem Winkel(rohr2)) gehört)</param>
        private void BerechneVerBeiwStroemZusammen(RohrDO rohr1, double dWinkel1, RohrDO rohr2, double dWinkel2, RohrDO rohr3)
        {
            //Werte aus Tabelle holen
            double dAlpha1 = 0;
            double dAlpha2 = 0;
            double dxy1 = 0;
            double dxy2 = 0;

            // Finds the 10-degree band of each angle and interpolates linearly between rows i and
            // i+1 of matrixVbw; the formula works out to row i plus (row i+1 minus row i) times
            // (angle - 10i) / 10. E.g. 25 degrees gives row 2 plus half the step to row 3. Band 18
            // uses row 18 as is, and an angle outside 0 to under 190 leaves the values at 0.
            for (int i = 0; i <= 18; i++)
            {
                if (dWinkel1 >= i * 10 && dWinkel1 < ((i + 1) * 10))
                {
                    if (i < 18)
                    {
                        dxy1 = matrixVbw[i, 0] + ((matrixVbw[i, 0] - matrixVbw[i + 1, 0]) / ((i * 10) - ((i + 1) * 10)) * (dWinkel1 - (i * 10)));
                        dAlpha1 = matrixVbw[i, 1] + ((matrixVbw[i, 1] - matrixVbw[i + 1, 1]) / ((i * 10) - ((i + 1) * 10)) * (dWinkel1 - (i * 10)));

                    }
                    else
                    {
                        dxy1 = matrixVbw[i, 0];
                        dAlpha1 = matrixVbw[i, 1];
                    }
                }
                if (dWinkel2 >= i * 10 && dWinkel2 < ((i + 1) * 10))
                {
                    if (i < 18)
                    {
                        dxy2 = matrixVbw[i, 0] + ((matrixVbw[i, 0] - matrixVbw[i + 1, 0]) / ((i * 10) - ((i + 1) * 10)) * (dWinkel2 - (i * 10)));
                        dAlpha2 = matrixVbw[i, 1] + ((matrixVbw[i, 1] - matrixVbw[i + 1, 1]) / ((i * 10) - ((i + 1) * 10)) * (dWinkel2 - (i * 10)));

                    }
                    else
                    {
                        dxy2 = matrixVbw[i, 0];
                        dAlpha2 = matrixVbw[i, 1];

                    }
                }
            }

            // Z is shared by both inflows; the second call swaps rohr1 and rohr2 so each inflow
            // uses its own flow share and table value.
            double z = GetHilfsbeziehungZ(dAlpha1, dAlpha2, rohr1, rohr2, rohr3);
            double z1 = GetVerlBeiwert(dxy1, z, rohr1, rohr2, rohr3);
            double z2 = GetVerlBeiwert(dxy2, z, rohr2, rohr1, rohr3);

            // The total of both partial coefficients is clamped at zero, so the stored value is
            // never negative.
            HaltungVerlustExt_VerlBeiwStroemZusammenfrng = ((z1 + z2) < 0) ? 0 : (z1 + z2);
        }

        /// <summary>
        /// Berechnung Verlustbeiwert
        /// XY+Alpha/2
        /// </summary>
        /// <param name="XY"></param>
        /// <param name="Z"></param>
        /// <param name="rohr1"></param>
        /// <param name="rohr2"></param>
        /// <param name="rohr3"></param>
        /// <returns></returns>
        private double GetVerlBeiwert(double XY, double Z, RohrDO rohr1, RohrDO rohr2, RohrDO rohr3)
        {
            // Flows are the full-flow discharge of each inflow pipe times this pipe's
            // HaltungVerlustExt_FaktorVoll, with a missing discharge counted as 0.
            double Q11 = rohr1.DurchflussVollfuellung == null ? 0 : rohr1.DurchflussVollfuellung.Value * HaltungVerlustExt_FaktorVoll;
            double Q13 = rohr2.DurchflussVollfuellung == null ? 0 : rohr2.DurchflussVollfuellung.Value * HaltungVerlustExt_FaktorVoll;
            double Q1 = Q11 + Q13;

            double A1 = rohr1.Querschnitt == null ? 0 : rohr1.Querschnitt.Value;
            double A3 = rohr3.Querschnitt == null ? 0 : rohr3.Querschnitt.Value;


            // A zero total flow or a zero cross-section of the inflow would divide by zero, so 0
            // is returned instead.
            if (Q1 == 0 || A1 == 0)
            {
                return 0;
            }
            // 1 + XY times the squared ratio of the velocities in this inflow and the outflow,
            // minus Z; e.g. equal flows and equal areas give a ratio of 0.5, so the result is 1 +
            // 0.25 XY - Z.
            return 1 + XY * Math.Pow(((Q11 * A3) / (Q1 * A1)), 2) - Z;
        }

        /// <summary>
        /// Berechnung der Hilfsbeziehung Z mit Alpha 1 und Alpha 2
        /// </summary>
        /// <param name="a1"></param>
        /// <param name="a2"></param>
        /// <returns></returns>
        private double GetHilfsbeziehungZ(double a1, double a2, RohrDO rohr1, RohrDO rohr2, RohrDO rohr3)
        {
            // Computed like GetVerlBeiwert, but it needs the areas of both inflows, so a zero A2
            // also returns 0.
            double Q11 = rohr1.DurchflussVollfuellung == null ? 0 : rohr1.DurchflussVollfuellung.Value * HaltungVerlustExt_FaktorVoll;
            double Q13 = rohr2.DurchflussVollfuellung == null ? 0 : rohr2.DurchflussVollfuellung.Value * HaltungVerlustExt_FaktorVoll;

            double Q1 = Q11 + Q13;

            double A1 = rohr1.Querschnitt == null ? 0 : rohr1.Querschnitt.Value;
            double A2 = rohr2.Querschnitt == null ? 0 : rohr2.Querschnitt.Value;
            double A3 = rohr3.Querschnitt == null ? 0 : rohr3.Querschnitt.Value;

            if (Q1 == 0 || A2 == 0 || A1 == 0)
            {
                return 0;
            }
            // Each inflow adds its table value times its squared flow share times the area ratio
            // to the outflow; e.g. equal flows and equal areas give 2 * 0.25 * (a1 + a2) = 0.5 *
            // (a1 + a2).
            return 2 * (a1 * Math.Pow(Q11 / Q1, 2) * (A3 / A1) + a2 * Math.Pow(Q13 / Q1, 2) * A3 / A2);
        }

        /// <summary>
        /// Übernimmt die Werte einer Haltung im HEC-Format; false, wenn kein RohrHec übergeben wird.
        /// </summary>
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            // Any other HEC type is refused with false and leaves the object unchanged.
            var hec = itwhhec as RohrHec;
            if (hec == null)
                return false;
            // Values are copied in this order; if the setters raise InternalPropertyChanged,
            // Rauigkeitsansatz set before RauhigkeitAnzeige decides how SyncRauigkeiten derives
            // Rauigkeitsbeiwert, and the geometry copied last can recompute Laenge.
            Laenge = hec.Laenge;
            Eintrittsverlust = hec.Eintrittsverlust;
            Austrittsverlust = hec.Austrittsverlust;
            Wandreibungsverlust = hec.Wandreibungsverlust;
            Rueckschlagklappe = hec.Rueckschlagklappe;
            Anzahl = hec.Anzahl;
            Rauigkeitsansatz = hec.Rauigkeitsansatz;
            Teileinzugsgebiet = hec.Teileinzugsgebiet;
            Strasse = hec.Strasse;
            Kanalart = hec.Kanalart;
            RauhigkeitAnzeige = hec.RauhigkeitAnzeige;
            Materialart = hec.Materialart;
            Einzugsgebiet = hec.Einzugsgebiet;
            Transporthaltung = hec.Transporthaltung;
            Inliner = hec.Inliner;
            Wanddicke = hec.Wanddicke;
            Profiltyp = hec.Profiltyp;
            Sonderprofilbezeichnung = hec.Sonderprofilbezeichnung;
            Geometrie1 = hec.Geometrie1;
            Geometrie2 = hec.Geometrie2;
            Geometrie3 = hec.Geometrie3;
            Geometrie4 = hec.Geometrie4;
            SohlhoeheUnten = hec.SohlhoeheUnten;
            SohlhoeheOben = hec.SohlhoeheOben;
            SchachtOben = hec.SchachtOben;
            SchachtUnten = hec.SchachtUnten;
            Material = hec.Material;
            Zusatztext1 = hec.Zusatztext1;
            Zusatztext2 = hec.Zusatztext2;
            Planungsstatus = hec.Planungsstatus;
            Name = hec.Name;
            Id = hec.Id;
            Kommentar = hec.Kommentar;
            LastModified = hec.LastModified;
            // The line geometry is converted by HECConverterLineGeometry and not by a plain field
            // copy.
            HECConverterLineGeometry.Set(this, hec);
            return true;
        }

        /// <summary>
        /// Liefert die Haltung im HEC-Format.
        /// </summary>
        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            // Mirrors SetFromDataObjectHecGenerated field by field; a property added to one method
            // must be added to the other, or it is lost on a round trip.
            var hec = new RohrHec();
            hec.Laenge = Laenge;
            hec.Eintrittsverlust = Eintrittsverlust;
            hec.Austrittsverlust = Austrittsverlust;
            hec.Wandreibungsverlust = Wandreibungsverlust;
            hec.Rueckschlagklappe = Rueckschlagklappe;
            hec.Anzahl = Anzahl;
            hec.Rauigkeitsansatz = Rauigkeitsansatz;
            hec.Teileinzugsgebiet = Teileinzugsgebiet;
            hec.Strasse = Strasse;
            hec.Kanalart = Kanalart;
            hec.RauhigkeitAnzeige = RauhigkeitAnzeige;
            hec.Materialart = Materialart;
            hec.Einzugsgebiet = Einzugsgebiet;
            hec.Transporthaltung = Transporthaltung;
            hec.Inliner = Inliner;
            hec.Wanddicke = Wanddicke;
            hec.Profiltyp = Profiltyp;
            hec.Sonderprofilbezeichnung = Sonderprofilbezeichnung;
            hec.Geometrie1 = Geometrie1;
            hec.Geometrie2 = Geometrie2;
            hec.Geometrie3 = Geometrie3;
            hec.Geometrie4 = Geometrie4;
            hec.SohlhoeheUnten = SohlhoeheUnten;
            hec.SohlhoeheOben = SohlhoeheOben;
            hec.SchachtOben = SchachtOben;
            hec.SchachtUnten = SchachtUnten;
            hec.Material = Material;
            hec.Zusatztext1 = Zusatztext1;
            hec.Zusatztext2 = Zusatztext2;
            hec.Planungsstatus = Planungsstatus;
            hec.Name = Name;
            hec.Id = Id;
            hec.Kommentar = Kommentar;
            hec.LastModified = LastModified;
            HECConverterLineGeometry.Get(this, hec);
            return hec;
        }
    }
}
