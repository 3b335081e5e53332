namespace evdania.Hoetra.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("evdania.Hoetra.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string FehlerNichtDefiniert
        {
            get
            {
                return ResourceManager.GetString("FehlerNichtDefiniert", resourceCulture);
            }
        }

        internal static string FehlerOeffnenDatei
        {
            get
            {
                return ResourceManager.GetString("FehlerOeffnenDatei", resourceCulture);
            }
        }

        internal static string FormFehlreGitterPunktDatensatz
        {
            get
            {
                return ResourceManager.GetString("FormFehlreGitterPunktDatensatz", resourceCulture);
            }
        }

        internal static string GitterKeinErstesLesen
        {
            get
            {
                return ResourceManager.GetString("GitterKeinErstesLesen", resourceCulture);
            }
        }

        internal static string GitterKeinZeitesLesen
        {
            get
            {
                return ResourceManager.GetString("GitterKeinZeitesLesen", resourceCulture);
            }
        }

        internal static string HeaderFehlerAuspaegungNichtRealisiert
        {
            get
            {
                return ResourceManager.GetString("HeaderFehlerAuspaegungNichtRealisiert", resourceCulture);
            }
        }

        internal static string HeaderFehlerFehlerhaftesDateiende
        {
            get
            {
                return ResourceManager.GetString("HeaderFehlerFehlerhaftesDateiende", resourceCulture);
            }
        }

        internal static string HeaderFehlerKeyWordNichtErlaubt
        {
            get
            {
                return ResourceManager.GetString("HeaderFehlerKeyWordNichtErlaubt", resourceCulture);
            }
        }

        internal static string HeaderFehlerWertNichtErlaubt
        {
            get
            {
                return ResourceManager.GetString("HeaderFehlerWertNichtErlaubt", resourceCulture);
            }
        }

        internal static string KeinGitterGefunden
        {
            get
            {
                return ResourceManager.GetString("KeinGitterGefunden", resourceCulture);
            }
        }

        internal static string KennungAbbildungssystemsNichtErlaubt
        {
            get
            {
                return ResourceManager.GetString("KennungAbbildungssystemsNichtErlaubt", resourceCulture);
            }
        }

        internal static string KennungEllipsoideNichtErlaubt
        {
            get
            {
                return ResourceManager.GetString("KennungEllipsoideNichtErlaubt", resourceCulture);
            }
        }

        internal static string MehrAlsMaxAnzGitterpunkte
        {
            get
            {
                return ResourceManager.GetString("MehrAlsMaxAnzGitterpunkte", resourceCulture);
            }
        }

        internal static string ModellIndexNichtErlaub
        {
            get
            {
                return ResourceManager.GetString("ModellIndexNichtErlaub", resourceCulture);
            }
        }

        internal static string PunktNichtImDefBereich
        {
            get
            {
                return ResourceManager.GetString("PunktNichtImDefBereich", resourceCulture);
            }
        }

        internal static string PunktNichtImRahmenGitter
        {
            get
            {
                return ResourceManager.GetString("PunktNichtImRahmenGitter", resourceCulture);
            }
        }

        internal static string UnknownError
        {
            get
            {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }
    }
}
