using System;
using System.Collections.Generic;

namespace Evdania.Viewer.KosimViewer
{
  /// <summary>
  /// Maps element type numbers to their .NET types.
  /// </summary>
  public class Elementtypes : Dictionary<int, Type>
  {
	  
  }

  /// <summary>
  /// Enum für Namen entsprechender Knotentypen
  /// </summary>
  public enum KosimViewerNode_ElementtypNummer
  {
    Gebiet,
    AussenGebiet,
    Flaeche,
    Einzeleinleiter,
    Schacht,
    Knoten,
    Verzweigung,
    Mulde,
    Rigole,
    Regenwassernutzung,
    Regenrueckhaltebecken,
    Regenwasserbehandlung,
    /// <summary>
    /// Explicit values restart numbering: Klaeranlage = 12 makes the following members 13 to 19, so
    /// Regenklaerbecken (22) is the only one not in sequence.
    /// </summary>
    Regenklaerbecken = 22,
    /// <summary>
    /// Regenwasserbehandlung is 11, so Klaeranlage continues the sequence at 12.
    /// </summary>
    Klaeranlage = 12,
    Mischwasserbauwerk_DBH,
    Mischwasserbauwerk_DBN,
    Mischwasserbauwerk_SKUE,
    Mischwasserbauwerk_SKOE,
    Mischwasserbauwerk_FBH,
    Mischwasserbauwerk_FBN,
    Mischwasserbauwerk_RUE
  }

  /// <summary>
  /// Enum für entsprechende Transportmodi
  /// </summary>
  public enum TransportmodusKind
  {
      /// <summary>
      /// Transportmodus: Translation
      /// </summary>
      Translation,

      /// <summary>
      /// Transportmodus: Retention
      /// </summary>
      Retention,

      /// <summary>
      /// Transportmodus: Retention mit Rückstau
      /// </summary>
      RetentionMitRueckstau
  }

  /// <summary>
  /// Enum für Kantentype
  /// </summary>
  public enum KosimViewerLink_ElementtypNummer
  {
    /// <summary>
    /// Values 0 to 2 in this order; they may match stored type numbers, so keep the order.
    /// </summary>
    Haltung,
    Transportstrecke,
    Verknuepfung
  }

  /// <summary>
  /// Enum für die Beschriftungs-Darstellung des KosimViewerLinks
  /// </summary>
  public enum LabelKind
  {
     /// <summary>
     /// Keine Beschriftung
     /// </summary>
     NoLabel,

     /// <summary>
     /// Auf Mindestinformationen beschränkte Beschriftung
     /// </summary>
     MinLabel,
      
     /// <summary>
     /// Komplette textuelle Beschriftung
     /// </summary>
     FullLabel
  }

  /// <summary>
  /// Enum für die Richtungen möglicher Port-Positionen am Knotendiagramm
  /// </summary>
  public enum KosimViewerNode_Richtung
  {
    /// <summary>
    /// Order gives values 0 to 3; reordering changes the numbers.
    /// </summary>
    Oben,
    Unten,
    Links,
    Rechts
  }

  /// <summary>
  /// Enum für die Positionen der Beschriftung
  /// </summary>
  public enum PositionKind
  {
     /// <summary>
     /// Darstellung über dem entsprechenden DiagrammElement (Default)
     /// </summary>
     Top,

     /// <summary>
     /// Links vom entsprechenden DiagrammElement
     /// </summary>
     Left,

     /// <summary>
     /// Rechts vom entsprechenden DiagrammElement
     /// </summary>
     Right,

     /// <summary>
     /// Unter dem entsprechenden DiagrammElement
     /// </summary>
     Bottom
  }

}
