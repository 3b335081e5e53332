/*
 * Checks a long-term parameter set for nodes and pipes whose long-term attributes are missing or
 * not compliant, and builds localized messages describing them. Each check returns false when the
 * parameter set is null, and message stays null unless something is found. The overflow-volume
 * check keeps its query results in fields. SetStandartUberstauvolumen fills defaults only into
 * those stored lists, so it acts only after that check has run, while SetStandartBagatellgrenze
 * queries afresh. Every message starts with the general text from InitFehlermeldung.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.ExtranIO
{
    public class LangzeitAuswertungChecker
    {
	    #region Attributes

	    /// <summary>
	    /// May be null, which the checks treat as failure. The Set methods read it without a null
	    /// check, so they need a non-null value.
	    /// </summary>
	    private LangzeitParametersatzDO lzpar;
	    /// <summary>
	    /// Filled by CheckConditions_AHA_UeberstauvolumenExist1 and read by
	    /// SetStandartUberstauvolumen. Stays null until that check gets past its early returns.
	    /// </summary>
	    private List<SchachtDO> listSchacht2;
	    private List<SpeicherschachtDO> listSpeicherschacht2;
	    private List<VersickerungselementDO> listVersickerungselement2;
	    
	    /// <summary>
	    /// Default threshold written by SetStandartBagatellgrenze and shown in the question text of
	    /// the threshold check.
	    /// </summary>
	    private const double DEFAULFTBAGATELLGRENZE = 0.0;

	    #endregion

	    #region Constructor

	    public LangzeitAuswertungChecker(LangzeitParametersatzDO lzpar)
	    {
		    this.lzpar = lzpar;
	    }


	    #endregion

	    #region Public methods

	    /// <summary>
	    /// Only relevant when the overflow threshold mode is individual; any other mode passes at
	    /// once. Otherwise it returns false with a message stating, per node type, how many nodes
	    /// lack a threshold, ending in a question that offers the default.
	    /// </summary>
	    public bool CheckConditions_AHA_BagatellegrenzeExist1(out string message)
	    {
		    message = null;

		    if (lzpar == null)
			    return false;

		    if (lzpar.ArtBagatellgrenzeUeberstau != ESchachtBagatellgrenzeUeberstau.IndividuelleVorgabe)
			    return true;

		    // nicht konfigurierte Knoten holen
		    var listSchacht1 =
			    lzpar.EvdaniaSystem.GetList<SchachtDO>(s => !s.SchachtLangzeitExt_Bagatellgrenze.HasValue);
		    var listSpeicherschacht1 =
			    lzpar.EvdaniaSystem.GetList<SpeicherschachtDO>(s => !s.SchachtLangzeitExt_Bagatellgrenze.HasValue);
		    var listVersickerungselement1 =
			    lzpar.EvdaniaSystem.GetList<VersickerungselementDO>(
				    s => !s.SchachtLangzeitExt_Bagatellgrenze.HasValue);

		    // Checken ob was fehlt
		    if (!listSchacht1.Any() && !listSpeicherschacht1.Any() && !listVersickerungselement1.Any())
			    return true;

		    var sb = InitFehlermeldung();
		    // One line per non-empty node type, all using the same format with its count and type
		    // name. For example, 3 shafts without a value and no others give a single line.
		    if (listSchacht1.Any())
			    sb.AppendLine(string.Format(Properties.Resources.LZInfoKnotenMissingVal_BagatellGrenze,
				    listSchacht1.Count, Properties.Resources.Schaechte));
		    if (listSpeicherschacht1.Any())
			    sb.AppendLine(string.Format(Properties.Resources.LZInfoKnotenMissingVal_BagatellGrenze,
				    listSpeicherschacht1.Count, Properties.Resources.Speicherschaechte));
		    if (listVersickerungselement1.Any())
			    sb.AppendLine(string.Format(Properties.Resources.LZInfoKnotenMissingVal_BagatellGrenze,
				    listVersickerungselement1.Count, Properties.Resources.Versickerungselementen));

		    sb.Append(System.Environment.NewLine);
		    sb.Append(string.Format(Properties.Resources.LangzeitFrageSetSchachtBagatellgrenze,
			    DEFAULFTBAGATELLGRENZE));

		    message = sb.ToString();

		    return false;
	    }

	    /// <summary>
	    /// Unlike the threshold check, this returns true whenever lzpar is set, even when values
	    /// are missing. Missing values show up only as a non-null message.
	    /// </summary>
	    public bool CheckConditions_AHA_UeberstauvolumenExist1(out string message)
	    {
		    message = null;

		    if (lzpar == null)
			    return false;

		    if (lzpar.ArtSchachtUeberstauvolumen != ESchachtUeberstauvolumen.IndividuelleVorgabe)
			    return true;

		    // The lists are kept in fields so SetStandartUberstauvolumen can later fill exactly
		    // these nodes.
		    listSchacht2 =
			    lzpar.EvdaniaSystem.GetList<SchachtDO>(s => !s.SchachtLangzeitExt_ZulUeberstauvolumen.HasValue);
		    listSpeicherschacht2 = lzpar.EvdaniaSystem.GetList<SpeicherschachtDO>(s =>
			    !s.SchachtLangzeitExt_ZulUeberstauvolumen.HasValue);
		    listVersickerungselement2 = lzpar.EvdaniaSystem.GetList<VersickerungselementDO>(s =>
			    !s.SchachtLangzeitExt_ZulUeberstauvolumen.HasValue);

		    if ((listSchacht2 != null && listSchacht2.Count > 0) ||
		        (listSpeicherschacht2 != null && listSpeicherschacht2.Count > 0) ||
		        (listVersickerungselement2 != null && listVersickerungselement2.Count > 0))
		    {
			    var message2 = InitFehlermeldung();
			    var sbKnoten = new StringBuilder();

			    if (listSchacht2 != null && listSchacht2.Count > 0)
			    {
				    // A single missing node is named; several are reported by count.
				    if (listSchacht2.Count == 1)
					    sbKnoten.Append(string.Format(Properties.Resources.LZInfoSchachtMissingVal_Vol,
						    listSchacht2.First().Name));
				    else
					    sbKnoten.Append(string.Format(Properties.Resources.LZInfoSchaechteMissingVal_Vol,
						    listSchacht2.Count.ToString()));
			    }

			    if (listSpeicherschacht2 != null && listSpeicherschacht2.Count > 0)
			    {
				    // A newline is added only when an earlier part was written, so no empty line
				    // leads the list.
				    if (sbKnoten.Length > 0)
					    sbKnoten.Append("\n");

				    if (listSpeicherschacht2.Count == 1)
					    sbKnoten.Append(string.Format(Properties.Resources.LZInfoSpeicherschachtMissingVal_Vol,
						    listSpeicherschacht2.First().Name));
				    else
					    sbKnoten.Append(string.Format(Properties.Resources.LZInfoSpeicherschaechteMissingVal_Vol,
						    listSpeicherschacht2.Count.ToString()));
			    }

			    if (listVersickerungselement2 != null && listVersickerungselement2.Count > 0)
			    {
				    if (sbKnoten.Length > 0)
					    sbKnoten.Append("\n");

				    if (listVersickerungselement2.Count == 1)
					    sbKnoten.Append(string.Format(Properties.Resources.LZInfoVersickerungselementMissingVal_Vol,
						    listVersickerungselement2.First().Name));
				    else
					    sbKnoten.Append(string.Format(
						    Properties.Resources.LZInfoVersickerungselementeMissingVal_Vol,
						    listVersickerungselement2.Count.ToString()));
			    }

			    message2.Append(sbKnoten);
			    message2.Append("\n\n");
			    message2.Append(Properties.Resources.LangzeitFrageSetSchachtUeberstauvol);

			    message = message2.ToString();
		    }

		    return true;
	    }

	    /// <summary>
	    /// Fails for pipes without a rain frequency value, naming a single pipe or giving the count
	    /// of several. It uses the same non-compliance texts as the compliance check.
	    /// </summary>
	    public bool CheckConditions_AHA_HaeufigkeitRegenspendeExist(out string message)
	    {
		    message = null;

		    if (lzpar == null)
			    return false;

		    var erfuellt = true;
		    var rohres = lzpar.EvdaniaSystem.GetList<RohrDO>(p => !p.HaltungLangzeitExt_RegenspendeHaeufigkeit.HasValue);
		    if (rohres != null && rohres.Count > 0)
		    {
			    var stringBuilder = InitFehlermeldung();
			    if (rohres.Count == 1)
				    stringBuilder.Append(string.Format(Properties.Resources.LZHaltung_NichtAHAkonform,
					    rohres.First().Name));
			    else
				    stringBuilder.Append(string.Format(Properties.Resources.LZHaltungen_NichtAHAkonform,
					    rohres.Count.ToString()));

			    erfuellt = false;
			    message = stringBuilder.ToString();
		    }

		    return erfuellt;
	    }

	    public bool CheckConditions_AHA_HaeufigkeitRegenspendeIstKonform(out string message)
	    {
		    message = null;
		    if (lzpar == null)
			    return false;

		    var erfuellt = true;
		    // Compliance is decided by HaltungLangzeitExt.Check_AHAKonform from building class and
		    // rain frequency, and every pipe it rejects is counted.
		    var list = lzpar.EvdaniaSystem.GetList<RohrDO>(e =>
			    !HaltungLangzeitExt.Check_AHAKonform(e.HaltungLangzeitExt_Bebauungsklasse,
				    e.HaltungLangzeitExt_RegenspendeHaeufigkeit, e));
		    if (list != null && list.Count > 0)
		    {
			    var stringBuilder = InitFehlermeldung();
			    if (list.Count == 1)
				    stringBuilder.Append(string.Format(Properties.Resources.LZHaltung_NichtAHAkonform,
					    list.First().Name));
			    else
				    stringBuilder.Append(string.Format(Properties.Resources.LZHaltungen_NichtAHAkonform,
					    list.Count));

			    erfuellt = false;
			    message = stringBuilder.ToString();
		    }

		    return erfuellt;
	    }

	    /// <summary>
	    /// Writes the default threshold into every shaft, storage shaft and infiltration element
	    /// that has none. It runs its own query, so it does not depend on an earlier check.
	    /// </summary>
	    public void SetStandartBagatellgrenze()
	    {
		    // nicht konfigurierte Knoten holen
		    var schächte = lzpar.EvdaniaSystem
			    .GetList<SchachtDO>(s => !s.SchachtLangzeitExt_Bagatellgrenze.HasValue);
		    var speicher = lzpar.EvdaniaSystem
			    .GetList<SpeicherschachtDO>(s => !s.SchachtLangzeitExt_Bagatellgrenze.HasValue);
		    var versicker = lzpar.EvdaniaSystem
			    .GetList<VersickerungselementDO>(s => !s.SchachtLangzeitExt_Bagatellgrenze.HasValue);

		    // Bagatellgrenzkonfigurierung einsetzen
		    foreach (var schacht in schächte)
			    if (!schacht.SchachtLangzeitExt_Bagatellgrenze.HasValue)
				    schacht.SchachtLangzeitExt_Bagatellgrenze = DEFAULFTBAGATELLGRENZE;

		    foreach (var schacht in speicher)
			    if (!schacht.SchachtLangzeitExt_Bagatellgrenze.HasValue)
				    schacht.SchachtLangzeitExt_Bagatellgrenze = DEFAULFTBAGATELLGRENZE;

		    foreach (var schacht in versicker)
			    if (!schacht.SchachtLangzeitExt_Bagatellgrenze.HasValue)
				    schacht.SchachtLangzeitExt_Bagatellgrenze = DEFAULFTBAGATELLGRENZE;
	    }

	    /// <summary>
	    /// Sets an allowed overflow volume of 1.0 only on nodes collected by the last run of
	    /// CheckConditions_AHA_UeberstauvolumenExist1 that reached its query; before any such run
	    /// it does nothing. The HasValue test keeps values set since that run.
	    /// </summary>
	    public void SetStandartUberstauvolumen()
	    {
		    if (listSchacht2 != null)
			    foreach (var schacht in listSchacht2)
				    if (!schacht.SchachtLangzeitExt_ZulUeberstauvolumen.HasValue)
					    schacht.SchachtLangzeitExt_ZulUeberstauvolumen = 1.0;

		    if (listSpeicherschacht2 != null)
			    foreach (var speicherschacht in listSpeicherschacht2)
				    if (!speicherschacht.SchachtLangzeitExt_ZulUeberstauvolumen.HasValue)
					    speicherschacht.SchachtLangzeitExt_ZulUeberstauvolumen = 1.0;

		    if (listVersickerungselement2 != null)
			    foreach (var versickerung in listVersickerungselement2)
				    if (!versickerung.SchachtLangzeitExt_ZulUeberstauvolumen.HasValue)
					    versickerung.SchachtLangzeitExt_ZulUeberstauvolumen = 1.0;
	    }

	    #endregion

	    #region Private methods

	    /// <summary>
	    /// Starts every error message with the general missing-values text followed by a blank
	    /// line.
	    /// </summary>
	    private StringBuilder InitFehlermeldung()
	    {
		    var sb = new StringBuilder();
		    sb.Append(string.Format(Properties.Resources.LangzeitInfoAllgFehlendeWerte)); // allgemeine Info
		    sb.Append("\n\n");
		    return sb;
	    }

	    #endregion
    }
}
