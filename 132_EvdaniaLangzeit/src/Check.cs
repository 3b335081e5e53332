/*
 * Checks a long-term parameter set before it is evaluated and gathers readable problem texts in
 * Message. Test first requires RegenreiheRef for HEEinzelereignis, and for HESerie when
 * ArtUeberregnung is K_Reihe. It then hands the set to a LangzeitAuswertungChecker. The two HE
 * kinds get the Ueberstauvolumen check, and every other kind gets both Haeufigkeit/Regenspende
 * checks. Each helper adds the checker's message to Message.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Langzeit.Properties;

namespace Evdania.Langzeit;

public class Check
{
    private LangzeitParametersatzDO lzpar;

    public Check(LangzeitParametersatzDO lzpar)
    {
        this.lzpar = lzpar;
    }

    public string Message { get; private set; }

    /// <summary>
    /// Message is cleared on every call. The first failing group returns false at once, so later
    /// checks add no text.
    /// </summary>
    public bool Test(bool setStandard)
    {
        Message = string.Empty;

        // A missing RegenreiheRef stops the test before any checker is created, and Message then
        // holds only that text.
        if (lzpar.Art == ELangzeitArt.HEEinzelereignis
            || (lzpar.Art == ELangzeitArt.HESerie
                && lzpar.ArtUeberregnung == ELangzeitArtUeberregung.K_Reihe))
        {
            if (lzpar.RegenreiheRef == null)
            {
                Message = Resources.LzParamRegenreiheNichtGesetzt;
                return false;
            }
        }

        LangzeitAuswertungChecker checker = new(lzpar);
        if (lzpar.Art is ELangzeitArt.HESerie or ELangzeitArt.HEEinzelereignis)
        {
            if (!CheckConditions_AHA_UeberstauvolumenExist(checker, setStandard))
            {
                return false;
            }
        }
        else
        {
            // Because && short-circuits, the IstKonform check and its message run only when the
            // Exist check returned true.
            if (!(CheckConditions_AHA_HaeufigkeitRegenspendeExist(checker) &&
                  CheckConditions_AHA_HaeufigkeitRegenspendeIstKonform(checker)))
            {
                return false;
            }
        }

        return true;
    }

    private bool CheckConditions_AHA_UeberstauvolumenExist(LangzeitAuswertungChecker checker, bool setStandard)
    {
        string message;
        bool ret = checker.CheckConditions_AHA_UeberstauvolumenExist1(out message);
        // A non-empty message either triggers standard volumes or forces failure. With setStandard
        // the checker's own return value is kept, so it can still be false. An empty message
        // leaves the return value untouched.
        if (!string.IsNullOrEmpty(message))
        {
            Message += message;
            if (setStandard)
            {
                checker.SetStandartUberstauvolumen();
            }
            else
            {
                ret = false;
            }
        }

        return ret;
    }

    private bool CheckConditions_AHA_HaeufigkeitRegenspendeExist(LangzeitAuswertungChecker checker)
    {
        string message;
        bool ret = checker.CheckConditions_AHA_HaeufigkeitRegenspendeExist(out message);
        if (!string.IsNullOrEmpty(message))
        {
            Message += message;
        }

        return ret;
    }

    private bool CheckConditions_AHA_HaeufigkeitRegenspendeIstKonform(LangzeitAuswertungChecker checker)
    {
        string message;
        bool ret = checker.CheckConditions_AHA_HaeufigkeitRegenspendeIstKonform(out message);
        if (!string.IsNullOrEmpty(message))
        {
            Message += message;
        }

        return ret;
    }
}
