/*
 * Writes runoff parameter sets from an AbflussParameterDO into the Kosim inventory.
 * CreateAbflussparameter finds or creates a sealed or unsealed row under a name that carries an
 * optional load category, then copies the loss, runoff coefficient, storage and soil values into
 * it. ImportSgParameter then fills the substance rows for that id, with a rain water concentration
 * chosen by the same category. CreatAbflussparameterNat stands apart: it needs no
 * AbflussParameterDO and is keyed only by its two numbers. Every inventory call takes the manager
 * by ref, so the field holds whatever the last call leaves there.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;
using Evdania.Business.Framework;
using Evdania.Kosim.Data.Inventory;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Kosim.Export
{
    class AbflussparameterHelper
    {
        /// <summary>
        /// Source for CreateAbflussparameter and its helpers; AgHelper passes null here because it
        /// only calls CreatAbflussparameterNat.
        /// </summary>
        private AbflussParameterDO m_ap;
        private EBelastungskategorie m_bBelKat;
        private InventoryManager m_inventoryManager;

        public AbflussparameterHelper(InventoryManager inventoryManager, AbflussParameterDO ap)
        {
            m_ap = ap;
            m_inventoryManager = inventoryManager;
        }

        /// <summary>
        /// Returns the id of a natural parameter set named after its inputs, so equal inputs share
        /// one row. Example: 75 and 2.5 give APN_75_2.5, and a second call with the same values
        /// returns the first row's id. The values are written only when the row is created; a row
        /// that is found is returned unchanged.
        /// </summary>
        public int CreatAbflussparameterNat(double dCN, double dBasisAblSpende)
        {
            // dCN is formatted with the current culture and dBasisAblSpende with the invariant
            // one, so the separator in a fractional curve number depends on the thread culture.
            string bez = $"APN_{dCN}_{dBasisAblSpende.ToString(CultureInfo.InvariantCulture)}";
            int id = ParametersatzAbflussNatuerlich.GetID(ref m_inventoryManager, bez);
            if (id == 0)
            {
                id = ParametersatzAbflussNatuerlich.Create(ref m_inventoryManager, DatenKind.Eingabe);

                Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussNatuerlichRow apn = ParametersatzAbflussNatuerlich.Get(ref m_inventoryManager, id);
                apn.Bezeichnung = bez;
                apn.CurveNumber = dCN;
                apn.Basisabflussspende = dBasisAblSpende;
                apn.CharakteristischeRegenspende1 = 60;
            }

            return id;
        }
        /// <summary>
        /// Returns the id of the row for m_ap and the category, creating it when the name is not
        /// found. A found row is reused and its fields are overwritten with the current values.
        /// m_ap must not be null. For a Typ other than Befestigt or Unbefestigt the switch leaves
        /// id at 0.
        /// </summary>
        public int CreateAbflussparameter(EBelastungskategorie? belastungskategorie = null)
        {
            int id = 0;
            switch (m_ap.Typ)
            {
                case ETypFlaechenArt.Befestigt:
                    {
                        id = ParametersatzAbflussBefestigt.GetID(ref m_inventoryManager, GetBkAbflussparameterName(belastungskategorie));
                        // A lookup result of 0 or below starts a new row; 0 after Create aborts
                        // with an exception naming m_ap.
                        if (id <= 0)
                        {
                            id = ParametersatzAbflussBefestigt.Create(ref m_inventoryManager, DatenKind.Eingabe, FlaechentypParamKind.Befestigt);
                        }
                        if (id == 0)
                        {
                            throw new Exception("ParametersatzAbflussBefestigt " + m_ap.Name + " konnte nicht erstellt werden.");
                        }

                        Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussBefestigtRow apb = ParametersatzAbflussBefestigt.Get(ref m_inventoryManager, id);
                        // The label is the same name used in the lookup, including any suffix
                        // that GetBkAbflussparameterName adds for a category.
                        apb.Bezeichnung = GetBkAbflussparameterName(belastungskategorie);
                        apb.VBen = m_ap.Benetzungsverlust;
                        apb.VMuld = m_ap.Muldenverlust;
                        apb.StartwertBenetzungspeicher = 0;
                        apb.StartwertMuldenauffuellgrad = 0;

                        apb.PsiA = m_ap.AbflussbeiwertAnfang;
                        apb.PsiE = m_ap.AbflussbeiwertEnde;
                        apb.StartwertBenetzungspeicher = m_ap.BenetzungSpeicherStart;
                        apb.StartwertMuldenauffuellgrad = m_ap.MuldenauffuellgradStart;

                        apb.SpeicherkonstanteKonstant = m_ap.SpeicherkonstanteKonstant;
                        // The characteristic rain rate and the storage constant bounds are written
                        // only for a variable storage constant; otherwise the row keeps its
                        // values.
                        if (!m_ap.SpeicherkonstanteKonstant)
                        {
                            apb.CharakteristischeRegenspende = m_ap.CharakteristischeRegenspende;
                            apb.SpeicherkonstanteMax = m_ap.SpeicherkonstanteMax;
                            apb.SpeicherkonstanteMin = m_ap.SpeicherkonstanteMin;
                        }

                        break;
                    }
                case ETypFlaechenArt.Unbefestigt:
                    {
                        id = ParametersatzAbflussUnbefestigt.GetID(ref m_inventoryManager, GetBkAbflussparameterName(belastungskategorie));
                        if (id <= 0)
                        {
                            id = ParametersatzAbflussUnbefestigt.Create(ref m_inventoryManager, DatenKind.Eingabe);
                        }
                        if (id == 0)
                        {
                            throw new Exception("ParametersatzAbflussUnbefestigt " + m_ap.Name + " konnte nicht erstellt werden.");
                        }

                        Evdania.Kosim.Data.Inventory.KosimInventory.ParametersatzAbflussUnbefestigtRow apu = ParametersatzAbflussUnbefestigt.Get(ref m_inventoryManager, id);
                        apu.Bezeichnung = GetBkAbflussparameterName(belastungskategorie);
                        apu.VBen = m_ap.Benetzungsverlust;
                        apu.VMuld = m_ap.Muldenverlust;
                        apu.StartwertBenetzungspeicher = 0;
                        apu.StartwertMuldenauffuellgrad = 0;
                        
                        apu.PsiA = m_ap.AbflussbeiwertAnfang;
                        apu.PsiE = m_ap.AbflussbeiwertEnde;
                        apu.StartwertBenetzungspeicher = m_ap.BenetzungSpeicherStart;
                        apu.StartwertMuldenauffuellgrad = m_ap.MuldenauffuellgradStart;
                        apu.SpeicherkonstanteKonstant = m_ap.SpeicherkonstanteKonstant;
                        if (!m_ap.SpeicherkonstanteKonstant)
                        {
                            apu.CharakteristischeRegenspende = m_ap.CharakteristischeRegenspende;
                            apu.SpeicherkonstanteMax = m_ap.SpeicherkonstanteMax;
                            apu.SpeicherkonstanteMin = m_ap.SpeicherkonstanteMin;
                        }

                        // The soil type is always loose or cracked surfaces. The infiltration,
                        // regeneration and decline values come from the soil class only when one
                        // is referenced.
                        apu.TypBoden = (int)BodentypUnbefestigtKind.Lockere_bzw_rissige_Oberflaechen;

                        if (m_ap.BodenklasseRef != null)
                        {
                            apu.Anfangsinfiltrationsrate = m_ap.BodenklasseRef.InfiltrationsrateAnfang;
                            apu.Endinfiltrationsrate = m_ap.BodenklasseRef.InfiltrationsrateEnde;
                            apu.StartwertInfiltrationsrate = m_ap.BodenklasseRef.InfiltrationsrateStart;
                            apu.Regenerationskonstante = m_ap.BodenklasseRef.Regenerationskonstante;
                            apu.Rueckgangskonstante = m_ap.BodenklasseRef.Rueckgangskonstante;
                        }

                        break;
                    }
                default:
                    break;
            }

            // StoffHelper.SetStoffeAp2null runs on the id before ImportSgParameter writes values
            // for the substance parameters listed in m_ap.
            StoffHelper.SetStoffeAp2null(m_inventoryManager, id);
            ImportSgParameter(id, belastungskategorie);

            return id;
        }

        /// <summary>
        /// For each StoffgroesseParameterDO among m_ap's references, this resolves the substance id
        /// by its case-sensitive name. It then fetches the StoffRW row for runoff parameter idAP
        /// and that substance's element row. The element row is set to constant mode with the
        /// category's concentration and the parameter's remaining load values. Without such
        /// references nothing changes.
        /// </summary>
        private void ImportSgParameter(int idAP, EBelastungskategorie? belastungskategorie)
        {
            List<IBusinessEntity> lst = m_ap.ListRefs.Where(sgp => sgp is StoffgroesseParameterDO).ToList();
            foreach (StoffgroesseParameterDO stoffgroesseParam in lst)
            {
                int idSg = Stoffgroessen.GetIDCaseSens(ref m_inventoryManager, stoffgroesseParam.Stoffgroesse);
                Evdania.Kosim.Data.Inventory.KosimInventory.StoffRWRow srw = StoffRW.GetByRWID(ref m_inventoryManager, idAP);
                Evdania.Kosim.Data.Inventory.KosimInventory.StoffRWElementRow sr = StoffRWElement.Get(ref m_inventoryManager, srw.id, idSg);

                sr.modus = (int)ModusStoffRW.Konstant;
                sr.CrConst = GetKonzentration(stoffgroesseParam, belastungskategorie);
                sr.Pab = stoffgroesseParam.Schmutzabtrag;
                sr.AbtragK2 = stoffgroesseParam.Abtragsrate;
                sr.Pmax = stoffgroesseParam.SchmutzfrachtpotenzialMax;
                sr.AkkuK1 = stoffgroesseParam.Akkumulationsrate;
                sr.PvtNull = stoffgroesseParam.SchmutzfrachtpotenzialStart;
            }
        }
        /// <summary>
        /// Null and Keine give Regenwasserkonzentration, and Eins, Zwei and Drei give the Kat1,
        /// Kat2 and Kat3 values. Any other value falls back to Regenwasserkonzentration. Example:
        /// Zwei returns RegenwasserkonzentrationKat2.
        /// </summary>
        private double GetKonzentration(StoffgroesseParameterDO stoffgroesseParam, EBelastungskategorie? belastungskategorie)
        {
            if ((belastungskategorie == null) || (belastungskategorie == EBelastungskategorie.Keine))
            {
                return stoffgroesseParam.Regenwasserkonzentration;
            }

            switch (belastungskategorie)
            {
                case EBelastungskategorie.Eins:
                    return stoffgroesseParam.RegenwasserkonzentrationKat1;
                case EBelastungskategorie.Zwei:
                    return stoffgroesseParam.RegenwasserkonzentrationKat2;
                case EBelastungskategorie.Drei:
                    return stoffgroesseParam.RegenwasserkonzentrationKat3;
            }

            return stoffgroesseParam.Regenwasserkonzentration;
        }

        /// <summary>
        /// This name is both looked up and stored by CreateAbflussparameter. Null keeps m_ap.Name;
        /// Eins, Zwei and Drei append _BKI, _BKII and _BKIII; every other value, Keine included,
        /// appends _BK0. Example: Dach with Zwei gives Dach_BKII. Keine thus gets its own _BK0 row
        /// while GetKonzentration treats it like null.
        /// </summary>
        private string GetBkAbflussparameterName(EBelastungskategorie? belastungskategorie)
        {
            if (belastungskategorie == null)
            {
                return m_ap.Name;
            }

            if (belastungskategorie != null)
            {
                switch (belastungskategorie)
                {
                    case EBelastungskategorie.Eins:
                        return m_ap.Name + "_BKI";
                    case EBelastungskategorie.Zwei:
                        return m_ap.Name + "_BKII";
                    case EBelastungskategorie.Drei:
                        return m_ap.Name + "_BKIII";
                }
            }

            return m_ap.Name + "_BK0";
        }

    }
}
