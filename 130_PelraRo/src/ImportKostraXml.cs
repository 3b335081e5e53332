/*
 * Imports a DWD KOSTRA XML file into a KostraDO that is fetched by name from the EvdaniaSystem.
 * File and object names come either from an FrmImportKostra dialog or, after SetNames, directly
 * from the caller. ReadKostraFile then loads the XML with Windows-1252, detects the KOSTRA type
 * from the metadata, and copies location, remark, season and raster cell onto the object. For
 * every type except KOSTRA 2020, it also writes the heights for return periods 1 and 100 per
 * duration into the object's properties by reflection. A file whose structure does not fit ends in
 * an exception with a resource text.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Xml;

namespace PelraRo
{
    public class ImportKostraXml : ImportBasis
    {
        #region Properties

        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public Icon Icon
        {
            get;
            set;
        }

        #endregion

        #region Attribute

        /// <summary>
        /// Stays true unless SetNames runs, so ReadKostraFile shows the dialog by default.
        /// </summary>
        private bool useDialog = true;
        private string m_strName;
        protected NumberFormatInfo m_ni;

        #endregion

        #region Konstruktoren

        public ImportKostraXml(EvdaniaSystem system) : base(string.Empty, system)
        {
            // The installed UI culture's number format is copied and only its decimal separator is
            // forced to a point, so values like 12.5 in the file parse the same on a German
            // system.
            CultureInfo c = CultureInfo.InstalledUICulture;
            m_ni = (NumberFormatInfo)c.NumberFormat.Clone();
            m_ni.NumberDecimalSeparator = ".";
        }

        #endregion

        #region Attribute-Zugriff

        /// <summary>
        /// Name des KOSTRA-Objekts
        /// </summary>
        public string KostraName
        {
            get { return m_strName; }
        }

        /// <summary>
        /// Call this before ReadKostraFile to skip the dialog. It sets the file path and the name
        /// used to fetch the KOSTRA object.
        /// </summary>
        public void SetNames(string dateiname, string objektname)
        {
            useDialog = false;
            Dateiname = dateiname;
            m_strName = objektname;
        }
        #endregion

        #region Auswertung der ausgelesenen Daten

        protected EJahresabschnitt GetJahresabschnitt(string str)
        {
            // The checks are case-sensitive and ordered: Januar is tested first, then Mai, then
            // April. So "Oktober - April" maps to Oktober_April, and text containing none of the
            // three maps to KeineAngabe.
            if (str.Contains("Januar"))
                return EJahresabschnitt.Januar_Dezember;
            else if (str.Contains("Mai"))
                return EJahresabschnitt.Mai_September;
            else if (str.Contains("April"))
                return EJahresabschnitt.Oktober_April;

            return EJahresabschnitt.KeineAngabe;
        }

        #endregion

        #region Methods

        protected override void ReadFile()
        {
            // The bool result is dropped, so a cancelled dialog passes silently here.
            ReadKostraFile();
        }

        /// <summary>
        /// Set from the fetched object before the file is parsed, so it already holds the object's
        /// id if parsing later throws.
        /// </summary>
        public int ImportedID { get; private set; }
        public bool ReadKostraFile()
        {
            if (useDialog)
            {
                FrmImportKostra frm = new FrmImportKostra(extranSystem);
                if (Icon != null)
                    frm.Icon = Icon;

                frm.ShowDialog();
                // Cancelling returns false before any object is fetched or any file is opened.
                if (frm.DialogResult == DialogResult.Cancel)
                    return false;

                Dateiname = frm.Dateiname;
                m_strName = frm.ObjektName;
            }

            // The object is fetched before the file is read, and every value below is written onto
            // this instance.
            var KDO = this.extranSystem.GetByName<KostraDO>(m_strName, true);
            ImportedID = KDO.Id;

            string targetNamespace = "http://www.dwd.de";
            string nsmgrPrefix = "dwd";

            XmlReaderSettings xmlSettings = new XmlReaderSettings();
            xmlSettings.ValidationType = ValidationType.None;
            // Registering the code-pages provider lets Encoding.GetEncoding(1252) succeed on .NET
            // Core and later; without it that call throws.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            XmlParserContext context = new XmlParserContext(null, null, null, XmlSpace.None);
            context.Encoding = Encoding.GetEncoding(1252);

            using (XmlReader xmlReader = XmlReader.Create(Dateiname, xmlSettings, context))
            {
                XmlDocument doc = new XmlDocument();
                XmlNamespaceManager mgr = new XmlNamespaceManager(doc.NameTable);
                // Binds the dwd prefix to the DWD namespace so that /dwd:dwd can match the
                // namespaced root element.
                mgr.AddNamespace(nsmgrPrefix, targetNamespace);
                doc.Load(xmlReader);

                string nsmgrpath = "/dwd:dwd/KOSTRA";

                XmlNode xnDatenbasis = doc.SelectSingleNode(nsmgrpath + @"/KOSTRA-Datenbasis", mgr);
                // When the namespaced root yields no Datenbasis, the older KOSTRA/Metadaten path
                // is tried. The path chosen here is used for every later metadata lookup,
                // including Datenquelle.
                if (xnDatenbasis == null) //alter Test
                {
                    nsmgrpath = @"/KOSTRA/Metadaten";
                    xnDatenbasis = doc.SelectSingleNode(nsmgrpath + @"/KOSTRA-Datenbasis", mgr);
                }
                XmlNode xnDatenquelle = doc.SelectSingleNode(nsmgrpath + @"/KOSTRA-Datenquelle", mgr);
                if (xnDatenbasis == null)
                    throw new Exception(Properties.Resource.NoKostraDatenbasis);
                // The type is chosen by exact text: 1951-2010 is split by the data source into
                // KOS2010R or KOS2010, and any other period throws.
                if (xnDatenbasis.InnerText == "1951-2000")
                {
                    KDO.Typ = EKostraTyp.KOS2000;
                } else if (xnDatenbasis.InnerText == "1951-2010")
                {
                    if (xnDatenquelle != null && xnDatenquelle.InnerText == "KOSTRA-DWD 2010R")
                        KDO.Typ = EKostraTyp.KOS2010R;
                    else KDO.Typ = EKostraTyp.KOS2010;
                } else if(xnDatenbasis.InnerText == "1951-2020")
                {
                    KDO.Typ = EKostraTyp.Kostra2020;
                }else
                    throw new Exception(Properties.Resource.UnbekKostraDatenquelle);

                XmlNode xnOrt = doc.SelectSingleNode(nsmgrpath + @"/Ortsname", mgr);
                if (xnOrt != null && !string.IsNullOrEmpty(xnOrt.InnerText))
                {
                    // Assigning here replaces any comment the object already had.
                    KDO.Kommentar = Properties.Resource.Ort + ": " + xnOrt.InnerText;
                }
                XmlNode xnBemerkung = doc.SelectSingleNode(nsmgrpath + @"/Bemerkung", mgr);
                if (xnBemerkung != null)
                {
                    // The remark is added on a new line only when text is already present, giving
                    // for example the Ort label and place, then a line break, then the remark.
                    KDO.Kommentar += String.IsNullOrEmpty(KDO.Kommentar) ? xnBemerkung.InnerText : Environment.NewLine + xnBemerkung.InnerText;
                }
                XmlNode xnZeitspanne = doc.SelectSingleNode(nsmgrpath + @"/Zeitspanne", mgr);
                if (xnZeitspanne != null)
                {
                    KDO.Jahresabschnitt = GetJahresabschnitt(xnZeitspanne.InnerText);
                }
                // Missing raster nodes leave Spalte and Zeile unchanged. Present ones go through
                // int.Parse and throw on non-integer text.
                XmlNode xnRasterfeldspalte = doc.SelectSingleNode(nsmgrpath + @"/Rasterfeldspalte", mgr);
                if (xnRasterfeldspalte != null)
                {
                    KDO.Spalte = int.Parse(xnRasterfeldspalte.InnerText);
                }
                XmlNode xnRasterfeldzeile = doc.SelectSingleNode(nsmgrpath + @"/Rasterfeldzeile", mgr);
                if (xnRasterfeldzeile != null)
                {
                    KDO.Zeile = int.Parse(xnRasterfeldzeile.InnerText);
                }

                //bei KOSTRA 2020 werden die Werte nicht aus der Datei gelesen
                if (KDO.Typ != EKostraTyp.Kostra2020)
                {
                    //<T a="1.0">
                    XmlNode xnT1 = doc.SelectSingleNode("/dwd:dwd/Grunddaten/T[@a=1.0]", mgr);
                    // The return-period nodes are looked up under the namespaced root first, and
                    // anywhere in the document when the older layout is used.
                    if (xnT1 == null)
                        xnT1 = doc.SelectSingleNode("//Grunddaten/T[@a=1.0]", mgr);
                    // The predicate [@a=1.0] compares numerically, so a="1" matches as well.
                    // Lacking this node in both layouts is fatal.
                    if (xnT1 == null)
                    {
                        throw new Exception(Properties.Resource.ErforderlicheDatenFehlen);
                    }

                    //<T a="100.0">
                    XmlNode xnT100 = doc.SelectSingleNode("/dwd:dwd/Grunddaten/T[@a=100.0]", mgr);
                    if (xnT100 == null)
                        xnT100 = doc.SelectSingleNode("//Grunddaten/T[@a=100.0]", mgr);
                    if (xnT100 == null)
                    {
                        throw new Exception(Properties.Resource.ErforderlicheDatenFehlen);
                    }


                    int[] dauern;

                    // Durations in minutes per type: KOS2000 has six, KOS2010 has four including
                    // 12 h, and KOS2010R has four with 24 h instead of 12 h.
                    if (KDO.Typ == EKostraTyp.KOS2000)
                    {
                        dauern = new int[] { 15, 60, 720, 1440, 2880, 4320 };
                    }
                    else if (KDO.Typ == EKostraTyp.KOS2010)
                    {
                        dauern = new int[] { 15, 60, 720, 4320 };
                    }
                    else
                    {
                        dauern = new int[] { 15, 60, 1440, 4320 };
                    }

                    foreach (int dauer in dauern)
                    {
                        // The T1 lookup compares dauer as a number, while the T100 lookup quotes
                        // it and compares text. So the T100 attribute must read exactly like the
                        // number, for example 720.
                        XmlNode xnT1D = xnT1.SelectSingleNode(string.Format(@"./D [@dauer={0}]/hN", dauer.ToString()));
                        XmlNode xnT100D = xnT100.SelectSingleNode(string.Format(@"./D [@dauer='{0}']/hN", dauer.ToString()));
                        if (xnT1D == null || xnT100D == null)
                        {
                            throw new Exception(Properties.Resource.ErforderlicheDatenFehlen);
                        }

                        //Suche des DO-Properties per Reflection
                        var KDOType = KDO.GetType();
                        PropertyInfo Tn;
                        PropertyInfo Tx;
                        // Property names follow the duration: up to 60 minutes they end in min, as
                        // in T1D15min. Longer durations are given in hours, so 720 becomes
                        // T1D12std and 4320 becomes T100D72std. The KostraDO type must offer each
                        // of these names.
                        if (dauer <= 60)
                        {
                            Tn = KDOType.GetProperty(string.Format(@"T1D{0}min", dauer));
                            Tx = KDOType.GetProperty(string.Format(@"T100D{0}min", dauer));
                        }
                        else
                        {
                            Tn = KDOType.GetProperty(string.Format(@"T1D{0}std", dauer / 60));
                            Tx = KDOType.GetProperty(string.Format(@"T100D{0}std", dauer / 60));
                        }

                        //Objekte via Reflection setzen, Referenz: https://msdn.microsoft.com/de-de/library/b05d59ty(v=vs.110).aspx
                        Tn.SetValue(KDO, double.Parse(xnT1D.InnerText, m_ni));
                        // Both values use the point-decimal format from the constructor, so 23.4
                        // parses as 23.4 whatever the machine culture.
                        Tx.SetValue(KDO, double.Parse(xnT100D.InnerText, m_ni));
                    }
                }

            }
            // Reaching this point means every required node was found and its value set on the
            // object.
            return true;
        }





        #endregion
    }
}
