/*
 * Maps the integer values of one named catalog enum to their display names, built lazily. On the
 * first read of Values it searches the editor catalog for the enum whose Name equals the name
 * given to the constructor and copies every value pair. Later reads return that cached dictionary,
 * so catalog changes made afterwards are not picked up.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

using ic = ISYBase.IsyCalc;
using sc = ISYBase.SpecialCalc;
using iqs = ISYKernel.Queries;
using qs = ISYKernel.Queries;
using System.Xml.Serialization;
using Evdania.HE_Editor.Core;
using Evdania.Gui.Controls;

namespace Evdania.Gips
{
    public class MapObjectConfig_Enums
    {
        Dictionary<int, string> values;

        public Dictionary<int, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<int, string>();
                    TypEnum enm = EditorManager.Manager.Katalog.Enum.Find(delegate(TypEnum ent) { return ent.Name == enumName; });
                    for (int i = 0; i < enm.Wertepaar.Count; i++)
                    {
                        // When a value appears twice, the later pair's display name wins. For
                        // example, pairs (1,"a") then (1,"b") leave 1 → "b".
                        if (values.ContainsKey(enm.Wertepaar[i].Wert))
                        {
                            values[enm.Wertepaar[i].Wert] = enm.Wertepaar[i].DisplayName;
                        }
                        else
                        {
                            values.Add(enm.Wertepaar[i].Wert,
                                enm.Wertepaar[i].DisplayName);
                        }
                    }
                }
                return values;
            }
        }
        string enumName = "";
        public MapObjectConfig_Enums(string enumName)
        {
            this.enumName = enumName;
        }
    }
}
