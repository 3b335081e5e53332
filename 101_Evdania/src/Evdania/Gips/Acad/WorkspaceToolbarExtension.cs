/*
 * Controls which toolbars of two menu groups, the GIPS group and the BRICSCAD group, are shown,
 * and keeps a dictionary of GipsToolbar entries describing them. The entries come from saved
 * strings or from a built-in default list, and GetToolbars turns them back into strings for
 * storage. AddToolbars either pushes the visibility stored in the entries onto the live toolbars,
 * or, when a group already looks arranged, copies the live visibility back into the entries.
 * AddExtensions makes sure a toolbar tagged or named GIPS exists with help, palette and message
 * buttons; SetPaletteImage and SetErrorImage later swap those buttons' icons.
 */
using System.Collections.Generic;
using System.Linq;

using Bricscad;
using Bricscad.ApplicationServices;

using BricscadApp;

using BricscadDb;

using Evdania.Gips.Acad.Properties;

namespace Evdania.Gips.Acad
{
    public class WorkspaceToolbarExtension : IMessageButton
    {
        /// <summary>
        /// Entries enter this dictionary only through the GipsToolbar constructor, which receives
        /// it as its last argument. AddToolbars checks a live toolbar's TagString against its keys.
        /// </summary>
        private Dictionary<string, GipsToolbar> _gipsToolbars = new Dictionary<string, GipsToolbar>();

        public WorkspaceToolbarExtension(string[] toolbars)
        {
            string[] savedToolbars = toolbars;

            // savedToolbars may be null or empty; in that case InitGipsToolbars builds the default
            // set.
            InitGipsToolbars(savedToolbars);
        }

        /// <summary>
        /// gibt den aktuellen Toolbars-Bereich als string-array zur Datenhaltung zurück (CpPal)
        /// </summary>
        /// <returns></returns>
        public string[] GetToolbars()
        {
            // The array is sized to the entry count, and the lambda advances i, so each value
            // fills the next slot in the dictionary's enumeration order. InitGipsToolbars hands
            // such strings back to the GipsToolbar constructor.
            var toolbars = new string[_gipsToolbars.Count];
            var i = 0;

            _gipsToolbars.Values.ToList().ForEach(ent => toolbars[i++] = ent.ToString());

            return toolbars;
        }


        /// <summary>
        /// liest alle bisher gespeicherten GipsToolbars ein:
        /// Falls keine gespeicherten Toolbars vorhanden sei sollten, wird der Bestand an Toolbars vorgegeben
        /// (und muss über die Schnittstelle verändert werden)
        /// GipsToolbars können sichtbare und unsichtbare Zusatz-Toolbars sein. Vorgabe ist, dass alle vorhanden sind und unsichtbar.
        /// </summary>
        /// <param name="savedToolbars"></param>
        void InitGipsToolbars(string[] savedToolbars)
        {
            // Each lookup yields null when no menu group of that name is loaded, and that null is
            // passed on to the GipsToolbar constructors.
            var toolbarsGIPS = GetMenuGroup(GipsToolbar.MenufGroupGIPS)?.Toolbars;
            var toolbarsBRICSCAD = GetMenuGroup(GipsToolbar.MenufGroupBRICSCAD)?.Toolbars;

            // Saved strings replace the defaults completely. The early return skips the whole
            // default list, even when the saved set covers only some toolbars.
            if (savedToolbars != null && savedToolbars.Count() > 0)
            {
                savedToolbars.ToList().ForEach(ent => new GipsToolbar(ent, toolbarsGIPS, toolbarsBRICSCAD, _gipsToolbars));

                return;
            }

            /// Vorgaben an Tooltars nur für den Fall __ohne__ gespeicherte Daten.

            var tbs = toolbarsGIPS;
            // The arguments are group, display name, tag string, default visibility, the group's
            // toolbar collection and the shared dictionary, matching the call in AddToolbars that
            // passes tb.Name and tb.TagString. Gebäude, Strassen, Grünfläche and Gewässer start
            // hidden.
            new GipsToolbar(GipsToolbar.MenufGroupGIPS, "GIPS:Bearbeiten", "TBU_190_53610", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupGIPS, "GIPS:Import", "TB_190_1C167", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupGIPS, "GIPS:Schächte", "TB_190_496D7", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupGIPS, "GIPS:Haltungen", "TB_190_55659", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupGIPS, "GIPS:Einzugsflächen", "TB_190_5260F", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupGIPS, "GIPS:Einzelflächen", "TB_190_274C1", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupGIPS, "GIPS:Gebäude", "TB_190_434C0", false, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupGIPS, "GIPS:Strassen", "TB_190_58D6B", false, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupGIPS, "GIPS:Grünfläche", "TB_190_787EE", false, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupGIPS, "GIPS:Außengebiete", "TB_190_6E811", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupGIPS, "GIPS:Langzeit Ergebnisse", "TB_190_ACB3C", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupGIPS, "GIPS:Längsschnitt", "TB_190_DB8AA", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupGIPS, "GIPS:Gewässer", "TB_190_F1E20", false, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupGIPS, "GIPS", "tbGIPS", true, tbs, _gipsToolbars);

            // tbs is reused so the BRICSCAD entries are tied to that group's collection. All seven
            // default BRICSCAD toolbars start visible.
            tbs = toolbarsBRICSCAD;
            new GipsToolbar(GipsToolbar.MenufGroupBRICSCAD, "Standard", "tbStandard", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupBRICSCAD, "Arbeitsbereiche", "tbWorkspaces", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupBRICSCAD, "Objekt Fänge", "tbEntitySnaps", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupBRICSCAD, "Objekteigenschaften", "tbEntityProperties", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupBRICSCAD, "Zeichen Reihenfolge", "tbDrawOrder", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupBRICSCAD, "Zeichnen", "tbDraw", true, tbs, _gipsToolbars);
            new GipsToolbar(GipsToolbar.MenufGroupBRICSCAD, "Ändern", "tbModify", true, tbs, _gipsToolbars);
        }


        /// <summary>
        /// Ergänzt die erkannten vorhandenen Toolbars um die Gips-Toolbars
        /// und stellt die Gips-spezifischen Toolbars (in ihrer wie hier konfigurierten Sichtbarkeit) an
        /// </summary>
        /// <param name="force">Flag ob mein Gips-Toolbarset vorrang hat, oder das der Nutzerkonfiguration</param>
        public void AddToolbars(bool force)
        {
            // Both flags start true, meaning stored visibility is pushed to the live toolbars
            // unless the checks below find a group already arranged.
            bool useGIPSToolbars = true;
            bool useBRICSCADToolbars = true;

            var toolbarsGIPS = GetMenuGroup(GipsToolbar.MenufGroupGIPS)?.Toolbars;
            var toolbarsBRICSCAD = GetMenuGroup(GipsToolbar.MenufGroupBRICSCAD)?.Toolbars;

            // Nothing is touched unless both menu groups are loaded and at least one entry exists.
            if (toolbarsGIPS == null || toolbarsBRICSCAD == null) return;

            if (_gipsToolbars.Count == 0) return;

            // default show toolbars
            // prüft, ob die eigenen GIPS Toolbars nicht bereits geladen, also offenbar schon konfiguriert sind (z.B. sichtbar:true)
            // oder ob die Programm-Toolbars bereits geladen und zu überschreiben sind (z.B. wg STANDARD-Aufruf)
            // (1) Die Programm-eigenen Toolbars sind nicht geladen (force wird dann auch nicht benötigt)
            // (2) Die Toolbars sind geladen, und es wird ein Update per AddToolbars angefragt (force=true)

            if(!force)
            {
                // One marker toolbar decides for its whole group. If the toolbar at
                // GipsToolbar.IndexStringBearbeiten is visible, the GIPS group counts as
                // configured and its live state is kept. The toolbar at IndexStandard plays the
                // same role for the BRICSCAD group.
                if (toolbarsGIPS.Item(GipsToolbar.IndexStringBearbeiten)?.Visible == true)
                {
                    // normaler Fall: Toolbars wurden geladen und schon eingestellt. Ein weiteres AddToolbars hat keine Auswirkung.
                    useGIPSToolbars = false;
                }

                if (toolbarsBRICSCAD.Item(GipsToolbar.IndexStandard)?.Visible == true)
                {
                    useBRICSCADToolbars = false;
                }
            }

            // darf bei LoadPaletteInToolbarSpace (via CommandPalette) oder der MenüID RechtsKlick im Toolbar-Bereich
            // nicht geforced werden (weil es schon läuft)

            // #11869/openGIPS#14 beim Wechseln vom Import/3D-Modus in den Planmodus.
            // d.h. diese Aktion überlagert genau **nicht** die alten Toolbars.

            if(useGIPSToolbars)
            {
                _gipsToolbars.Values.ToList().ForEach(ent =>
                {
                    if (ent.MenuGroup == GipsToolbar.MenufGroupGIPS)
                    {
                        // With force set, every GIPS-group entry's toolbar is shown; otherwise the
                        // entry's own Visible value is applied. ShowToolbar ignores a null
                        // toolbar.
                        ShowToolbar(toolbarsGIPS.Item(ent.Index), ent.Visible || force);
                    }
                });
            }
            else
            {
                // zurückübertragung der eingestellten Werte für CommandPalette
                _gipsToolbars.Values.ToList().ForEach(ent =>
                {
                    if (ent.MenuGroup == GipsToolbar.MenufGroupGIPS)
                    {
                        var tb = toolbarsGIPS.Item(ent.Index);
                        // Copies the live state into the entry, so the next GetToolbars saves what
                        // is on screen. A toolbar that Item returns as null is recorded as hidden.
                        ent.Visible = tb?.Visible ?? false;
                    }
                });
            }

            // gleiches noch mal für BRICSCAD-Toolbars verturnen

            if (useBRICSCADToolbars)
            {
                _gipsToolbars.Values.ToList().ForEach(ent =>
                {
                    if (ent.MenuGroup == GipsToolbar.MenufGroupBRICSCAD)
                    {
                        // Same rule as the GIPS branch: force shows every BRICSCAD-group entry's
                        // toolbar.
                        ShowToolbar(toolbarsBRICSCAD.Item(ent.Index), ent.Visible || force);
                    }
                });
            }
            else
            {
                // zurückübertragung der eingestellten Werte für CommandPalette
                _gipsToolbars.Values.ToList().ForEach(ent =>
                {
                    if (ent.MenuGroup == GipsToolbar.MenufGroupBRICSCAD)
                    {
                        var tb = toolbarsBRICSCAD.Item(ent.Index);
                        // A toolbar no longer found is recorded as hidden, as in the GIPS branch.
                        ent.Visible = tb?.Visible ?? false;
                    }
                });

                // Neuerdings unbekannte Toolbars können hinzukommen...
                // (z.B. Draftsight einstellbare)
                for (int i = 0; i < toolbarsBRICSCAD.Count; i++)
                {
                    // A visible toolbar whose TagString is not yet a key gets a new entry marked
                    // visible, so GetToolbars saves it from now on. Hidden unknown toolbars are
                    // not recorded. This scan runs only when the BRICSCAD group already counted as
                    // arranged.
                    var tb = toolbarsBRICSCAD.Item(i);
                    if (_gipsToolbars.ContainsKey(tb.TagString) == false && tb.Visible)
                    {
                        new GipsToolbar(GipsToolbar.MenufGroupBRICSCAD, tb.Name, tb.TagString, true, toolbarsBRICSCAD, _gipsToolbars);
                    }
                }
            }

        }

        /// <summary>
        /// veranlaßt die Sichtbarkeit einer Toolbar
        /// </summary>
        /// <param name="toolbar"></param>
        /// <param name="visible"></param>
        void ShowToolbar(AcadToolbar toolbar, bool visible = true)
        {
            // A null toolbar is silently skipped.
            if (toolbar != null)
            {
                var keyString = toolbar.TagString;
                // Visible is written only when it differs, so a toolbar already in the wanted
                // state gets no property write.
                if (toolbar.Visible != visible)
                {
                    toolbar.Visible = visible;
                }
            }
        }

        /// <summary>
        /// fügt die Gips-Toolbars dem Toolbar-Bestand hinzu (auch)
        /// </summary>
        /// <returns></returns>
        public void AddExtensions()
        {
            // Runs without force, so a group the user already arranged keeps its layout before the
            // GIPS toolbar is handled.
            AddToolbars(false);

            var brxApp = (Bricscad.ApplicationServices.Application.AcadApplication as AcadApplication);
            var toolbars = GetMenuGroup(GipsToolbar.MenufGroupBRICSCAD)?.Toolbars;
            if (toolbars == null)
                return;

            // The search matches the tag string or the name in the BRICSCAD group. Only a newly
            // created toolbar gets the buttons; an existing one is only made visible.
            AcadToolbar toolbar = GetToolbar(toolbars, "GIPS");
            if (toolbar == null)
            {
                toolbar = toolbars.Add("GIPS");
                AddExtensions(toolbar);
            }
            else
            {
                toolbar.Visible = true; // kann passieren, wenn die Toolbar nicht korrekt entfernt wird (CAD-Crash)
            }

            // Docking runs in both branches, so the GIPS toolbar goes to the top even when it
            // already existed.
            toolbar.Dock(AcToolbarDockStatus.acToolbarDockTop);
        }

        public void SetPaletteImage(Bricscad.Windows.StateEventIndex stateEventIndex)
        {
            // GetGipsToolbarItem runs AddExtensions first, so the toolbar and buttons exist before
            // the lookup. Null means the group or the button is absent.
            AcadToolbarItem toolbarItem = GetGipsToolbarItem(Resources.GIPSPalette);
            if (toolbarItem == null)
                return;

            // Hide selects the orange plus; every other palette state selects the grey plus, which
            // is also the icon the button gets when it is created.
            if (stateEventIndex == Bricscad.Windows.StateEventIndex.Hide)
            {
                toolbarItem.SetBitmaps(GuiIntegration.AcadIconSupportPath + "\\PlusOrange.png", GuiIntegration.AcadIconSupportPath + "\\PlusOrange.png");
            }
            else
            {
                toolbarItem.SetBitmaps(GuiIntegration.AcadIconSupportPath + "\\PlusGrey.png", GuiIntegration.AcadIconSupportPath + "\\PlusGrey.png");
            }
        }

        public void SetErrorImage(GuiIntegration.eError aError)
        {
            AcadToolbarItem toolbarItem = GetGipsToolbarItem(Resources.GIPSMeldungsfenster);
            if (toolbarItem == null)
                return;

            // Each state sets an icon path and a help text; keineAngabe passes an empty bitmap
            // path. An enum value outside these four cases leaves the button as it is.
            switch (aError)
            {
                case GuiIntegration.eError.Ok:
                    SetMessageButtonBitmap(toolbarItem, GuiIntegration.AcadIconSupportPath + "\\Validate1.png", Resources.KeineMeldung);
                    break;
                case GuiIntegration.eError.Warnings:
                    SetMessageButtonBitmap(toolbarItem, GuiIntegration.AcadIconSupportPath + "\\Warning.png", Resources.MeldungenWarnung);
                    break;
                case GuiIntegration.eError.Errors:
                    SetMessageButtonBitmap(toolbarItem, GuiIntegration.AcadIconSupportPath + "\\SeriousWarning1.png", Resources.MeldungenFehler);
                    break;
                case GuiIntegration.eError.keineAngabe:
                    SetMessageButtonBitmap(toolbarItem, "", Resources.OeffnetGipsMeldungsfenster);
                    break;
            }
        }

        /// <summary>
        /// Counts the existing items and stops at once when a button named Resources.GIPSHilfe is
        /// found, so repeated calls never add the buttons twice.
        /// </summary>
        private void AddExtensions(AcadToolbar toolbar)
        {
            int toolbarCount = 0;
            foreach (AcadToolbarItem item in toolbar)
            {
                if (item.Name == Resources.GIPSHilfe)
                    return;
                toolbarCount += 1;
            }

            // Positions are zero-based, and a separator is added only when items already exist.
            // For example, with 2 items the separator takes index 2 and the three buttons take 3,
            // 4 and 5. With none, the buttons take 0, 1 and 2.
            if (toolbarCount > 0)
            {
                toolbar.AddSeparator(toolbarCount);
                toolbarCount += 1;
            }

            AcadToolbarItem tb = (toolbar as IAcadToolbar).AddToolbarButton(toolbarCount++, Resources.GIPSHilfe, Resources.OeffnetHilfeZuGips, "gips_help");
            string callingAssemblyPath = System.Reflection.Assembly.GetCallingAssembly().Location;
            // Cuts the path after its last backslash and keeps that backslash, so the icon is
            // looked up in a Support folder beside the calling assembly. For example, C:\x\app.dll
            // becomes C:\x\ and the icon path becomes C:\x\Support\gips.png.
            callingAssemblyPath = callingAssemblyPath.Substring(0, callingAssemblyPath.LastIndexOf('\\') + 1);
            string iconPath = callingAssemblyPath + @"Support\gips.png";

            tb.SetBitmaps(iconPath, iconPath);

            var aai = (toolbar as IAcadToolbar).AddToolbarButton(toolbarCount++, Resources.GIPSPalette, Resources.OeffnetGipsPalette, "gips_palette");
            aai.SetBitmaps(GuiIntegration.AcadIconSupportPath + "\\PlusGrey.png", GuiIntegration.AcadIconSupportPath + "\\PlusGrey.png");

            // No bitmap is set on the message button here; SetErrorImage assigns one later.
            var aae = (toolbar as IAcadToolbar).AddToolbarButton(toolbarCount, Resources.GIPSMeldungsfenster, Resources.OeffnetGipsMeldungsfenster, "evdania_ExtrasMeldungen");

        }

        AcadMenuGroup GetMenuGroup(string name)
        {
            // A linear search for an exact, case-sensitive name match that returns the first
            // match, or null after the loop.
            foreach (AcadMenuGroup menuGroup in (Bricscad.ApplicationServices.Application.AcadApplication as AcadApplication).MenuGroups)
            {
                if (menuGroup.Name == name)
                    return menuGroup;
            }

            return null;
        }

        AcadToolbar GetToolbar(AcadToolbars toolbars, string nameOrTagString)
        {
            int index = 0;
            return GetToolbar(toolbars, nameOrTagString, ref index);
        }

        /// <summary>
        /// Returns the first toolbar whose TagString or Name equals the argument, checking the tag
        /// first at each position. index holds the matching position, or -1 when there is no match
        /// or toolbars is null.
        /// </summary>
        public static AcadToolbar GetToolbar(AcadToolbars toolbars, string nameOrTagString, ref int index)
        {
            if (toolbars != null)
            {
                for (int i = 0; i < toolbars.Count; i++)
                {
                    AcadToolbar toolbar = toolbars.Item(i);
                    index = i;

                    if (toolbar.TagString == nameOrTagString)
                        return toolbar;

                    if (toolbar.Name == nameOrTagString)
                        return toolbar;
                }
            }

            index = -1;
            return null;
        }

        AcadToolbarItem GetToolbarItem(AcadToolbar toolbar, string name)
        {
            if (toolbar != null)
            {
                // Enumerates through the interface's IEnumVARIANT-backed enumerator and returns
                // the first item with an exactly matching Name, or null.
                foreach (AcadToolbarItem toolbarItem in toolbar)
                {
                    if (toolbarItem.Name == name)
                        return toolbarItem;
                }
            }
            return null;
        }

        AcadToolbarItem GetGipsToolbarItem(string name)
        {

            // Returns null without calling AddExtensions when the BRICSCAD group is missing.
            var menuGroup = GetMenuGroup(GipsToolbar.MenufGroupBRICSCAD);
            if (menuGroup == null)
                return null;

            AddExtensions();

            AcadToolbars toolbars = menuGroup.Toolbars;
            AcadToolbar toolbar = GetToolbar(toolbars, "GIPS");
            return GetToolbarItem(toolbar, name);
        }

        void SetMessageButtonBitmap(IAcadToolbarItem item, string bitmap, string help)
        {
            // The help text records the current state. Bitmaps and help are written only when the
            // requested help text differs, so repeating the same state does nothing.
            if (item.HelpString != help)
            {
                item.SetBitmaps(bitmap, bitmap);
                item.HelpString = help;
            }
        }
    }
}
