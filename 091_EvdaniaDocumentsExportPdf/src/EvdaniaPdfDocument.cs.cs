/*
 * Builds a PDF in which each added page is sized to one image and filled by it. The pixel overload
 * converts to points (points = pixels × 72 / dpi, so 960 px at 96 dpi is 720 pt) and then calls
 * the points overload. A three-argument call binds to the points overload, so the pixel conversion
 * runs only when dpi is passed. Saving goes to a path or a stream, and Dispose releases the
 * wrapped document.
 */
using System;
using System.IO;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace Evdania.Documents.Export.Pdf;

public class EvdaniaPdfDocument : IDisposable
{
    private readonly PdfDocument _document;
    public EvdaniaPdfDocument()
    {
        _document = new PdfDocument();
    }

    public void AddImagePage(byte[] imageBytes, double widthInPoints, double heightInPoints)
    {
        var page = _document.AddPage();
        page.Width = XUnit.FromPoint(widthInPoints);
        page.Height = XUnit.FromPoint(heightInPoints);
        using var gfx = XGraphics.FromPdfPage(page);
        using var ms = new System.IO.MemoryStream(imageBytes);
        // The stream stays open until the using declarations end at method exit, which is after
        // DrawImage has read the image.
        var img = XImage.FromStream(() => ms);

        gfx.DrawImage(
            img,
            0,
            0,
            page.Width,
            page.Height
        );
    }

    public void AddImagePage(byte[] imageBytes, double widthInPixels, double heightInPixels, double dpi = 96.0)
    {
        double widthInPoints = widthInPixels * 72.0 / dpi;
        double heightInPoints = heightInPixels * 72.0 / dpi;
        AddImagePage(imageBytes, widthInPoints, heightInPoints);
    }

    public void Dispose()
    {
        _document?.Dispose();
    }

    /// <summary>
    /// Save the document to a file at the given path
    /// </summary>
    public void Save(string outputPath)
    {
        _document.Save(outputPath);
    }

    public void Save(Stream stream)
    {
        // The false argument leaves the caller's stream open after saving.
        _document.Save(stream, false);
    }
}
