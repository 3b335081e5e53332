using System.Xml.Linq;
using System.Transactions;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Exportiert die CityFile für RisurSim.
    /// </summary>
    public class ExportRisursimCityFile : ExportBasis
    {
        XDocument datei;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="dateiname">Pfad der Datei die zu exportieren ist.</param>
        /// <param name="system">gültiges EvdaniaSystem</param>
        public ExportRisursimCityFile(string dateiname, EvdaniaSystem system)
            : base(dateiname, system)
        {
        }

        /// Schreibt die Datei
        ///</summary>
        protected override void WriteFile()
        {
            XElement root = new XElement("RISURSIM");
            XElement manholes = new XElement("manholes");

            root.Add(manholes);

            // Every Schacht becomes one manhole element, in the order GetList returns them.
            foreach (SchachtDO sch in extranSystem.GetList<SchachtDO>())
            {
                // size and qmaxtosewer are written as the same constants for every manhole;
                // elevinvert takes Sohlhoehe and elevsurface takes Gelaendehoehe.
                manholes.Add(new XElement("manhole",
                    new XAttribute("name", sch.Name),
                    new XAttribute("xloc", sch.XKoordinate),
                    new XAttribute("yloc", sch.YKoordinate),
                    new XAttribute("elevinvert", sch.Sohlhoehe),
                    new XAttribute("elevsurface", sch.Gelaendehoehe),
                    new XAttribute("size", 1.0),
                    new XAttribute("qmaxtosewer", 999.888)
                    ));
            }


            // The declaration names windows-1252, and Save encodes the file accordingly.
            datei = new XDocument(
                new XDeclaration("1.0", "windows-1252", "yes"),
                root);

            datei.Save(Dateiname, SaveOptions.None);
        }

        ///<summary>
        /// Schliesst die Datei explizit (ist mittels using gekapselt)
        ///</summary>
        public override void Close()
        {
            if (datei != null)
            {
                // Only the reference is dropped; the file is already complete after Save in
                // WriteFile.
                datei = null;
            }
        }
    }
}
