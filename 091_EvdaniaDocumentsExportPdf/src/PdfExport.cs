/*
 * Builds PDF output with MigraDoc and PDFsharp: a raster image can be wrapped into a one-page PDF
 * through EvdaniaPdfDocument, and documents are assembled from A4 sections with fixed millimetre
 * margins, a company header block, headings and tables converted from WPF DataGrids. A typical
 * sequence is CreateDefaultDocument, CreateSection, then the Add methods on that section, then
 * ExportPdfDocument to render and save. Grid conversion reads widths, text and formatting from the
 * grid's realized visual containers where they exist, and otherwise evaluates each bound column's
 * Binding by reflection. The static constructor sets process-wide font and image resolvers that
 * rendering depends on.
 */
namespace Evdania.Documents.Export.Pdf
{
   using System;
   using System.IO;
   using System.Linq;
   using System.Windows;
   using System.Windows.Media;
   using System.Windows.Controls;
   using System.Windows.Controls.Primitives;
   using System.Windows.Data;
   using System.Collections.Generic;
   using Evdania.Basestructures;
   using Evdania.Util.CompanyData;
   using MigraDocCore.DocumentObjectModel;
   using MigraDocCore.DocumentObjectModel.Tables;
   using MigraDocCore.Rendering;
   using Color = MigraDocCore.DocumentObjectModel.Color;
   using Colors = MigraDocCore.DocumentObjectModel.Colors;
   using Orientation = MigraDocCore.DocumentObjectModel.Orientation;
   using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;

   public static partial class PdfExport
   {
      /// <summary>
      /// Margins in millimetres applied by CreatePageSetup. With the 210 mm page width, the usable
      /// width is 210 - 24 - 24 = 162 mm, which the header table and grid tables divide among their
      /// columns.
      /// </summary>
      private const Double MarginLeft = 24.0;
      private const Double MarginRight = 24.0;
      private const Double MarginTop = 24.0;
      private const Double MarginBottom = 10.0;
      private const Double A4WidthMm = 210.0;

      /// <summary>
      /// Runs once, before the first use of any member of this class, so both resolvers are in
      /// place before ExportToPdf or ExportPdfDocument renders anything.
      /// </summary>
      static PdfExport ()
      {
         // Lets PDFsharp resolve fonts such as Arial from the installed fonts (the Windows fonts under
         // Windows) instead of a custom font resolver. Set once per process, before any document is rendered.
         PdfSharpCore.Fonts.GlobalFontSettings.FontResolver = new PdfSharpCore.Utils.FontResolver();
         // Images (image pages, the manhole-clock picture) are read through ImageSharp.
         MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource.ImageSourceImpl =
            new PdfSharpCore.Utils.ImageSharpImageSource<SixLabors.ImageSharp.PixelFormats.Rgba32> ();
      }

      /// <summary>
      /// Produces a one-page PDF from encoded image bytes. The pixel size and dpi go unchanged to
      /// AddImagePage, and the using block disposes the document after Save has written the file.
      /// </summary>
      public static void ExportToPdf (
         Byte[] imageBytes,
         double widthInPixels,
         double heightInPixels,
         string outputPdfPath,
         double dpi = 96.0)
      {
         using (EvdaniaPdfDocument pdf = new ())
         {
            pdf.AddImagePage (imageBytes, widthInPixels, heightInPixels, dpi);
            pdf.Save (outputPdfPath);
         }
      }

      /// <summary>
      /// Copies the stream from its current position to the end into memory, then delegates to the
      /// byte-array overload. The stream is neither rewound nor disposed here, so the caller keeps
      /// ownership and must position it at the start of the image.
      /// </summary>
      public static void ExportToPdf (
         Stream imageStream,
         double widthInPixels,
         double heightInPixels,
         string outputPdfPath,
         double dpi = 96.0)
      {
         byte[] bytes;

         using (MemoryStream ms = new ())
         {
            imageStream.CopyTo (ms);
            bytes = ms.ToArray ();
         }

         ExportToPdf (
            bytes,
            widthInPixels,
            heightInPixels,
            outputPdfPath,
            dpi);
      }

      /// <summary>
      /// Renders the whole MigraDoc document and writes it to fileName. A null, empty or blank name
      /// throws before any rendering work starts.
      /// </summary>
      public static void ExportPdfDocument (Document document, string fileName)
      {
         if (string.IsNullOrWhiteSpace (fileName))
         {
            throw new ArgumentException ("A PDF filename is required.", nameof (fileName));
         }

         PdfDocumentRenderer renderer = new ()
         {
            Document = document
         };

         renderer.RenderDocument ();
         renderer.PdfDocument.Save (fileName);
      }

      /// <summary>
      /// Paragraphs without their own font inherit the Normal style, so 6.5 pt Arial becomes the
      /// text size of the company header and the grid tables. AddHeading and AddSubHeading override
      /// that size.
      /// </summary>
      public static Document CreateDefaultDocument ()
      {
         Document document = new ();

         // Change document default style
         MigraDocCore.DocumentObjectModel.Style style = document.Styles ["Normal"]!;

         style.Font.Name = "Arial";
         style.Font.Size = 6.5;

         return document;
      }

      /// <summary>
      /// Each call returns a new PageSetup, so sections never share one instance, and changing one
      /// section's margins leaves the others untouched.
      /// </summary>
      public static PageSetup CreatePageSetup ()
      {
         return new ()
         {
            PageFormat = PageFormat.A4,
            Orientation = Orientation.Portrait,
            LeftMargin = Unit.FromMillimeter(MarginLeft),
            RightMargin = Unit.FromMillimeter(MarginRight),
            TopMargin = Unit.FromMillimeter(MarginTop),
            BottomMargin = Unit.FromMillimeter(MarginBottom),
            PageWidth = Unit.FromMillimeter(A4WidthMm)
         };
      }

      /// <summary>
      /// Sections should be created here, because AddFirmendatenHeaderSection and AddColumns
      /// compute table widths from the section's PageSetup and so rely on the 24 mm margins set
      /// here.
      /// </summary>
      public static MigraDocCore.DocumentObjectModel.Section CreateSection (Document document)
      {
         MigraDocCore.DocumentObjectModel.Section section = document.AddSection();

         section.PageSetup = CreatePageSetup();

         return section;
      }

      /// <summary>
      /// Draws a double rule as an empty paragraph whose top and bottom borders are both 0.6 pt
      /// black. The exact 1.2 mm line spacing fixes the gap between the two borders regardless of
      /// font size, giving two parallel lines.
      /// </summary>
      private static void AddDoubleLine (MigraDocCore.DocumentObjectModel.Section section)
      {
         MigraDocCore.DocumentObjectModel.Paragraph paragraph = section.AddParagraph();

         paragraph.Format.SpaceBefore = Unit.FromMillimeter(0.25);
         paragraph.Format.SpaceAfter = Unit.FromMillimeter(0.6);
         paragraph.Format.Borders.Top.Width = Unit.FromPoint(0.6);
         paragraph.Format.Borders.Bottom.Width = Unit.FromPoint(0.6);
         paragraph.Format.Borders.Top.Color = Colors.Black;
         paragraph.Format.Borders.Bottom.Color = Colors.Black;

         paragraph.Format.LineSpacingRule = LineSpacingRule.Exactly;
         paragraph.Format.LineSpacing = Unit.FromMillimeter(1.2);
      }

      /// <summary>
      /// Reads the company data, then writes a double rule, a borderless three-column table
      /// (address, phone and fax, mail and web) and a closing double rule. A null section throws,
      /// and the same section is returned so calls can be chained.
      /// </summary>
      public static MigraDocCore.DocumentObjectModel.Section AddFirmendatenHeaderSection (
         MigraDocCore.DocumentObjectModel.Section section)
      {
         if (section is null)
         {
            throw new ArgumentNullException (nameof (section));
         }

         CompanyData company = CompanyDataProvider.Read ();

         string b1 = company.Buero1;
         string b2 = company.Buero2;
         string str = company.Strasse;
         string ort = company.Ort;
         string tel = company.Telefon;
         string fax = company.Fax;
         string mail = company.Email;
         string inet = company.Internet;

         AddDoubleLine (section);

         MigraDocCore.DocumentObjectModel.Tables.Table table = section.AddTable ();

         table.Borders.Visible = false;
         // The usable width between the margins. With CreatePageSetup this is 162 mm, so each of
         // the three columns is 54 mm.
         double tableWidth = section.PageSetup.PageWidth.Millimeter -
            section.PageSetup.LeftMargin.Millimeter -
            section.PageSetup.RightMargin.Millimeter;

         table.AddColumn (Unit.FromMillimeter (tableWidth / 3d));
         table.AddColumn (Unit.FromMillimeter (tableWidth / 3d));
         table.AddColumn (Unit.FromMillimeter (tableWidth / 3d));

         // Zero horizontal padding lets the first column's text start exactly at the left margin,
         // flush with the double rules.
         table.LeftPadding = 0;
         table.RightPadding = 0;

         Row row = table.AddRow();
         row.TopPadding = Unit.FromMillimeter (1.0);
         row.BottomPadding = Unit.FromMillimeter (1.0);

         Cell cell1 = row.Cells [0];
         cell1.VerticalAlignment = VerticalAlignment.Center;

         Paragraph p1 = cell1.AddParagraph ();

         p1.AddText (b1);
         p1.AddLineBreak ();

         // The second office line is optional, so the address cell holds either three or four
         // lines.
         if (!string.IsNullOrEmpty (b2))
         {
            p1.AddText (b2);
            p1.AddLineBreak ();
         }

         p1.AddText (str);
         p1.AddLineBreak ();
         p1.AddText (ort);

         Cell cell2 = row.Cells [1];
         cell2.VerticalAlignment = VerticalAlignment.Center;

         Paragraph p2 = cell2.AddParagraph ();

         // When the second office line is present, the address cell grows from three to four
         // lines. This leading break grows the phone cell from two to three lines, with the blank
         // line on top, so Tel. and Fax shift downward within the centred row.
         if (!string.IsNullOrEmpty (b2))
         {
            p2.AddLineBreak ();
         }

         p2.AddText ("Tel.: " + tel);
         p2.AddLineBreak ();
         p2.AddText ("Fax: " + fax);

         Cell cell3 = row.Cells [2];
         cell3.VerticalAlignment = VerticalAlignment.Center;

         Paragraph p3 = cell3.AddParagraph ();

         // Same extra line as in the phone cell, so the mail and web lines keep the same vertical
         // position as Tel. and Fax.
         if (!string.IsNullOrEmpty (b2))
         {
            p3.AddLineBreak ();
         }

         p3.AddText ("E-Mail: " + mail);
         p3.AddLineBreak ();
         p3.AddText ("Internet: " + inet);

         AddDoubleLine (section);

         return section;
      }

      /// <summary>
      /// Adds a centred, bold 11 pt paragraph with 2 mm of space above and below. A null section
      /// throws, while a null or blank heading adds nothing and does not throw.
      /// </summary>
      public static void AddHeading (
         MigraDocCore.DocumentObjectModel.Section section,
         string heading)
      {
         if (section is null)
         {
            throw new ArgumentNullException (nameof (section));
         }

         if (string.IsNullOrWhiteSpace (heading))
         {
            return;
         }

         Paragraph paragraph = section.AddParagraph (heading);

         paragraph.Format.Alignment = ParagraphAlignment.Center;
         paragraph.Format.Font.Bold = true;
         paragraph.Format.Font.Size = Unit.FromPoint (11.0);
         paragraph.Format.SpaceBefore = Unit.FromMillimeter (2.0);
         paragraph.Format.SpaceAfter = Unit.FromMillimeter (2.0);
      }

      /// <summary>
      /// Same contract as AddHeading, but the text is 8 pt, not bold, and has space only below it.
      /// </summary>
      public static void AddSubHeading (
         MigraDocCore.DocumentObjectModel.Section section,
         string subheading)
      {
         if (section is null)
         {
            throw new ArgumentNullException (nameof (section));
         }

         if (string.IsNullOrWhiteSpace (subheading))
         {
            return;
         }

         Paragraph paragraph = section.AddParagraph (subheading);

         paragraph.Format.Alignment = ParagraphAlignment.Center;
         paragraph.Format.Font.Size = Unit.FromPoint (8.0);
         paragraph.Format.SpaceAfter = Unit.FromMillimeter (1.5);
      }

      /// <summary>
      /// Converts the grid into a bordered table appended to the section: a header row first, then
      /// one row per entry in the grid's Items in their current order. UpdateLayout runs first so
      /// that the ActualWidth values and realized row containers used by AddColumns and AddDataRow
      /// are current.
      /// </summary>
      public static void AddDataGridSection (
         DataGrid dataGrid,
         MigraDocCore.DocumentObjectModel.Section section)
      {
         if (dataGrid is null)
         {
            throw new ArgumentNullException (nameof (dataGrid));
         }

         dataGrid.UpdateLayout ();

         // Button template columns and hidden columns are dropped, and the rest are ordered by
         // DisplayIndex so the PDF shows columns in on-screen order, including columns the user
         // reordered. From here on, the position in this list, not the grid's column index, is the
         // PDF column index.
         List<DataGridColumn> columns = dataGrid.Columns
            .Where (c => !ContainsButton (c) && c.Visibility == Visibility.Visible)
            .OrderBy (c => c.DisplayIndex)
            .ToList ();

         // Throws when every column is hidden or holds a button, because a table without columns
         // could hold no cells.
         if (columns.Count == 0)
         {
            throw new InvalidOperationException ("The DataGrid has no visible columns.");
         }

         MigraDocCore.DocumentObjectModel.Tables.Table table = section.AddTable ();

         table.Borders.Visible = true;
         table.Borders.Width = Unit.FromPoint (0.35);
         table.Borders.Color = new Color (180, 180, 180);

         AddColumns (table, columns);
         AddDatagridHeaderRow (dataGrid, table, columns);

         // NewItemPlaceholder stands for the grid's blank new-item row. It is skipped so it never
         // becomes an empty PDF row.
         foreach (object? item in dataGrid.Items)
         {
            if (item == CollectionView.NewItemPlaceholder)
            {
               continue;
            }

            AddDataRow (dataGrid, table, columns, item!);
         }
      }

      /// <summary>
      /// LoadContent creates a fresh instance of the cell template's root element, and only that
      /// root is tested. A button nested inside a panel therefore does not make this a button
      /// column.
      /// </summary>
      private static bool ContainsButton (DataGridColumn column)
      {
         if (column is DataGridTemplateColumn templateColumn)
         {
            DataTemplate? dataTemplate = templateColumn.CellTemplate;

            if (dataTemplate is not null && dataTemplate.LoadContent () is Button)
            {
               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// Splits the usable width among the columns in proportion to their on-screen ActualWidth.
      /// Each width is clamped to at least 1, so an unmeasured column (ActualWidth 0) still gets a
      /// sliver and the total can never be zero. Example: widths of 100 and 300 on 162 mm give 40.5
      /// mm and 121.5 mm. A table that is not inside a section gets no columns here.
      /// </summary>
      private static void AddColumns (
         MigraDocCore.DocumentObjectModel.Tables.Table table,
         IReadOnlyList<DataGridColumn> columns)
      {
         if (table.Section is null)
         {
            return;
         }

         double pageWidth = table.Section.PageSetup.PageWidth.Millimeter;
         double leftMargin = table.Section.PageSetup.LeftMargin.Millimeter;
         double rightMargin = table.Section.PageSetup.RightMargin.Millimeter;
         double usableWidth = pageWidth - leftMargin - rightMargin;

         double totalWidthMeasurement = columns.Sum (c => Math.Max (c.ActualWidth, 1.0));

         foreach (DataGridColumn column in columns)
         {
            double columnWidthMeasurement = Math.Max (column.ActualWidth, 1.0);
            double portion = columnWidthMeasurement / totalWidthMeasurement;
            double columnWidthMm = usableWidth * portion;

            table.AddColumn (Unit.FromMillimeter (columnWidthMm));
         }
      }

      /// <summary>
      /// HeadingFormat makes MigraDoc repeat this row at the top of every page the table continues
      /// onto. Each header cell index matches the filtered column list built by AddDataGridSection.
      /// </summary>
      private static void AddDatagridHeaderRow (
         DataGrid dataGrid,
         MigraDocCore.DocumentObjectModel.Tables.Table table,
         IReadOnlyList<DataGridColumn> columns)
      {
         Row headerRow = table.AddRow();

         headerRow.HeadingFormat = true;
         headerRow.Format.Font.Bold = true;

         for (int index = 0; index < columns.Count; index++)
         {
            DataGridColumn column = columns [index];
            Cell cell = headerRow.Cells [index];

            string text = GetHeaderText (column);
            Paragraph paragraph = cell.AddParagraph (text);

            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.Format.Font.Bold = true;
            cell.VerticalAlignment = VerticalAlignment.Center;
         }
      }


      /// <summary>
      /// Each row has a height of 4.8 mm. ContainerFromItem returns null for an item whose row is
      /// not realized, for instance a row virtualized off-screen. Such rows skip row formatting and
      /// take their text from the column binding instead.
      /// </summary>
      private static void AddDataRow (
         DataGrid dataGrid,
         MigraDocCore.DocumentObjectModel.Tables.Table table,
         IReadOnlyList<DataGridColumn> columns,
         Object item)
      {
         Row row = table.AddRow();

         row.Height = Unit.FromMillimeter (4.8);

         DataGridRow? gridRow = dataGrid.ItemContainerGenerator.ContainerFromItem (item) as DataGridRow;

         if (gridRow is not null)
         {
            ApplyRowFormatting (gridRow, row);
         }

         for (int index = 0; index < columns.Count; index++)
         {
            DataGridColumn column = columns [index];
            Cell cell = row.Cells [index];

            // Cells are looked up by the column's display index, which GetCell maps back to the
            // index in the grid's column collection.
            DataGridCell? gridCell = gridRow is not null
               ? GetCell (dataGrid, gridRow, column.DisplayIndex)
               : null;

            string text = GetCellText (column, item, gridCell);

            Paragraph paragraph = cell.AddParagraph (text);

            ApplyCellFormatting (dataGrid, column, item, gridCell, cell, paragraph);
         }
      }

      /// <summary>
      /// Only solid brushes with a nonzero alpha are copied, so transparent or gradient brushes
      /// leave the PDF defaults in place. Bold applies from weight 700 upward, so a SemiBold (600)
      /// row prints at normal weight.
      /// </summary>
      private static void ApplyRowFormatting (DataGridRow gridRow, Row pdfRow)
      {
         if (gridRow.Background is SolidColorBrush background)
         {
            if (background.Color.A > 0)
            {
               pdfRow.Shading.Color = ToMigraColor (background.Color);
            }
         }

         if (gridRow.Foreground is SolidColorBrush foreground)
         {
            if (foreground.Color.A > 0)
            {
               pdfRow.Format.Font.Color = ToMigraColor (foreground.Color);
            }
         }

         pdfRow.Format.Font.Bold = gridRow.FontWeight >= FontWeights.Bold;
         pdfRow.Format.Font.Italic = gridRow.FontStyle == FontStyles.Italic;
      }

      /// <summary>
      /// A realized cell supplies bold, horizontal alignment and vertical alignment from its own
      /// properties. Without one, only the horizontal alignment is set, derived from the column's
      /// element style. Italic and colours are not taken at cell level.
      /// </summary>
      private static void ApplyCellFormatting (
         DataGrid dataGrid,
         DataGridColumn column,
         Object item,
         DataGridCell? gridCell,
         Cell pdfCell,
         Paragraph paragraph)
      {
         if (gridCell is not null)
         {
            paragraph.Format.Font.Bold = gridCell.FontWeight >= FontWeights.Bold;

            paragraph.Format.Alignment = ToMigraAlignment (
               gridCell.HorizontalContentAlignment);

            pdfCell.VerticalAlignment = ToMigraVerticalAlignment (
               gridCell.VerticalContentAlignment);

            return;
         }

         paragraph.Format.Alignment = GuessAlignment (column);
      }


      /// <summary>
      /// Tries its sources in a fixed order. First comes the first TextBlock in the realized cell's
      /// visual tree, then the cell's Content as a TextBlock, then Content.ToString unless it is
      /// blank or mentions a WPF namespace, which filters out the type-name text that controls
      /// return from ToString. Only after that is the column Binding evaluated, and a template
      /// column without a realized cell yields an empty string.
      /// </summary>
      private static string GetCellText (
         DataGridColumn column,
         Object item,
         DataGridCell? realizedCell)
      {
         if (realizedCell is not null)
         {
            TextBlock? textBlock = FindVisualChild<TextBlock> (realizedCell);

            if (textBlock is not null)
            {
               return textBlock.Text ?? string.Empty;
            }

            if (realizedCell.Content is TextBlock contentTextBlock)
            {
               return contentTextBlock.Text ?? string.Empty;
            }

            if (realizedCell.Content is not null)
            {
               string text = realizedCell.Content.ToString () ?? string.Empty;

               if (!string.IsNullOrWhiteSpace (text) &&
                   !text.Contains ("System.Windows", StringComparison.Ordinal))
               {
                  return text;
               }
            }
         }

         if (column is DataGridBoundColumn boundColumn &&
             boundColumn.Binding is Binding binding)
         {
            return EvaluateBinding (item, binding);
         }

         return string.Empty;
      }

      /// <summary>
      /// Resolves the binding path one public property at a time by reflection. For "Customer.Name"
      /// it reads Customer from the item, then Name from that value. Any segment that is not a
      /// plain property name, such as an indexer, or a null met along the way, yields an empty
      /// string.
      /// </summary>
      private static string EvaluateBinding (
         Object? item,
         Binding binding)
      {
         if (item is null)
         {
            return string.Empty;
         }

         // For columns like Binding="{Binding}", Path is empty.
         // In that case the row item itself is the cell value.
         string? pathText = binding.Path?.Path;
         Object? value = item;

         if (!string.IsNullOrWhiteSpace (pathText) && pathText != ".")
         {
            string [] parts = pathText.Split ('.');

            foreach (string part in parts)
            {
               if (value is null)
               {
                  return string.Empty;
               }

               System.Reflection.PropertyInfo? property = value.GetType().GetProperty (part);

               if (property is null)
               {
                  return string.Empty;
               }

               value = property.GetValue (value);
            }
         }

         // A null final value prints TargetNullValue when one is set, and otherwise nothing. The
         // converter is not called for null.
         if (value is null)
         {
            return binding.TargetNullValue is null || binding.TargetNullValue == DependencyProperty.UnsetValue
               ? string.Empty
               : binding.TargetNullValue.ToString () ?? string.Empty;
         }

         // The converter is asked for a string, but whatever it returns still passes through the
         // formatting steps below.
         if (binding.Converter is not null)
         {
            value = binding.Converter.Convert (
               value,
               typeof (string),
               binding.ConverterParameter,
               binding.ConverterCulture ?? System.Globalization.CultureInfo.CurrentCulture);
         }

         if (value is null)
         {
            return string.Empty;
         }

         // A format that string.Format rejects is ignored, and the value falls through to
         // culture-aware ToString. Example: the value 3.5 with a German culture and the format
         // "{0:N2}" yields "3,50".
         if (!string.IsNullOrWhiteSpace (binding.StringFormat))
         {
            try
            {
               return string.Format (
                  binding.ConverterCulture ?? System.Globalization.CultureInfo.CurrentCulture,
                  binding.StringFormat,
                  value);
            }
            catch (FormatException)
            {
            }
         }

         // Culture-aware formatting with the default format, so a decimal 3.5 under a German
         // culture prints as "3,5".
         if (value is IFormattable formattable)
         {
            return formattable.ToString (
               null,
               binding.ConverterCulture ?? System.Globalization.CultureInfo.CurrentCulture);
         }

         return value.ToString () ?? string.Empty;
      }

      /// <summary>
      /// A null header gives an empty cell, and a TextBlock header gives its Text. Any other
      /// header, such as a plain string, gives its ToString.
      /// </summary>
      private static string GetHeaderText (DataGridColumn column)
      {
         if (column.Header is null)
         {
            return string.Empty;
         }

         if (column.Header is TextBlock textBlock)
         {
            return textBlock.Text ?? string.Empty;
         }

         return column.Header.ToString () ?? string.Empty;
      }

      /// <summary>
      /// Maps a display index back to the index in dataGrid.Columns, because the cells presenter
      /// generates cells in column-collection order. Example: a column stored at Columns[2] and
      /// dragged to display index 0 is found for displayIndex 0 and fetched at index 2. Returns
      /// null when no column matches.
      /// </summary>
      private static DataGridCell? GetCell (
         DataGrid dataGrid,
         DataGridRow row,
         int displayIndex)
      {
         if (displayIndex < 0)
         {
            return null;
         }

         DataGridColumn? dataGridColumn = dataGrid.Columns.FirstOrDefault (c =>
            c.DisplayIndex == displayIndex);

         if (dataGridColumn is null)
         {
            return null;
         }

         int columnIndex = dataGrid.Columns.IndexOf (dataGridColumn);

         if (columnIndex < 0)
         {
            return null;
         }

         // A row whose template has not been applied has no cells presenter yet, so ApplyTemplate
         // is forced once before the method gives up.
         DataGridCellsPresenter? presenter = FindVisualChild<DataGridCellsPresenter> (row);

         if (presenter is null)
         {
            row.ApplyTemplate ();
            presenter = FindVisualChild<DataGridCellsPresenter> (row);
         }

         if (presenter is null)
         {
            return null;
         }

         DataGridCell? cell = presenter.ItemContainerGenerator.ContainerFromIndex (columnIndex)
            as DataGridCell;

         if (cell is not null)
         {
            return cell;
         }

         // With column virtualization the cell may not exist yet. Scrolling the row and column
         // into view and updating the row's layout generates it for one retry, which also scrolls
         // the on-screen grid.
         dataGrid.ScrollIntoView (row.Item, dataGridColumn);
         row.UpdateLayout ();

         return presenter.ItemContainerGenerator.ContainerFromIndex (columnIndex)
            as DataGridCell;
      }

      /// <summary>
      /// Copies each channel one for one, alpha included.
      /// </summary>
      private static Color ToMigraColor (System.Windows.Media.Color color)
      {
         return new Color (color.A, color.R, color.G, color.B);
      }

      /// <summary>
      /// Stretch and Left both map to left alignment.
      /// </summary>
      private static ParagraphAlignment ToMigraAlignment (HorizontalAlignment alignment)
      {
         return alignment switch
         {
            HorizontalAlignment.Center => ParagraphAlignment.Center,
            HorizontalAlignment.Right => ParagraphAlignment.Right,
            HorizontalAlignment.Stretch => ParagraphAlignment.Left,
            _ => ParagraphAlignment.Left
         };
      }

      /// <summary>
      /// Center and Stretch both become centred.
      /// </summary>
      private static VerticalAlignment ToMigraVerticalAlignment (
         System.Windows.VerticalAlignment alignment)
      {
         return alignment switch
         {
            System.Windows.VerticalAlignment.Top => VerticalAlignment.Top,
            System.Windows.VerticalAlignment.Bottom => VerticalAlignment.Bottom,
            _ => VerticalAlignment.Center
         };
      }

      /// <summary>
      /// Uses the first TextAlignment setter found directly in a text column's ElementStyle.
      /// Setters in BasedOn styles and triggers are not examined, and every other column type is
      /// left-aligned.
      /// </summary>
      private static ParagraphAlignment GuessAlignment (DataGridColumn column)
      {
         if (column is DataGridTextColumn textColumn &&
             textColumn.ElementStyle is not null)
         {
            foreach (SetterBase setter in textColumn.ElementStyle.Setters)
            {
               if (setter is Setter s &&
                   s.Property == TextBlock.TextAlignmentProperty &&
                   s.Value is TextAlignment textAlignment)
               {
                  return textAlignment switch
                  {
                     TextAlignment.Center => ParagraphAlignment.Center,
                     TextAlignment.Right => ParagraphAlignment.Right,
                     TextAlignment.Justify => ParagraphAlignment.Justify,
                     _ => ParagraphAlignment.Left
                  };
               }
            }
         }

         return ParagraphAlignment.Left;
      }
   }
}
