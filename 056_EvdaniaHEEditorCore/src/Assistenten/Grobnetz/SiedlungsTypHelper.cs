/*
 * Compares and combines the TeileinzugsgebietDO (Siedlungstyp) referenced by pipes (RohrDO) that
 * are to be merged. HabenGleicheZeitmuster checks two pipes' time patterns factor by factor.
 * SindSiedlungstypenGleich checks that a group of pipes shares one Siedlungstyp.
 * ErzeugeEelAusSiedlTypen folds the group's types into a new EinzeleinleiterDO and throws
 * SiedlungsTypHelperException when the group yields no inhabitants. Comparison failures are
 * reported through the shared LoggerMsg set, not to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core.Assistenten.Grobnetz
{
    /// <summary>
    /// Thrown by ErzeugeEelAusSiedlTypen with a formatted resource message that names the pipe and
    /// the Siedlungstypen used.
    /// </summary>
    class SiedlungsTypHelperException : Exception
    {
        public SiedlungsTypHelperException(string message)
            : base(message)
        { }
    }

    class SiedlungsTypHelper
    {
        /// <summary>
        /// Prüfen, ob die Rohre gleiche Zeitmuster haben
        /// </summary>
        public static bool HabenGleicheZeitmuster(RohrDO rohr1, RohrDO rohr2)
        {
            return HabenGleicheZeitmuster(rohr1, rohr2, true);
        }

        /// <summary>
        /// Prüfen, ob die Rohre gleiche Zeitmuster haben
        /// </summary>
        public static bool HabenGleicheZeitmuster(RohrDO rohr1, RohrDO rohr2, bool bLog)
        {
            // Any exception during the comparison becomes a logged mismatch and false. This
            // includes an index past the end of rohr2's shorter factor list.
            try
            {
                // Two pipes without a Siedlungstyp count as equal, and exactly one missing is a
                // mismatch. The same rule is applied to the time patterns below.
                if (rohr1.TeileinzugsgebietRef == null && rohr2.TeileinzugsgebietRef == null)
                {
                    return true;
                }
                else if (rohr1.TeileinzugsgebietRef == null || rohr2.TeileinzugsgebietRef == null)
                {
                    // bLog governs only these two null-case messages; the factor comparisons and
                    // the catch block write their message either way.
                    if (bLog)
                    {
                        LoggerMsg.WriteLine(String.Format(Properties.Resources.GN_SiedlungsTypNichtGesetzt, rohr1.Name, rohr2.Name));
                    }
                    return false;
                }

                if (rohr1.TeileinzugsgebietRef.ZeitmusterRef == null && rohr2.TeileinzugsgebietRef.ZeitmusterRef == null)
                {
                    return true;
                }
                else if (rohr1.TeileinzugsgebietRef.ZeitmusterRef == null || rohr2.TeileinzugsgebietRef.ZeitmusterRef == null)
                {
                    if (bLog)
                    {
                        LoggerMsg.WriteLine(String.Format(Properties.Resources.GN_ZeitmusterNichtGleich, rohr1.Name, rohr2.Name));
                    }
                    return false;
                }

                ZeitmusterDO zmRohr1 = rohr1.TeileinzugsgebietRef.ZeitmusterRef;
                ZeitmusterDO zmRohr2 = rohr2.TeileinzugsgebietRef.ZeitmusterRef;
                // Runs GetTable on both patterns for every EZeitmuster value before the factor
                // lists are read.
                CreateFaktorListen(rohr1, rohr2);


                // Each list is walked by zmRohr1's length and compared element by element with
                // Equals; the first difference returns false. Example: equal month factors but a
                // different hour factor logs once and returns before the weekday lists are
                // checked.
                for (int i = 0; i < zmRohr1.FaktorMonat.Count; i++)
                {
                    if (!zmRohr1.FaktorMonat[i].Equals(zmRohr2.FaktorMonat[i]))
                    {
                        LoggerMsg.WriteLine(String.Format(Properties.Resources.GN_ZeitmusterNichtGleich, rohr1.Name, rohr2.Name));
                        return false;
                    }
                }

                for (int i = 0; i < zmRohr1.FaktorStunde.Count; i++)
                {
                    if (!zmRohr1.FaktorStunde[i].Equals(zmRohr2.FaktorStunde[i]))
                    {
                        LoggerMsg.WriteLine(String.Format(Properties.Resources.GN_ZeitmusterNichtGleich, rohr1.Name, rohr2.Name));
                        return false;
                    }
                }

                for (int i = 0; i < zmRohr1.FaktorWochentag.Count; i++)
                {
                    if (!zmRohr1.FaktorWochentag[i].Equals(zmRohr2.FaktorWochentag[i]))
                    {
                        LoggerMsg.WriteLine(String.Format(Properties.Resources.GN_ZeitmusterNichtGleich, rohr1.Name, rohr2.Name));
                        return false;
                    }
                }

                for (int i = 0; i < zmRohr1.FaktorStundeWochenende.Count; i++)
                {
                    if (!zmRohr1.FaktorStundeWochenende[i].Equals(zmRohr2.FaktorStundeWochenende[i]))
                    {
                        LoggerMsg.WriteLine(String.Format(Properties.Resources.GN_ZeitmusterNichtGleich, rohr1.Name, rohr2.Name));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                LoggerMsg.WriteLine(String.Format(Properties.Resources.GN_ZeitmusterNichtGleich, rohr1.Name, rohr2.Name));
                return false;
            }
        }

        /// <summary>
        /// Both ZeitmusterRef are non-null here, since HabenGleicheZeitmuster returns before this
        /// call when either is null.
        /// </summary>
        private static void CreateFaktorListen(RohrDO rohr1, RohrDO rohr2)
        {
            if (rohr1.TeileinzugsgebietRef == null || rohr2.TeileinzugsgebietRef == null)
            {
                return; // Unbedingt erforderlich um "Nicht-Siedlungstyp" unterscheiden zu koennen
            }
            IEnumerable<Evdania.Extran.Simulation.EZeitmuster> allEnums =
                         Enum.GetValues(typeof(Evdania.Extran.Simulation.EZeitmuster)).Cast<Evdania.Extran.Simulation.EZeitmuster>();

            ZeitmusterDO zmRohr1 = rohr1.TeileinzugsgebietRef.ZeitmusterRef;
            ZeitmusterDO zmRohr2 = rohr2.TeileinzugsgebietRef.ZeitmusterRef;

            foreach (Evdania.Extran.Simulation.EZeitmuster eZm in allEnums)
            {
                zmRohr1.GetTable(eZm);
                zmRohr2.GetTable(eZm);
            }
        }

        /// <summary>
        /// Returns true when no pipe has a Siedlungstyp, rohrToMerge included, or when all have one
        /// and each matches lstRohre[0]'s. A mix of set and unset returns false. Example: A and B
        /// share T while C has none, giving false.
        /// </summary>
        public static bool SindSiedlungstypenGleich(RohrDO rohrToMerge, List<RohrDO> lstRohre)
        {
            List<TeileinzugsgebietDO> lstSiedlungstypen = new List<TeileinzugsgebietDO>();

            bool bSindNichtBesettAnzeigen = false;
            if (rohrToMerge.TeileinzugsgebietRef != null)
            {
                lstSiedlungstypen.Add(rohrToMerge.TeileinzugsgebietRef);
            }
            else
            {
                bSindNichtBesettAnzeigen = true;
            }

            foreach (RohrDO r in lstRohre)
            {
                if (r.TeileinzugsgebietRef != null)
                {
                    lstSiedlungstypen.Add(r.TeileinzugsgebietRef);
                }
                else
                {
                    bSindNichtBesettAnzeigen = true;
                }
            }
            // wenn kein Siedlungstyp gesetzt, dann brauche ich doch keinen weiteren zu handeln
            if (lstSiedlungstypen.Count > 0 & bSindNichtBesettAnzeigen)
            {   // sind nicht alle besetzt
                return false;
            }


            // Every collected type is compared with lstRohre[0].TeileinzugsgebietRef, so lstRohre
            // must be non-empty when any type is set. With no types the loop does nothing.
            foreach (TeileinzugsgebietDO t in lstSiedlungstypen)
            {
                if (lstRohre[0].TeileinzugsgebietRef != t)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds one Einzeleinleiter that stands for the combined load of rohrToMerge and
        /// lstRohre, using population-weighted sums over their Siedlungstypen.
        /// </summary>
        public static EinzeleinleiterDO ErzeugeEelAusSiedlTypen(ExtranSystem system, RohrDO rohrToMerge, List<RohrDO> lstRohre)
        {
            double AnzEinwohner = 0;
            double AnzEinwohner_Einzel = 0;
            double Stundenmittel = 0;
            double Tagesmittel = 0;
            double Fremdwasserzuschlag = 0;
            List<string> lstUsedSiedlungstypen = new List<string>();
            ZeitmusterDO zmDummy = null;

            // For each pipe with a type, inhabitants E = Einwohnerdichte × Einzugsgebiet.
            // Tagesmittel adds Wasserverbrauch × E, Fremdwasserzuschlag adds Fremdwasseranteil ×
            // Wasserverbrauch × E, and the hourly sum adds Wasserverbrauch × E / Stundenmittel.
            // Pipes without a type add nothing.
            foreach (RohrDO rohr in lstRohre)
            {
                if (null != rohr.TeileinzugsgebietRef)
                {
                    TeileinzugsgebietDO stRohr = rohr.TeileinzugsgebietRef;
                    lstUsedSiedlungstypen.Add(stRohr.Name);
                    AnzEinwohner_Einzel = stRohr.Einwohnerdichte * rohr.Einzugsgebiet;
                    AnzEinwohner += AnzEinwohner_Einzel;
                    Fremdwasserzuschlag += stRohr.Fremdwasseranteil * AnzEinwohner_Einzel * stRohr.Wasserverbrauch;

                    Tagesmittel += stRohr.Wasserverbrauch * AnzEinwohner_Einzel;
                    // A type whose Stundenmittel is not positive is left out of the hourly sum,
                    // which avoids dividing by zero, but it still counts in the other sums.
                    if (stRohr.Stundenmittel > 0)
                    {
                        Stundenmittel += stRohr.Wasserverbrauch * AnzEinwohner_Einzel / stRohr.Stundenmittel;
                    }
                }
            }

            // rohrToMerge is summed like the others and is the only source of the time pattern. If
            // it has no type, the new EEL gets a null ZeitmusterRef.
            if (rohrToMerge.TeileinzugsgebietRef != null)
            {
                TeileinzugsgebietDO stRohr = rohrToMerge.TeileinzugsgebietRef;
                lstUsedSiedlungstypen.Add(stRohr.Name);
                AnzEinwohner_Einzel = stRohr.Einwohnerdichte * rohrToMerge.Einzugsgebiet;
                AnzEinwohner += AnzEinwohner_Einzel;
                Fremdwasserzuschlag += stRohr.Fremdwasseranteil * AnzEinwohner_Einzel * stRohr.Wasserverbrauch;

                Tagesmittel += stRohr.Wasserverbrauch * AnzEinwohner_Einzel;
                if (stRohr.Stundenmittel > 0)
                {
                    Stundenmittel += stRohr.Wasserverbrauch * AnzEinwohner_Einzel / stRohr.Stundenmittel;
                }
                zmDummy = stRohr.ZeitmusterRef;
            }

            // Zero inhabitants, for example all types unset or all areas zero, means no EEL is
            // created; the message lists the type names that were found.
            if (AnzEinwohner <= 0)
            {
                string strUsedSiedlungstypen = CreateCommaSeparatedList(lstUsedSiedlungstypen);
                string strMsg = String.Format(Properties.Resources.GrobnetzAssistentKeinEinzeleinleiterErzeugt, rohrToMerge.Name, strUsedSiedlungstypen);
                throw new SiedlungsTypHelperException(strMsg);
            }

            EinzeleinleiterDO newEEL = system.CreateEntity<EinzeleinleiterDO>();
            // The name uses the Id that CreateEntity gave the new entity, so it can only be set
            // after creation.
            newEEL.Name = "EEL_" + newEEL.Id.ToString();
            newEEL.Kommentar = Properties.Resources.AutoGenerEelVonGrobnetzAssi;
            newEEL.Herkunft = EHerkunft.EAutomatischErzeugt;
            // The sums become weighted means. Example: A with E=20, Wasserverbrauch 150,
            // Stundenmittel 10, Fremdwasseranteil 0.1 and B with E=20, 100, 20, 0.2 give
            // Tagesmittel 5000, an hourly sum of 400 and a foreign sum of 700. The results are
            // Stundenmittel 12.5, Wasserverbrauch 125 and Fremdwasserzuschlag 0.14. A skipped
            // guard leaves whatever CreateEntity set.
            if (Stundenmittel > 0)
                newEEL.Stundenmittel = Tagesmittel / Stundenmittel;
            if (AnzEinwohner > 0)
                newEEL.Wasserverbrauch = Tagesmittel / AnzEinwohner;
            if (Tagesmittel > 0)
                newEEL.Fremdwasserzuschlag = Fremdwasserzuschlag / Tagesmittel;
            newEEL.Einwohner = AnzEinwohner;
            newEEL.ZeitmusterRef = zmDummy;

            return newEEL;
        }

        /// <summary>
        /// Erstellt aus einer Liste von Namen eine mit ", " getrennte Aufzählung.
        /// </summary>
        /// <param name="names"></param>
        private static string CreateCommaSeparatedList(List<string> names)
        {
            // An empty list returns the Keiner resource; ["A", "B"] returns "A, B".
            if (!names.Any())
                return Properties.Resources.Keiner;

            return String.Join(", ", names);
        }
    }
}
