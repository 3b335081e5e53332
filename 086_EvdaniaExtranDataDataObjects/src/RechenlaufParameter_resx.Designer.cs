namespace Evdania.Extran.Data.DataObjects
{
    using System.Diagnostics;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class RechenlaufParameter_resx
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal RechenlaufParameter_resx() { }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.Extran.Data.DataObjects.RechenlaufParameter_resx", typeof(RechenlaufParameter_resx).Assembly);
                    resourceMan = temp;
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
        internal static string BauwerkDO_ClassName
        {
            get
            {
                return ResourceManager.GetString("BauwerkDO_ClassName", resourceCulture);
            }
        }

        internal static string BauwerkDO_Description
        {
            get
            {
                return ResourceManager.GetString("BauwerkDO_Description", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_Auslastung
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_Auslastung", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_Auslastung_Description
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_Auslastung_Description", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_Auslastung_Unit
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_Auslastung_Unit", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_ClassName
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_ClassName", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_CV_ConditionClassValidator1
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_CV_ConditionClassValidator2
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_Description
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_Description", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_ExtranParametersatz
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_ExtranParametersatz", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_ExtranParametersatz_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_ExtranParametersatz_ConditionValidator1", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_ExtranParametersatz_Description
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_ExtranParametersatz_Description", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_GesperrteHaltungen
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_GesperrteHaltungen", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_GesperrteHaltungen_Description
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_GesperrteHaltungen_Description", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_Haltungen
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_Haltungen", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_Haltungen_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_Haltungen_ConditionValidator1", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_Haltungen_Description
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_Haltungen_Description", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_ProfilListe
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_ProfilListe", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_ProfilListe_Description
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_ProfilListe_Description", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_Standardprofile
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_Standardprofile", resourceCulture);
            }
        }

        internal static string BemessungParametersatzDO_Standardprofile_Description
        {
            get
            {
                return ResourceManager.GetString("BemessungParametersatzDO_Standardprofile_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ClassName
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ClassName", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ControlParFile
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ControlParFile", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ControlParFile_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ControlParFile_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_Detailausgabe
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_Detailausgabe", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_Detailausgabe_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_Detailausgabe_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_LaengeZeitschritt
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_LaengeZeitschritt", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_LaengeZeitschritt_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_LaengeZeitschritt_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeDurchflussmessung
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeDurchflussmessung", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeDurchflussmessung_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeDurchflussmessung_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeKonzentration1
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeKonzentration1", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeKonzentration1_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeKonzentration1_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeKonzentration2
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeKonzentration2", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeKonzentration2_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeKonzentration2_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeKonzentration3
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeKonzentration3", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeKonzentration3_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeKonzentration3_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeKonzentration4
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeKonzentration4", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeKonzentration4_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeKonzentration4_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeKonzentration5
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeKonzentration5", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeKonzentration5_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeKonzentration5_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeKonzentration6
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeKonzentration6", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeKonzentration6_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeKonzentration6_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeMesselemente
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeMesselemente", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeMesselemente_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeMesselemente_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeSteuerelemente
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeSteuerelemente", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeSteuerelemente_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeSteuerelemente_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeWasserstandsmessung
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeWasserstandsmessung", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_ListeWasserstandsmessung_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_ListeWasserstandsmessung_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_NamedPipeLesen
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_NamedPipeLesen", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_NamedPipeLesen_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_NamedPipeLesen_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_NamedPipeSchreiben
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_NamedPipeSchreiben", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_NamedPipeSchreiben_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_NamedPipeSchreiben_Description", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_Path2Control
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_Path2Control", resourceCulture);
            }
        }

        internal static string ControlExtranParametersatzDO_Path2Control_Description
        {
            get
            {
                return ResourceManager.GetString("ControlExtranParametersatzDO_Path2Control_Description", resourceCulture);
            }
        }

        internal static string ControlMesselementDO_ClassName
        {
            get
            {
                return ResourceManager.GetString("ControlMesselementDO_ClassName", resourceCulture);
            }
        }

        internal static string ControlMesselementDO_Description
        {
            get
            {
                return ResourceManager.GetString("ControlMesselementDO_Description", resourceCulture);
            }
        }

        internal static string ControlMesselementDO_Typ
        {
            get
            {
                return ResourceManager.GetString("ControlMesselementDO_Typ", resourceCulture);
            }
        }

        internal static string ControlMesselementDO_Typ_Description
        {
            get
            {
                return ResourceManager.GetString("ControlMesselementDO_Typ_Description", resourceCulture);
            }
        }

        internal static string ControlMesselementDO_Zeitversatz
        {
            get
            {
                return ResourceManager.GetString("ControlMesselementDO_Zeitversatz", resourceCulture);
            }
        }

        internal static string ControlMesselementDO_Zeitversatz_Description
        {
            get
            {
                return ResourceManager.GetString("ControlMesselementDO_Zeitversatz_Description", resourceCulture);
            }
        }

        internal static string ControlSteuerelementDO_Aenderungsmass
        {
            get
            {
                return ResourceManager.GetString("ControlSteuerelementDO_Aenderungsmass", resourceCulture);
            }
        }

        internal static string ControlSteuerelementDO_Aenderungsmass_Description
        {
            get
            {
                return ResourceManager.GetString("ControlSteuerelementDO_Aenderungsmass_Description", resourceCulture);
            }
        }

        internal static string ControlSteuerelementDO_ClassName
        {
            get
            {
                return ResourceManager.GetString("ControlSteuerelementDO_ClassName", resourceCulture);
            }
        }

        internal static string ControlSteuerelementDO_Description
        {
            get
            {
                return ResourceManager.GetString("ControlSteuerelementDO_Description", resourceCulture);
            }
        }

        internal static string ControlSteuerelementDO_SollwertIgnorieren
        {
            get
            {
                return ResourceManager.GetString("ControlSteuerelementDO_SollwertIgnorieren", resourceCulture);
            }
        }

        internal static string ControlSteuerelementDO_SollwertIgnorieren_Description
        {
            get
            {
                return ResourceManager.GetString("ControlSteuerelementDO_SollwertIgnorieren_Description", resourceCulture);
            }
        }

        internal static string ControlSteuerelementDO_Steuerelement
        {
            get
            {
                return ResourceManager.GetString("ControlSteuerelementDO_Steuerelement", resourceCulture);
            }
        }

        internal static string ControlSteuerelementDO_Steuerelement_Description
        {
            get
            {
                return ResourceManager.GetString("ControlSteuerelementDO_Steuerelement_Description", resourceCulture);
            }
        }

        internal static string ControlSteuerelementDO_Typ
        {
            get
            {
                return ResourceManager.GetString("ControlSteuerelementDO_Typ", resourceCulture);
            }
        }

        internal static string ControlSteuerelementDO_Typ_Description
        {
            get
            {
                return ResourceManager.GetString("ControlSteuerelementDO_Typ_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_AusgabeGeschw
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_AusgabeGeschw", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_AusgabeGeschw_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_AusgabeGeschw_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_AusgabeWasserstand
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_AusgabeWasserstand", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_AusgabeWasserstand_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_AusgabeWasserstand_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_Ausgabezeitschritt
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_Ausgabezeitschritt", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_Ausgabezeitschritt_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_Ausgabezeitschritt_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_BerichtAnfang
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_BerichtAnfang", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_BerichtAnfang_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_BerichtAnfang_ConditionValidator1", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_BerichtAnfang_ConditionValidator2
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_BerichtAnfang_ConditionValidator2", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_BerichtAnfang_ConditionValidator3
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_BerichtAnfang_ConditionValidator3", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_BerichtAnfang_ConditionValidator4
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_BerichtAnfang_ConditionValidator4", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_BerichtAnfang_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_BerichtAnfang_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_BerichtEnde
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_BerichtEnde", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_BerichtEnde_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_BerichtEnde_ConditionValidator1", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_BerichtEnde_ConditionValidator2
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_BerichtEnde_ConditionValidator2", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_BerichtEnde_ConditionValidator3
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_BerichtEnde_ConditionValidator3", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_BerichtEnde_ConditionValidator4
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_BerichtEnde_ConditionValidator4", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_BerichtEnde_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_BerichtEnde_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ClassName
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ClassName", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ExtranParametersatz
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ExtranParametersatz", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ExtranParametersatz_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ExtranParametersatz_ConditionValidator1", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ExtranParametersatz_ConditionValidator2
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ExtranParametersatz_ConditionValidator2", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ExtranParametersatz_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ExtranParametersatz_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_Mindestwasserstand
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_Mindestwasserstand", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_Mindestwasserstand_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_Mindestwasserstand_ConditionValidator1", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_Mindestwasserstand_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_Mindestwasserstand_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_Mindestwasserstand_Unit
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_Mindestwasserstand_Unit", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ModelName
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ModelName", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ModelName_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ModelName_ConditionValidator1", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ModelName_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ModelName_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_RainSeriesFileName
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_RainSeriesFileName", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_RainSeriesFileName_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_RainSeriesFileName_ConditionValidator1", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_RainSeriesFileName_ConditionValidator2
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_RainSeriesFileName_ConditionValidator2", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_RainSeriesFileName_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_RainSeriesFileName_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_RelativeHoehenAnAuslaessen
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_RelativeHoehenAnAuslaessen", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_RelativeHoehenAnAuslaessen_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_RelativeHoehenAnAuslaessen_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ResultName
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ResultName", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ResultName_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ResultName_ConditionValidator1", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ResultName_ConditionValidator2
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ResultName_ConditionValidator2", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ResultName_ConditionValidator3
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ResultName_ConditionValidator3", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ResultName_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ResultName_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_SimulationAnfang
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_SimulationAnfang", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_SimulationAnfang_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_SimulationAnfang_ConditionValidator1", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_SimulationAnfang_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_SimulationAnfang_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_Simulieren
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_Simulieren", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_Simulieren_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_Simulieren_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_Starte2DSpaeter
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_Starte2DSpaeter", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_Starte2DSpaeter_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_Starte2DSpaeter_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_TimeStepMax
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_TimeStepMax", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_TimeStepMax_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_TimeStepMax_ConditionValidator1", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_TimeStepMax_ConditionValidator2
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_TimeStepMax_ConditionValidator2", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_TimeStepMax_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_TimeStepMax_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_TimeStepMax_Unit
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_TimeStepMax_Unit", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_TimeStepMin
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_TimeStepMin", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_TimeStepMin_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_TimeStepMin_ConditionValidator1", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_TimeStepMin_ConditionValidator2
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_TimeStepMin_ConditionValidator2", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_TimeStepMin_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_TimeStepMin_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_TimeStepMin_Unit
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_TimeStepMin_Unit", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_Zeitschrittausgabe
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_Zeitschrittausgabe", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_Zeitschrittausgabe_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_Zeitschrittausgabe_Description", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ZeitschrittausgabeGeschw
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ZeitschrittausgabeGeschw", resourceCulture);
            }
        }

        internal static string Extran2DParametersatzDO_ZeitschrittausgabeGeschw_Description
        {
            get
            {
                return ResourceManager.GetString("Extran2DParametersatzDO_ZeitschrittausgabeGeschw_Description", resourceCulture);
            }
        }

        internal static string ExtranParametersatzDO_AnsatzDoppeltrapezSWMM
        {
            get
            {
                return ResourceManager.GetString("ExtranParametersatzDO_AnsatzDoppeltrapezSWMM", resourceCulture);
            }
        }

        internal static string ExtranParametersatzDO_AnsatzDoppeltrapezSWMM_Description
        {
            get
            {
                return ResourceManager.GetString("ExtranParametersatzDO_AnsatzDoppeltrapezSWMM_Description", resourceCulture);
            }
        }

        internal static string ExtranParametersatzDO_Bemessung
        {
            get
            {
                return ResourceManager.GetString("ExtranParametersatzDO_Bemessung", resourceCulture);
            }
        }

        internal static string ExtranParametersatzDO_Bemessung_Description
        {
            get
            {
                return ResourceManager.GetString("ExtranParametersatzDO_Bemessung_Description", resourceCulture);
            }
        }

        internal static string ExtranParametersatzDO_BerichtAnfang
        {
            get
            {
                return ResourceManager.GetString("ExtranParametersatzDO_BerichtAnfang", resourceCulture);
            }
        }

        internal static string ExtranParametersatzDO_BerichtAnfang_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("ExtranParametersatzDO_BerichtAnfang_ConditionValidator1", resourceCulture);
            }
        }

        internal static string ExtranParametersatzDO_BerichtAnfang_ConditionValidator2
        {
            get
            {
                return ResourceManager.GetString("ExtranParametersatzDO_BerichtAnfang_ConditionValidator2", resourceCulture);
            }
        }

        internal static string ExtranParametersatzDO_BerichtAnfang_Description
        {
            get
            {
                return ResourceManager.GetString("ExtranParametersatzDO_BerichtAnfang_Description", resourceCulture);
            }
        }

        internal static string ExtranParametersatzDO_BerichtEnde
        {
            get
            {
                return ResourceManager.GetString("ExtranParametersatzDO_BerichtEnde", resourceCulture);
            }
        }

        internal static string ExtranParametersatzDO_BerichtEnde_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("ExtranParametersatzDO_BerichtEnde_ConditionValidator1", resourceCulture);
            }
        }

        internal static string ExtranParametersatzDO_BerichtEnde_ConditionValidator2
        {
            get
            {
                return ResourceManager.GetString("ExtranParametersatzDO_BerichtEnde_ConditionValidator2", resourceCulture);
            }
        }

        internal static string ExtranParametersatzDO_BerichtEnde_Description
        {
            get
            {
                return ResourceManager.GetString("ExtranParametersatzDO_BerichtEnde_Description", resourceCulture);
            }
        }

        internal static string ExtranParametersatzDO_BerichtZeitschritt
        {
            get
            {
                return ResourceManager.GetString("ExtranParametersatzDO_BerichtZeitschritt", resourceCulture);
            }
        }

        internal static string ExtranParametersatzDO_BerichtZeitschritt_ConditionValidator1
        {
            get
            {
                return ResourceManager.GetString("ExtranParametersatzDO_BerichtZeitschritt_ConditionValidator1", resourceCulture);
            }
        }
    }
}
