/*
 * Builds, once per instance, a six-slot list that maps each EPlanungsstatus value from 0 to 5 to
 * its display name in the editor catalog. The value itself serves as the list index. All slots
 * start empty, the first six catalog pairs fill the slots of their values, and any slot without a
 * matching pair stays an empty string.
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
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    /// <summary>
    /// Planungsstatus eines Datenobjektes xy --> Der Datenobjekttyp muss EPlanungsstatus enthalten.
    /// </summary>
    public class MapObjectConfig_Planungsstatus
    {
        List<string> _planungsstatus;

        /// <summary>
        /// Liste aller Werte des Enums EPlanungsstatus
        /// 5 = Unbestimmt, 0 = Bestand, 1 = Alternativ, 2 = Planung, 3 = Vorplanung, Rückbau
        /// </summary>
        public List<string> Planungsstatus
        {
            get
            {
                if (_planungsstatus == null)
                {
                    // The list is pre-filled with six empty strings so that names can be written
                    // by index. Capacity alone would leave the list empty and make the indexed
                    // writes fail.
                    _planungsstatus = new List<string>(6);
                    for (int i = 0; i < 6; i++)     // "Zero-Bounded Array"
                    {
                        _planungsstatus.Add("");
                    }

                    TypEnum planstat = EditorManager.Manager.Katalog.Enum.Find(delegate(TypEnum ent) { return ent.Name == "EPlanungsstatus"; });
                    bool bePlaenerKorrekt = true;
                    // The loop reads exactly the first six pairs, so the enum needs at least that
                    // many. It stops at the first value outside 0 to 5; pairs read before it keep
                    // their names and later ones are skipped. For example, values 0, 1, 9, 2 fill
                    // only slots 0 and 1.
                    for (int i = 0; i < 6 && bePlaenerKorrekt; i++)
                    {
                        if (planstat.Wertepaar[i].Wert >= 6 || planstat.Wertepaar[i].Wert < 0)  // Wert außerhalb "Zero-Bounded Array"
                        {
                            bePlaenerKorrekt = false;
                        }
                        else
                        {
                            // If two pairs share a value, the later pair's name overwrites the
                            // earlier one in that slot.
                            _planungsstatus[planstat.Wertepaar[i].Wert] = planstat.Wertepaar[i].DisplayName;
                        }
                    }                    
                }
                return _planungsstatus;
            }
        }
    }
}
