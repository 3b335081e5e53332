/*
 * Applies flat roughness values to the pipes of an ExtranSystem, optionally only to the members of
 * one named group. Each RohrDO is sorted into one of eight cases. The first split is whether its
 * lower shaft is a Sonderschacht or a Regelschacht. Within that, the case depends on material,
 * profile, the transport flag and the inliner flag. For each classified pipe, the value for its
 * case is written as Rauigkeitsbeiwert and Rauigkeitsansatz is switched on. Pipes without a lower
 * shaft fall into None and keep their existing values.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.HE_Editor.Core
{
	/// <summary>
	/// Pauschale Übernahme der Rauigkeitsansätze aus dem DWA
	/// </summary>
    public static class AssistentPauschalkonzept
    {
        public static void Execute(ExtranSystem system, FrmPauschalKonzeptAssistent.RauhigkeitenPauschalwerte pauschalwerte)
        {
            // A null or empty group name turns the filter off. If the name lookup yields null,
            // gruppe is also null and every pipe in the system is processed.
            GruppeDO gruppe = string.IsNullOrEmpty(pauschalwerte.Gruppe)
                ? null
                : system.GetByName<GruppeDO>(pauschalwerte.Gruppe);
            
            foreach (RohrDO haltung in system.GetEnum<RohrDO>())
            {
                if (gruppe == null || gruppe.Contains(haltung))
                {
                    FrmPauschalKonzeptAssistent.EPauschalkonzeptFall fall = ClassifyHaltung(haltung);

                    // None only comes from a missing pipe or missing lower shaft, so those pipes
                    // are skipped rather than given the default of 0.
                    if (fall != FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.None)
                    {
                        //Setzen der Rauigkeitsansätze auf Ks-Wert
                        haltung.Rauigkeitsansatz = true;
                        haltung.Rauigkeitsbeiwert = GetKbPauschale(pauschalwerte, fall);
                    }
                }
            }
        }
        
        private static double GetKbPauschale(
            FrmPauschalKonzeptAssistent.RauhigkeitenPauschalwerte pauschalwerte,
            FrmPauschalKonzeptAssistent.EPauschalkonzeptFall fall)
        {
            // Each of the eight cases maps to the property of the same name. The default of 0 is
            // reached only for None, which Execute never passes in.
            switch (fall)
            {
                case FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.RegelschachtInSammelkanal:
                    return pauschalwerte.RegelschachtInSammelkanal;
                case FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.RegelschachtInTransportkanal:
                    return pauschalwerte.RegelschachtInTransportkanal;
                case FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.RegelschachtInTransportkanalDruckrohrInliner:
                    return pauschalwerte.RegelschachtInTransportkanalDruckrohrInliner;
                case FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.RegelschachtInAnderemKanal:
                    return pauschalwerte.RegelschachtInAnderemKanal;
                case FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.SonderschachtInSammelkanal:
                    return pauschalwerte.SonderschachtInSammelkanal;
                case FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.SonderschachtInTransportkanal:
                    return pauschalwerte.SonderschachtInTransportkanal;
                case FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.SonderschachtInTransportkanalDruckrohrInliner:
                    return pauschalwerte.SonderschachtInTransportkanalDruckrohrInliner;
                case FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.SonderschachtInAnderemKanal:
                    return pauschalwerte.SonderschachtInAnderemKanal;
                default:
                    return 0;
            }
        }

        private static FrmPauschalKonzeptAssistent.EPauschalkonzeptFall ClassifyHaltung(RohrDO rohr)
        {
            // Without a lower shaft there is no Sonderschacht flag to branch on, so the pipe stays
            // unclassified.
            if (rohr == null || rohr.SchachtUntenRef == null)
            {
                return FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.None;
            }

            // The lower shaft's Sonderschacht flag decides which family of cases applies. The
            // rules inside both families are the same.
            return rohr.SchachtUntenRef.Sonderschacht
                ? ClassifySonderschacht(rohr)
                : ClassifyRegelschacht(rohr);
        }

        private static FrmPauschalKonzeptAssistent.EPauschalkonzeptFall ClassifySonderschacht(RohrDO rohr)
        {
            // Material and profile are checked before the transport flag. For example, a transport
            // pipe made of Rigole still becomes SonderschachtInAnderemKanal.
            if (rohr.Materialart == EMaterialart.Rigole ||
                rohr.Materialart == EMaterialart.Quelltopf ||
                rohr.Profiltyp == EProfiltyp.SpeedTable)
            {
                return FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.SonderschachtInAnderemKanal;
            }

            // Any remaining pipe that is not a transport pipe counts as a collecting sewer.
            if (!rohr.Transporthaltung)
            {
                return FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.SonderschachtInSammelkanal;
            }

            // A transport pipe with an inliner or a Drossel profile gets the pressure-pipe/inliner
            // value instead of the plain transport value.
            if (rohr.Inliner || rohr.Profiltyp == EProfiltyp.Drossel)
            {
                return FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.SonderschachtInTransportkanalDruckrohrInliner;
            }

            return FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.SonderschachtInTransportkanal;
        }

        /// <summary>
        /// Uses the same rule order as ClassifySonderschacht and returns only the Regelschacht
        /// cases, so keep both methods in step when changing a rule.
        /// </summary>
        private static FrmPauschalKonzeptAssistent.EPauschalkonzeptFall ClassifyRegelschacht(RohrDO rohr)
        {
            if (rohr.Materialart == EMaterialart.Rigole ||
                rohr.Materialart == EMaterialart.Quelltopf ||
                rohr.Profiltyp == EProfiltyp.SpeedTable)
            {
                return FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.RegelschachtInAnderemKanal;
            }

            if (!rohr.Transporthaltung)
            {
                return FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.RegelschachtInSammelkanal;
            }

            if (rohr.Inliner || rohr.Profiltyp == EProfiltyp.Drossel)
            {
                return FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.RegelschachtInTransportkanalDruckrohrInliner;
            }

            return FrmPauschalKonzeptAssistent.EPauschalkonzeptFall.RegelschachtInTransportkanal;
        }
    }
}
