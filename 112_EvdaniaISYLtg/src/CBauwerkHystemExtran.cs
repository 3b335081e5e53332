/*
 * Turns a PumpeDO, WehrDO, GrundSeitenauslassDO, DrosselDO or SchieberDO of the system into an ISY
 * Bauwerk record. Both HE2Isy overloads first return the Id of an existing IsyBauwerkDO for the
 * given name or id. Otherwise they classify the entity through GetBauwerkstyp, build a new
 * IsyBauwerkDO via CBauwerkType.SetBauwerkHE, write it, and return its Id, or -1. The coordinates
 * handed over come from fields set by SetFields, which averages the two end shafts of a KanteDO.
 * SetFields therefore has to run before HE2Isy, or the record gets null coordinates or those left
 * from an earlier call on the same instance.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System.Data;

namespace Evdania.ISYLtg
{
    /// <summary>
    /// Helfer zum Einlesen der Tabelle Bauwerke aus der HE-Datenbank in ISY.
    /// </summary>
    class CBauwerkHystemExtran
    {
        /// <summary>
        /// Midpoint coordinates filled by SetFields and read by HE2Isy; each stays null until
        /// SetFields finds both end values for that axis.
        /// </summary>
        private double? m_dX = null;
        private double? m_dY = null;
        private double? m_dZ = null;
        /// <summary>
        /// Set from the classified entity in HE2Isy just before it is passed to SetBauwerkHE.
        /// </summary>
        private byte m_iBauwerkstyp;

        public CBauwerkHystemExtran()
        {
        }

        /// <summary>
        /// Import des Objektes im HE mit der Objektbezeichnung
        /// </summary>
        /// <returns>ID des geschriebenen Objektes bei Erfolg, sonst -1 </returns>
        public int HE2Isy(ExtranSystem evdaniaSystem, string strObjektbezeichnung)
        {
            int iObjektId = -1;

            // An existing Bauwerk of that name is returned without writing anything.
            IsyBauwerkDO inObject = evdaniaSystem.GetByName<IsyBauwerkDO>(strObjektbezeichnung);

            if (inObject != null)
                return inObject.Id;

            System.Collections.Generic.List<IBusinessEntity> objects = evdaniaSystem.GetByName(strObjektbezeichnung);
            byte? iBauwerkstyp = null;
            KanteDO outobject = null;
            // GetByName can return several entities with that name, and the loop stops at the
            // first one GetBauwerkstyp classifies; if that one is not a KanteDO, nothing is
            // written and the result is -1, even if a later entity would have matched.
            foreach (IBusinessEntity businessEntity in objects)
            {
                iBauwerkstyp = GetBauwerkstyp(businessEntity);
                if (iBauwerkstyp != null)
                {
                    outobject = businessEntity as KanteDO;
                    m_iBauwerkstyp = iBauwerkstyp.Value;
                    break;
                }
            }

            if ((iBauwerkstyp != null) && (outobject != null))
            {
                inObject = new IsyBauwerkDO();
                CBauwerkType Bauwerk = new CBauwerkType(inObject);
                // The new record takes the searched name, whereas the id overload uses the
                // entity's own Name.
                Bauwerk.SetBauwerkHE(strObjektbezeichnung, m_dX, m_dY, m_dZ, m_iBauwerkstyp);

                inObject.WriteDb<IsyBauwerkDO>(evdaniaSystem, false);
                iObjektId = inObject.Id;
            }

            return iObjektId;
        }

        /// <summary>
        /// Ist das Objekt ein Bauwerk laut Kantentyp.
        /// </summary>
        /// <param name="businessEntity"></param>
        /// <returns>Bauwerkstyp, wenn das Objekt ein Bauwerk ist, sonst null</returns>
        private byte? GetBauwerkstyp(IBusinessEntity businessEntity)
        {
            byte? iTyp = null;
            // Pump, weir and gate map to their own Objektart, while bottom/side outlet and
            // throttle both map to Sonstiges; any other type, and null, gives null because every
            // as cast fails.
            if (businessEntity as PumpeDO != null)
                iTyp = (byte)EObjektart.Pumpe;
            else if (businessEntity as WehrDO != null)
                iTyp = (byte)EObjektart.Wehr;
            else if (businessEntity as GrundSeitenauslassDO != null)
                iTyp = (byte)EObjektart.Sonstiges;
            else if (businessEntity as DrosselDO != null)
                iTyp = (byte)EObjektart.Sonstiges;
            else if (businessEntity as SchieberDO != null)
                iTyp = (byte)EObjektart.Schieber;
            return iTyp;
        }

        /// <summary>
        /// Import des Objektes im HE mit der Id
        /// </summary>
        /// <returns>ID des geschriebenen Objektes bei Erfolg, sonst -1 </returns>
        public int HE2Isy(ExtranSystem evdaniaSystem, int iId)
        {
            int iObjektId = -1;

            // An Id that already belongs to a Bauwerk is returned as is; otherwise the entity with
            // that Id is classified, and a null or unclassified entity leaves -1.
            IsyBauwerkDO parent = evdaniaSystem.GetById<IsyBauwerkDO>(iId);

            if (parent != null)
                return parent.Id;

            IBusinessEntity kante = evdaniaSystem.GetById(iId);
            byte? iBauwerkstyp = null;
            KanteDO outobject = null;
            iBauwerkstyp = GetBauwerkstyp(kante);
            if (iBauwerkstyp != null)
            {
                outobject = kante as KanteDO;
                m_iBauwerkstyp = iBauwerkstyp.Value;
            }

            if ((iBauwerkstyp != null) && (outobject != null))
            {
                parent = new IsyBauwerkDO();
                CBauwerkType Bauwerk = new CBauwerkType(parent);
                Bauwerk.SetBauwerkHE(outobject.Name, m_dX, m_dY, m_dZ, m_iBauwerkstyp);

                parent.WriteDb<IsyBauwerkDO>(evdaniaSystem, false);
                iObjektId = parent.Id;
            }

            return iObjektId;
        }

        protected bool Find(DataTable dataTable, string strWas, string strObjektbezeichnung, out DataRow row)
        {
            // Builds a DataTable.Select filter of the form column='value', doubling single quotes
            // and treating null as empty; for example, A'B with strWas Name becomes Name='A''B'.
            string strSel = strWas + "='" + (strObjektbezeichnung ?? "").Replace("'", "''") + "'";

            DataRow[] rows = dataTable.Select(strSel);
            row = null;
            // Only a single match counts: zero or several rows leave row null and give false.
            if ((rows != null) && (rows.Length == 1))
                row = rows[0];

            if (row != null)
                return true;
            else
                return false;
        }

        public bool SetFields(KanteDO kante)
        {
            bool ok = true;
            try
            {
                // A missing upper or lower shaft reference yields null through the ?. operator
                // instead of an exception.
                double? dXQu = kante.SchachtObenRef?.XKoordinate;
                double? dYQu = kante.SchachtObenRef?.YKoordinate;
                double? dZQu = kante.SchachtObenRef?.ObereHoehe;

                double? dXZl = kante.SchachtUntenRef?.XKoordinate;
                double? dYZl = kante.SchachtUntenRef?.YKoordinate;
                double? dZZl = kante.SchachtUntenRef?.ObereHoehe;

                // Each axis is averaged only when both ends have a value, so X values of 10 and 20
                // give 15; otherwise that field keeps whatever it held before.
                if ((dXQu != null) && (dXZl != null))
                    m_dX = (dXQu + dXZl) / 2;
                if ((dYQu != null) && (dYZl != null))
                    m_dY = (dYQu + dYZl) / 2;
                if ((dZQu != null) && (dZZl != null))
                    m_dZ = (dZQu + dZZl) / 2;
            }
            catch (System.Exception ex)
            {
                // Any exception is logged and reported as false, and fields assigned before it
                // stay in place.
                CGlobal.LogFile.WriteLine(Properties.Resources.FehlerBeimSetzenDesDatensatzesVonTabelleBauwerk + " " + ex.Message, ErrorLevel.Fehler);
                ok = false;
            }
            return ok;
        }
    }
}
