/*
 * Static helpers that let subclasses read typed parameters from an XML node by XPath. Every reader
 * goes through GetStringValue, which selects the first matching node and returns its inner text.
 * The required variants throw when the node is missing, and the AllowNull and AllowEmpty variants
 * return null in that case. Text that is present but does not parse throws FormatException naming
 * the path, so a missing value and a malformed one stay distinguishable.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Evdania.HE2D.CouplingInterface
{
    public class XmlParameters
    {
        protected static string ReadParamString(XmlNode node, string path)
        {
            return GetStringValue(node, path, true);
        }

        /// <summary>
        /// Returns null when the node is missing, and an empty string when it exists but has no
        /// text.
        /// </summary>
        protected static string ReadParamStringAllowEmpty(XmlNode node, string path)
        {
            return GetStringValue(node, path, false);
        }

        protected static double ReadParamDouble(XmlNode node, string path)
        {
            var result = 0.0;
            // Float accepts signs, exponents and surrounding whitespace but rejects thousands
            // separators, so "1,000" throws here.
            if (!Double.TryParse(ReadParamString(node, path), NumberStyles.Float,
                                 CultureInfo.InvariantCulture,
                                 out result))
            {
                throw new FormatException(string.Format("Could not read {0}. Double value has not correct format", path));
            }
            return result;
        }

        /// <summary>
        /// Only a missing node gives null; an empty element yields an empty string, which fails the
        /// parse and throws.
        /// </summary>
        protected static double? ReadParamDoubleAllowNull(XmlNode node, string path)
        {
            var v = GetStringValue(node, path, false);
            if (v == null)
            {
                return null;
            }
            // Same number style as ReadParamDouble.
            if (!Double.TryParse(v, NumberStyles.Float,
                                 CultureInfo.InvariantCulture,
                                 out var result))
            {
                throw new FormatException(string.Format("Could not read {0}. Double value has not correct format", path));
            }
            return result;
        }

        /// <summary>
        /// Default integer parsing with the current culture: "12" and " 12 " give 12, while "1.5"
        /// throws.
        /// </summary>
        protected static int? ReadParamIntAllowNull(XmlNode node, string path)
        {
            var v = GetStringValue(node, path, false);
            if (v == null)
            {
                return null;
            }
            if (!Int32.TryParse(v, out var result))
            {
                throw new FormatException(string.Format("Could not read {0}. Integer value has not correct format", path));
            }
            return result;
        }

        /// <summary>
        /// The flag is stored as an integer: "0" gives false and any other integer, such as "1" or
        /// "-3", gives true; "true" throws.
        /// </summary>
        protected static bool? ReadParamBoolAllowNull(XmlNode node, string path)
        {
            var v = GetStringValue(node, path, false);
            if (v == null)
            {
                return null;
            }
            if (!Int32.TryParse(v, out var result))
            {
                throw new FormatException(string.Format("Could not read {0}. Integer value has not correct format", path));
            }
            return (result != 0);
        }

        /// <summary>
        /// GetStringValue is called with required left at true, so a missing node throws
        /// ArgumentOutOfRangeException before any parsing.
        /// </summary>
        protected static DateTime ReadParamDateTime(XmlNode node, string path)
        {
            var stringValue = GetStringValue(node, path);
            // Exact format with exactly two fractional-second digits; a value that lacks them
            // fails and throws.
            var dateFormat = "dd.MM.yyyy HH:mm:ss.ff";
            var result = new DateTime();
            if (!DateTime.TryParseExact(stringValue, dateFormat, null /* current culture */,
                                        DateTimeStyles.None /* Not used */, out result))
            {
                throw new FormatException(string.Format("Could not read {0}. Date has not correct format", path));
            }
            return result;
        }

        /// <summary>
        /// Same format as ReadParamDateTime; only a missing node gives null, while empty text
        /// throws.
        /// </summary>
        protected static DateTime? ReadParamDateTimeAllowEmpty(XmlNode node, string path)
        {
            var stringValue = GetStringValue(node, path, false);
            if (stringValue == null)
            {
                return null;
            }

            var dateFormat = "dd.MM.yyyy HH:mm:ss.ff";
            var result = new DateTime();
            if (!DateTime.TryParseExact(stringValue, dateFormat, null /* current culture */,
                                        DateTimeStyles.None /* Not used */, out result))
            {
                throw new FormatException(string.Format("Could not read {0}. Date has not correct format", path));
            }
            return result;
        }

        protected static string GetStringValue(XmlNode node, string path, bool required = true)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }
            if (String.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            // The path is evaluated relative to node, and when several nodes match, only the first
            // is used.
            var subNode = node.SelectSingleNode(path);
            if (subNode == null)
            {
                if (required)
                {
                    // The exception carries the parameter name "path", not the XPath text itself.
                    throw new ArgumentOutOfRangeException("path");
                }
                return null;
            }

            // InnerText joins the text of all descendants, so an element with child elements
            // returns their combined text.
            return subNode.InnerText;
        }
    }
}
