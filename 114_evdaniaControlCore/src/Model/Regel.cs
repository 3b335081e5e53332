/*
 * Models one rule as an ordered list of conditions and an ordered list of assignments, attached to
 * a rule group whose package holds the interpreter that parses rule text and keeps a name-to-rule
 * map. Rule text is parsed by FromString (also reached through the Regeltext setter) and rendered
 * back as plain text by Regeltext and as RTF by GetRtf. The Add and Remove overloads keep each
 * child's Regel back-reference in step with the lists. Rename and Delete keep the interpreter's
 * RegelMap in step with the rule's name and group. The comparison helpers look for rules that
 * duplicate each other or differ in a single condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using evdania.Control.Core.Validatoren;

namespace evdania.Control.Core.Model
{
    public class Regel : UniqueName, IDelete
    {
        /// <summary>
        /// Hidden from property grids by Browsable(false); entries should go through Add or Remove
        /// so that each condition's Regel points back to this rule.
        /// </summary>
        [Browsable(false)]
        public List<Regelbedingung> RegelbedingungListe { get; } = new List<Regelbedingung>();

        [Browsable(false)]
        public List<RegelZuweisung> ZuweisungListe { get; } = new List<RegelZuweisung>();

        /// <summary>
        /// Starts as true to match the DefaultValue(true) on Steuerungsrelevant, so XmlSerializer
        /// omits the attribute for a rule that was never changed.
        /// </summary>
        private bool _steuerungsrelevant = true;
        
        private Regelgruppe _regelgruppe;

        [Browsable(false)]
        public Regelgruppe Regelgruppe
        {
            get
            {
                return _regelgruppe;
            }
            set
            {
                // The rule is moved between the groups' RegelListe only when it already had a
                // group; a first assignment from null leaves the new group's RegelListe unchanged.
                if (_regelgruppe != null && (value != _regelgruppe))
                {
                    _regelgruppe.RegelListe.Remove(this);
                    if (value != null)
                    {
                        value.RegelListe.Add(this);
                    }
                }
                if (Equals(value, _regelgruppe))
                {
                    return;
                }
                _regelgruppe = value;
                OnPropertyChanged(nameof(Regelgruppe));
            }
        }

        private bool _inaktiv;

        /// <summary>
        /// XmlSerializer writes this as an attribute and leaves it out while the value equals the
        /// DefaultValue; each setter here raises PropertyChanged only on a real change.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool Inaktiv
        {
            get
            {
                return _inaktiv;
            }
            set
            {
                if (value == _inaktiv)
                {
                    return;
                }
                _inaktiv = value;
                OnPropertyChanged("Inaktiv");
            }
        }

        private bool _generiert;

        [XmlAttribute]
        [DefaultValue(false)]
        public bool Generiert
        {
            get
            {
                return _generiert;
            }
            set
            {
                if (value == _generiert)
                {
                    return;
                }
                _generiert = value;
                OnPropertyChanged("Generiert");
            }
        }

        private int _erzeugtVersion;

        [XmlAttribute]
        [DefaultValue(0)]
        public int ErzeugtVersion
        {
            get
            {
                return _erzeugtVersion;
            }
            set
            {
                if (value == _erzeugtVersion)
                {
                    return;
                }
                _erzeugtVersion = value;
                OnPropertyChanged("ErzeugtVersion");
            }
        }

        [XmlAttribute]
        [DefaultValue(true)]
        public bool Steuerungsrelevant
        {
            get
            {
                return _steuerungsrelevant;
            }
            set
            {
                if (value == _steuerungsrelevant)
                {
                    return;
                }
                _steuerungsrelevant = value;
                OnPropertyChanged(nameof(Steuerungsrelevant));
            }
        }

        private double _erfuellt;

        [Browsable(false)]
        public double Erfuellt
        {
            get
            {
                return _erfuellt;
            }
            set
            {
                // double.Equals is used rather than ==, so setting NaN again over a stored NaN
                // counts as no change and raises no event.
                if (value.Equals(_erfuellt))
                {
                    return;
                }
                _erfuellt = value;
                OnPropertyChanged(nameof(Erfuellt));
            }
        }

        private int _treffer;

        [Browsable(false)]
        public int Treffer
        {
            get
            {
                return _treffer;
            }
            set
            {
                if (value == _treffer)
                {
                    return;
                }
                _treffer = value;
                OnPropertyChanged(nameof(Treffer));
            }
        }

        private double _summeErfuellt;

        [Browsable(false)]
        public double SummeErfuellt
        {
            get
            {
                return _summeErfuellt;
            }
            set
            {
                if (value.Equals(_summeErfuellt))
                {
                    return;
                }
                _summeErfuellt = value;
                OnPropertyChanged(nameof(SummeErfuellt));
            }
        }

        /// <summary>
        /// Clears only the hit count and the summed fulfilment; Erfuellt keeps its last value.
        /// </summary>
        public void ResetProtokoll()
        {
            Treffer = 0;
            SummeErfuellt = 0;
        }

        /// <summary>
        /// Adds the condition before parsing, so its Regel is already set while it parses. This
        /// needs Regelgruppe and its Regelpaket to be set, otherwise the chained access throws
        /// NullReferenceException.
        /// </summary>
        public void AddNewBedingung(string text)
        {
            var b = new Regelbedingung();
            Add(b);
            b.FromString(Regelgruppe.Regelpaket.Regelinterpreter, text);
        }

        public void AddNewZuweisung(string text)
        {
            var b = new RegelZuweisung();
            Add(b);
            b.FromString(Regelgruppe.Regelpaket.Regelinterpreter, text);
        }
        public void Add(Regelbedingung bedingung)
        {
            bedingung.Regel = this;
            RegelbedingungListe.Add(bedingung);
        }

        public void Add(RegelZuweisung zuweisung)
        {
            zuweisung.Regel = this;
            ZuweisungListe.Add(zuweisung);
        }

        public void Remove(RegelZuweisung zuweisung)
        {
            ZuweisungListe.Remove(zuweisung);
            zuweisung.Regel = null;
        }

        /// <summary>
        /// Orders both lists by ElementName using culture-sensitive string comparison, which also
        /// fixes the order in which Regeltext and GetRtf print them.
        /// </summary>
        public void BedingungenSortieren()
        {
            ZuweisungListe.Sort((a, b) => a.ElementName.CompareTo(b.ElementName));
            RegelbedingungListe.Sort((a, b) => a.ElementName.CompareTo(b.ElementName));
        }

        /// <summary>
        /// Builds a self-contained RTF document with one font entry. \fs takes half-points, so the
        /// title view uses 12 pt and the plain view 9 pt. Each later condition or assignment starts
        /// a new line with a bold joining word, and each is appended through its ToString.
        /// </summary>
        public string GetRtf(bool withTitle)
        {
            var rtf = new StringBuilder();
            rtf.Append("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fbidi \\froman\\fcharset0\\fprq2{\\*\\panose 02030602050306030303}Constantia;}}");

            if (withTitle)
            {
                rtf.Append("\\fs24");
            }
            else
            {
                rtf.Append("\\fs18");
            }
            if (withTitle)
            {
                rtf.Append("\\b ");
                rtf.Append(Name);
                rtf.Append("\\b0\\line ");
                if (!string.IsNullOrEmpty(Kommentar))
                {
                    rtf.Append(Kommentar);
                    rtf.Append("\\line");

                }
                rtf.Append("\\line ");
            }
            if (RegelbedingungListe.Any())
            {
                rtf.Append(" \\b ");
                rtf.Append(Properties.Resources.Wenn);
                rtf.Append("\\b0  ");
                var anyBedingung = false;
                foreach (var bedingung in RegelbedingungListe)
                {
                    if (anyBedingung)
                    {
                        rtf.Append("\\line\\b  ");
                        rtf.Append(Properties.Resources.Und);
                        rtf.Append("\\b0  ");
                    }
                    rtf.Append(bedingung);
                    anyBedingung = true;
                }
            }

            if (ZuweisungListe.Any())
            {
                rtf.Append("\\line\\b ");
                rtf.Append(Properties.Resources.Dann);
                rtf.Append("\\b0  ");
                var anyZuweisung = false;
                foreach (var zuweisung in ZuweisungListe)
                {
                    if (anyZuweisung)
                    {
                        rtf.Append("\\line\\b  ");
                        rtf.Append(Properties.Resources.Und);
                        rtf.Append("\\b0  ");
                    }
                    rtf.Append(zuweisung);
                    anyZuweisung = true;
                }
            }
            rtf.Append("}");
            return rtf.ToString();
        }

        [Browsable(false)]
        public string RegeltextRtf
        {
            get { return GetRtf(false); }
        }

        /// <summary>
        /// Both lists are cleared first. If the text does not match the pattern, every group is
        /// empty and the rule ends up with no conditions and no assignments.
        /// </summary>
        public string FromString(string text)
        {
            RegelbedingungListe.Clear();
            ZuweisungListe.Clear();
            var txt = text.Trim();
            // Group 1 holds the opening keyword and group 2 the first condition (word, operator
            // token, word). Group 3 repeats the joiner plus a condition, and groups 4 and 5 hold
            // its parts. Group 6 holds the second keyword and group 7 the first "word = word"
            // assignment. Groups 8 to 10 repeat the joiner plus an assignment in the same way.
            var words = "\\s*(" + Properties.Resources.Wenn + ")\\s+(\\w+\\s+\\S+\\s+\\w+)(\\s+(" + Properties.Resources.Und + ")\\s+(\\w+\\s+\\S+\\s+\\w+))*\\s+(" +
                      Properties.Resources.Dann + ")\\s+(\\w+\\s+[=]\\s+\\w+)(\\s+(" + Properties.Resources.Und + ")\\s+(\\w+\\s+[=]\\s+\\w+))*";
            var matches = new Regex(words, RegexOptions.IgnoreCase).Match(txt);
            var groups = matches.Groups;
            var inWenn = false;
            var inDann = false;
            // The loop walks the regex groups in order. Group 0 is the whole match, so it never
            // equals the Wenn or Dann keyword, and it is skipped only because neither flag is set
            // yet. Every capture of a repeated group is visited, so no condition or assignment
            // is lost.
            foreach (Capture grp in groups.Cast<Group>().SelectMany(g => g.Captures.Cast<Capture>()))
            {

                // Captures come in group-number order. For "Wenn A > 1 Und B < 2 Dann C = 3",
                // keyword capture sets inWenn, "A > 1" becomes a condition, and the group 3
                // capture " Und B < 2" and the bare "Und" are skipped. "B < 2" from group 5 then
                // becomes a condition, the Dann capture switches to assignments, and "C = 3" from
                // group 7 becomes an assignment.
                if (string.IsNullOrEmpty(grp.Value) || grp.Value.ToUpper() == Properties.Resources.Und)
                {
                    continue;
                }
                if (grp.Value.ToUpper().StartsWith(" " + Properties.Resources.Und + " "))
                {
                    continue;
                }

                // The captured keyword is upper-cased and compared with the resource text as it
                // stands, while the regex itself matches regardless of case.
                if (grp.Value.ToUpper() == Properties.Resources.Wenn)
                {
                    inWenn = true;
                    continue;
                }

                if (grp.Value.ToUpper() == Properties.Resources.Dann)
                {
                    inWenn = false;
                    inDann = true;
                    continue;
                }

                if (inWenn)
                {
                    AddNewBedingung(grp.Value);
                    continue;
                }

                if (inDann)
                {
                    AddNewZuweisung(grp.Value);
                }

            }

            return null;
        }

        /// <summary>
        /// Produces a single line of the form "&lt;Wenn&gt; c1 &lt;Und&gt; c2 &lt;Dann&gt; z1",
        /// using the resource words. The setter parses through FromString, so assigning this text
        /// back rebuilds both lists. With no conditions but some assignments, the result starts
        /// with a space.
        /// </summary>
        public string Regeltext
        {
            get
            {
                var txt = new StringBuilder();
                if (RegelbedingungListe.Any())
                {
                    txt.Append(Properties.Resources.Wenn);
                    txt.Append(" ");
                    var anyBedingung = false;
                    foreach (var bedingung in RegelbedingungListe)
                    {
                        if (anyBedingung)
                        {
                            txt.Append(" ");
                            txt.Append(Properties.Resources.Und);
                            txt.Append(" ");
                        }
                        txt.Append(bedingung);
                        anyBedingung = true;
                    }
                }

                if (ZuweisungListe.Any())
                {
                    txt.Append(" ");
                    txt.Append(Properties.Resources.Dann);
                    txt.Append(" ");
                    var anyZuweisung = false;
                    foreach (var zuweisung in ZuweisungListe)
                    {
                        if (anyZuweisung)
                        {
                            txt.Append(" ");
                            txt.Append(Properties.Resources.Und);
                            txt.Append(" ");
                        }
                        txt.Append(zuweisung);
                        anyZuweisung = true;
                    }
                }

                return txt.ToString();
            }
            set { FromString(value); }
        }

        /// <summary>
        /// The rule is removed from the group list and the interpreter map before Regelgruppe is
        /// set to null. The setter's own Remove then finds nothing, and since the value is null it
        /// adds the rule nowhere.
        /// </summary>
        public void Delete()
        {
            if (Regelgruppe != null)
            {
                Regelgruppe.RegelListe.Remove(this);
                if (Regelgruppe.Regelpaket != null)
                {
                    Regelgruppe.Regelpaket.Regelinterpreter.RegelMap.Remove(Name);
                }

                Regelgruppe = null;
            }
        }

        public void Remove(Regelbedingung bedingung)
        {
            RegelbedingungListe.Remove(bedingung);
            bedingung.Regel = null;
        }

        /// <summary>
        /// Matching is by ElementName and BereichName only, not one-to-one. With equal counts,
        /// [A/x, A/x] against [A/x, B/y] returns true, because both entries find the same partner.
        /// </summary>
        public bool GleicheBedingungen(Regel r2)
        {
            if (r2.RegelbedingungListe.Count != RegelbedingungListe.Count)
            {
                return false;
            }

            bool erg = true;
            foreach (var b1 in RegelbedingungListe)
            {
                bool gefunden = false;
                foreach (var b2 in r2.RegelbedingungListe)
                {
                    gefunden = b1.ElementName == b2.ElementName && b1.BereichName == b2.BereichName;
                    if (gefunden)
                    {
                        break;
                    }
                }
                erg &= gefunden;
                if (!erg)
                {
                    break;
                }
            }

            return erg;
        }

        /// <summary>
        /// Compares Element and Bereich with ==, not by name as GleicheBedingungen does.
        /// </summary>
        public bool HasZuweisung(Element element, Bereich bereich)
        {
            foreach (var z in ZuweisungListe)
            {
                if (z.Element == element && z.Bereich == bereich)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Requires the same conditions by name (see GleicheBedingungen), the same number of
        /// assignments, and a name match in r2 for each assignment.
        /// </summary>
        public bool Gleich(Regel r2)
        {
            bool erg = GleicheBedingungen(r2);
            if (!erg)
            {
                return false;
            }

            if (r2.ZuweisungListe.Count != ZuweisungListe.Count)
            {
                return false;
            }

            foreach (var z1 in ZuweisungListe)
            {
                bool gefunden = false;
                foreach (var z2 in r2.ZuweisungListe)
                {
                    gefunden = z1.ElementName == z2.ElementName && z1.BereichName == z2.BereichName;
                    if (gefunden)
                    {
                        break;
                    }
                }
                erg &= gefunden;
            }

            return erg;
        }

        /// <summary>
        /// Returns the one condition of the given rule that has no counterpart here, and only when
        /// both rules have equal list sizes and every assignment here Equals one there. For this
        /// {A, B, D} against regel {A, B, C} the result is regel's C. It returns null when all
        /// conditions match or when two or more differ.
        /// </summary>
        public Regelbedingung FastGleich(Regel regel)
        {
            Regelbedingung erg = null;
            var gleich = ZuweisungListe.Count == regel.ZuweisungListe.Count && RegelbedingungListe.Count == regel.RegelbedingungListe.Count;
            if (!gleich)
            {
                return null;
            }
            foreach (var zuweisung in ZuweisungListe)
            {
                bool found = false;
                foreach (var z2 in regel.ZuweisungListe)
                {
                    if (zuweisung.Equals(z2))
                    {
                        found = true;
                        break;
                    }
                }
                gleich &= found;
                if (!gleich)
                {
                    return null;
                }
            }

            int count = 0;
            foreach (var b1 in regel.RegelbedingungListe)
            {
                bool found = false;
                foreach (var b2 in RegelbedingungListe)
                {
                    // A counterpart must refer to the same Element and also satisfy the
                    // condition's Equals.
                    if (b2.Element == b1.Element && b1.Equals(b2))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    // count only goes from 0 to 1, so the second and any later unmatched condition
                    // land in the else branch and reset the result to null.
                    if (count == 0)
                    {
                        erg = b1;
                        count ++;
                    }
                    else
                    {
                        erg = null;
                    }
                    // Nur 1 Bedingung unterschiedlich
                }
            }



            return erg;
        }

        /// <summary>
        /// The map is updated only when the group, package and interpreter are all present. The
        /// finally block still runs base.Rename after the early return or if the map update throws,
        /// so the name can change without a map entry. An empty old or new name is never used as a
        /// key.
        /// </summary>
        protected override void Rename(string newName)
        {
            if (newName == _name)
            {
                return;
            }
            try
            {
                if (Regelgruppe == null || Regelgruppe.Regelpaket == null ||
                    Regelgruppe.Regelpaket.Regelinterpreter == null)
                {
                    return;
                }

                var interpreter = Regelgruppe.Regelpaket.Regelinterpreter;
                if (!string.IsNullOrEmpty(_name))
                {
                    interpreter.RegelMap.Remove(_name);
                }

                if (!string.IsNullOrEmpty(newName))
                {
                    interpreter.RegelMap.Add(newName, this);
                }
            }
            finally
            {
                base.Rename(newName);
            }
        }


        /// <summary>
        /// RegelValidator checks this rule, and its result goes to ValidateInternal from the base
        /// class.
        /// </summary>
        public override void Validate()
        {
            var validator = new RegelValidator();
            ValidateInternal(validator.Validate(this));
        }

        /// <summary>
        /// Searches the conditions first and then the assignments, comparing each entry's Element
        /// with Equals and stopping at the first hit.
        /// </summary>
        public bool ContainsElement(Element element)
        {
            foreach (var bedingung in RegelbedingungListe)
            {
                if (bedingung.Element.Equals(element))
                {
                    return true;
                }
            }

            foreach (var zuweisung in ZuweisungListe)
            {
                if (zuweisung.Element.Equals(element))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
