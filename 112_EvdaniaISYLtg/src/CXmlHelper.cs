/*
 * Reads typed values from child elements of an XML node and writes typed values as XML elements.
 * Each getChildNodeValue overload delegates to a matching getChildNode, which selects the child by
 * the given XPath relative to node and tries to parse its text. On failure getChildNode clears the
 * value and returns false, and getChildNodeValue puts the caller's default back and reports the
 * outcome through ret. The writeIsyXml overloads skip null values, log any exception thrown while
 * writing and report it as false. Booleans are written as 1 or 0 and doubles with a dot, which the
 * bool? and double? readers parse back.
 */
using System;
using System.Xml;
using System.Globalization;
using Evdania.ISYLtg.Properties;

namespace Evdania.ISYLtg
{
    /// <summary>
    /// Holds no fields; every method works only on its arguments.
    /// </summary>
    public class CXmlHelper
    {
        /// <summary>
        /// Non-nullable bool read using bool.TryParse, so only "true" or "false" in any letter case
        /// parse. "1" or "0" fall back to defaultValue with ret false.
        /// </summary>
        public bool getChildNodeValue(XmlNode node, string strName, bool defaultValue, ref bool ret)
        {
            bool bResult = defaultValue;
            ret = getChildNode(node, strName, ref bResult);
            if (!ret)
            {
                bResult = defaultValue;
            }
            return bResult;
        }

        /// <summary>
        /// On failure bValue becomes false rather than the default; only the wrapper restores the
        /// default.
        /// </summary>
        public bool getChildNode(XmlNode node, string strName, ref bool bValue)
        {
            XmlNode subNode = node.SelectSingleNode(strName);
            bool bResult;
            if (subNode != null && bool.TryParse(subNode.InnerText, out bResult))
            {
                bValue = bResult;
                return true;
            }
            bValue = false;
            return false;
        }

        /// <summary>
        /// Nullable bool read, the counterpart of the bool? writer below.
        /// </summary>
        public bool? getChildNodeValue(XmlNode node, string strName, bool? defaultValue, ref bool ret)
        {
            bool? bResult = defaultValue;
            ret = getChildNode(node, strName, ref bResult);
            if (!ret)
            {
                bResult = defaultValue;
            }
            return bResult;
        }

        /// <summary>
        /// Tries an integer first, so "1" gives true and any other short, such as "0" or "2", gives
        /// false. Text like "True" goes on to bool.TryParse, and anything else gives null and
        /// false.
        /// </summary>
        public bool getChildNode(XmlNode node, string strName, ref bool? bValue)
        {
            XmlNode subNode = node.SelectSingleNode(strName);
            if (subNode != null)
            {
                short shortValue;
                if (short.TryParse(subNode.InnerText, out shortValue))
                {
                    bValue = (shortValue == 1);
                    return true;
                }
                bool bResult;
                if (bool.TryParse(subNode.InnerText, out bResult))
                {
                    bValue = bResult;
                    return true;
                }
            }
            bValue = null;
            return false;
        }
 
        /// <summary>
        /// Nullable double read; the default comes back when the element is missing or its text
        /// does not parse.
        /// </summary>
        public double? getChildNodeValue(XmlNode node, string strName, double? defaultValue, ref bool ret)
        {
            double? dResult = defaultValue;
            ret = getChildNode(node, strName, ref dResult);
            if (!ret)
            {
                dResult = defaultValue;
            }
            return dResult;
        }

        public bool getChildNode(XmlNode node, string strName, ref double? dValue)
        {
            XmlNode subNode = node.SelectSingleNode(strName);
            if (subNode != null)
            {
                // Dots become commas and the text is parsed with culture 1031, German, where the
                // comma is the decimal separator, so "102.35" and "102,35" both give 102.35.
                string strVal = subNode.InnerText.Replace('.', ',');
                double dResult;
                CultureInfo culture = new CultureInfo(1031);

                // NumberStyles.Float allows a sign, an exponent and surrounding blanks but no
                // group separators. So "1.234,5" turns into "1,234,5" and fails.
                if (double.TryParse(strVal, NumberStyles.Float, culture, out dResult))
                {
                    dValue = dResult;
                    return true;
                }
            }
            dValue = null;
            return false;
        }

        /// <summary>
        /// String read; present text is trimmed, and an empty element gives an empty string with
        /// ret true rather than the default.
        /// </summary>
        public string getChildNodeValue(XmlNode node, string strName, string defaultValue, ref bool ret)
        {
            string strResult = defaultValue;
            ret = getChildNode(node, strName, ref strResult);
            if (!ret)
            {
                strResult = defaultValue;
            }
            return strResult;
        }

        public bool getChildNode(XmlNode node, string strName, ref string strValue)
        {
            XmlNode subNode = node.SelectSingleNode(strName);
            if (subNode != null)
            {
                strValue = subNode.InnerText;
                strValue = strValue.Trim();
                return true;
            }
            strValue = null;
            return false;
        }

        public byte? getChildNodeValue(XmlNode node, string strName, byte? defaultValue, ref bool ret)
        {
            byte? iResult = defaultValue;
            ret = getChildNode(node, strName, ref iResult);
            if (!ret)
            {
                iResult = defaultValue;
            }
            return iResult;
        }

        /// <summary>
        /// Text outside 0 to 255, such as "256" or "-1", does not parse and yields null.
        /// </summary>
        public bool getChildNode(XmlNode node, string strName, ref byte? iValue)
        {
            XmlNode subNode = node.SelectSingleNode(strName);
            byte iResult;
            if (subNode != null && byte.TryParse(subNode.InnerText, out iResult))
            {
                iValue = iResult;
                return true;
            }
            iValue = null;
            return false;
        }

        public byte getChildNodeValue(XmlNode node, string strName, byte defaultValue, ref bool ret)
        {
            byte iResult = defaultValue;
            ret = getChildNode(node, strName, ref iResult);
            if (!ret)
            {
                iResult = defaultValue;
            }
            return iResult;
        }

        /// <summary>
        /// Unlike the other parsers, failure leaves iValue untouched; the wrapper restores the
        /// default either way.
        /// </summary>
        public bool getChildNode(XmlNode node, string strName, ref byte iValue)
        {
            XmlNode subNode = node.SelectSingleNode(strName);
            byte iResult;
            if (subNode != null && byte.TryParse(subNode.InnerText, out iResult))
            {
                iValue = iResult;
                return true;
            }
            return false;
        }

        public short? getChildNodeValue(XmlNode node, string strName, short? defaultValue, ref bool ret)
        {
            short? iResult = defaultValue;
            ret = getChildNode(node, strName, ref iResult);
            if (!ret)
            {
                iResult = defaultValue;
            }
            return iResult;
        }

        public bool getChildNode(XmlNode node, string strName, ref short? iValue)
        {
            XmlNode subNode = node.SelectSingleNode(strName);
            short iResult;
            if (subNode != null && short.TryParse(subNode.InnerText, out iResult))
            {
                iValue = iResult;
                return true;
            }
            iValue = null;
            return false;
        }

        public int? getChildNodeValue(XmlNode node, string strName, int? defaultValue, ref bool ret)
        {
            int? iResult = defaultValue;
            ret = getChildNode(node, strName, ref iResult);
            if (!ret)
            {
                iResult = defaultValue;
            }
            return iResult;
        }

        /// <summary>
        /// The text must be a whole number that fits Int32; "3.0" fails and the wrapper returns the
        /// default.
        /// </summary>
        public bool getChildNode(XmlNode node, string strName, ref int? iValue)
        {
            XmlNode subNode = node.SelectSingleNode(strName);
            int iResult;
            if (subNode != null && int.TryParse(subNode.InnerText, out iResult))
            {
                iValue = iResult;
                return true;
            }
            iValue = null;
            return false;
        }

        public char? getChildNodeValue(XmlNode node, string strName, char? defaultValue, ref bool ret)
        {
            char? cResult = defaultValue;
            ret = getChildNode(node, strName, ref cResult);
            if (!ret)
            {
                cResult = defaultValue;
            }
            return cResult;
        }

        public bool getChildNode(XmlNode node, string strName, ref char? cValue)
        {
            XmlNode subNode = node.SelectSingleNode(strName);
            if (subNode != null && subNode.InnerText.Length > 0)
            {
                // Takes the first character only; an empty element does not parse.
                cValue = subNode.InnerText[0];
                return true;
            }
            cValue = null;
            return false;
        }

        /// <summary>
        /// Each writer returns true without writing anything when the value is null, so an absent
        /// value never counts as a failure.
        /// </summary>
        public bool writeIsyXml(XmlWriter writer, string strElement, char? cValue)
        {
            bool bResult = true;
            try
            {
                if (cValue != null)
                {
                    writer.WriteElementString(strElement, cValue.ToString());
                }
            }

            catch (Exception e)
            {
                // Any exception from the writer, such as writing while in an invalid state, is
                // logged with the element name and turned into false instead of propagating.
                CGlobal.LogFile.WriteLine(Resources.FehlerBeimSchreibenDesElements + " " + strElement + ". " + e.Message, ErrorLevel.Fehler);
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// An empty string still produces an empty element; only null is skipped.
        /// </summary>
        public bool writeIsyXml(XmlWriter writer, string strElement, string strValue)
        {
            bool bResult = true;
            try
            {
                if (strValue != null)
                {
                    writer.WriteElementString(strElement, strValue);
                }
            }
            catch (Exception e)
            {
                CGlobal.LogFile.WriteLine(Resources.FehlerBeimSchreibenDesElements + " " + strElement + ". " + e.Message, ErrorLevel.Fehler);
                
                bResult = false;
            }
            return bResult;
        }

        public bool writeIsyXml(XmlWriter writer, string strElement, short? iValue)
        {
            bool bResult = true;
            try
            {
                if (iValue != null)
                {
                    writer.WriteElementString(strElement, iValue.ToString());
                }
            }
            catch (Exception e)
            {
                CGlobal.LogFile.WriteLine(Resources.FehlerBeimSchreibenDesElements + " " + strElement + ". " + e.Message, ErrorLevel.Fehler);

                bResult = false;
            }
            return bResult;
        }

        public bool writeIsyXml(XmlWriter writer, string strElement, int? iValue)
        {
            bool bResult = true;
            try
            {
                if (iValue != null)
                {
                    writer.WriteElementString(strElement, iValue.ToString());
                }
            }
            catch (Exception e)
            {
                CGlobal.LogFile.WriteLine(Resources.FehlerBeimSchreibenDesElements + " " + strElement + ". " + e.Message, ErrorLevel.Fehler);

                bResult = false;
            }
            return bResult;
        }

        public bool writeIsyXml(XmlWriter writer, string strElement, byte? iValue)
        {
            bool bResult = true;
            try
            {
                if (iValue != null)
                {
                    writer.WriteElementString(strElement, iValue.ToString());
                }
            }
            catch (Exception e)
            {
                CGlobal.LogFile.WriteLine(Resources.FehlerBeimSchreibenDesElements + " " + strElement + ". " + e.Message, ErrorLevel.Fehler);

                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// true is written as 1 and false as 0, which the bool? reader parses back.
        /// </summary>
        public bool writeIsyXml(XmlWriter writer, string strElement, bool? bValue)
        {
            bool bResult = true;
            try
            {
                if (bValue != null)
                {
                    if (bValue == true)
                    {
                        writer.WriteElementString(strElement, "1");
                    }
                    else
                    {
                        writer.WriteElementString(strElement, "0");
                    }
                }
            }
            catch (Exception e)
            {
                CGlobal.LogFile.WriteLine(Resources.FehlerBeimSchreibenDesElements + " " + strElement + ". " + e.Message, ErrorLevel.Fehler);

                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Schreibt einen Wert ohne angegebene Nachkommastellen mit zwei Nachkommastellen.
        /// </summary>
        public bool writeIsyXml(XmlWriter writer, string strElement, double? dValue)
        {
            return writeIsyXml(writer, strElement, dValue, 2);
        }

        /// <summary>
        /// Rounds to iNachkomma digits, then prints with the current culture and turns a comma into
        /// a dot; for example, 12.34567 with 3 digits becomes "12.346".
        /// </summary>
        public bool writeIsyXml(XmlWriter writer, string strElement, double? dValue, int iNachkomma)
        {
            bool bResult = true;
            try
            {
                if (dValue != null)
                {
                    // Math.Round rounds midpoints to even by default and throws for digit counts
                    // outside 0 to 15; that exception is caught below and logged.
                    double dRundeWert = Math.Round((double) dValue, iNachkomma);
                    writer.WriteElementString(strElement, dRundeWert.ToString().Replace(",", "."));
                }
            }
            catch (Exception e)
            {
                CGlobal.LogFile.WriteLine(Resources.FehlerBeimSchreibenDesElements + " " + strElement + ". " + e.Message, ErrorLevel.Fehler);

                bResult = false;
            }
            return bResult;
        }
    }
}
