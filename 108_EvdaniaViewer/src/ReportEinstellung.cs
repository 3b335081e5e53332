using System;
using System.Collections.Generic;
using Evdania.Viewer.Core.Report;

namespace Evdania.Viewer
{
  /// <summary>
  /// Container für die Ausgabe spezifischer Einstellungen für GLs in der exportierten Datei
  /// </summary>
  public class ReportEinstellung
  {
    /// <summary>
    /// Gibt an, ob die Ausgabe selbstdefinierter Anweisungen der GLs verwendet werden soll.
    /// </summary>
    internal Boolean mitEigenerGLDef;

    /// <summary>
    /// Ausgewählte Ganglinien, die nachträglich angezeigt werden sollen.
    /// </summary>
    internal List<TypDiagrammausgabe> listNachtrSelectedGLs;

    /// <summary>
    /// Konstruktor
    /// </summary>
    public ReportEinstellung()
    {
      // Custom graph definitions are off by default; callers must opt in.
      this.mitEigenerGLDef = false;
      // Starts empty rather than null so callers can add selected graphs without a null check.
      this.listNachtrSelectedGLs = new List<TypDiagrammausgabe>();
    }
  }
}
