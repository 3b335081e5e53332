namespace Evdania.Viewer.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.Viewer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string AboutViewerFree
        {
            get { return ResourceManager.GetString("AboutViewerFree", resourceCulture); }
        }

        internal static string AlleDateien
        {
            get { return ResourceManager.GetString("AlleDateien", resourceCulture); }
        }

        internal static string AusdehnungX
        {
            get { return ResourceManager.GetString("AusdehnungX", resourceCulture); }
        }

        internal static string BerichtAufrufenSuffix
        {
            get { return ResourceManager.GetString("BerichtAufrufenSuffix", resourceCulture); }
        }

        internal static string BitteNeustarten
        {
            get { return ResourceManager.GetString("BitteNeustarten", resourceCulture); }
        }

        internal static string btnFilterAnwendenV2
        {
            get { return ResourceManager.GetString("btnFilterAnwendenV2", resourceCulture); }
        }

        internal static string cbFilterInversV2
        {
            get { return ResourceManager.GetString("cbFilterInversV2", resourceCulture); }
        }

        internal static string EinstAllgemein
        {
            get { return ResourceManager.GetString("EinstAllgemein", resourceCulture); }
        }

        internal static string Fehler
        {
            get { return ResourceManager.GetString("Fehler", resourceCulture); }
        }

        internal static string Fehlermeldungen
        {
            get { return ResourceManager.GetString("Fehlermeldungen", resourceCulture); }
        }

        internal static string Framework
        {
            get { return ResourceManager.GetString("Framework", resourceCulture); }
        }

        internal static string GanglinienKonstantenAngeschaltet
        {
            get { return ResourceManager.GetString("GanglinienKonstantenAngeschaltet", resourceCulture); }
        }

        internal static string GanglinienKonstantenAusgeschaltet
        {
            get { return ResourceManager.GetString("GanglinienKonstantenAusgeschaltet", resourceCulture); }
        }

        internal static string Gruppenfilter
        {
            get { return ResourceManager.GetString("Gruppenfilter", resourceCulture); }
        }

        internal static string HBSStatusNull
        {
            get { return ResourceManager.GetString("HBSStatusNull", resourceCulture); }
        }

        internal static string HBSStatusSet
        {
            get { return ResourceManager.GetString("HBSStatusSet", resourceCulture); }
        }

        internal static string HelpFile
        {
            get { return ResourceManager.GetString("HelpFile", resourceCulture); }
        }

        internal static string ImportErg_KeineMeldungen
        {
            get { return ResourceManager.GetString("ImportErg_KeineMeldungen", resourceCulture); }
        }

        internal static string ImportErg_Meldungen
        {
            get { return ResourceManager.GetString("ImportErg_Meldungen", resourceCulture); }
        }

        internal static string InfoNetzansichtenSynchronisiert
        {
            get { return ResourceManager.GetString("InfoNetzansichtenSynchronisiert", resourceCulture); }
        }

        internal static string Information
        {
            get { return ResourceManager.GetString("Information", resourceCulture); }
        }

        internal static string InfoUebersProgName
        {
            get { return ResourceManager.GetString("InfoUebersProgName", resourceCulture); }
        }

        internal static string EvdaniaDatenbanken
        {
            get { return ResourceManager.GetString("EvdaniaDatenbanken", resourceCulture); }
        }

        internal static string EvdaniaErgebnisdatenbanken
        {
            get { return ResourceManager.GetString("EvdaniaErgebnisdatenbanken", resourceCulture); }
        }

        internal static string KBSStatusNull
        {
            get { return ResourceManager.GetString("KBSStatusNull", resourceCulture); }
        }

        internal static string KBSStatusSet
        {
            get { return ResourceManager.GetString("KBSStatusSet", resourceCulture); }
        }

        internal static string KeineAktuelleDatenbank
        {
            get { return ResourceManager.GetString("KeineAktuelleDatenbank", resourceCulture); }
        }

        internal static string KonnteProjDateiNichtOeffnen
        {
            get { return ResourceManager.GetString("KonnteProjDateiNichtOeffnen", resourceCulture); }
        }

        internal static global::System.Drawing.Icon KOSIMV
        {
            get { return ((global::System.Drawing.Icon)(ResourceManager.GetObject("KOSIMV", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap KosimVBMP
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("KosimVBMP", resourceCulture))); }
        }

        internal static string LinkHilfeFAQ
        {
            get { return ResourceManager.GetString("LinkHilfeFAQ", resourceCulture); }
        }

        internal static string LinkHilfeYoutube
        {
            get { return ResourceManager.GetString("LinkHilfeYoutube", resourceCulture); }
        }

        internal static string NichtBekannteExtension
        {
            get { return ResourceManager.GetString("NichtBekannteExtension", resourceCulture); }
        }

        internal static string OpenFileTitle
        {
            get { return ResourceManager.GetString("OpenFileTitle", resourceCulture); }
        }

        internal static string OpenProjFileFilter
        {
            get { return ResourceManager.GetString("OpenProjFileFilter", resourceCulture); }
        }

        internal static string OpenProjFileTitle
        {
            get { return ResourceManager.GetString("OpenProjFileTitle", resourceCulture); }
        }

        internal static string Prueflizenz
        {
            get { return ResourceManager.GetString("Prueflizenz", resourceCulture); }
        }

        internal static string Schullizenz
        {
            get { return ResourceManager.GetString("Schullizenz", resourceCulture); }
        }

        internal static string SpracheinstellungenKorrigiert
        {
            get { return ResourceManager.GetString("SpracheinstellungenKorrigiert", resourceCulture); }
        }

        internal static string TooltipGruppenfilter
        {
            get { return ResourceManager.GetString("TooltipGruppenfilter", resourceCulture); }
        }

        internal static string TooltipGruppenfilterInvers
        {
            get { return ResourceManager.GetString("TooltipGruppenfilterInvers", resourceCulture); }
        }

        internal static global::System.Drawing.Icon ViewerFree
        {
            get { return ((global::System.Drawing.Icon)(ResourceManager.GetObject("ViewerFree", resourceCulture))); }
        }
    
        internal static global::System.Drawing.Bitmap Netz2Tabelle
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Netz2Tabelle", resourceCulture))); }
        }

        internal static string OpenFileFilter
        {
            get { return ResourceManager.GetString("OpenFileFilter", resourceCulture); }
        }
}
}
