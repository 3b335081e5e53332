/*
 * Translates between the program's own enums and data-object types and the ISYBAU XML enums, in
 * both directions. All methods are static and keep no state. Most of them switch over an enum
 * value or test a data object's runtime type with is-checks in a fixed order. Unmatched inputs
 * usually get a fallback value, but VersickerungsanlagenTypIsy, EvdaniaObject2Knotentyp and
 * EvdaniaObject2BauwerksTyp throw instead. Some mappings depend on the IsyBauNorm version, and
 * several are many-to-one, so a value mapped out and read back can return as a different member.
 */
namespace Evdania.Extran.IsybauXML
{
    using Evdania.Extran.Data.DataObjects;
    using Evdania.Extran.IsybauXML.Properties;
    using Evdania.Extran.Simulation;
    using System;

    public static class Enums
    {
        /// <summary>
        /// Only befestigt yields Befestigt; natürlich, teilbefestigt and unbefestigt all yield
        /// Unbefestigt, so the original value cannot be recovered from the result. Any value not
        /// listed falls through to the Befestigt default at the end.
        /// </summary>
        public static ETypFlaechenArt GetETypFlaechenArt(Flaecheneigenschaft fe)
        {
            switch (fe)
            {
                case Flaecheneigenschaft.befestigt:
                    return ETypFlaechenArt.Befestigt;

                case Flaecheneigenschaft.natürlich:
                    return ETypFlaechenArt.Unbefestigt;

                case Flaecheneigenschaft.teilbefestigt:
                    return ETypFlaechenArt.Unbefestigt;

                case Flaecheneigenschaft.unbefestigt:
                    return ETypFlaechenArt.Unbefestigt;
            }
            return ETypFlaechenArt.Befestigt;
        }

        /// <summary>
        /// Maps a surface function to a surface type one to one; sonstige and any unlisted value
        /// both give SonstigeFlaechen.
        /// </summary>
        public static EFlaechentyp GetFlaechentyp(Flaechenfunktion ff)
        {
            switch (ff)
            {
                case Flaechenfunktion.Dach:
                    return EFlaechentyp.Gebaeudeflaeche;

                case Flaechenfunktion.Gruen:
                    return EFlaechentyp.Gruenflaeche;

                case Flaechenfunktion.Verkehr:
                    return EFlaechentyp.Strassenflaeche;

                case Flaechenfunktion.sonstige:
                    return EFlaechentyp.SonstigeFlaechen;
            }
            return EFlaechentyp.SonstigeFlaechen;
        }

        /// <summary>
        /// Returns a localized label from the resources for the function; a value outside the four
        /// listed ones gets the FlFunktNichtDef text rather than an exception.
        /// </summary>
        public static string GetFlaechenfunktionString(Flaechenfunktion eFF)
        {
            switch (eFF)
            {
                case Flaechenfunktion.Dach:
                    return Resources.FlFunktDach;

                case Flaechenfunktion.Gruen:
                    return Resources.FLFunktionGruen;

                case Flaechenfunktion.Verkehr:
                    return Resources.FlFunktVerkehr;

                case Flaechenfunktion.sonstige:
                    return Resources.FlFunktSonstige;
            }
            return Resources.FlFunktNichtDef;
        }

        /// <summary>
        /// The checks run in order and the first match wins. The first two pump types map the same
        /// way for every norm, while TypPegelkontrolliert and TypKennlinieDefiniert get their own
        /// types only under version2013_02. Example: a TypPegelkontrolliert pump with norm
        /// version2021_05 fails the third check and falls through to OnlineMitKennLinie, as does
        /// every unlisted pump type.
        /// </summary>
        public static PumpenTyp GetPumpenTypIsy(PumpeDO pump, IsyBauNorm norm)
        {
            if (pump.Typ == EPumpentyp.TypAusSumpfMitPegelkontrolliert)
            {
                return PumpenTyp.OffLineMitSumpfUndSchaltstufen;
            }
            if (pump.Typ == EPumpentyp.TypKennlinieMitTip)
            {
                return PumpenTyp.OnlineMitSchaltstufen;
            }
            if ((pump.Typ == EPumpentyp.TypPegelkontrolliert) && (norm == IsyBauNorm.version2013_02))
            {
                return PumpenTyp.Ideal;
            }
            if ((pump.Typ == EPumpentyp.TypKennlinieDefiniert) && (norm == IsyBauNorm.version2013_02))
            {
                return PumpenTyp.OnlineMitWasserstandsdiff;
            }
            return PumpenTyp.OnlineMitKennLinie;
        }

        /// <summary>
        /// The Rueckschlagklappe flag is tested together with the weir type, so a flagged weir of
        /// any type other than Seitenwehr or Querwehr still ends as plain Seitenwehr. Example: a
        /// Querwehr without the flag fails the first two checks and returns Querwehr. GetWehrtypIsy
        /// follows the same decision order for its own target enum, so a change here usually needs
        /// the same change there.
        /// </summary>
        public static HydrWehrtypIsy GetHydWehrtypIsy(WehrDO wehr)
        {
            if ((wehr.Typ == EWehr.Seitenwehr) && wehr.Rueckschlagklappe)
            {
                return HydrWehrtypIsy.SeitenwehrMitRueckstauklappe;
            }
            if ((wehr.Typ == EWehr.Querwehr) && wehr.Rueckschlagklappe)
            {
                return HydrWehrtypIsy.QuerwehrMitRueckstauklappe;
            }
            if (wehr.Typ == EWehr.Querwehr)
            {
                return HydrWehrtypIsy.Querwehr;
            }
            return HydrWehrtypIsy.Seitenwehr;
        }

        /// <summary>
        /// Only three element kinds are mapped, and any other value throws with its display name.
        /// GetVersAnlTypHE is the reverse, and each value here reads back to itself: Rohr goes to
        /// Rigolenversickerung and back to Rohr, and Schacht goes to Schachtversickerung and,
        /// through the default there, back to Schacht.
        /// </summary>
        public static IsyVersickerungAnlTyp VersickerungsanlagenTypIsy(EVersickerungselement eve)
        {
            switch (eve)
            {
                case EVersickerungselement.Rohr:
                    return IsyVersickerungAnlTyp.Rigolenversickerung;

                case EVersickerungselement.Teich:
                    return IsyVersickerungAnlTyp.Muldenversickerung;

                case EVersickerungselement.Schacht:
                    return IsyVersickerungAnlTyp.Schachtversickerung;
            }
            throw new Exception(string.Format("Versickerung {0} existiert nicht in VersickerungsanlagenTypIsy()", eve.GetDisplayName()));
        }

        /// <summary>
        /// Several ISYBAU types collapse onto one element kind. Schachtversickerung and any type
        /// not listed in either group get Schacht by default, so this direction never throws.
        /// </summary>
        public static EVersickerungselement GetVersAnlTypHE(IsyVersickerungAnlTyp typ)
        {
            switch (typ)
            {
                case IsyVersickerungAnlTyp.Muldenversickerung:
                case IsyVersickerungAnlTyp.Beckenversickerung:
                case IsyVersickerungAnlTyp.Teich:
                    return EVersickerungselement.Teich;

                case IsyVersickerungAnlTyp.Rohrversickerung:
                case IsyVersickerungAnlTyp.Rigolenversickerung:
                case IsyVersickerungAnlTyp.RohrRigolenVersickerung:
                    return EVersickerungselement.Rohr;
            }
            return EVersickerungselement.Schacht;
        }

        /// <summary>
        /// Same decision order as GetHydWehrtypIsy, producing the WehrtypIsy members instead.
        /// </summary>
        public static WehrtypIsy GetWehrtypIsy(WehrDO wehr)
        {
            if ((wehr.Typ == EWehr.Seitenwehr) && wehr.Rueckschlagklappe)
            {
                return WehrtypIsy.SeitenMitRueckKlap_4;
            }
            if ((wehr.Typ == EWehr.Querwehr) && wehr.Rueckschlagklappe)
            {
                return WehrtypIsy.QuerMitRueckKlap_3;
            }
            if (wehr.Typ == EWehr.Querwehr)
            {
                return WehrtypIsy.Quer_1;
            }
            return WehrtypIsy.Seiten_2;
        }

        /// <summary>
        /// Shafts become nodes of kind schacht, while storage shafts, outlets and infiltration
        /// elements become Bauwerk. Any other object throws with its class name, so callers must
        /// pass only these four types.
        /// </summary>
        public static KnotenTyp EvdaniaObject2Knotentyp(EvdaniaObjektDO ent)
        {
            if (ent is SchachtDO)
            {
                return KnotenTyp.schacht;
            }
            if ((ent is SpeicherschachtDO) || ent is AuslassDO || ent is VersickerungselementDO)
            {
                return KnotenTyp.Bauwerk;
            }
            throw new Exception(string.Format("Der Export des Objects {0} ist nicht implementiert (EvdaniaObject2Knotentyp).", ent.GetClassName()));
        }

        /// <summary>
        /// SchachtDO is not listed and throws, so call this only for objects that
        /// EvdaniaObject2Knotentyp classed as Bauwerk, or for link structures.
        /// </summary>
        public static Bauwerkstyp EvdaniaObject2BauwerksTyp(EvdaniaObjektDO ent)
        {
            // The is-checks are tried in order and the first matching type decides the structure
            // type.
            if (ent is AuslassDO)
            {
                return Bauwerkstyp.Auslaufbauwerk;
            }
            if (ent is SpeicherschachtDO)
            {
                return Bauwerkstyp.Becken;
            }
            if (ent is VersickerungselementDO)
            {
                return Bauwerkstyp.Versickerungsanlage;
            }
            if (ent is DrosselDO)
            {
                return Bauwerkstyp.Drossel;
            }
            if (ent is WehrDO)
            {
                return Bauwerkstyp.Wehr_Ueberlauf;
            }
            if (ent is SchieberDO)
            {
                return Bauwerkstyp.Schieber;
            }
            if (ent is PumpeDO)
            {
                return Bauwerkstyp.Pumpwerk;
            }
            throw new Exception(string.Format("Der Export des Objects {0} ist nicht implementiert (EvdaniaObject2BauwerksTyp).", ent.GetClassName()));
        }

        /// <summary>
        /// Unlike the two methods above, this one never throws: an object matching none of the
        /// checks gets SchachtRund, the same value as a shaft.
        /// </summary>
        public static Geoobjektart EvdaniaObject2GeoObjektart(EvdaniaObjektDO ent)
        {
            if (ent is SchachtDO)
            {
                return Geoobjektart.SchachtRund;
            }
            if (ent is AuslassDO)
            {
                return Geoobjektart.Auslaufbauwerk;
            }
            if (ent is SpeicherschachtDO)
            {
                return Geoobjektart.Speichereinrichtung;
            }
            if (ent is VersickerungselementDO)
            {
                // The element's own Typ picks the infiltration geo type; a Typ outside Teich,
                // Schacht and Rohr falls back to Speichereinrichtung, the value used for storage
                // shafts.
                switch ((ent as VersickerungselementDO).Typ)
                {
                    case EVersickerungselement.Teich:
                        return Geoobjektart.Versickerungsteich;

                    case EVersickerungselement.Schacht:
                        return Geoobjektart.Versickerungsschacht;

                    case EVersickerungselement.Rohr:
                        return Geoobjektart.Versickerungsrohr;
                }
                return Geoobjektart.Speichereinrichtung;
            }
            if (ent is RohrDO)
            {
                return Geoobjektart.Haltung;
            }
            if (ent is PumpeDO)
            {
                return Geoobjektart.Pumpe;
            }
            if (ent is WehrDO)
            {
                return Geoobjektart.Wehr;
            }
            // Throttles are written with the same geo type as pipes, Haltung.
            if (ent is DrosselDO)
            {
                return Geoobjektart.Haltung;
            }
            if (ent is SchieberDO)
            {
                return Geoobjektart.Schieber;
            }
            return Geoobjektart.SchachtRund;
        }

        /// <summary>
        /// Extension method on object whose cast unboxes the value, so it works for a boxed int or
        /// an enum whose underlying type is int, and writes the number in decimal, e.g. a member
        /// with value 3 gives "3". Other boxed types throw InvalidCastException and null throws
        /// NullReferenceException.
        /// </summary>
        public static string ToStr(this object iVal)
        {
            return ((int)iVal).ToString();
        }

        /// <summary>
        /// rueckgebaut and verfuellt both map to Verfuellt, so GetIsyStatus turns a rueckgebaut
        /// value into verfuellt. Unlisted values get KeineAngabe.
        /// </summary>
        public static EPlanungsstatus GetHeStatus(Status state)
        {
            switch (state)
            {
                case Status.sonstige:
                    return EPlanungsstatus.KeineAngabe;

                case Status.fiktiv:
                    return EPlanungsstatus.Fiktiv;

                case Status.geplant:
                    return EPlanungsstatus.Geplant;

                case Status.verfuellt:
                    return EPlanungsstatus.Verfuellt;

                case Status.vorhanden:
                    return EPlanungsstatus.Vorhanden;

                case Status.rueckgebaut:
                    return EPlanungsstatus.Verfuellt;
            }
            return EPlanungsstatus.KeineAngabe;
        }

        /// <summary>
        /// Exact, case-sensitive comparison against three version strings; null and any other text
        /// give version2021_05.
        /// </summary>
        public static IsyBauNorm IsyXmlVersionString2Enum(string strVersion)
        {
            string str = strVersion;
            if (str != null)
            {
                if (str == "2006-10")
                {
                    return IsyBauNorm.version2006_10;
                }

                if (str == "2013-02")
                {
                    return IsyBauNorm.version2013_02;
                }

                if (str == "2024-06")
                {
                    return IsyBauNorm.version2024_06;
                }
            }
            return IsyBauNorm.version2021_05;
        }

        /// <summary>
        /// Reverse of GetHeStatus for the listed values; AusserBetrieb has no counterpart there,
        /// and any unlisted value gives sonstige.
        /// </summary>
        public static Status GetIsyStatus(EPlanungsstatus HeStatus)
        {
            switch (HeStatus)
            {
                case EPlanungsstatus.KeineAngabe:
                    return Status.sonstige;

                case EPlanungsstatus.Fiktiv:
                    return Status.fiktiv;

                case EPlanungsstatus.Geplant:
                    return Status.geplant;

                case EPlanungsstatus.Verfuellt:
                    return Status.verfuellt;

                case EPlanungsstatus.Vorhanden:
                    return Status.vorhanden;

                case EPlanungsstatus.AusserBetrieb:
                    return Status.ausserBetrieb;
            }
            return Status.sonstige;
        }

        /// <summary>
        /// Returns the IsyProfilArt for the given Profiltyp, depending on ISYBAU version
        /// </summary>
        /// <param name="typ">Profiltyp</param>
        /// <param name="norm">The ISYBAU version/norm</param>
        /// <returns>IsyProfilArt</returns>
        public static IsyProfilArt GetIsyProfilTyp(EProfiltyp typ, IsyBauNorm norm)
        {
            // The comparison uses the enum's underlying numeric values, so every norm member whose
            // value is at least that of version2024_06 uses the newer table, and all others use
            // the older one.
            if (norm >= IsyBauNorm.version2024_06)
            {
                return GetIsyProfilTyp2024(typ);
            }
            return GetIsyProfilTyp2017AndPrior(typ);
        }

        /// <summary>
        /// Returns the IsyProfilArt for the given Profiltyp, with ISYBAU norms older than 2024
        /// </summary>
        private static IsyProfilArt GetIsyProfilTyp2017AndPrior(EProfiltyp typ)
        {
            // In the older table the five Maul variants and the three Ei variants each collapse
            // into a single ISYBAU type, and Ei and Eiprofil195 become oval. Types not listed,
            // such as ParabelprofilB, Drachenprofil or the EiProfil225bis800 types, fall to
            // andereProfilart.
            switch (typ)
            {
                case EProfiltyp.Kreis:
                case EProfiltyp.Pressleitung:
                    return IsyProfilArt.Kreisprofil;

                case EProfiltyp.Eiprofil_HB_3_2:
                    return IsyProfilArt.Eiprofil_HB_3_2;

                case EProfiltyp.Maulprofil__HB_16_2:
                    return IsyProfilArt.Maulprofil_HB_16_2;

                case EProfiltyp.RecktPrfArtOffen:
                    return IsyProfilArt.Rechteckprofil_offen;

                case EProfiltyp.Rechteck:
                    return IsyProfilArt.Rechteckprofil;

                case EProfiltyp.Trapez:
                    return IsyProfilArt.Trapezprofil;

                case EProfiltyp.Trapezprofil2:
                    return IsyProfilArt.Doppeltrapezprofil;

                case EProfiltyp.Maulprofil__N_ungl_HB_16_2:
                case EProfiltyp.Maulprofil_gestreckt:
                case EProfiltyp.Maulprofil__ungl_HB_16_2:
                case EProfiltyp.Maulprofil_gedrueckt:
                case EProfiltyp.Maulprofil_gestaucht:
                    return IsyProfilArt.Maulprofil_HB_ungleich_16_2;

                case EProfiltyp.Eiprofil_HB_ungl_3_2:
                case EProfiltyp.Eiprofil_ungl_HB_3_2:
                case EProfiltyp.Eiprofil_ZS:
                    return IsyProfilArt.Eiprofil_HB_ungleich_3_2;

                case EProfiltyp.USprofil:
                    return IsyProfilArt.U_foermig;

                case EProfiltyp.Ei:
                case EProfiltyp.Eiprofil195:
                    return IsyProfilArt.oval;

                case EProfiltyp.gemauertHB170:
                    return IsyProfilArt.andereProfilart;
            }
            return IsyProfilArt.andereProfilart;
        }

        /// <summary>
        /// Returns the IsyProfilArt for the given Profiltyp, with ISYBAU norm 2024 or newer
        /// </summary>
        private static IsyProfilArt GetIsyProfilTyp2024(EProfiltyp typ)
        {
            // The 2024 table gives most Maul and Ei variants their own types. Here Ei and
            // Eiprofil195 map to KreisGestreckt, while the EiProfil225bis800 types take oval.
            // Example: Eiprofil_ZS gives EiGedrueckt here but Eiprofil_HB_ungleich_3_2 under older
            // norms.
            switch (typ)
            {
                case EProfiltyp.Kreis:
                case EProfiltyp.Pressleitung:
                    return IsyProfilArt.Kreisprofil;

                case EProfiltyp.Eiprofil_HB_3_2:
                    return IsyProfilArt.Eiprofil_HB_3_2;

                case EProfiltyp.Maulprofil__HB_16_2:
                    return IsyProfilArt.Maulprofil_HB_16_2;

                case EProfiltyp.RecktPrfArtOffen:
                    return IsyProfilArt.Rechteckprofil_offen;

                case EProfiltyp.Rechteck:
                    return IsyProfilArt.Rechteckprofil;

                case EProfiltyp.Trapez:
                    return IsyProfilArt.Trapezprofil;

                case EProfiltyp.Trapezprofil2:
                    return IsyProfilArt.Doppeltrapezprofil;

                case EProfiltyp.Maulprofil_gedrueckt:
                    return IsyProfilArt.MaulGedrueckt;

                case EProfiltyp.Maulprofil_gestaucht:
                    return IsyProfilArt.MaulGestaucht;

                case EProfiltyp.Maulprofil_gestreckt:
                    return IsyProfilArt.MaulGestreckt;

                case EProfiltyp.Maulprofil__N_ungl_HB_16_2:
                    return IsyProfilArt.MaulUeberhoeht;

                case EProfiltyp.Maulprofil__ungl_HB_16_2:
                    return IsyProfilArt.Maulprofil_HB_ungleich_16_2;

                case EProfiltyp.Eiprofil_ungl_HB_3_2:
                    return IsyProfilArt.EiBreit;

                case EProfiltyp.Eiprofil_ZS:
                    return IsyProfilArt.EiGedrueckt;

                case EProfiltyp.Eiprofil_HB_ungl_3_2:
                    return IsyProfilArt.EiUeberhoeht;

                case EProfiltyp.USprofil:
                    return IsyProfilArt.U_foermig;

                case EProfiltyp.Ei:
                case EProfiltyp.Eiprofil195:
                    return IsyProfilArt.KreisGestreckt;

                case EProfiltyp.EiProfil225bis800Ohne:
                case EProfiltyp.EiProfil225bis800Mit:
                    return IsyProfilArt.oval;

                case EProfiltyp.ParabelprofilB:
                    return IsyProfilArt.Parabel;

                case EProfiltyp.Drachenprofil:
                    return IsyProfilArt.Drachen;

                case EProfiltyp.gemauertHB170:
                    return IsyProfilArt.andereProfilart;
            }
            return IsyProfilArt.andereProfilart;
        }

        /// <summary>
        /// Reverse mapping from ISYBAU to program profile types, independent of the norm. Both oval
        /// and KreisGestreckt read back as Ei, and Kreisprofil_doppelwandig reads back as Kreis, so
        /// values such as Pressleitung or EiProfil225bis800Mit do not survive a round trip.
        /// Collapsed older types come back as one fixed variant, e.g. Maulprofil_HB_ungleich_16_2
        /// always becomes Maulprofil__ungl_HB_16_2.
        /// </summary>
        public static EProfiltyp GetProfilTypHe(IsyProfilArt art)
        {
            // Starts as Unbekannt, and the default branch sets the same value for any ISYBAU type
            // not listed.
            var profilTyp = EProfiltyp.Unbekannt;
            switch (art)
            {
                case IsyProfilArt.Kreisprofil:
                case IsyProfilArt.Kreisprofil_doppelwandig:
                    profilTyp = EProfiltyp.Kreis;
                    break;

                case IsyProfilArt.Eiprofil_HB_3_2:
                    profilTyp = EProfiltyp.Eiprofil_HB_3_2;
                    break;

                case IsyProfilArt.Maulprofil_HB_16_2:
                    profilTyp = EProfiltyp.Maulprofil__HB_16_2;
                    break;

                case IsyProfilArt.Rechteckprofil:
                    profilTyp = EProfiltyp.Rechteck;
                    break;

                case IsyProfilArt.Rechteckprofil_offen:
                    profilTyp = EProfiltyp.RecktPrfArtOffen;
                    break;

                case IsyProfilArt.Eiprofil_HB_ungleich_3_2:
                    profilTyp = EProfiltyp.Eiprofil_ungl_HB_3_2;
                    break;

                case IsyProfilArt.Maulprofil_HB_ungleich_16_2:
                    profilTyp = EProfiltyp.Maulprofil__ungl_HB_16_2;
                    break;

                case IsyProfilArt.Trapezprofil:
                    profilTyp = EProfiltyp.Trapez;
                    break;

                case IsyProfilArt.Doppeltrapezprofil:
                    profilTyp = EProfiltyp.Trapezprofil2;
                    break;

                case IsyProfilArt.U_foermig:
                    profilTyp = EProfiltyp.USprofil;
                    break;

                // Bogenfoermig has no matching profile type and gets UnbekanntRoF rather than
                // Unbekannt.
                case IsyProfilArt.Bogenfoermig:
                    profilTyp = EProfiltyp.UnbekanntRoF;
                    break;

                case IsyProfilArt.oval:
                    profilTyp = EProfiltyp.Ei;
                    break;

                case IsyProfilArt.EiUeberhoeht:
                    profilTyp = EProfiltyp.Eiprofil_HB_ungl_3_2;
                    break;

                case IsyProfilArt.EiBreit:
                    profilTyp = EProfiltyp.Eiprofil_ungl_HB_3_2;
                    break;

                case IsyProfilArt.EiGedrueckt:
                    profilTyp = EProfiltyp.Eiprofil_ZS;
                    break;

                case IsyProfilArt.MaulUeberhoeht:
                    profilTyp = EProfiltyp.Maulprofil__N_ungl_HB_16_2;
                    break;

                case IsyProfilArt.MaulGedrueckt:
                    profilTyp = EProfiltyp.Maulprofil_gedrueckt;
                    break;

                case IsyProfilArt.MaulGestreckt:
                    profilTyp = EProfiltyp.Maulprofil_gestreckt;
                    break;

                case IsyProfilArt.MaulGestaucht:
                    profilTyp = EProfiltyp.Maulprofil_gestaucht;
                    break;

                case IsyProfilArt.Parabel:
                    profilTyp = EProfiltyp.ParabelprofilB;
                    break;

                case IsyProfilArt.Drachen:
                    profilTyp = EProfiltyp.Drachenprofil;
                    break;

                case IsyProfilArt.KreisGestreckt:
                    profilTyp = EProfiltyp.Ei;
                    break;

                default:
                    profilTyp = EProfiltyp.Unbekannt;
                    break;
            }
            return profilTyp;
        }

        /// <summary>
        /// Only EinstauHoeheAmZulaufschacht selects the water-level type; WasserstDiffSoSu and any
        /// other value give Druckdifferenz.
        /// </summary>
        public static DrosselDO.ETypWasserstand GetTypWasserstand(ArtEinstauhoehe art)
        {
            switch (art)
            {
                case ArtEinstauhoehe.EinstauHoeheAmZulaufschacht:
                    return DrosselDO.ETypWasserstand.WasserstandEinstauhoehe;

                case ArtEinstauhoehe.WasserstDiffSoSu:
                    return DrosselDO.ETypWasserstand.Druckdifferenz;
            }
            return DrosselDO.ETypWasserstand.Druckdifferenz;
        }

        /// <summary>
        /// Builds a code of up to two letters: the first comes from the discharge type and the
        /// second is appended from the channel type. Example: abfluss Regen and kanal Schmutzwasser
        /// give "D" and then "DS". A value matching no case adds no letter, so the result can be a
        /// single letter or empty.
        /// </summary>
        public static string GetEntwaesserungsart(EKanalart kanal, EAbflussart abfluss)
        {
            string str = string.Empty;
            switch (abfluss)
            {
                case EAbflussart.Mischwasser:
                    str = "G";
                    break;

                case EAbflussart.Regen:
                    str = "D";
                    break;

                case EAbflussart.Schmutz:
                    str = "K";
                    break;
            }
            switch (kanal)
            {
                case EKanalart.Mischwasser:
                    str = str + "M";
                    break;

                case EKanalart.Regenwasser:
                    str = str + "R";
                    break;

                case EKanalart.Schmutzwasser:
                    str = str + "S";
                    break;
            }
            return str;
        }
    }
}
