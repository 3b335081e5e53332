/*
 * Imports regulators from the hydraulic data by turning pipes that already exist into regulator
 * edges. Read makes two passes: first over H-regulator nodes as HReglerDO, then over Q-regulator
 * nodes as QReglerDO. The ImportBauwerk override creates no new edge. It looks up the RohrDO named
 * in the node's Objektbezeichnung, converts it to the requested type and then fills in the
 * regulator values through ImportBauwerkSpezWerte. The named pipes must therefore be in the system
 * before Read runs.
 */
using System.Xml;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.IsybauXML.ImportStamm2013
{
    /// <summary>
    /// Regler Reader Class
    /// </summary>
    internal class ReaderRegler : ReaderBauwerk
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderRegler"/> class.
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <param name="nsMan">The NS man.</param>
        /// <param name="system">The system.</param>
        /// <param name="strStammdaten">The STR stammdaten.</param>
        /// <param name="strHydraulikdaten">The STR hydraulikdaten.</param>
        public ReaderRegler(XmlDocument doc, XmlNamespaceManager nsMan, EvdaniaSystem system, string strStammdaten, string strHydraulikdaten)
            : base(doc, nsMan, system, strStammdaten, strHydraulikdaten)
        {
        }


        /// <inheritdoc/>
        public override void Read()
        {
            if (m_strHydraulikdaten == string.Empty)
            {
                return;
            }

            foreach (XmlNode xmlNode in GetHydraulikObjecte(HydrObjectTyp.Regler, ReglerTyp.HRegler))
            {
                ImportBauwerk<HReglerDO>(xmlNode);
            }

            foreach (XmlNode xmlNode in GetHydraulikObjecte(HydrObjectTyp.Regler, ReglerTyp.QRegler))
            {
                ImportBauwerk<QReglerDO>(xmlNode);
            }
        }


        /// <inheritdoc/>
        protected override T ImportBauwerk<T>(XmlNode nodHO)
        {
            // The result stays default(T) when no pipe is found or the conversion throws.
            T ret = default;
            XmlNode nodeRohrName = nodHO.SelectSingleNode(@"./def:Objektbezeichnung", m_nsMan);
            if (nodeRohrName == null)
            {
                return default;
            }

            // Only an existing pipe of that name can become a regulator; a node that names no pipe
            // is skipped without any message.
            var rohr = m_system.GetByName<RohrDO>(nodeRohrName.InnerText, false);
            if (rohr != null)
            {
                try
                {
                    ret = rohr.Convert<T>();
                    // This runs after Convert, so the values are set on the converted object that
                    // is returned.
                    ImportBauwerkSpezWerte(nodHO, ret);
                }
                catch
                {
                }
            }

            return ret;
        }


        /// <inheritdoc/>
        protected override void ImportBauwerkSpezWerte(XmlNode nodHO, KanteDO kante)
        {
            XmlNode nodReglerTyp = nodHO.SelectSingleNode(@"./def:Regler/def:ReglerTyp", m_nsMan);
            if (nodReglerTyp == null)
            {
                return;
            }

            try
            {
                // The branch is chosen from the node's ReglerTyp (1 for the H form, any other
                // number for the Q form), not from the runtime type of kante. If the two differ,
                // the as cast yields null, the first assignment throws, and the catch leaves the
                // edge without these values.
                if (int.Parse(nodReglerTyp.InnerText) == 1)
                {
                    var hRegler = kante as HReglerDO;
                    XmlNode node = nodHO.SelectSingleNode(@"./def:Regler/def:HRegler/def:maxWasserstandUnten", m_nsMan);
                    if (node != null)
                    {
                        // Each value is optional. A parse failure skips the values that follow it,
                        // and the values already set stay.
                        hRegler.Maximum = double.Parse(node.InnerText, m_ni);
                    }

                    node = nodHO.SelectSingleNode(@"./def:Regler/def:HRegler/def:Aenderungsmass", m_nsMan);
                    if (node != null)
                    {
                        hRegler.Aenderungsmass = double.Parse(node.InnerText, m_ni);
                    }
                }
                else
                {
                    var qRegler = kante as QReglerDO;
                    XmlNode node = nodHO.SelectSingleNode(@"./def:Regler/def:QRegler/def:Aenderungsmass", m_nsMan);
                    if (node != null)
                    {
                        qRegler.Aenderungsmass = double.Parse(node.InnerText, m_ni);
                    }

                    node = nodHO.SelectSingleNode(@"./def:Regler/def:QRegler/def:maxDurchfluss", m_nsMan);
                    if (node != null)
                    {
                        qRegler.Maximum = double.Parse(node.InnerText, m_ni);
                    }

                    node = nodHO.SelectSingleNode(@"./def:Regler/def:QRegler/def:maxDurchflussUmkehr", m_nsMan);
                    if (node != null)
                    {
                        qRegler.MaxRueckfluss = double.Parse(node.InnerText, m_ni);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
