using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using BricscadApp;

namespace Evdania.Gips.Acad
{
    /// <summary>
    /// Beinhaltet Namen und Status der angezeigten Toolbars der Gips-Palette.
    /// Erklaerung der Eigenschaften:
    /// Name: Name der Toolbar, so wie er in der Management-Maske erscheint
    /// TagString: Name der Toolbar, so wie solcher per Skript aufgerufen wird
    /// Index: ID fuer die Api des BricsCAD.
    /// Visible: ob die Toolbar auf der Oberflaeche angezeigt wird nicht. Ist keine Oeffnungs- oder Schliessungsmarkierung!
    /// </summary>
    class GipsToolbar
    {
        /// <summary>
        /// The menu groups whose toolbars are kept: GIPS's own and the CAD program's main one.
        /// </summary>
        public const string MenufGroupGIPS = "GIPS";
        public const string MenufGroupBRICSCAD = "BRICSCAD";

        /// <summary>
        /// SetIndex fills this for Name "GIPS:Bearbeiten" and IndexStandard for TagString
        /// "tbStandard". The last matching instance constructed wins.
        /// </summary>
        public static int IndexStringBearbeiten { get; set; }
        /// <summary>
        /// Der Toolbarindex fuer die Standard-Toolbar
        /// </summary>
        public static int IndexStandard { get; set; }

        /// <summary>
        /// Muster einer Toolbar
        /// </summary>
        /// <param name="menugroup"></param>
        /// <param name="name">"GIPS:Bearbeiten"</param>
        /// <param name="tagstring">"tbStandard"</param>
        /// <param name="visible">true</param>
        /// <param name="toolbars">Beinhaltet alle Toolbars</param>
        /// <param name="dict"></param>
        public GipsToolbar(string menugroup, string name, string tagstring, bool visible, AcadToolbars toolbars, Dictionary<string, GipsToolbar> dict)
        {
            Name = name;
            TagString = tagstring;
            MenuGroup = menugroup;
            Visible = visible;
            SetIndex(toolbars);

            // Only toolbars with a found index are registered. Dictionary.Add throws if the
            // TagString is already present.
            if (Index != -1) dict.Add(this.TagString, this);
        }

        private void SetIndex(AcadToolbars toolbars)
        {
            string tstring = "GIPS:Bearbeiten";
            string tsTString = "tbStandard";
            // With null toolbars, Index stays as it was: 0 from the first constructor, the stored
            // value from the second.
            if (toolbars != null)
            {
                int ind = 0;
                //Die Toolbar, die aufgerufen werden soll.
                WorkspaceToolbarExtension.GetToolbar(toolbars, TagString, ref ind);
                Index = ind;

                if (Name == tstring)
                {
                    IndexStringBearbeiten = ind;
                }
                else if (this.TagString == tsTString)
                {
                    IndexStandard = ind;
                }

            }
        }
        public GipsToolbar(string fromString, AcadToolbars toolbarsGIPS, AcadToolbars toolbarsBRICSCAD, Dictionary<string, GipsToolbar> dict)
        {
            FromString(fromString);
            // MenuGroup "GIPS" selects the GIPS toolbar collection; any other group selects the
            // BricsCAD one.
            SetIndex(MenuGroup == "GIPS" ? toolbarsGIPS : toolbarsBRICSCAD);
            if (Index != -1) dict.Add(this.TagString, this);
        }

        public string Name { get; private set; }
        public string TagString { get; private set; }
        public bool Visible { get; set; }
        public string MenuGroup { get; private set; }
        public int Index { get; set; }

        /// <summary>
        /// Writes six comma-separated fields in the order FromString reads them, such as
        /// GipsToolbar,GIPS:Bearbeiten,tbStandard,True,GIPS,3. A comma inside a field shifts them
        /// on reading.
        /// </summary>
        public string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("GipsToolbar,");
            sb.Append(this.Name);
            sb.Append(",");
            sb.Append(this.TagString);
            sb.Append(",");
            sb.Append(this.Visible);
            sb.Append(",");
            sb.Append(this.MenuGroup);
            sb.Append(",");
            sb.Append(this.Index);
            return sb.ToString();
        }
        public void FromString(string fromString)
        {
            string[] split = fromString.Split(',');
            // Any other first field leaves all properties unset. Fewer than six fields, or a
            // Visible or Index that cannot be parsed, throws.
            if (split[0] == "GipsToolbar")
            {
                this.Name = split[1];
                this.TagString = split[2];
                this.Visible = bool.Parse(split[3]);
                this.MenuGroup = split[4];
                this.Index = int.Parse(split[5]);
            }
        }
    }
}
