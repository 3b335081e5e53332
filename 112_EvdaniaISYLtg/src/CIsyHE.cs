/*
 * Holds an id, a designation and a name for one of two tables, chosen when the object is built.
 */
using System.Data.OleDb;
using System.Windows.Forms;

namespace Evdania.ISYLtg
{
    public class CIsyHE : CHelper
    {
        public enum eIsyHETabelle
        {
             Schacht = 0
            ,Haltung = 1
        };

        protected string m_strTabelle;
        protected int? m_iId;
        protected string m_strObjektbezeichnung;
        protected string m_strName;

        public int? Id
        {
            get { return m_iId; }
            set { m_iId = value; }
        }
        public string Objektbezeichnung
        {
            get { return m_strObjektbezeichnung; }
            set { m_strObjektbezeichnung = value; }
        }
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }




        /// <summary>
        /// Only the two enum values set a table name; any other value passed as an int cast leaves
        /// m_strTabelle null.
        /// </summary>
        public CIsyHE(eIsyHETabelle eWas)
        {
            switch (eWas)
            {
                case eIsyHETabelle.Schacht:
                    m_strTabelle = "ISY_SchachtHE";
                    break;
                case eIsyHETabelle.Haltung:
                    m_strTabelle = "ISY_HaltungHE";
                    break;
            }
        }
    }
}
