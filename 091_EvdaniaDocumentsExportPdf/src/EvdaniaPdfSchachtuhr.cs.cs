/*
 * Lays out a one-page A4 shaft report with MigraDoc and writes it to a PDF file. ExportToPdf
 * builds one single-column table with a black border, and its rows are added in order: an empty
 * header row, a content row, a legend row and a footer row. The content row holds the title, a
 * bordered table of the shaft data and an optional image. The legend and footer rows follow, and
 * labels come from the injected translator. Image bytes are written to a temporary file for
 * MigraDoc to load. That path comes back through a ref parameter so the finally block can delete
 * it once the export has run or failed.
 */
using System;
using System.IO;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;

namespace Evdania.Documents.Export.Pdf;

public class EvdaniaPdfSchachtuhr
{
    /// <summary>
    /// PageWidth, PageHeight, PageMargin, LegendHeight, FooterHeight, InfoTableWidth,
    /// InfoTableSideSpacing, TitleSpacing and ImagePadding are used as millimetres, and the font
    /// sizes as points.
    /// </summary>
    private const double BorderThickness = 1.0;
    private const int TitleFontSize = 16;
    private const int DefaultFontSize = 8;
    private const int PageWidth = 210;
    private const int PageHeight = 297;
    private const int PageMargin = 20;
    private const int EmptyHeaderRowHeight = 20;
    private const int LegendHeight = 15;
    private const int FooterHeight = 8;
    private const int InfoTableWidth = 160;
    private const int InfoTableSideSpacing = 2;
    private const int TitleSpacing = 5;
    private const int ImagePadding = 10;
    private readonly ITranslator _translator;

    public EvdaniaPdfSchachtuhr(ITranslator translator)
    {
        _translator = translator;
    }

    public void ExportToPdf(string filePath, SchachtuhrPdfDetails schacht, byte[]? imageBytes)
    {
        // Declared outside the try so the finally block can see the path that CreateContent stores
        // through ref.
        string? tempImageFile = null;
        try
        {
            // Create a new MigraDoc document
            Document document = PdfExport.CreateDefaultDocument();

            Section section = document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.PageWidth = Unit.FromMillimeter(PageWidth);
            section.PageSetup.PageHeight = Unit.FromMillimeter(PageHeight);
            section.PageSetup.LeftMargin = Unit.FromMillimeter(PageMargin);
            section.PageSetup.RightMargin = Unit.FromMillimeter(PageMargin);
            section.PageSetup.TopMargin = Unit.FromMillimeter(PageMargin);
            section.PageSetup.BottomMargin = Unit.FromMillimeter(PageMargin);

            // Container with border around everything
            Table containerTable = section.AddTable();
            containerTable.Borders.Width = BorderThickness;
            containerTable.Borders.Color = Colors.Black;

            // With 20 mm margins the usable area is 210 − 40 = 170 mm wide and 297 − 40 = 257 mm
            // high.
            int usableWidth = PageWidth - (PageMargin * 2);
            int usableHeight = PageHeight - (PageMargin * 2);

            containerTable.AddColumn(Unit.FromMillimeter(usableWidth));

            // Set a row height on header row
            Row headerRow = containerTable.AddRow();
            // A plain number is assigned here, unlike the other rows, which wrap their heights in
            // Unit.FromMillimeter.
            headerRow.Height = EmptyHeaderRowHeight;

            // Add content
            CreateContent(containerTable, schacht, ref tempImageFile, imageBytes, usableWidth, usableHeight);

            // Add legend section and footer
            CreateLegend(containerTable, schacht);
            // The footer must be added last, because table rows render in the order they are
            // added.
            CreateFooter(containerTable, schacht, usableWidth);

            // Export document
            PdfExport.ExportPdfDocument(document, filePath);
        }
        finally
        {
            // Clean up temporary files
            if (!String.IsNullOrEmpty(tempImageFile) && File.Exists(tempImageFile))
            {
                // Errors while deleting are swallowed so the cleanup never replaces the export's
                // own result or exception.
                try { File.Delete(tempImageFile); }
                catch { }
            }
        }
    }

    private void CreateContent(Table containerTable, SchachtuhrPdfDetails schacht, ref string? tempImageFile, byte[]? imageBytes, int usableWidth, int usableHeight)
    {
        Row contentRow = containerTable.AddRow();
        // Fills the height left after the fixed rows, for example 257 − 20 − 15 − 8 + 11 = 225 mm.
        contentRow.Height = Unit.FromMillimeter(
            usableHeight - EmptyHeaderRowHeight - LegendHeight - FooterHeight + 11); // 11 extra to remove bottom border of row
        // AtLeast lets the row grow when the title, table and image need more than 225 mm.
        contentRow.HeightRule = RowHeightRule.AtLeast;
        // With this bottom border hidden and the legend and footer top borders also hidden, the
        // lower three rows read as one bordered box.
        contentRow.Borders.Bottom.Visible = false;

        Cell contentCell = contentRow.Cells[0];
        contentCell.Format.Alignment = ParagraphAlignment.Center;

        // Add title
        Paragraph title = contentCell.AddParagraph("Schachtuhr");
        title.Format.Font.Size = Unit.FromPoint(TitleFontSize);
        title.Format.Font.Bold = true;
        title.Format.Font.Underline = Underline.Single;
        title.Format.Alignment = ParagraphAlignment.Center;
        title.Format.SpaceBefore = Unit.FromMillimeter(TitleSpacing);
        title.Format.SpaceAfter = Unit.FromMillimeter(TitleSpacing);

        CreateInfoTable(contentCell, schacht);

        // Add image
        if (imageBytes != null && imageBytes.Length > 0)
        {
            // The image gets the usable width minus the padding, so 170 − 10 = 160 mm.
            double usableWidthMm = usableWidth - (ImagePadding);
            tempImageFile = AddImage(contentCell, imageBytes, usableWidthMm);
        }
    }

    private void CreateInfoTable(Cell containerCell, SchachtuhrPdfDetails schacht)
    {
        // Add split table
        // | empty | infoTable |
        Table leftTables = containerCell.Elements.AddTable();
        leftTables.Borders.Visible = false;
        leftTables.AddColumn(Unit.FromMillimeter(InfoTableSideSpacing));
        leftTables.AddColumn(Unit.FromMillimeter(InfoTableWidth));
        Row leftRow = leftTables.AddRow();
        leftRow.Borders.Visible = false;

        Table infoTable = leftRow.Cells[1].Elements.AddTable();

        // With borders
        infoTable.Borders.Width = BorderThickness;
        infoTable.Borders.Color = Colors.Black;
        // The four column widths add up to 32 + 48 + 40 + 40 = 160 mm, the value of
        // InfoTableWidth.
        infoTable.AddColumn(Unit.FromMillimeter(32));
        infoTable.AddColumn(Unit.FromMillimeter(48));
        infoTable.AddColumn(Unit.FromMillimeter(40));
        infoTable.AddColumn(Unit.FromMillimeter(40));

        // Padding
        infoTable.LeftPadding = Unit.FromMillimeter(5);
        infoTable.RightPadding = Unit.FromMillimeter(1);
        infoTable.TopPadding = Unit.FromMillimeter(1);
        infoTable.BottomPadding = Unit.FromMillimeter(1);

        infoTable.Format.Font.Size = Unit.FromPoint(DefaultFontSize);

        // Add rows to table
        Row row1 = infoTable.AddRow();

        // Label cells drop their right border and value cells their left, so each label and value
        // pair shows as one framed box.
        ConfigureCellBorders(row1.Cells[0], false);
        row1.Cells[0].AddParagraph(_translator.Translate("SchachtName") + ":");

        ConfigureCellBorders(row1.Cells[1], true, false);
        // The name cell spans columns 1 to 3, because row 1 has no second pair.
        row1.Cells[1].MergeRight = 2;
        row1.Cells[1].AddParagraph(schacht.Name).Format.Font.Bold = true;

        Row row2 = infoTable.AddRow();

        ConfigureCellBorders(row2.Cells[0], false);
        row2.Cells[0].AddParagraph(_translator.Translate("Deckelhoehe") + ":");

        ConfigureCellBorders(row2.Cells[1], true, false);
        // F3 gives three decimals, so 123.4 becomes "123.400" in the current culture.
        row2.Cells[1].AddParagraph($"{schacht.Deckelhoehe:F3}");

        ConfigureCellBorders(row2.Cells[2], false);
        row2.Cells[2].AddParagraph(_translator.Translate("RechtswertSchachtmitte") + ":");

        ConfigureCellBorders(row2.Cells[3], true, false);
        // N4 gives four decimals with group separators in the current culture, and a null
        // coordinate renders as an empty string.
        row2.Cells[3].AddParagraph($"{schacht.XKoordinate:N4}");
        row2.Cells[3].Format.Alignment = ParagraphAlignment.Right;
        row2.Cells[3].Format.RightIndent = Unit.FromMillimeter(3);

        Row row3 = infoTable.AddRow();

        ConfigureCellBorders(row3.Cells[0], false);
        row3.Cells[0].AddParagraph(_translator.Translate("Sohlhoehe") + ":");

        ConfigureCellBorders(row3.Cells[1], true, false);
        row3.Cells[1].AddParagraph($"{schacht.Sohlhoehe:F3}");

        ConfigureCellBorders(row3.Cells[2], false);
        row3.Cells[2].AddParagraph(_translator.Translate("HochwertSchachtmitte") + ":");

        ConfigureCellBorders(row3.Cells[3], true, false);
        row3.Cells[3].AddParagraph($"{schacht.YKoordinate:N4}");
        row3.Cells[3].Format.Alignment = ParagraphAlignment.Right;
        row3.Cells[3].Format.RightIndent = Unit.FromMillimeter(3);

        Row row4 = infoTable.AddRow();

        ConfigureCellBorders(row4.Cells[0], false);
        row4.Cells[0].AddParagraph(_translator.Translate("Durchmesser") + ":");

        ConfigureCellBorders(row4.Cells[1], true, false);
        // A null diameter renders as an empty cell.
        row4.Cells[1].AddParagraph($"{schacht.Durchmesser}");

        // Cell 2 is merged with cell 3 so the last row spans the full width; its borders are not
        // changed through ConfigureCellBorders.
        row4.Cells[2].MergeRight = 1;
    }

    private void CreateLegend(Table containerTable, SchachtuhrPdfDetails schacht)
    {
        Row legendRow = containerTable.AddRow();
        legendRow.Height = Unit.FromMillimeter(LegendHeight);
        // Exactly fixes the legend at 15 mm whatever its content, and the bottom alignment keeps
        // its two lines at the foot of the box.
        legendRow.HeightRule = RowHeightRule.Exactly;
        legendRow.VerticalAlignment = VerticalAlignment.Bottom;
        legendRow.Borders.Top.Visible = false;
        legendRow.Format.Font.Size = DefaultFontSize;

        Cell legendCell = legendRow.Cells[0];
        legendCell.Format.LeftIndent = Unit.FromMillimeter(5);
        legendCell.Format.SpaceAfter = Unit.FromMillimeter(5);
        legendCell.VerticalAlignment = VerticalAlignment.Bottom;

        Table legendTable = legendCell.Elements.AddTable();
        legendTable.Format.Font.Size = DefaultFontSize;
        legendTable.AddColumn(Unit.FromMillimeter(30));
        legendTable.AddColumn(Unit.FromMillimeter(50));
        legendTable.BottomPadding = Unit.FromMillimeter(3);
        legendTable.LeftPadding = Unit.FromMillimeter(3);

        Row legendInRow = legendTable.AddRow();
        // The leading dash marks each legend line; a null HoehenangabenText renders as an empty
        // cell.
        legendInRow.Cells[0].AddParagraph().AddText($"-{_translator.Translate("HoehenangabenIn")}");
        legendInRow.Cells[1].AddParagraph().AddText(schacht.HoehenangabenText ?? "");

        // Add legend
        Row legendGonRow = legendTable.AddRow();
        Cell legendGonCell = legendGonRow.Cells[0];
        legendGonCell.Format.SpaceAfter = Unit.FromMillimeter(2);
        legendGonCell.AddParagraph().AddText($"-{_translator.Translate("WinkelangabenIn")}");
        // The unit name is a fixed string and is not passed through the translator.
        legendGonRow.Cells[1].AddParagraph().AddText("Gon");
    }

    private void CreateFooter(Table containerTable, SchachtuhrPdfDetails schacht, int usableWidth)
    {
        Row footerRow = containerTable.AddRow();
        footerRow.Height = Unit.FromMillimeter(FooterHeight);
        footerRow.HeightRule = RowHeightRule.Exactly;
        footerRow.Borders.Top.Visible = false;

        Table footerTable = footerRow.Cells[0].Elements.AddTable();

        // The footer is split 30/70, which gives 51 mm and 119 mm for a usable width of 170 mm.
        double dateColWidth = usableWidth * 0.3;
        double projectColWidth = usableWidth * 0.7;
        footerTable.AddColumn(Unit.FromMillimeter(dateColWidth));
        footerTable.AddColumn(Unit.FromMillimeter(projectColWidth));

        Row footerContent = footerTable.AddRow();
        footerContent.Height = Unit.FromMillimeter(FooterHeight);

        Cell dateCell = footerContent.Cells[0];
        dateCell.VerticalAlignment = VerticalAlignment.Center;
        dateCell.Format.LeftIndent = Unit.FromMillimeter(2);
        Paragraph dateParagraph = dateCell.AddParagraph();
        // The timestamp is the local time at export, formatted day.month.year.
        dateParagraph.AddText($"{_translator.Translate("Erstellt")}: {DateTime.Now:dd.MM.yyyy HH:mm:ss}");
        dateParagraph.Format.Font.Size = DefaultFontSize;

        Cell projectCell = footerContent.Cells[1];
        // Only the project cell sets a left border, which draws the divider between the two footer
        // columns.
        projectCell.Borders.Left.Width = BorderThickness;
        projectCell.VerticalAlignment = VerticalAlignment.Center;
        projectCell.Format.LeftIndent = Unit.FromMillimeter(2);
        Paragraph projectParagraph = projectCell.AddParagraph();
        // A null ProjektName is concatenated as an empty string.
        projectParagraph.AddText(_translator.Translate("Projekt") + ": " + schacht.ProjektName);
        projectParagraph.Format.Font.Size = DefaultFontSize;
    }

    private string AddImage(Cell containerCell, byte[] imageBytes, double usableWidthMm)
    {
        // GetTempFileName creates an empty file; the caller owns the returned path and must delete
        // it.
        string tempFile = Path.GetTempFileName();
        File.WriteAllBytes(tempFile, imageBytes);

        // Add image to MigraDoc
        MigraDocCore.DocumentObjectModel.Shapes.Image image = containerCell.AddImage(MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource.FromFile(tempFile));
        image.Width = Unit.FromMillimeter(usableWidthMm);
        // Only the width is set, and the locked aspect ratio derives the height from the image's
        // proportions.
        image.LockAspectRatio = true;

        // Center image
        if (containerCell.Elements[containerCell.Elements.Count - 1] is Paragraph imageParagraph)
        {
            imageParagraph.Format.Alignment = ParagraphAlignment.Center;
            imageParagraph.Format.SpaceBefore = Unit.FromMillimeter(5);
            imageParagraph.Format.SpaceAfter = Unit.FromMillimeter(5);
        }

        return tempFile;
    }

    /// <summary>
    /// Both sides default to true, and a side is hidden by setting its width to 0.
    /// </summary>
    private void ConfigureCellBorders(Cell cell, bool hasRight = true, bool hasLeft = true)
    {
        cell.Borders.Width = BorderThickness;

        if (!hasRight)
        {
            cell.Borders.Right.Width = 0;
        }
        if (!hasLeft)
        {
            cell.Borders.Left.Width = 0;
        }
    }
}

/// <summary>
/// Input for the report; null reference and nullable values render as empty text, while the two
/// heights are always printed.
/// </summary>
public class SchachtuhrPdfDetails
{
    public string? Name { get; set; }
    public double Deckelhoehe { get; set; }
    public double Sohlhoehe { get; set; }
    public int? Durchmesser { get; set; }
    public double? XKoordinate { get; set; }
    public double? YKoordinate { get; set; }
    public string? ProjektName { get; set; }
    public string? HoehenangabenText { get; set; }
}
