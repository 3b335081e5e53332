/*
 * Assembles the plain-text support report. GetReport asks GetEntitysWithReportType for report
 * items; that method instantiates each concrete IEvdaniaSystemInformation type through
 * GetAllEvdaniaSysInfoClasses. It keeps the types whose product list names the requested product
 * or the all-products sentinel, and runs their GetReport. GetReport then concatenates the item
 * texts in passes by report type. The product info classes call back into GetEvdaniaReportEasy and
 * DesignEvdaniaReport, which turn the registry data from HelperClassSysteminformation into
 * formatted sections.
 */
using Evdania.Util.Core.Enums;
using Evdania.Util.HelperClasses;
using Evdania.Util.SystemInformation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Evdania.Util
{
    
    /// <summary>
    /// Builds the support report by finding every IEvdaniaSystemInformation class in this assembly
    /// and keeping those for the requested product.
    /// </summary>
    public static class ReportBuilder
    {
        #region Public

        /// <summary>
        /// Erstellung eines "Evdania-Systeminformations-Reports"
        /// </summary>
        public static string GetReport(string ReportProgramNameString = "?", string ReportProgramVersion = "?", E_Produkt Produkt = E_Produkt.None)
        {
            // Items are filtered once and then scanned three times. An item whose type is none of
            // Evdania, SW or Allgemein is dropped, and item titles are not written by this method.
            System.Text.StringBuilder sbReport = new StringBuilder();
            EvdaniaReportList reportList = GetEntitysWithReportType(Produkt);
            sbReport.Append(GetReportsFromTypeFromReportList(reportList, E_ReportTyp.Evdania));
            sbReport.Append(GetReportsFromTypeFromReportList(reportList, E_ReportTyp.SW));
            sbReport.Append(GetReportsFromTypeFromReportList(reportList, E_ReportTyp.Allgemein));
            return sbReport.ToString();
        }

        #endregion
        #region Private

        // => REPORT-GENERIERUNG

        /// <summary>
        /// Berichtgenerierung für Evdania-Produkte  
        /// </summary>
        internal static string GetEvdaniaReportEasy(string reportTitle, string EVDANIA_PRODUCT_NAME_REGISTRY, bool includeDirtyInstalls)
        {
            //HINWEIS: Subkeys sind für Produkte abhängig ob 32 oder 64-Bit-Installation
            System.Text.StringBuilder sbReport = new StringBuilder();
            // Each view yields its own section labelled 32 Bit or 64 Bit; an empty view
            // contributes only the line break from AppendLine.
            System.Collections.Generic.Dictionary<string, string> instEvdaniaProdukts_32BitDict = HelperClassSysteminformation.getInstalledEvdaniaProducts(EVDANIA_PRODUCT_NAME_REGISTRY, Microsoft.Win32.RegistryView.Registry32, includeDirtyInstalls);
            System.Collections.Generic.Dictionary<string, string> instEvdaniaProdukts_64BitDict = HelperClassSysteminformation.getInstalledEvdaniaProducts(EVDANIA_PRODUCT_NAME_REGISTRY, Microsoft.Win32.RegistryView.Registry64, includeDirtyInstalls);
            sbReport.AppendLine(DesignEvdaniaReport(reportTitle, instEvdaniaProdukts_32BitDict, "32 Bit", includeDirtyInstalls));
            sbReport.AppendLine(DesignEvdaniaReport(reportTitle, instEvdaniaProdukts_64BitDict, "64 Bit", includeDirtyInstalls));
            return sbReport.ToString();
        }

        /// <summary>
        /// Berichtgenerierung für Evdania-Produkte  
        /// </summary>
        internal static string GetEvdaniaReportEasy(string reportTitle, string[] EVDANIA_PRODUCT_NAME_REGISTRY_ARR, bool includeDirtyInstalls)
        {
            StringBuilder returnStrb = new StringBuilder();
            // Blank names are skipped. Each remaining registry name produces its own pair of
            // 32-bit and 64-bit sections, all under the same title.
            foreach (string str in EVDANIA_PRODUCT_NAME_REGISTRY_ARR)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    returnStrb.Append(GetEvdaniaReportEasy(reportTitle, str, includeDirtyInstalls));
                }
            }
            return returnStrb.ToString();
        }

        /// <summary>
        /// Generierung eines "Evdania-Berichtes"
        /// </summary>
        internal static string DesignEvdaniaReport(string reportTitle, System.Collections.Generic.Dictionary<string, string> instEvdaniaProductDict, string architecture, bool includeDirtyInstalls)
        {
            System.Text.StringBuilder strb = new StringBuilder();
            // An empty dictionary yields an empty string, so a product not installed in this view
            // leaves no header.
            if (instEvdaniaProductDict.Count > 0)
            {
                string rptStr = "Report: " + reportTitle + " (" + architecture + ")";
                // The header frames 'Report: <title> (<architecture>)' with 22 backticks and two
                // spaces on each side.
                string line = new string('`', 22) + "  " + rptStr + "  " + new string('`', 22);
                strb.AppendLine(line);
                foreach (KeyValuePair<string, string> instEvdaniaProductKeyValue in instEvdaniaProductDict)
                {
                    string productKeyStr = instEvdaniaProductKeyValue.Key;
                    string directoryStr = instEvdaniaProductKeyValue.Value;
                    strb.AppendLine(reportTitle + " " + productKeyStr);
                    strb.AppendLine("Installationspfad => " + directoryStr);
                    // For the placeholder path UNBEKANNT or a missing folder, the lookup returns
                    // nothing unless such a folder exists relative to the current directory. The
                    // Assemblies block is then left out.
                    System.Collections.Generic.Dictionary<string, string> evdaniaAssemblyInfoDict = HelperClassSysteminformation.GetEvdaniaAssemblyInformation(directoryStr);
                    if (evdaniaAssemblyInfoDict.Count > 0)
                    {
                        strb.AppendLine("Assemblies:");
                        foreach (KeyValuePair<string, string> evdaniaAssemblyKeyValuePair in evdaniaAssemblyInfoDict)
                        {
                            strb.AppendLine(evdaniaAssemblyKeyValuePair.Key + " => " + evdaniaAssemblyKeyValuePair.Value);
                        }
                    }
                    strb.AppendLine();
                }
            }
            return strb.ToString();
        }

        /// <summary>
        /// Instantiates each non-abstract class in this assembly that implements
        /// IEvdaniaSystemInformation, through its parameterless constructor. A type whose
        /// construction throws is left out and its error collected. The collected errors are shown
        /// in a message box and copied to the clipboard only when
        /// HelperClassGeneral.CheckEvdaniaIntern with these arguments returns true; otherwise they
        /// are discarded. The list follows the order of Assembly.GetTypes, which sets no particular
        /// order.
        /// </summary>
        private static List<IEvdaniaSystemInformation> GetAllEvdaniaSysInfoClasses()
        {
            //ALLE unsere Produkte brauchen den EvdaniaSystemprocessing-Bericht:
            System.Text.StringBuilder evdaniaSystemProcessingExceptionSTRB = new StringBuilder();
            System.Collections.Generic.List<IEvdaniaSystemInformation> evdaniaSystemInformationList = new List<IEvdaniaSystemInformation>();
            foreach (Type type in Assembly.GetExecutingAssembly().GetTypes())
            {
                // Checking IsInterface and IsAbstract keeps the interface itself and abstract
                // bases out, since Activator could not create them.
                if (typeof(IEvdaniaSystemInformation).IsAssignableFrom(type) && type.IsInterface == false && type.IsAbstract == false)
                {
                    //Reports die bei der Constructor-Methode einen Fehler verursachen werden hier ausgelassen:
                    try
                    {
                        evdaniaSystemInformationList.Add((IEvdaniaSystemInformation)Activator.CreateInstance(type));
                    }
                    catch (Exception ex)
                    {
                        evdaniaSystemProcessingExceptionSTRB.AppendLine("Fehler beim auslesen von " + type.Namespace + '.' + type.Name);
                        evdaniaSystemProcessingExceptionSTRB.AppendLine(HelperClassGeneral.FormatException(ex, false, true));
                    }
                }
            }
            //ZUSATZCHECK:
            if (HelperClassGeneral.CheckEvdaniaIntern("HE7intern", "1") && !string.IsNullOrWhiteSpace(evdaniaSystemProcessingExceptionSTRB.ToString()))
            {
                string msgStr = "Bei dem Versuch durch alle Klassen die das Interface \"IEvdaniaSystemInformation\"\n ";
                msgStr += "implementieren zu iterieren, ist mindestenss ein Fehler aufgetreten\n\n\n";
                msgStr += evdaniaSystemProcessingExceptionSTRB.ToString();
                System.Windows.Forms.MessageBox.Show(msgStr, "Fehler (IEvdaniaSystemInformation)");
                // Clipboard.SetText needs an STA thread, so this branch has to run on a UI thread.
                System.Windows.Forms.Clipboard.SetText(msgStr);
            }
            return evdaniaSystemInformationList;
        }

        /// <summary>
        /// Builds the item list for one product. An info class qualifies when its product array
        /// contains the requested value or E_ProduktEx.AlleEvdaniaProdukte. For example, with
        /// HystemExtran the FOG, HystemExtran and ArcGIS classes qualify, while GIPS, KOSIM,
        /// AutoCAD and BricsCAD do not. A class whose property or GetReport throws adds no item,
        /// and its error goes into a message box built like the one in GetAllEvdaniaSysInfoClasses.
        /// </summary>
        private static EvdaniaReportList GetEntitysWithReportType(E_Produkt produkt)
        {
            System.Collections.Generic.List<IEvdaniaSystemInformation> allEvdaniaSysInfoClassLst = GetAllEvdaniaSysInfoClasses();
            EvdaniaReportList returnEvdaniaReportList = new EvdaniaReportList();
            System.Text.StringBuilder evdaniaSystemProcessingExceptionSTRB = new StringBuilder();
            foreach (IEvdaniaSystemInformation evdaniaSystemInformation in allEvdaniaSysInfoClassLst)
            {
                try
                {
                    E_Produkt[] prdArr = evdaniaSystemInformation.ProdukteDieDieseInformationBrauchen;
                    // Nur die Berichtgenerierung für das derzeitige Produkt starten (es soll nicht der komplette Bericht generiert werden obwohl nicht alle benötigten DLLs vorhanden sind)
                    if (!prdArr.Contains(produkt) && !prdArr.Contains(E_ProduktEx.AlleEvdaniaProdukte))
                    {
                        continue;
                    }
                    
                    returnEvdaniaReportList.Add(evdaniaSystemInformation.ReportType, evdaniaSystemInformation.ReportTitle, evdaniaSystemInformation.GetReport());
                }
                catch (Exception ex)
                {
                    evdaniaSystemProcessingExceptionSTRB.AppendLine(HelperClassGeneral.FormatException(ex, false, true));
                }
            }
            //ZUSATZCHECK:
            if (HelperClassGeneral.CheckEvdaniaIntern("HE7intern", "1") && !string.IsNullOrWhiteSpace(evdaniaSystemProcessingExceptionSTRB.ToString()))
            {
                string msgStr = "Bei dem Versuch durch alle Klassen die das Interface \"IEvdaniaSystemInformation\"\n ";
                msgStr += "implementieren zu iterieren, ist mindestenss ein Fehler aufgetreten\n\n\n";
                msgStr += evdaniaSystemProcessingExceptionSTRB.ToString();
                System.Windows.Forms.MessageBox.Show(msgStr, "Fehler (IEvdaniaSystemInformation)");
                System.Windows.Forms.Clipboard.SetText(msgStr);
            }
            return returnEvdaniaReportList;
        }
        private static string GetReportsFromTypeFromReportList(EvdaniaReportList evdaniaReportList, E_ReportTyp e_ReportType)
        {
            StringBuilder sbReport = new StringBuilder();
            // A null list gives an empty section rather than an exception.
            if (evdaniaReportList == null)
            {
                return string.Empty;
            }
            // Null items are skipped along with items of other types.
            for (int i=0; i < evdaniaReportList.Count; i++)
            {
                //Nur reports vom entsprechende Typ einbeziehen:
                if (evdaniaReportList[i] == null || evdaniaReportList[i].Type != e_ReportType)
                {
                    continue;
                }
                // Reports are joined with no separator, so each report has to end with its own
                // line break.
                sbReport.Append(evdaniaReportList[i].Report);
            }
            return sbReport.ToString();
        }
        #endregion
    }
}
