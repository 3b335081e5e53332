/*
 * Turns a named pipe record from the database into the wrapped edge object and writes it as ISYBAU
 * XML. ReadDb looks the record up by name and hands it to SetFields, which copies the name and the
 * upper and lower manholes. WriteIsyXml writes the base type's first part, an empty "Haltung"
 * element and the base type's second part, then logs success or failure under the wrapped object's
 * name.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.ISYLtg.Properties;
using System;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.ISYLtg
{
    public class CHaltungHystemExtran : CStammKanteType
    {
        public CHaltungHystemExtran(IsyStammKanteTypeDO inner) : base(inner)
        {

        }

        public override bool WriteIsyXml(XmlWriter writer)
        {
            bool bResult = true;
            bResult = WriteIsyXml1(writer);

            writer.WriteStartElement("Haltung");
            writer.WriteEndElement();
            
            // The second part is written even if the first failed, and the result is true only if
            // both parts succeed.
            bResult = WriteIsyXml2(writer) && bResult;

            string strError;
            if (bResult)
            {
                strError = string.Format(Resources.Haltung + ' ' + "{0}" + " ("+ Resources.Minimaldaten + ") " + Resources.ObjektExportiert, InnerObject.Name);
                CGlobal.LogFile.WriteComment(strError);
            }
            else
            {
                strError = string.Format(Resources.Haltung + ' ' + "{0}" + ' ' + '(' + Resources.Minimaldaten + ") " + Resources.ObjektNichtUnvollstaendigExportiert, InnerObject.Name);
                CGlobal.LogFile.WriteLine(strError, ErrorLevel.Fehler);
            }

            return bResult;
        }

        public bool ReadDb(ExtranSystem db, string strName)
        {
            bool bResult = false;
            RohrDO haltung = db.GetByName<RohrDO>(strName);
            // An unknown name leaves the wrapped object unchanged and returns false.
            if (haltung != null)
                bResult = SetFields(haltung);

            return bResult;
        }

        public bool SetFields(RohrDO haltung)
        {
            bool bResult = true;

            // A null record returns false before any field is touched.
            if(haltung == null)
                return false;

            // An exception here is logged rather than rethrown; fields assigned before the failing
            // one keep their new values.
            try
            {
                InnerObject.Name = haltung.Name;
                InnerObject.KnotenZulauf = haltung.SchachtOben;
                InnerObject.KnotenAblauf = haltung.SchachtUnten;
            }
            catch(Exception ex)
            {
                CGlobal.LogFile.WriteLine(Resources.FehlerBeimSetzenDesDatensatzesDurchHaltung + ' ' + ex.Message, ErrorLevel.Fehler);
                bResult = false;
            }

        return bResult;
        }
    }
}
