using System;
using Evdania.Viewer.Core.Report;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Die Voransicht eines Berichts: der Berichtsgenerator baut das Dokument aus der Berichtsvorlage und der
    /// Datenbank (bei einem Vergleichsbericht mit der Vergleichsdatenbank und der Art der Abweichungen).
    /// </summary>
    public class FrmShowReport : FrmShowReportBasis
    {
        private readonly ReportGenerator generator;

        public FrmShowReport(DatenbankManager datenbank, ViewModus modus, Bericht bericht, DateTime datum, int ersteSeite)
            : this(datenbank, modus, null, null, bericht, datum, ersteSeite)
        {
        }

        public FrmShowReport(DatenbankManager datenbank, ViewModus modus, DatenbankManager vergleichsDatenbank,
            ReportDiffAnzeigeModus diffModus, Bericht bericht, DateTime datum, int ersteSeite)
        {
            generator = new ReportGenerator(datenbank, modus, bericht, datum, ersteSeite);
            generator.Document = document;
            generator.VergleichsDatenbank = vergleichsDatenbank;
            if (diffModus != null)
            {
                generator.EDiffAnzeigeModus = diffModus.EnumReportDiffAnzeigeModus;
                generator.DiffAnzeigeModusText = diffModus.ToString();
            }

            Text = bericht.Bezeichnung;
            generator.MakeDocument();
        }

        /// <summary>Der Generator des angezeigten Dokuments.</summary>
        public ReportGenerator Generator
        {
            get { return generator; }
        }
    }
}
