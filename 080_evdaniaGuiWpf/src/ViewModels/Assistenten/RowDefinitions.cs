/*
 * A static catalogue of the 41 rows of a calculation table, bound by name to members of
 * `CalculationViewModel`. Each entry pairs a display label, symbol, unit and formula text with the
 * name of the property that holds its value. The list runs in a fixed order: inputs (rows 1–13),
 * values derived from the inputs (14–17), fixed settings (18–19), intermediate calculations
 * (20–34), the rate and volume steps (35–40), and the final total volume (41). `Category` selects
 * the colour group for each row, `NumberDecimalDigits` sets the display precision, and
 * `FontWeight` "Bold" marks rows 36, 40 and 41.
 */
using System.Collections.Generic;
using System.Windows;

namespace evdania.Gui.Wpf.ViewModels.Assistenten
{
    /// <summary>
    /// Holds no state; its only member is `All`, which describes the rows and computes nothing.
    /// </summary>
    public static class RowDefinitions
    {
        /// <summary>
        /// The expression body builds a new array on every read, so each caller gets its own
        /// `RowDefinition` instances and changing one does not affect later reads. `PropertyName`,
        /// `OriginPropertyName` and `CalculateCommandName` are built with `nameof`, so renaming a
        /// `CalculationViewModel` member either updates these strings or fails to compile, and the
        /// names never silently go stale. `Formula` is display text only and uses decimal commas;
        /// nothing here evaluates it. For example, row 23 reads a[f] = 0,5 + 50/(t[f]+100) with a
        /// lower bound of 0,885; with t[f] = 100 the expression gives 0,75, which the bound lifts
        /// to 0,885.
        /// </summary>
        public static IEnumerable<RowDefinition> All =>
            new[]
            {
                new RowDefinition
                {
                    // `RowNumber` counts from 1 to 41 in list order, and row 29's formula text
                    // points to row 8 by number, so the numbering must stay matched to the list.
                    // Only rows 1–13 set `IsInput` to true and give an `OriginPropertyName`. Of
                    // those, rows 2–13 also name a calculate command, while row 1 leaves it unset.
                    // Rows 14–41 set `IsInput` to false and supply neither. A non-empty `Formula`
                    // with centred alignment, as here and in rows 14 and 18, is a group caption,
                    // not an equation.
                    RowNumber = 1,
                    Description = "Mittlere Jahresniederschlagshöhe",
                    Formula = "projektbezogene Eingabedaten",
                    FormulaAlignment = HorizontalAlignment.Center,
                    Symbol = "h[N,aM]",
                    Unit = "mm",
                    Category = RowCategory.InputGray,
                    IsInput = true,
                    PropertyName = nameof(CalculationViewModel.HN_aM),
                    NumberDecimalDigits = 0,
                    OriginPropertyName = nameof(CalculationViewModel.HN_aM_Origin)
                },
                new RowDefinition
                {
                    RowNumber = 2,
                    Description = "Angeschl. befest. Teilflächen Belastungskategorie I",
                    Formula = "",
                    Symbol = "A[b,a,I]",
                    Unit = "ha",
                    Category = RowCategory.InputGray,
                    IsInput = true,
                    PropertyName = nameof(CalculationViewModel.Ab_a_I),
                    NumberDecimalDigits = 2,
                    OriginPropertyName = nameof(CalculationViewModel.Ab_a_I_Origin),
                    CalculateCommandName = nameof(CalculationViewModel.CalculateFlaecheBelastungskategorie1Command)
                },
                new RowDefinition
                {
                    RowNumber = 3,
                    Description = "Angeschl. befest. Teilflächen Belastungskategorie II",
                    Formula = "",
                    Symbol = "A[b,a,II]",
                    Unit = "ha",
                    Category = RowCategory.InputGray,
                    IsInput = true,
                    PropertyName = nameof(CalculationViewModel.Ab_a_II),
                    NumberDecimalDigits = 2,
                    OriginPropertyName = nameof(CalculationViewModel.Ab_a_II_Origin),
                    CalculateCommandName = nameof(CalculationViewModel.CalculateFlaecheBelastungskategorie2Command)
                },
                new RowDefinition
                {
                    RowNumber = 4,
                    Description = "Angeschl. befest. Teilflächen Belastungskategorie III",
                    Formula = "",
                    Symbol = "A[b,a,III]",
                    Unit = "ha",
                    Category = RowCategory.InputGray,
                    IsInput = true,
                    PropertyName = nameof(CalculationViewModel.Ab_a_III),
                    NumberDecimalDigits = 2,
                    OriginPropertyName = nameof(CalculationViewModel.Ab_a_III_Origin),
                    CalculateCommandName = nameof(CalculationViewModel.CalculateFlaecheBelastungskategorie3Command)
                },
                new RowDefinition
                {
                    RowNumber = 5,
                    Description = "Abminderungsfaktor durchlässige Teilflächen in A[b,a]",
                    Formula = "",
                    Symbol = "f[D]",
                    Unit = "-",
                    Category = RowCategory.InputGray,
                    IsInput = true,
                    PropertyName = nameof(CalculationViewModel.FD),
                    NumberDecimalDigits = 2,
                    OriginPropertyName = nameof(CalculationViewModel.FD_Origin),
                    CalculateCommandName = nameof(CalculationViewModel.CalculateAbminFaktorDurchlTeilflCommand)
                },
                new RowDefinition
                {
                    RowNumber = 6,
                    Description = "Längste Fließzeit im Gesamtgebiet",
                    Formula = "",
                    Symbol = "t[f]",
                    Unit = "min",
                    Category = RowCategory.InputGray,
                    IsInput = true,
                    PropertyName = nameof(CalculationViewModel.Tf),
                    NumberDecimalDigits = 1,
                    OriginPropertyName = nameof(CalculationViewModel.Tf_Origin),
                    CalculateCommandName = nameof(CalculationViewModel.ShowAssistentFliesszeitCommand)
                },
                new RowDefinition
                {
                    RowNumber = 7,
                    Description = "Mittlere Geländeneigungsgruppe",
                    Formula = "",
                    Symbol = "N[Gm]",
                    Unit = "-",
                    Category = RowCategory.InputGray,
                    IsInput = true,
                    PropertyName = nameof(CalculationViewModel.NGm),
                    NumberDecimalDigits = 2,
                    OriginPropertyName = nameof(CalculationViewModel.NGm_Origin),
                    CalculateCommandName = nameof(CalculationViewModel.CalculateNeigungsgruppeCommand)
                },
                new RowDefinition
                {
                    RowNumber = 8,
                    Description = "Längengewichtetes Produkt d·I",
                    Formula = "",
                    Symbol = "d·I",
                    Unit = "m",
                    Category = RowCategory.InputGray,
                    IsInput = true,
                    PropertyName = nameof(CalculationViewModel.DI),
                    NumberDecimalDigits = 4,
                    OriginPropertyName = nameof(CalculationViewModel.DI_Origin),
                    CalculateCommandName = nameof(CalculationViewModel.CalculateDICommand)
                },
                new RowDefinition
                {
                    RowNumber = 9,
                    Description = "Mischwasserabfluss zur Kläranlage",
                    Formula = "",
                    Symbol = "Q[M]",
                    Unit = "l/s",
                    Category = RowCategory.InputGray,
                    IsInput = true,
                    PropertyName = nameof(CalculationViewModel.QM),
                    NumberDecimalDigits = 2,
                    OriginPropertyName = nameof(CalculationViewModel.QM_Origin),
                    CalculateCommandName = nameof(CalculationViewModel.CalculateMischwasserabflussZurKlaeranlageCommand)
                },
                new RowDefinition
                {
                    RowNumber = 10,
                    Description = "Trockenwetterabfluss 24-h-Mittel",
                    Formula = "",
                    Symbol = "Q[T,aM]",
                    Unit = "l/s",
                    Category = RowCategory.InputGray,
                    IsInput = true,
                    PropertyName = nameof(CalculationViewModel.QT_aM),
                    NumberDecimalDigits = 2,
                    OriginPropertyName = nameof(CalculationViewModel.QT_aM_Origin),
                    CalculateCommandName = nameof(CalculationViewModel.CalculateTrockenwetterabflussSummeCommand)
                },
                new RowDefinition
                {
                    RowNumber = 11,
                    Description = "Trockenwetterabfluss, stündlicher Spitzenwert",
                    Formula = "",
                    Symbol = "Q[T,h,max]",
                    Unit = "l/s",
                    Category = RowCategory.InputGray,
                    IsInput = true,
                    PropertyName = nameof(CalculationViewModel.QT_h_max),
                    NumberDecimalDigits = 2,
                    OriginPropertyName = nameof(CalculationViewModel.QT_h_max_Origin),
                    CalculateCommandName = nameof(CalculationViewModel.CalculateTrockenwetterabflussMaxCommand)
                },
                new RowDefinition
                {
                    RowNumber = 12,
                    Description = "Regenabfluss aus Trenngebieten",
                    Formula = "",
                    Symbol = "Q[R,Tr]",
                    Unit = "l/s",
                    Category = RowCategory.InputGray,
                    IsInput = true,
                    PropertyName = nameof(CalculationViewModel.QR_Tr),
                    NumberDecimalDigits = 2,
                    OriginPropertyName = nameof(CalculationViewModel.QR_Tr_Origin),
                    CalculateCommandName = nameof(CalculationViewModel.CalculateTrockenwetterAbflussMaxSchmutwasserhaltungenCommand)
                },
                new RowDefinition
                {
                    RowNumber = 13,
                    Description = "Mittlere CSB-Konzentration im Trockenwetterabfluss",
                    Formula = "",
                    Symbol = "C[T,aM,CSB]",
                    Unit = "mg/l",
                    Category = RowCategory.InputGray,
                    IsInput = true,
                    PropertyName = nameof(CalculationViewModel.CT_aM_CSB),
                    NumberDecimalDigits = 0,
                    OriginPropertyName = nameof(CalculationViewModel.CT_aM_CSB_Origin),
                    CalculateCommandName = nameof(CalculationViewModel.CalculateMittlereCSBKonzentrationCommand)
                },
                new RowDefinition
                {
                    RowNumber = 14,
                    Description = "Angeschlossene befestigte Gesamtfläche (= A[b,a,I] + A[b,a,II] + A[b,a,III])",
                    Formula = "Ergebniswerte Eingabedaten",
                    FormulaAlignment = HorizontalAlignment.Center,
                    Symbol = "A[b,a]",
                    Unit = "ha",
                    Category = RowCategory.ErgebnisOffWhite,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.Ab_a),
                    NumberDecimalDigits = 2,
                },
                new RowDefinition
                {
                    RowNumber = 15,
                    Description = "Flächenanteil Belastungskategorie I in % (= A[b,a,I] / A[b,a] · 100)",
                    Formula = "",
                    Symbol = "p[I]",
                    Unit = "%",
                    Category = RowCategory.ErgebnisOffWhite,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.PI),
                    NumberDecimalDigits = 1,
                },
                new RowDefinition
                {
                    RowNumber = 16,
                    Description = "Flächenanteil Belastungskategorie II in % (= A[b,a,II] / A[b,a] · 100)",
                    Formula = "",
                    Symbol = "p[II]",
                    Unit = "%",
                    Category = RowCategory.ErgebnisOffWhite,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.PII),
                    NumberDecimalDigits = 1,
                },
                new RowDefinition
                {
                    RowNumber = 17,
                    Description = "Flächenanteil Belastungskategorie III in % (= A[b,a,III] / A[b,a] · 100)",
                    Formula = "",
                    Symbol = "p[III]",
                    Unit = "%",
                    Category = RowCategory.ErgebnisOffWhite,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.PIII),
                    NumberDecimalDigits = 1,
                },
                new RowDefinition
                {
                    RowNumber = 18,
                    Description = "CSB-Konzentration im Regenwasserabfluss",
                    Formula = "feste Einstellungen",
                    FormulaAlignment = HorizontalAlignment.Center,
                    Symbol = "C[R,CSB]",
                    Unit = "mg/l",
                    Category = RowCategory.FesteYellow,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.CR_CSB),
                    NumberDecimalDigits = 0,
                },
                new RowDefinition
                {
                    RowNumber = 19,
                    Description = "CSB-Konzentration im Kläranlagenablauf",
                    Formula = "",
                    Symbol = "C[KA,CSB]",
                    Unit = "mg/l",
                    Category = RowCategory.FesteYellow,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.CKA_CSB),
                    NumberDecimalDigits = 0,
                },

                new RowDefinition
                {
                    RowNumber = 20,
                    Description = "Regenabfluss, Drosselabfluss zur Kläranlagen",
                    Formula = "Q[R,Dr] = Q[M] - Q[T,aM] - Q[R,Tr]",
                    Symbol = "Q[R,Dr]",
                    Unit = "l/s",
                    Category = RowCategory.BerechnungBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.QR_Dr),
                    NumberDecimalDigits = 2,
                },
                new RowDefinition
                {
                    RowNumber = 21,
                    Description = "Regenabflussspende, Drosselabfluss zur Kläranlage",
                    Formula = "q[R,Dr] = Q[R,Dr] / (A[b,a])",
                    Symbol = "q[R,Dr]",
                    Unit = "l/(s·ha)",
                    Category = RowCategory.BerechnungBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.QR_Dr_Spende),
                    NumberDecimalDigits = 2,
                },
                new RowDefinition
                {
                    RowNumber = 22,
                    Description = "TW-Abflussspende aus Gesamtgebiet",
                    Formula = "q[T,aM] = Q[T,aM] / (A[b,a])",
                    Symbol = "q[T,aM]",
                    Unit = "l/(s·ha)",
                    Category = RowCategory.BerechnungBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.QT_aM_Spende),
                    NumberDecimalDigits = 2,
                },
                new RowDefinition
                {
                    RowNumber = 23,
                    Description = "Fließzeitabminderung",
                    Formula = "a[f] = 0,5 + 50/(t[f]+100); >= 0,885",
                    Symbol = "a[f]",
                    Unit = "-",
                    Category = RowCategory.BerechnungBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.Af),
                    NumberDecimalDigits = 3,
                },
                new RowDefinition
                {
                    RowNumber = 24,
                    Description = "Mittlerer Regenabfluss bei Entlastung",
                    Formula = "Q[R,e] = a[f]·(3,0·A[b,a]·f[D] + 3,2·Q[R,Dr])",
                    Symbol = "Q[R,e]",
                    Unit = "l/s",
                    Category = RowCategory.BerechnungBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.QR_e),
                    NumberDecimalDigits = 1,
                },
                new RowDefinition
                {
                    RowNumber = 25,
                    Description = "Mittleres Mischverhältnis",
                    Formula = "m = (Q[R,e] + Q[R,Tr]) / Q[T,aM]",
                    Symbol = "m",
                    Unit = "-",
                    Category = RowCategory.BerechnungBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.M),
                    NumberDecimalDigits = 2,
                },
                new RowDefinition
                {
                    RowNumber = 26,
                    Description = "Einflusswert CSB-TW-Konzentration",
                    Formula = "a[c,CSB] = C[T,aM,CSB] / 600; >= 1,0",
                    Symbol = "a[c,CSB]",
                    Unit = "-",
                    Category = RowCategory.BerechnungBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.Ac_CSB),
                    NumberDecimalDigits = 2,
                },
                new RowDefinition
                {
                    RowNumber = 27,
                    Description = "Einflusswert Jahresniederschlag",
                    Formula = "a[h] = (h[N,aM]/800 - 1); >= -0,25; <= 0,25",
                    Symbol = "a[h]",
                    Unit = "-",
                    Category = RowCategory.BerechnungBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.Ah),
                    NumberDecimalDigits = 4,
                },



                new RowDefinition
                {
                    RowNumber = 28,
                    Description = "xa-Wert für Kanalablagerungen",
                    Formula = "x[a] = 24 · Q[T,aM] / Q[T,h,max]",
                    Symbol = "x[a]",
                    Unit = "-",
                    Category = RowCategory.BerechnungBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.Xa),
                    NumberDecimalDigits = 4,
                },
                new RowDefinition
                {
                    RowNumber = 29,
                    Description = "d·I-Wert für Kanalablagerungen",
                    Formula = "d·I nach Zeile 8",
                    Symbol = "d·I",
                    Unit = "-",
                    Category = RowCategory.BerechnungBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.DI_Calc),
                    NumberDecimalDigits = 6,
                },
                new RowDefinition
                {
                    RowNumber = 30,
                    Description = "tau-Wert für Kanalablagerungen",
                    Formula = "τ = 430 · (q[T,aM] / f[D])^0,45 · d·I",
                    Symbol = "τ",
                    Unit = "-",
                    Category = RowCategory.BerechnungBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.Tau),
                    NumberDecimalDigits = 2,
                },
                new RowDefinition
                {
                    RowNumber = 31,
                    Description = "Einflusswert Kanalablagerungen",
                    Formula = "a[a] = (24 / x[a])² · (2 - τ) / 10; >=0",
                    Symbol = "a[a]",
                    Unit = "-",
                    Category = RowCategory.BerechnungBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.Aa),
                    NumberDecimalDigits = 3,
                },
                new RowDefinition
                {
                    RowNumber = 32,
                    Description = "Bemessungskonzentration CSB",
                    Formula = "C[b,CSB] = 600 · (a[c] + a[h] + a[a])",
                    Symbol = "C[b,CSB]",
                    Unit = "mg/l",
                    Category = RowCategory.BerechnungBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.Cb_CSB),
                    NumberDecimalDigits = 1,
                },
                new RowDefinition
                {
                    RowNumber = 33,
                    Description = "Flächenspez. Stoffabtrag bR,A,AFS63",
                    Formula = "b[R,A,AFS63] = (p[I]·280 + p[II]·530 + p[III]·760)·0,01",
                    Symbol = "b[R,A,AFS63]",
                    Unit = "kg/(ha·a)",
                    Category = RowCategory.DarkerBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.BR_A_AFS63),
                    NumberDecimalDigits = 0,
                },
                new RowDefinition
                {
                    RowNumber = 34,
                    Description = "Einflusswert AFS63-Fracht im Regenwasserabfluss",
                    Formula = "a[R,AFS63] = b[R,A,AFS63] / 478; >= 1,0; <= 1,20",
                    Symbol = "a[R,AFS63]",
                    Unit = "-",
                    Category = RowCategory.DarkerBlue,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.AR_AFS63),
                    NumberDecimalDigits = 2,
                },
                new RowDefinition
                {
                    RowNumber = 35,
                    Description = "Rechnerische CSB-Entlastungskonzentration",
                    Formula = "C[e,CSB] = (C[R,CSB]·a[R,AFS63]·m + C[b,CSB])/(m+1)",
                    Symbol = "C[e,CSB]",
                    Unit = "mg/l",
                    Category = RowCategory.ZwischenYellow,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.Ce_CSB),
                    NumberDecimalDigits = 1,
                },
                new RowDefinition
                {
                    RowNumber = 36,
                    Description = "Zulässige Entlastungsrate",
                    Formula = "e[0] = (C[e,CSB] - C[KA,CSB]) / (C[R,CSB] - C[KA,CSB]) · 100",
                    Symbol = "e[0]",
                    Unit = "%",
                    Category = RowCategory.ZwischenYellow,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.E0),
                    FontWeight = "Bold",
                    NumberDecimalDigits = 2,
                },
                new RowDefinition
                {
                    RowNumber = 37,
                    Description = "Hilfsgröße 1",
                    Formula = "H1 = (4000 + 25·q[R,Dr]/f[D])/(0,551 + q[R,Dr]/f[D])",
                    Symbol = "H1",
                    Unit = "-",
                    Category = RowCategory.ZwischenYellow,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.H1),
                    NumberDecimalDigits = 0,
                },
                new RowDefinition
                {
                    RowNumber = 38,
                    Description = "Hilfsgröße 2",
                    Formula = "H2 = (36,8 + 13,5·q[R,Dr]/f[D])/(0,5 + q[R,Dr]/f[D])",
                    Symbol = "H2",
                    Unit = "-",
                    Category = RowCategory.ZwischenYellow,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.H2),
                    NumberDecimalDigits = 2,
                },
                new RowDefinition
                {
                    RowNumber = 39,
                    Description = "Flächenspez. Mindestspeichervolumen",
                    Formula = "V[s,min] = 5 m³/ha",
                    Symbol = "V[s,min]",
                    Unit = "m³/ha",
                    Category = RowCategory.ZwischenYellow,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.Vs_min),
                    NumberDecimalDigits = 2,
                },
                new RowDefinition
                {
                    RowNumber = 40,
                    Description = "Erforderl. flächenspez. Speichervolumen",
                    Formula = "V[s] = MAX (H1/(e[0]+6) - H2; V[s,min])",
                    Symbol = "V[s]",
                    Unit = "m³/ha",
                    Category = RowCategory.ZwischenYellow,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.Vs),
                    FontWeight = "Bold",
                    NumberDecimalDigits = 2,
                },
                new RowDefinition
                {
                    RowNumber = 41,
                    Description = "Erforderliches Gesamtspeichervolumen",
                    Formula = "V = V[s] · A[b,a] · f[D]",
                    Symbol = "V",
                    Unit = "m³",
                    Category = RowCategory.ErgebnisGreen,
                    IsInput = false,
                    PropertyName = nameof(CalculationViewModel.V),
                    FontWeight = "Bold",
                    NumberDecimalDigits = 0,
                },
            };
    }
}
