/*
 * Represents a named layer with an optional colour, whose name may carry a lower bound in the form
 * SetVonBis builds. FirstName and Von parse that name lazily and cache their results, and RawName
 * caches a copy with characters substituted. CompareTo uses the parsed parts, so layers sort by
 * prefix and then numerically by bound. Equality and hashing use only Name and colour.
 */
using System;
using System.Drawing;
using Evdania.Basestructures.Properties;

namespace Evdania.Basestructures
{
    public class NamedColoredLayer : IComparable<NamedColoredLayer>
    {
        private string rawName;
        private string firstName;
        private double? von;

        public string Name { get; set; }

        /// <summary>
        /// RawName is built from Name on first read and then kept, so a later change to Name does
        /// not refresh it. A blank result is rebuilt on every read.
        /// </summary>
        public string RawName => string.IsNullOrWhiteSpace(rawName) ? rawName = Replace(Name) : rawName;

        public string FirstName
        {
            get
            {
                if (firstName == null)
                {
                    if (Name == null)
                        return null;
                    // The '>' must sit at index 2 or later, so a prefix of one character or none
                    // gives null. A name with no usable '>' is not cached and is searched again on
                    // each read. For "AB > 2 x" the prefix is "AB " with its trailing space.
                    if (Name.IndexOf('>') > 1)
                        firstName = Name.Substring(0, Name.IndexOf('>'));
                }

                return firstName;
            }
        }

        public double? Von
        {
            get
            {
                if (von.HasValue)
                    return von;

                if (!von.HasValue && string.IsNullOrEmpty(FirstName))
                    return null;

                // Skips the prefix and the '>' and takes the first space-separated token: "AB > 2
                // x" gives "2", which parses to 2 under the current culture. Only a successful
                // parse is cached.
                string check = Name.Remove(0, FirstName.Length + 1).Trim();
                int space = check.IndexOf(" ");
                if (space >= 0)
                    check = check.Substring(0, space);
                if (double.TryParse(check, out double number))
                {
                    von = number;
                    return number;
                }

                return null;
            }
        }

        private string Replace(string name)
        {
            var returnString = name;
            if (string.IsNullOrWhiteSpace(name))
                return returnString;

            const string firstReplace = "%_#";
            const string secondReplace = "[{";
            const string thirdReplace = "]}";
            // The percent sign is expanded first, so it becomes "Prozent" rather than a space from
            // firstReplace. RawNameToName undoes only this step.
            returnString = returnString.Replace("%", "Prozent");
            foreach (char c in firstReplace)
                returnString = returnString.Replace(c, ' ');
            foreach (char c in secondReplace)
                returnString = returnString.Replace(c, '(');
            foreach (char c in thirdReplace)
                returnString = returnString.Replace(c, ')');
            return returnString;
        }

        public EvdaniaColor EvdaniaColor { get; set; }

        public Color Color
        {
            // This throws when EvdaniaColor or its Color is null.
            get => EvdaniaColor.Color.Value;
            set => EvdaniaColor = new EvdaniaColor(value);
        }

        public int CompareTo(NamedColoredLayer other)
        {
            if (other == null)
                return 1;

            // Differing names sort by prefix, then by numeric bound, then ordinally. So "AB > 2 x"
            // comes before "AB > 10 x", although ordinal order would put it after.
            int nameComparison = CompareNullableStrings(Name, other.Name);
            if (nameComparison != 0)
            {
                int firstNameComparison = CompareNullableStrings(FirstName, other.FirstName);
                if (firstNameComparison != 0)
                    return firstNameComparison;
                int vonComparison = CompareNullableDoubles(Von, other.Von);
                if (vonComparison != 0)
                    return vonComparison;
                return nameComparison;
            }
            // Identical names fall back to ARGB colour order, with a missing colour sorting first.
            if (EvdaniaColor?.Color != null && other.EvdaniaColor?.Color != null)
                return EvdaniaColor.Color.Value.ToArgb().CompareTo(other.EvdaniaColor.Color.Value.ToArgb());
            else if (EvdaniaColor?.Color != null)
                return 1;
            else if (other.EvdaniaColor?.Color != null)
                return -1;
            return 0;
        }

        /// <summary>
        /// Null sorts before any value; the same rule holds for the doubles below.
        /// </summary>
        private static int CompareNullableStrings(string a, string b)
        {
            if (a == null && b == null) return 0;
            if (a == null) return -1;
            if (b == null) return 1;
            return string.Compare(a, b, StringComparison.Ordinal);
        }

        private static int CompareNullableDoubles(double? a, double? b)
        {
            if (a == null && b == null) return 0;
            if (a == null) return -1;
            if (b == null) return 1;
            return a.Value.CompareTo(b.Value);
        }

        public static bool operator ==(NamedColoredLayer a, NamedColoredLayer b)
        {
            // Handles a null left operand, on which Equals could not be called.
            if (ReferenceEquals(a, null))
                return ReferenceEquals(b, null);
            return a.Equals(b);
        }

        public static bool operator !=(NamedColoredLayer a, NamedColoredLayer b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            if (obj is NamedColoredLayer other)
            {
                if (Name == other.Name)
                {
                    var thisColor = EvdaniaColor?.Color;
                    var otherColor = other.EvdaniaColor?.Color;
                    // Layers with equal names match when neither has a colour or both colours are
                    // equal.
                    if (thisColor.HasValue != otherColor.HasValue)
                        return false;
                    if (!thisColor.HasValue)
                        return true;
                    return thisColor.GetValueOrDefault() == otherColor.GetValueOrDefault();
                }
                return false;
            }
            return false;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Equal layers give equal concatenated strings, so their hashes agree with Equals.
                return (Name + EvdaniaColor?.Color).GetHashCode();
            }
        }

        public static string SetVonBis(string layer, string von, string bis)
        {
            string name = layer;
            // Builds the "layer > von …" form that FirstName and Von parse back into the prefix
            // "layer " and the bound.
            name += " > " + von + " " + Resources.Bis + " ≤ " + bis;
            return name;
        }

        public static string RawNameToName(string rawName)
        {
            return rawName?.Replace("Prozent", "%");
        }
    }
}
