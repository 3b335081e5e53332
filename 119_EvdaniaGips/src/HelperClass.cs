using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using Evdania.Basestructures;
using HelperClassHE = Evdania.HE_Editor.Core.HelperClass;

#nullable disable
namespace Evdania.Gips
{
  /// <summary>
  /// Hilfsklasse für Funktionen die sowohl Klassen im Core wie auch in GipsGui benötigen.
  /// </summary>
  internal class HelperClass
  {
    /// <summary>
    /// kopiert zur Laufzeit die Beispieldateien in den Benutzerordner, falls dieser noch nicht existiert
    /// </summary>
    internal static void CopyExampleFilesIfNotExists()
    {
      // Kopiert Beispieldateien in einen Ordner, in den das Anwendungsprogramm darauf zugreifen kann
      try
      {
        // The user folder's existence is the only marker here; once it exists, examples are never
        // copied again by this method, even if the folder is empty.
        DirectoryInfo di = new(GetDirectoryUserExampleFiles());
        if (!di.Exists)
        {
          di.Create();
          // Passing true bypasses the BeispieldatenKopiert setting, so a fresh folder is always
          // filled.
          CopyBeispiele(true);
        }
      }
      catch (Exception)
      {
      }
    }

    internal static void CopyBeispiele(bool ignoreSettings)
    {
      try
      {
        if (!ignoreSettings && GipsEinstellungen.Settings.BeispieldatenKopiert)
        {
          return;
        }
        // The flag is saved before copying, so a failed or missing install folder still counts as
        // copied and later calls with false skip it.
        GipsEinstellungen.Settings.BeispieldatenKopiert = true;
        GipsEinstellungen.Save();
        string sBeispielEbene1_Install = GetDirectoryInstallExampleFiles();
        // Without an install example folder nothing is copied and no message appears.
        if (Directory.Exists(sBeispielEbene1_Install))
        {
          HelperClassHE.CopyDirectory(sBeispielEbene1_Install, GetDirectoryUserExampleFiles());
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show("Funktion CopyBeispiele(..)  : " + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    internal static string GetDirectoryInstallExampleFiles()
    {
      return Path.Combine(HelperClassBase.StartupPath, GipsEinstellungen.Settings.BeispielVerzeichnis);
    }

    internal static string GetDirectoryUserExampleFiles()
    {
      // User
      Version ver = Assembly.GetExecutingAssembly().GetName().Version;
      return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments).ToString(), "Gips " + ver.Major.ToString() + "." + ver.Minor.ToString() + "");
    }

    /// <summary> 
    /// Diese Methode ermittelt die Version dieser Assembly. 
    /// </summary> 
    public static Version AssemblyFileVersion()
    {
      return Assembly.GetExecutingAssembly().GetName().Version;
    }

    /// <summary>
    /// Opens a web page (a help video, the homepage) in the user's default browser.
    /// </summary>
    public static void OpenWebResource(string url)
    {
      System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = url, UseShellExecute = true });
    }

    /// <summary>
    /// The drawing colour of hue (degrees), saturation and value (0 to 1), e.g. (219, 0.91, 1) a strong blue and
    /// value 0 black.
    /// </summary>
    public static Autodesk.AutoCAD.Colors.Color ColorFromHSV(double hue, double saturation, double value)
    {
      int sector = (int)Math.Floor(hue / 60) % 6;
      double f = hue / 60 - Math.Floor(hue / 60);
      byte v = (byte)Math.Round(value * 255);
      byte p = (byte)Math.Round(value * (1 - saturation) * 255);
      byte q = (byte)Math.Round(value * (1 - f * saturation) * 255);
      byte t = (byte)Math.Round(value * (1 - (1 - f) * saturation) * 255);
      switch (sector)
      {
        case 0: return Autodesk.AutoCAD.Colors.Color.FromRgb(v, t, p);
        case 1: return Autodesk.AutoCAD.Colors.Color.FromRgb(q, v, p);
        case 2: return Autodesk.AutoCAD.Colors.Color.FromRgb(p, v, t);
        case 3: return Autodesk.AutoCAD.Colors.Color.FromRgb(p, q, v);
        case 4: return Autodesk.AutoCAD.Colors.Color.FromRgb(t, p, v);
        default: return Autodesk.AutoCAD.Colors.Color.FromRgb(v, p, q);
      }
    }

  }
}
