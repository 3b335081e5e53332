/*
 * Wraps a geometric edge with a start point, an end point and an optional middle point, and reads
 * and writes it as a "Kante" XML element. Each point is handled by a CPunktType wrapped around the
 * matching point object.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.ISYLtg.Properties;
using System;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.ISYLtg
{
    public class CKanteType : CXmlHelper
    {
        public IsyGeomKanteDO InnerObject { get; set; }

        public CKanteType()
        {
            InnerObject = new IsyGeomKanteDO();
        }

        public CKanteType(short iNum)
        {
            InnerObject = new IsyGeomKanteDO();
            InnerObject.Num = iNum;
        }

        /// <summary>
        /// Copies only the three point ids; the point objects, Num and Id are not carried over.
        /// </summary>
        public CKanteType(CKanteType kante)
        {
            InnerObject = new IsyGeomKanteDO();
            InnerObject.StartId = kante.InnerObject.StartId;
            InnerObject.EndeId = kante.InnerObject.EndeId;
            InnerObject.MitteId = kante.InnerObject.MitteId;
        }

        /// <summary>
        /// Wraps the given object without copying it, so later reads change the caller's object.
        /// </summary>
        public CKanteType(IsyGeomKanteDO kante)
        {
            InnerObject = kante;
        }

        public bool ReadIsyXml(XmlNode node)
        {
            bool bResult = true;

            // Start and Ende are required: if either is missing or fails to read, the method
            // returns false, and any point already assigned stays on InnerObject.
            XmlNode nStart = node.SelectSingleNode("Start");
            if (nStart != null)
            {
                InnerObject.Start = new IsyGeomPunktDO();
                CPunktType start = new CPunktType(InnerObject.Start);
                bResult = start.ReadIsyXml(nStart);
                if (!bResult)
                    return false;
            }
            else
                return false;

            XmlNode nEnde = node.SelectSingleNode("Ende");
            if (nEnde != null)
            {
                InnerObject.Ende = new IsyGeomPunktDO();
                CPunktType ende = new CPunktType(InnerObject.Ende);
                bResult = ende.ReadIsyXml(nEnde);
                if (!bResult)
                    return false;
            }
            else
                return false;


            // Mitte is optional and its read result is ignored, so a faulty middle point still
            // returns true.
            XmlNode nMitte = node.SelectSingleNode("Mitte");
            if (nMitte != null)
            {
                InnerObject.Mitte = new IsyGeomPunktDO();
                CPunktType mitte = new CPunktType(InnerObject.Mitte);
                mitte.ReadIsyXml(nMitte);
            }
            return bResult;
        }

        public bool WriteIsyXml(XmlWriter writer)
        {
            bool bResult = true;

            try
            {
                writer.WriteStartElement("Kante");

                CPunktType start = new CPunktType(InnerObject.Start);
                bResult = start.WriteIsyXml(writer, "Start");

                CPunktType ende = new CPunktType(InnerObject.Ende);
                bResult = ende.WriteIsyXml(writer, "Ende");

                // Start and Ende are always written, while Mitte is written only when present.
                if (InnerObject.Mitte != null)
                {
                    CPunktType mitte = new CPunktType(InnerObject.Mitte);
                    mitte.WriteIsyXml(writer, "Mitte");
                }

                writer.WriteEndElement();
            }
            catch (Exception ex)
            {
                // The error is logged with the edge Id, shown to the user, and reported as false.
                CGlobal.LogFile.WriteLine(Resources.FehlerBeimSchreibenVonISYBAUXml + " in CKanteType. Id=" + InnerObject.Id.ToString() + ". " + ex.Message, ErrorLevel.Fehler);
                MessageBox.Show(ex.Message);
                bResult = false;
            }

            return bResult;
        }
    }
}
