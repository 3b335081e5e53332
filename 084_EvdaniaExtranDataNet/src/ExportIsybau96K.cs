/*
 * Writes the loaded network as a fixed-width text file: a two-line "K " header, then KS records
 * for every node, KH records for every pipe and KT records for every subcatchment, in that order.
 * WriteFile opens a FortranWriter in a using block, writes the header and hands each object from
 * extranSystem to its writer method. Nodes and pipes get three lines each, numbered 1 to 3 after
 * the record type and followed by the name, and subcatchments get one. Names too long for their
 * field are reported to the system validator as errors but still written. Close only drops the
 * writer reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Data.Net.Properties;
using Evdania.Extran.Simulation;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
    public class ExportIsybau96K : ExportBasis
    {
        private FortranWriter datei;
        private const string Endekennung = "**********";
        public ExportIsybau96K(string dateiname, EvdaniaSystem system)
            : base(dateiname, system)
        { }

        protected override void WriteFile()
        {
            // The using block disposes the writer when writing ends, including when a write
            // throws.
            using (this.datei = new FortranWriter(Dateiname, true))
            {
                // The first header line has fixed widths adding up to 72 characters and ends with
                // the current local date and time in a 10-character field.
                this.datei.A(2, "K ");
                this.datei.A(4, "0196");
                this.datei.X(1);
                this.datei.A(10, "");
                this.datei.A(10, "");
                this.datei.X(10);
                this.datei.A(15, "");
                this.datei.A(10, "");
                this.datei.A(10, DateTime.Now.ToString());
                this.datei.NextLine();
                // The second header line holds only blank fields, 2+10+10+15+15+10+5+13 = 80
                // characters.
                this.datei.A(2, "K ");
                this.datei.A(10, "");
                this.datei.A(10, "");
                this.datei.A(15, "");
                this.datei.A(15, "");
                this.datei.A(10, "");
                this.datei.A(5, "");
                this.datei.A(13, "");
                this.datei.NextLine();
                // Nodes are written before pipes and subcatchments, so every KS record comes
                // before any KH record.
                foreach (KnotenDO knot in this.extranSystem.GetList<KnotenDO>())
                {
                    this.WriteKnoten(knot);
                }

                foreach (RohrDO rohr in this.extranSystem.GetList<RohrDO>())
                {
                    this.WriteHaltung(rohr);
                }

                foreach (TeileinzugsgebietDO tezg in this.extranSystem.GetList<TeileinzugsgebietDO>())
                {
                    this.WriteTezg(tezg);
                }

                this.datei.Close();
            }
        }

        /// <summary>
        /// Turns a multi-line comment into one line: "\n" becomes a space and "\r" is dropped, so
        /// "a\r\nb" becomes "a b". Null or empty text yields an empty string.
        /// </summary>
        private string Kommentar(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            return text.Replace("\n", " ").Replace("\r", "");
        }

        private void WriteHaltung(RohrDO rohr)
        {
            this.datei.A(2, "KH");
            this.datei.I(2, 1);
            // An over-long name is only reported. The name is still passed to the 10-character
            // field.
            if (rohr.Name.Length > 10)
            {
                this.extranSystem.Validator.AddErrorMessage(ValidationType.Error, rohr, "Name", string.Format(Resources.K96ExportNameZuLang, "Haltung", rohr.Name, 10), "Export");
            }
            this.datei.A(10, rohr.Name);
            this.datei.A(10, "");
            this.datei.A(10, string.IsNullOrEmpty(rohr.SchachtOben) ? "" : rohr.SchachtOben);
            this.datei.A(10, string.IsNullOrEmpty(rohr.SchachtUnten) ? "" : rohr.SchachtUnten);
            // The invert level is written only if the shaft reference resolved. Otherwise 8 blanks
            // keep the following columns aligned.
            if (rohr.SchachtObenRef != null)
            {
                this.datei.F(8, 3, rohr.SohlhoeheObenOr0);
            }
            else
            {
                this.datei.X(8);
            }
            if (rohr.SchachtUntenRef != null)
            {
                this.datei.F(8, 3, rohr.SohlhoeheUntenOr0);
            }
            else
            {
                this.datei.X(8);
            }

            this.datei.X(1);
            this.datei.X(1);
            // Types from above zero up to MaulUsa are mapped by GetIsyProfilTyp. Codes of 100 or
            // more are reported and written as 0. Any other value is written as its raw enum
            // number.
            if (rohr.Profiltyp > 0 && rohr.Profiltyp <= EProfiltyp.MaulUsa)
            {
                this.datei.I(2, this.GetIsyProfilTyp(rohr.Profiltyp));
            }
            else if ((int)rohr.Profiltyp >= 100)
            {
                this.extranSystem.Validator.AddErrorMessage(ValidationType.Error, rohr, "Profiltyp", string.Format(Resources.K96ImportProfilNrZuGr0ss, rohr.Name), "Export");
                this.datei.I(2, 0);
            }
            else
            {
                this.datei.I(2, (int)rohr.Profiltyp);
            }

            // Both dimensions are truncated to whole numbers, so a width of 799.6 is written as
            // 799. A missing width leaves 4 blanks.
            this.datei.I(4, (int)rohr.Geometrie1MM);
            double? profilBreite = rohr.GetProfilBreiteMM();
            if (profilBreite != null)
            {
                this.datei.I(4, (int)((double)profilBreite));
            }
            else
            {
                this.datei.X(4);
            }

            this.datei.X(1);
            this.datei.F(7, 2, rohr.Laenge);
            this.datei.NextLine();
            this.datei.A(2, "KH");
            this.datei.I(2, 2);
            this.datei.A(10, rohr.Name);

            // The status is written as its enum value minus one, so value 2 becomes 1. KeineAngabe
            // leaves the field blank.
            if (rohr.Planungsstatus != EPlanungsstatus.KeineAngabe)
            {
                this.datei.I(1, ((int)rohr.Planungsstatus) - 1);
            }
            else
            {
                this.datei.X(1);
            }
            this.datei.A(2, GetIsyKanalart(rohr));
            this.datei.X(2);
            this.datei.X(1);
            string materialMDBDesc = Mdb6Helper.He6MaterialArtstring(rohr.Materialart, true);
            this.datei.A(4, materialMDBDesc);
            this.datei.X(1);
            this.datei.A(4, "");
            this.datei.X(1);
            this.datei.A(30, rohr.Strasse ?? "");
            this.datei.X(1);
            this.datei.X(1);
            this.datei.X(1);
            this.datei.NextLine();
            this.datei.A(2, "KH");
            this.datei.I(2, 3);
            this.datei.A(10, rohr.Name);
            this.datei.A(5, rohr.Teileinzugsgebiet ?? "");
            // Without hydrology data, 19 blanks stand in for the 6+6+6+1 characters of area, area,
            // blank and slope class, which keeps later columns in place.
            HaltungHystemDO hydHaltung = rohr.GetHaltungHystem();
            if (hydHaltung != null)
            {
                this.datei.F(6, 3, hydHaltung.Gesamtflaeche);
                this.datei.F(6, 3, hydHaltung.UndurchlaessigeFlaeche);
                this.datei.A(6, "");
                this.datei.I(1, (int)hydHaltung.Neigungsklasse);
            }
            else
            {
                this.datei.A(19, "");
            }

            this.datei.X(7);
            // For foul and combined sewers, the constant inflow is recomputed as the sum of
            // ZuflussModell over all EinzeleinleiterDO references, and the result overwrites the
            // pipe's own property. Inlets of 0.5 and 1.2 give 1.7. No inlets give 0.
            if (rohr.Kanalart == EKanalart.Schmutzwasser || rohr.Kanalart == EKanalart.Mischwasser)
            {
                List<IBusinessEntity> inlets = rohr.ListRefs.Where(r => r is EinzeleinleiterDO).ToList();
                rohr.KonstanterZufluss = 0;
                foreach (EinzeleinleiterDO inlet in inlets)
                {
                    rohr.KonstanterZufluss += inlet.ZuflussModell;
                }

                this.datei.F(5, 1, rohr.KonstanterZufluss);
            }
            else
            {
                this.datei.X(5);
            }

            this.datei.X(5);
            // Storm sewers write the stored KonstanterZufluss without recomputing it. All other
            // kinds leave this field blank.
            if (rohr.Kanalart == EKanalart.Regenwasser)
            {
                this.datei.F(5, 1, rohr.KonstanterZufluss);
            }
            else
            {
                this.datei.X(5);
            }

            this.datei.X(5);
            this.datei.X(5);
            this.datei.X(5);
            this.datei.X(5);
            this.datei.NextLine();
        }

        /// <summary>
        /// Builds the code from the flow type (K, D or a space) followed by the sewer kind (M, R or
        /// S). Druckabfluss with Schmutzwasser gives "DS". An unmatched sewer kind leaves a
        /// one-character string.
        /// </summary>
        private string GetIsyKanalart(RohrDO rohr)
        {
            string s999 = "";
            switch (rohr.Abflussart)
            {
                case EAbflussart.Freispiegelabfluss:
                    s999 = "K";
                    break;
                case EAbflussart.Druckabfluss:
                    s999 = "D";
                    break;
                default:
                    s999 = " ";
                    break;
            }

            switch (rohr.Kanalart)
            {
                case EKanalart.Mischwasser:
                    s999 += "M";
                    break;
                case EKanalart.Regenwasser:
                    s999 += "R";
                    break;
                case EKanalart.Schmutzwasser:
                    s999 += "S";
                    break;
            }

            return s999;
        }

        /// <summary>
        /// Maps four profile types to 0 to 3. Every other type falls back to 0, the same code as
        /// Kreis.
        /// </summary>
        private int GetIsyProfilTyp(EProfiltyp typ)
        {
            switch (typ)
            {
                case EProfiltyp.Kreis:
                    return 0;
                case EProfiltyp.Ei:
                    return 1;
                case EProfiltyp.MaulUsa:
                    return 2;
                case EProfiltyp.Rechteck:
                    return 3;
                default:
                    return 0;
            }
        }

        private void WriteKnoten(KnotenDO knot)
        {
            this.datei.A(2, "KS");
            this.datei.I(2, 1);
            if (knot.Name.Length > 10)
            {
                this.extranSystem.Validator.AddErrorMessage(ValidationType.Error, knot, "Name", string.Format(Resources.K96ExportNameZuLang, "Schacht", knot.Name, 10), "Export");
            }
            this.datei.A(10, knot.Name);
            this.datei.A(10, "");
            // Missing coordinates are written as 0 instead of blanks.
            this.datei.F(11, 3, knot.XKoordinate ?? 0);
            this.datei.F(11, 3, knot.YKoordinate ?? 0);
            this.datei.X(1);
            this.datei.X(1);
            // Shafts use the cover level. Other nodes use the ground level. A missing value is
            // written as 0.
            if (knot is SchachtDO)
            {
                this.datei.F(8, 3, ((SchachtDO)knot).Deckelhoehe0 ?? 0);
            }
            else
            {
                this.datei.F(8, 3, knot.Gelaendehoehe0 ?? 0);
            }

            this.datei.X(1);
            this.datei.X(1);
            if (knot.Planungsstatus != EPlanungsstatus.KeineAngabe)
            {
                this.datei.I(1, ((int)knot.Planungsstatus) - 1);
            }
            else
            {
                this.datei.X(1);
            }

            this.datei.X(1);
            this.datei.A(20, this.Kommentar(knot.Kommentar));
            this.datei.NextLine();
            this.datei.A(2, "KS");
            this.datei.I(2, 2);
            this.datei.A(10, knot.Name);
            this.datei.A(2, "");
            this.datei.A(1, "");
            this.datei.X(5);
            this.datei.X(5);
            this.datei.A(1, "");
            this.datei.X(5);
            this.datei.X(5);
            this.datei.A(1, "");
            this.datei.A(1, "");
            // The diameter is divided by 1000 before writing, so 1500 becomes 1.50. Non-shafts and
            // missing diameters leave 5 blanks.
            if (knot is SchachtDO dO2 && dO2.Durchmesser.HasValue)
            {
                this.datei.F(5, 2, dO2.Durchmesser.Value / 1000.0);
            }
            else
            {
                this.datei.X(5);
            }

            this.datei.X(5);
            this.datei.X(5);
            this.datei.F(8, 3, knot.Sohlhoehe0 ?? 0);
            this.datei.A(1, "");
            // Writes the number of referenced objects in a two-digit field.
            this.datei.I(2, knot.ListRefs.Count);
            this.datei.X(4);
            this.datei.A(10, "");
            this.datei.NextLine();
            // After the name, the third node line contains only empty fields.
            this.datei.A(2, "KS");
            this.datei.I(2, 3);
            this.datei.A(10, knot.Name);
            this.datei.A(4, "");
            this.datei.A(1, "");
            this.datei.A(4, "");
            this.datei.A(1, "");
            this.datei.A(4, "");
            this.datei.A(1, "");
            this.datei.A(4, "");
            this.datei.A(1, "");
            this.datei.X(1);
            this.datei.A(1, "");
            this.datei.A(1, "");
            this.datei.A(7, "");
            this.datei.A(1, "");
            this.datei.A(1, "");
            this.datei.A(1, "");
            this.datei.A(1, "");
            this.datei.NextLine();
        }

        /// <summary>
        /// Writes one KT line. The name field is 5 characters wide, and longer names are reported
        /// but still written.
        /// </summary>
        private void WriteTezg(TeileinzugsgebietDO tezg)
        {
            this.datei.A(2, "KT");
            this.datei.I(2, 1);
            this.datei.X(1);
            if (tezg.Name.Length > 5)
            {
                this.extranSystem.Validator.AddErrorMessage(ValidationType.Error, tezg, "Name", string.Format(Resources.K96ExportNameZuLang, "Teileinzugsgebiet", tezg.Name, 5), "Export");
            }
            this.datei.A(5, tezg.Name);
            this.datei.X(1);
            this.datei.F(6, 2, tezg.Einwohnerdichte);
            this.datei.F(6, 2, tezg.Wasserverbrauch);
            this.datei.F(5, 2, tezg.Stundenmittel);
            this.datei.X(1);
            // A positive share is rescaled to share * 100 / (100 + share): 25 gives 25 * 100 / 125
            // = 20.00. Zero or negative shares are written as 0.
            double fwanteil = 0.0;
            if (tezg.Fremdwasseranteil > 0)
            {
                double temp1 = 100.0 + tezg.Fremdwasseranteil;
                double temp2 = 100.0 / temp1;
                fwanteil = tezg.Fremdwasseranteil * temp2;
            }

            this.datei.F(7, 2, fwanteil);
            this.datei.NextLine();
        }

        /// <summary>
        /// Only clears the reference. WriteFile's using block has already closed and disposed the
        /// writer.
        /// </summary>
        public override void Close()
        {
            if (!(this.datei is null))
            {
                this.datei = null;
            }
        }
    }
}
