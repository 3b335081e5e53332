/*
 * Builds the HTML-like tooltip texts for network objects: edges (links), nodes, single inflows,
 * outer catchment areas and rainwater treatment objects. Each public method starts with the object
 * kind and name, then adds lines that depend on the runtime type, with numbers formatted to a
 * fixed number of decimals and followed by the unit the object reports for that property. Enum
 * values go through GetDisplayName, which looks up a readable name in the catalog definition
 * passed in. If the catalog has no such name, it falls back to the enum's own text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using Evdania.Extran.Simulation;
using Evdania.Business.Framework;
using System.Reflection;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Tooltips für Link-, Knoten- und Aussengebiet-Objekte.
    /// </summary>
    public static class TooltipProvider
    {
        /// <summary>
        /// Builds an edge tooltip. A shared profile section comes first, then exactly one
        /// type-specific section from the if/else chain, so only the first matching type adds its
        /// lines.
        /// </summary>
        public static string LinkTooltip(KanteDO k, Katalogdefinition katalog)
        {
            StringBuilder build = new StringBuilder();
            build.AppendLine("<p>" + k.Objektart + ": " + k.Name);
            // Profile lines are added only for RohrDO, GrundSeitenauslassDO and SchieberDO. Other
            // KanteProfilDO types get none here.
            if (k is KanteProfilDO)
            {
                if (k is RohrDO || k is GrundSeitenauslassDO || k is SchieberDO)
                {
                    KanteProfilDO kp = k as KanteProfilDO;
                    build.AppendLine(@"<br> " + Resources.Profiltyp_AbkFuerTooltip + " " + GetDisplayName<EProfiltyp>(kp, "Profiltyp", katalog));
                    // Mouth profiles show both height and width. All other profile types show only
                    // the height, from Geometrie1MM.
                    if (kp.Profiltyp == EProfiltyp.MaulNachDWA612)
                    {
                        // "N00" prints no decimals, so a height of 1199.6 appears as 1,200 in
                        // cultures that use a comma as the group separator.
                        build.AppendLine(@"<br> " + Resources.Profilhoehe_AbkFuerTooltip + " " + kp.Geometrie1MM.ToString("N00") + " " + kp.GetUnit("Geometrie1MM"));

                        // A missing width is shown as a dash followed by the unit, so the line
                        // stays in the tooltip.
                        if (kp.Geometrie2MM != null)
                            build.AppendLine(@"<br> " + Resources.Profilbreite_AbkFuerTooltip + " " + kp.Geometrie2MM.Value.ToString("N00") + " " + kp.GetUnit("Geometrie2MM"));
                        else
                            build.AppendLine(@"<br> " + Resources.Profilbreite_AbkFuerTooltip + " - " + kp.GetUnit("Geometrie2MM"));
                    }
                    else
                    {
                        build.AppendLine(@"<br>  " + Resources.Profilhoehe_AbkFuerTooltip + " " + kp.Geometrie1MM.ToString("N00") + " " + kp.GetUnit("Geometrie1MM"));
                    }
                }
            }

            // HReglerDO and QReglerDO are excluded here. Any of them that are also RohrDO then
            // reach their own branches below instead of showing the slope.
            if (k is RohrDO && !(k is HReglerDO) && !(k is QReglerDO))
            {
                build.AppendLine(@"<br>  " + Resources.Gefaelle_AbkFuerTooltip + " " + (k as RohrDO).Gefaelle.ToString("N02") + " " + k.GetUnit("Gefaelle"));
            }
            else if (k is WehrDO)
            {
                WehrDO w = k as WehrDO;
                // The threshold height and length use the object's units. Geometrie1MM is printed
                // with default formatting and a fixed " m" label.
                build.AppendLine(@"<br>  " + Resources.WTyp_AbkFuerTooltip + " " + GetDisplayName<EWehr>(w, "Typ", katalog) + @"<br>  " + Resources.SchwellenH_AbkFuerTooltip + " " + w.Schwellenhoehe.ToString("N02") + " " + w.GetUnit("Schwellenhoehe") + @"<br>  " + Resources.SchwellenL_AbkFuerTooltip + " " + w.Schwellenlaenge.ToString("N02") + " " + w.GetUnit("Schwellenlaenge") + @"<br>  " + Resources.OW_AbkFuerTooltip + " " + w.Geometrie1MM.ToString() + " m");
            }
            else if (k is PumpeDO)
            {
                var pumpentype = GetDisplayName<EPumpentyp>(k as PumpeDO, "Typ", katalog);
                build.AppendLine(@"<br>  " + Resources.TYP_AbkFuerTooltip + ": " + pumpentype);
            }
            else if (k is GrundSeitenauslassDO)
            {
                GrundSeitenauslassDO gs = k as GrundSeitenauslassDO;
                build.AppendLine(@"<br>  " + Resources.TYP_AbkFuerTooltip + " " + GetDisplayName<EProfiltypGS>(gs, "Typ", katalog));
                // Prints Geometrie1 with default formatting and a fixed " m". The next line prints
                // HoeheUnterkante with three decimals and its reported unit.
                build.AppendLine(@"<br>  " + Resources.HoheUnterkante_AbkFuerTooltip + " " + gs.Geometrie1.ToString() + " m");
                build.AppendLine(@"<br>  " + Resources.HoheUnterkante_AbkFuerTooltip + " " + gs.HoeheUnterkante.ToString("N03") + " " + gs.GetUnit("HoeheUnterkante"));
            }
            else if (k is SchieberDO)
            {
                SchieberDO sch = k as SchieberDO;
                build.AppendLine(@"<br>  " + Resources.MaximaleHub_AbkFuerTooltip + " " + sch.MaximaleHubhoehe.ToString("N03") + " " + sch.GetUnit("MaximaleHubhoehe"));
                // If no maximum opening width is available, the value defaults to 0, shown as
                // 0.000.
                build.AppendLine(@"<br>  " + Resources.MaxOW_AbkFuerTooltip + " " + sch.GetMaxOeffnungsweite().GetValueOrDefault().ToString("N03") + " m");
            }
            else if (k is QReglerDO)
            {
                QReglerDO q = k as QReglerDO;
                build.AppendLine(@"<br>  " + Resources.MaxQ_AbkFuerTooltip + " " + q.Maximum.ToString("N03") + " " + q.GetUnit("Maximum"));
                // A missing maximum backflow is shown as 0.000, not left blank.
                build.AppendLine(@"<br>  " + Resources.MaxQR_AbkFuerTooltip + " " + q.MaxRueckfluss.GetValueOrDefault().ToString("N03") + " " + q.GetUnit("MaxRueckfluss"));
            }
            else if (k is HReglerDO)
            {
                HReglerDO h = k as HReglerDO;
                build.AppendLine(@"<br>  " + Resources.MaxH_AbkFuerTooltip + " " + h.Maximum.ToString("N03") + " " + h.GetUnit("Maximum"));
            }
            return build.ToString();
        }

        /// <summary>
        /// Builds a node tooltip. Shafts show lid and invert levels, and whether the lid is
        /// pressure-tight. Other nodes show ground and invert levels, plus extra data for storage
        /// structures and outlets.
        /// </summary>
        public static string NodeTooltip(KnotenDO k, Katalogdefinition katalog)
        {
            StringBuilder build = new StringBuilder();
            build.AppendLine("<p>" + k.Objektart + ": " + k.Name);

            if (k is SchachtDO)
            {
                double deckelhoehe = (k as SchachtDO).Deckelhoehe;
                double sohlhoehe = (k as SchachtDO).Sohlhoehe;
                if ((k as SchachtDO).DruckdichterDeckel == true)
                {
                    build.AppendLine(@"<br>  " + Resources.Druckdicht_AbkFuerTooltip);
                }
                // double.MaxValue marks a level that has not been set. The number is then left
                // blank but the unit is still printed. A set lid level of 123.4567 appears as
                // 123.457.
                build.AppendLine(@"<br>  " + Resources.Deckelhoehe_AbkFuerTooltip + "  " + (deckelhoehe != double.MaxValue ? deckelhoehe.ToString("N03") : "") + " " + k.GetUnit("Deckelhoehe") + @"<br>  " + Resources.Sohlhoehe_AbkFuerTooltip + "  " + (sohlhoehe != double.MaxValue ? sohlhoehe.ToString("N03") : "") + " " + k.GetUnit("Sohlhoehe"));
            }
            else
            {
                double gelaendehoehe = k.Gelaendehoehe;
                double sohlhoehe = k.Sohlhoehe;
                build.AppendLine(@"<br>  " + Resources.Gelaendehoehe_AbkFuerTooltip + "  " + (gelaendehoehe != double.MaxValue ? gelaendehoehe.ToString("N03") : "") + " " + k.GetUnit("Gelaendehoehe") + @"<br>  " + Resources.Sohlhoehe_AbkFuerTooltip + "  " + (sohlhoehe != double.MaxValue ? sohlhoehe.ToString("N03") : "") + " " + k.GetUnit("Sohlhoehe"));

                if (k is SpeicherbauwerkDO)
                {
                    SpeicherbauwerkDO sp = k as SpeicherbauwerkDO;
                    // A missing full-fill volume is shown as 0.000.
                    build.AppendLine(@"<br>  " + Resources.Vollfuellung_AbkFuerTooltip + "  " + sp.VolumenVollfuellung.GetValueOrDefault().ToString("N03") + " " + k.GetUnit("VolumenVollfuellung"));
                }
                else if (k is AuslassDO)
                {
                    var a = k as AuslassDO;
                    // Depth is computed, not stored: ground level 102.5 minus invert level 100.0
                    // gives 2.50 m. This path has no double.MaxValue check.
                    build.AppendLine(@"<br>  " + Resources.Tiefe_AbkFuerTooltip + "  " + (a.Gelaendehoehe - a.Sohlhoehe).ToString("N02") + " m");
                }
            }

            return build.ToString();
        }

        /// <summary>
        /// The inflow model value is printed with four decimals. The origin uses its default
        /// ToString.
        /// </summary>
        public static string EelTooltip(EinzeleinleiterDO k, Katalogdefinition katalog)
        {
            return "<p>" + k.Objektart + ": " + k.Name + @"<br>  " + Resources.Abwasserart_AbkFuerTooltip + " " + GetDisplayName<EAbwasserArt>(k, "Abwasserart", katalog) + @"<br>  " + Resources.Herkunft_AbkFuerTooltip + " " + k.Herkunft.ToString() + @"<br>  " + Resources.ZuflusMod_AbkFuerTooltip + " " + k.ZuflussModell.ToString("N04") + " " + k.GetUnit("ZuflussModell");
        }

        public static string AgTooltip(AussengebietDO k, Katalogdefinition katalog)
        {
            // The temporary shaft also supplies the kind label used in front of the referenced
            // shaft's name.
            SchachtDO sch = new SchachtDO(); //nur um die Einheit zu holen
            string schacht = sch.Objektart + ": " + k.Schacht + @"<br>";
            // Total area is shown with two decimals. The mean CN value is rounded to a whole
            // number, and shows 0 when CalcCNMittelwert returns null.
            return "<p>" + k.Objektart + ": " + k.Name + @"<br>" + schacht + @"  " + Resources.Flaeche_AbkFuerTooltip + " " + k.Gesamtflaeche.ToString("N02") + " " + sch.GetUnit("Gesamtflaeche") + @"<br>  " + Resources.MitlCN_AbkFuerTooltip + " " + k.CalcCNMittelwert().GetValueOrDefault().ToString("N00");
        }

        public static string RbwTooltip(RegenwasserbehandlungDO rbw, Katalogdefinition katalog)
        {
            // Unlike the other tooltips, this one has no leading "<p>". If there is no referenced
            // reach, the reach name stays empty because of the null-conditional access.
            return $"{rbw.Objektart}: {rbw.Name} <br />{Resources.TYP_AbkFuerTooltip}: {rbw.Typ} <br/>{Resources.Haltung_AbkFuerTooltip}: {rbw.HaltungRef?.Name}";
        }

        /// <summary>
        /// Reads the named property by reflection and casts it to T. It then looks for a catalog
        /// enum whose name equals the property type's name, and returns the display name of the
        /// entry whose integer value matches.
        /// </summary>
        private static string GetDisplayName<T>(EvdaniaObjektDO entity,
                                       string property,
                                       Katalogdefinition katalog)
        {
            PropertyInfo pInfo = entity.GetType().GetProperty(property);
            // Reading and casting happen before the try block. A missing property or a type that
            // is not T is therefore not caught here.
            T value = (T)pInfo.GetValue(entity, null);

            try
            { 
                var type = pInfo.PropertyType;
                List<TypEnumWertepaar> _Wertepaare = null;

                if (type.IsEnum)
                {
                    // Only the first catalog enum with a matching type name is used.
                    foreach (TypEnum t in katalog.Enum)
                    {
                        if (t.Name == type.Name)
                        {
                            _Wertepaare = t.Wertepaar;
                            break;
                        }
                    }

                    if (_Wertepaare != null)
                    {
                        foreach (TypEnumWertepaar w in _Wertepaare)
                        {
                            if (w.Wert == Convert.ToInt32(value))
                            {
                                return w.DisplayName;
                            }
                        }
                    }
                } 
            }
            catch (Exception) { }
            return value.ToString();
        }
    }
}
