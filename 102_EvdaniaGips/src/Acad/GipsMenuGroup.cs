/*
 * Finds GIPS menu groups in AutoCAD's customization files, starting from the main .cuix named by
 * the MENUNAME system variable and its partial .cuix files.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Customization;
using System.IO;
using System;

namespace Evdania.Gips.Acad
{
    public  class GipsMenuGroup
    {
        public static bool HasMenuGroup(string name)
        {
            // MENUNAME holds the main customization file path without extension, so ".cuix" is
            // appended before it is opened.
            string file = Application.GetSystemVariable("MENUNAME").ToString() + ".cuix";
            CustomizationSection section = new CustomizationSection(file);
            // The main file's group name is compared exactly and case-sensitively; partial files
            // are searched only if it does not match.
            if (section.MenuGroup.Name == name)
            {
                return true;
            }
            else
            {
                PartialCuiFileCollection col = section.PartialCuiFiles;
                for (int i = 0; i < col.Count; i++)
                {

                    try
                    {
                        // Partial files that do not exist are skipped, and any exception while
                        // loading one is swallowed so the search goes on with the next entry.
                        if (new FileInfo(col[i]).Exists)
                        {
                            file = col[i].ToString();
                            CustomizationSection section1 = new CustomizationSection(file);
                            if (section1.MenuGroup.Name == name)
                                return true;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Liefert alle Gipsmenugruppen zurück
        /// </summary>
        public static List<string> GetGipsMenuGroups()
        {
            List<string> GipsMenus = new List<string>();

            string file = Application.GetSystemVariable("MENUNAME").ToString() + ".cuix";


            // Only the partial files are checked here, not the main file's own menu group, and
            // each partial file that throws while loading is skipped.
            PartialCuiFileCollection col = new CustomizationSection(file).PartialCuiFiles;
            for (int i = 0; i < col.Count; i++)
            {

                try
                {

                    CustomizationSection section = new CustomizationSection(col[i]);
                        // The "GIPS" prefix test is case-sensitive.
                        if (section.MenuGroup.Name.StartsWith("GIPS"))
                            GipsMenus.Add(section.MenuGroup.Name);
                }

                catch (Exception)
                {
                }
            }
            return GipsMenus;

        }
    }
}
