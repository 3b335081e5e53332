/*
 * Extends the direct reader for result databases: it opens on the result database with the active
 * result configuration's ResultType as mode and builds an EinfaerbungReadErgebnis from that
 * configuration and the resources. Read passes the stored rules of a category to that helper,
 * which fills a new list, and only that list is returned. Predefined colorings, the node and edge
 * XML lists and node lookups come from the same helper, and Convert hands this object to the
 * old-format converter.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Resources;

using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
    public class EinfaerbungReadWriteErgebnis : EinfaerbungReadWriteDirect, IEinfaerbungReadWriteConvert, IEinfaerbungReadVordefinierte
    {
        /// <summary>
        /// Public and static, so one value is shared by all instances and can be changed from
        /// outside.
        /// </summary>
        public static EExecutingProgram Program = EExecutingProgram.HydVal;
        private ResultDatabase _resultDatabase;
        private ResultConfig _resultConfig;
        private ResourceManager _resources;
        private EinfaerbungReadErgebnis readErgebnis;


        internal ResultDatabase ResultDatabase
        {
            get { return _resultDatabase; }
        }

        internal List<XmlNode> ListeKnotenErg
        {
            get
            {
                if (readErgebnis != null)
                {
                    return readErgebnis.ListeKnotenErg;
                }
                return null;
            }
        }

        internal List<XmlNode> ListeKanteErg
        {
            get
            {
                if (readErgebnis != null)
                {
                   return readErgebnis.ListeKanteErg;
                }
                return null;
            }
        }

        /// <summary>
        /// ActiveResultconfig is used twice: its ResultType becomes the mode, and it is cast to
        /// ResultConfig for the helper, so a configuration of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public EinfaerbungReadWriteErgebnis(ResultDatabase resultDatabase, ResourceManager resources)
            : base(resultDatabase.DataBase, resultDatabase.ActiveResultconfig.ResultType)
        {
            _resultDatabase = resultDatabase;
            _resultConfig = (ResultConfig)_resultDatabase.ActiveResultconfig;
            _resources = resources;
            readErgebnis = new EinfaerbungReadErgebnis(_resultConfig, _resources);
        }

        /// <summary>
        /// The returned collection holds only what readErgebnis put into listErgebnis; the stored
        /// rules serve as its input and are not returned themselves.
        /// </summary>
        public override IEinfaerbungen Read(EKategorie kategorie, ESubKategorie subKategorie)
        {
            List<IEinfaerbung> listErgebnis = new List<IEinfaerbung>();
            IEinfaerbungen einfaerbungen = base.Read(kategorie, subKategorie);
            readErgebnis.Read(kategorie,subKategorie,einfaerbungen.ListEinfaerbungen, listErgebnis);
            return new Einfaerbungen() {ListEinfaerbungen = listErgebnis };
        }

        /// <summary>
        /// Ladet aus dem Ergebnis die vordefinierten Einfärbungen zur Filterung der Ansicht
        /// </summary>
        /// <returns>Einfaerbungen</returns>
        public IEinfaerbungen ReadVordefinierte(ESubKategorie unter)
        {
            Einfaerbungen erg = new Einfaerbungen();
            List<IEinfaerbung> listeIeinf = readErgebnis.ReadVordefinierte(unter);
            erg.ListEinfaerbungen = listeIeinf;
            return erg;
        }

        /// <summary>
        /// Convert converts the old files in the new format and save it with the resultconfig (esri or extran)
        /// </summary>
        public void Convert()
        {
            EinfaerbungConvertFromOldErgebnis convertFromOld = new EinfaerbungConvertFromOldErgebnis(this);
            convertFromOld.Convert();
        }

        /// <summary>
        /// Returns null when no helper is present.
        /// </summary>
        public string GetNode(XmlNode node, string name)
        {
            return readErgebnis?.GetNode(node, name);
        }

    }
}
