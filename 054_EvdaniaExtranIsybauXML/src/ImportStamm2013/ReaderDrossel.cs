/*
 * Imports throttle (Drossel) structures from the ISYBAU XML hydraulic data. Read asks the base
 * class for every Drossel hydraulic object node and passes each to the generic ImportBauwerk with
 * DrosselDO as the type argument. The ImportBauwerkSpezWerte override then casts the edge back to
 * DrosselDO and fills in the throttle-specific values. ReadKennwerte is called only after
 * DrosselTyp has set Typ, because Typ decides whether a table or a coefficient and exponent pair
 * is read.
 */
using System;
using System.Xml;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.IsybauXML.ImportStamm2013
{
    /// <summary>
    /// Drossel Reader Class.
    /// </summary>
    internal class ReaderDrossel : ReaderBauwerk
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderDrossel"/> class.
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <param name="nsMan">The NS man.</param>
        /// <param name="system">The system.</param>
        /// <param name="strStammdaten">The STR stammdaten.</param>
        /// <param name="strHydraulikdaten">The STR hydraulikdaten.</param>
        public ReaderDrossel(XmlDocument doc, XmlNamespaceManager nsMan, EvdaniaSystem system, string strStammdaten, string strHydraulikdaten)
            : base(doc, nsMan, system, strStammdaten, strHydraulikdaten)
        {
        }


        /// <inheritdoc/>
        public override void Read()
        {
            // Without a hydraulic data collection name no throttle is imported; a null string does
            // not equal string.Empty, so null goes on to the loop.
            if (m_strHydraulikdaten == string.Empty)
            {
                return;
            }

            foreach (XmlNode xmlNode in GetHydraulikObjecte(HydrObjectTyp.Drossel))
            {
                ImportBauwerk<DrosselDO>(xmlNode);
            }
        }


        /// <inheritdoc/>
        protected override void ImportBauwerkSpezWerte(XmlNode nodHO, KanteDO kante)
        {
            // The cast holds because Read imports every node with DrosselDO as the type argument.
            DrosselDO drossel = (DrosselDO)kante;

            XmlNode nodeRueckschlagklappe = nodHO.SelectSingleNode(@"./def:Drossel/def:Rueckschlagklappe", m_nsMan);
            if (nodeRueckschlagklappe != null)
            {
                drossel.Rueckschlagklappe = ISYBAUHelper.GetBoolFromNodeVaue(nodeRueckschlagklappe, drossel.Rueckschlagklappe);
            }

            XmlNode nodeEinstauhöhe = nodHO.SelectSingleNode(@"./def:Drossel/def:ArtEinstauhoehe", m_nsMan);
            if (nodeEinstauhöhe != null)
            {
                try
                {
                    // Any integer passes the enum cast; only non-numeric text throws, and then
                    // TypWasserstandEnum keeps its previous value.
                    ArtEinstauhoehe typSpeicherkennlinie = (ArtEinstauhoehe)int.Parse(nodeEinstauhöhe.InnerText);
                    drossel.TypWasserstandEnum = Enums.GetTypWasserstand(typSpeicherkennlinie);
                }
                catch
                {
                }
            }

            XmlNode nodeAbstandSohle = nodHO.SelectSingleNode(@"./def:Drossel/def:AbstandSohle", m_nsMan);
            if (nodeAbstandSohle != null)
            {
                try
                {
                    // The text is parsed with the format provider m_ni rather than the current
                    // culture; unparsable text leaves Sohlabstand unchanged.
                    drossel.Sohlabstand = (double.Parse(nodeAbstandSohle.InnerText, m_ni));
                }
                catch
                {
                }
            }

            XmlNode nodeDrosselTyp = nodHO.SelectSingleNode(@"./def:Drossel/def:DrosselTyp", m_nsMan);
            if (nodeDrosselTyp != null)
            {
                try
                {
                    // A value of 1 selects the functional form; every other number, for example 0
                    // or 2, selects the tabular form.
                    if (int.Parse(nodeDrosselTyp.InnerText) == 1)
                    {
                        drossel.Typ = EDrossel.Funktional;
                    }
                    else
                    {
                        drossel.Typ = EDrossel.Tabellarisch;
                    }

                    // ReadKennwerte is reached only when the type parsed, so it always sees the
                    // Typ that was just set.
                    this.ReadKennwerte(nodHO, drossel);
                }
                catch (Exception ex)
                {
                    // A non-numeric DrosselTyp is reported to the validator under the throttle's
                    // name, and Typ and the characteristic values stay unchanged.
                    m_system.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, drossel.Name, "Drossel", ex.Message);
                }
            }
        }

        /// <summary>
        /// Reads either the discharge table or the coefficient and exponent, depending on the Typ
        /// set by the caller.
        /// </summary>
        private void ReadKennwerte(XmlNode nodHO, DrosselDO drossel)
        {
            if (drossel.Typ == EDrossel.Tabellarisch)
            {
                XmlNode nodesTabellarisch = nodHO.SelectSingleNode(@"./def:Drossel/def:Tabellarisch", m_nsMan);
                if (nodesTabellarisch == null)
                {
                    // Without a Tabellarisch element, any existing table is left as it is.
                    return;
                }

                var nodes = nodesTabellarisch.SelectNodes(@"./def:Werte", m_nsMan);

                if (drossel.Tabelle == null)
                {
                    // An existing table is kept, and the rows below are appended to it.
                    drossel.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
                }

                try
                {
                    foreach (XmlNode xmlNode in nodes)
                    {
                        XmlNode nodeWasserstand = xmlNode.SelectSingleNode(@"./def:Wasserstand", m_nsMan);
                        XmlNode nodeAbfluss = xmlNode.SelectSingleNode(@"./def:Drosselabfluss", m_nsMan);

                        if (nodeWasserstand == null || nodeAbfluss == null)
                        {
                            continue;
                        }

                        // Drosselabfluss is stored as the key and Wasserstand as the value:
                        // Wasserstand 0.5 with Drosselabfluss 0.12 gives the pair (0.12, 0.5).
                        // Rows that lack either element are skipped. A parse failure ends the
                        // loop, and rows added before it stay in the table.
                        drossel.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(double.Parse(nodeAbfluss.InnerText, m_ni), double.Parse(nodeWasserstand.InnerText, m_ni)));
                    }
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    XmlNode nodeExponent = nodHO.SelectSingleNode(@"./def:Drossel/def:Funktional/def:Exponent", m_nsMan);
                    if (nodeExponent != null)
                    {
                        // Exponent and Koeffizient are each optional; if Exponent fails to parse,
                        // Koeffizient is not read at all.
                        drossel.Exponent = double.Parse(nodeExponent.InnerText, m_ni);
                    }

                    XmlNode nodeKoeffizient = nodHO.SelectSingleNode(@"./def:Drossel/def:Funktional/def:Koeffizient", m_nsMan);
                    if (nodeKoeffizient != null)
                    {
                        drossel.Koeffizient = double.Parse(nodeKoeffizient.InnerText, m_ni);
                    }
                }
                catch
                {
                }
            }
        }
    }
}
