/*
 * Maps the Kante element of an ISY XML record onto the wrapped IsyStammKanteTypeDO and back.
 * ReadIsyXml lets the base class read its part first, then copies the node references, heights,
 * Strang, length, material and the optional Profil block from the Kante child. Writing goes
 * through the split pair WriteIsyXml1 and WriteIsyXml2 rather than WriteIsyXml. The first writes
 * the base part, then opens Kante and fills it; the second closes Kante and lets the base finish.
 * Callers must invoke them in that order, and anything written between the two calls lands inside
 * Kante.
 */
using System.Xml;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.ISYLtg
{
    public class CStammKanteType : CAbwassertechnischeAnlageType, IReadWriteIsyXml
    {
        /// <summary>
        /// Holds KantenTyp as read from XML; null when the element is absent or its text is not a
        /// number from 0 to 255.
        /// </summary>
        private byte? m_iKantenTyp;
        /// <summary>
        /// Hides the base property with a typed view of the same innerObject field; the explicit
        /// cast throws if that field holds another type.
        /// </summary>
        public new IsyStammKanteTypeDO InnerObject
        {
            get { return (IsyStammKanteTypeDO)innerObject; }
            set { innerObject = value; }
        }

        public enum eKantenTyp
        {
            Haltung = 0,
            Leitung = 1
        }

        public CStammKanteType(IsyStammKanteTypeDO kante) :base(kante)
        {
            InnerObject = kante;
        }

        public override bool ReadIsyXml(XmlNode node)
        {
            bool bResult = false;
            // Per-field success flag. Each read overwrites it and nothing checks it, so a missing
            // or unparsable child keeps its default without failing the read.
            bool bInit = true;

            bResult = base.ReadIsyXml(node);
            if (!bResult)
            {
                return false;
            }

            // Without a Kante child the read still succeeds, with only the base fields filled.
            XmlNode kanteNode = node.SelectSingleNode("child::Kante");
            if (kanteNode != null)
            {
                m_iKantenTyp = getChildNodeValue(kanteNode, "KantenTyp", (byte?)null, ref bInit);
                 
                // Node types fall back to 1 when absent or unparsable, and node names fall back to
                // an empty string.
                InnerObject.KnotenZulaufTyp = getChildNodeValue(kanteNode, "KnotenZulaufTyp", 1, ref bInit);
                InnerObject.KnotenZulauf = getChildNodeValue(kanteNode, "KnotenZulauf", "",ref bInit);
                 
                InnerObject.KnotenAblaufTyp = getChildNodeValue(kanteNode, "KnotenAblaufTyp", 1, ref bInit);
                InnerObject.KnotenAblauf = getChildNodeValue(kanteNode, "KnotenAblauf", "",ref bInit);;
                 
                // Passing the current value as the default keeps what the object already holds
                // when the element is missing.
                InnerObject.SohlhoeheZulauf = getChildNodeValue(kanteNode, "SohlhoeheZulauf", InnerObject.SohlhoeheZulauf, ref bInit);
                InnerObject.SohlhoeheAblauf = getChildNodeValue(kanteNode, "SohlhoeheAblauf",InnerObject.SohlhoeheAblauf, ref bInit);
                InnerObject.Strang = getChildNodeValue(kanteNode, "Strang",InnerObject.Strang, ref bInit);
                InnerObject.Laenge = getChildNodeValue(kanteNode, "Laenge",InnerObject.Laenge, ref bInit);
                InnerObject.Material = getChildNodeValue(kanteNode, "Material",InnerObject.Material, ref bInit);


                // Profile fields change only when a Profil child exists.
                XmlNode profilNode = kanteNode.SelectSingleNode("child::Profil");
                if (profilNode != null)
                {
                    InnerObject.Sonderprofil = getChildNodeValue(profilNode, "SonderprofilVorhanden", false, ref bInit);
                    
                    InnerObject.Profilart = getChildNodeValue(profilNode, "Profilart",InnerObject.Profilart, ref bInit);
                    InnerObject.ProfilID = getChildNodeValue(profilNode, "ProfilID",InnerObject.ProfilID, ref bInit);
                    InnerObject.Profilbreite = getChildNodeValue(profilNode, "Profilbreite",InnerObject.Profilbreite, ref bInit);
                    InnerObject.Profilhoehe = getChildNodeValue(profilNode, "Profilhoehe",InnerObject.Profilhoehe, ref bInit);
                }

             }
            return bResult;
        }


        /// <summary>
        /// Returns false without writing anything; this type is written only through WriteIsyXml1
        /// followed by WriteIsyXml2.
        /// </summary>
        public override bool WriteIsyXml(XmlWriter writer)
        {            
            return false;
        }

        public override bool WriteIsyXml1(XmlWriter writer)
        {
            bool bResult = true;

            bResult = base.WriteIsyXml1(writer);

            
            writer.WriteStartElement("Kante");

            // The write call stands left of && so that it runs even after an earlier failure. With
            // the operands swapped, a false bResult would skip every remaining element.
            bResult = writeIsyXml(writer, "KantenTyp", InnerObject.KantenTyp) && bResult;

            bResult = writeIsyXml(writer, "KnotenZulauf", InnerObject.KnotenZulauf) && bResult;

            // A resolved reference to the inflow node wins over the stored KnotenZulaufTyp, so the
            // written type follows the node object itself.
            if (InnerObject.KnotenZulaufRef != null)
            {
                bResult = writeIsyXml(writer, "KnotenZulaufTyp", InnerObject.KnotenZulaufRef.KnotenTyp) && bResult;
            }
            else
            {
                bResult = writeIsyXml(writer, "KnotenZulaufTyp", InnerObject.KnotenZulaufTyp) && bResult;
            }

            bResult = writeIsyXml(writer, "KnotenAblauf", InnerObject.KnotenAblauf) && bResult;

            if (InnerObject.KnotenAblaufRef != null)
            {
                bResult = writeIsyXml(writer, "KnotenAblaufTyp", InnerObject.KnotenAblaufRef.KnotenTyp) && bResult;
            }
            else
            {
                bResult = writeIsyXml(writer, "KnotenAblaufTyp", InnerObject.KnotenAblaufTyp) && bResult;
            }

            // Sohlhoehe values are rounded to 3 decimals and Laenge to 2; for example, 12.34567 is
            // written as 12.346.
            bResult = writeIsyXml(writer, "SohlhoeheZulauf", InnerObject.SohlhoeheZulauf,3) && bResult;
            bResult = writeIsyXml(writer, "SohlhoeheAblauf", InnerObject.SohlhoeheAblauf,3) && bResult;
            bResult = writeIsyXml(writer, "Strang", InnerObject.Strang) && bResult;
            bResult = writeIsyXml(writer, "Laenge", InnerObject.Laenge,2) && bResult;
            bResult = writeIsyXml(writer, "Material", InnerObject.Material) && bResult;

            // The Profil block is written only when Sonderprofil has a value, whether true or
            // false.
            if (InnerObject.Sonderprofil != null)
            {
                writer.WriteStartElement("Profil");
                bResult = writeIsyXml(writer, "SonderprofilVorhanden", InnerObject.Sonderprofil) && bResult;
                bResult = writeIsyXml(writer, "Profilart", InnerObject.Profilart) && bResult;
                bResult = writeIsyXml(writer, "ProfilID", InnerObject.ProfilID) && bResult;
                bResult = writeIsyXml(writer, "Profilbreite", InnerObject.Profilbreite) && bResult;
                bResult = writeIsyXml(writer, "Profilhoehe", InnerObject.Profilhoehe) && bResult;


                writer.WriteEndElement();
            }



            return bResult;
        }

        /// <summary>
        /// Closes the Kante element opened by WriteIsyXml1 before the base writes its closing part;
        /// without that earlier call it would close whatever element is open.
        /// </summary>
        public override bool WriteIsyXml2(XmlWriter writer)
        {
            writer.WriteEndElement();
            return base.WriteIsyXml2(writer);
        }

    }
}
