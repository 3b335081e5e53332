/*
 * Registers AutoCAD commands that each forward to a handler on one shared MenuStarter, so every
 * command is a thin entry point into an existing menu action. Most commands pass their body as a
 * lambda to ResourceSwitcher.Use. Inside it they call GipsManager.Manager.CheckProjectExists and
 * go on only when it returns true. Several commands also call
 * gips_Commands.DisableInGipsLight(true) and stop when it returns true, in most cases before the
 * project check. Handlers receive either the static sender and e fields or explicit nulls. Those
 * two fields and the starter are the only state the class holds.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Evdania.Basestructures;
using Evdania.Gips;
using global::Gips.Interface;
using Evdania.Gips.Manager;
using Evdania.Gips.Regendatei;
using Evdania.Gips.UI;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using evdania.Gui.Wpf;
using Evdania.HE_Editor.Core;
using Evdania.Util.Core.Enums;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using Extran.Data.DataObjects;
using Extran.Database.DataAccessLayer;
using Extran.Database.DataAccessLayer.Specific;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database.DataAccessLayer;
using Evdania.Extran.Database.DataAccessLayer.Specific;
using Evdania.Extran.Database.Templates;
using Evdania.Extran.Net.Adapter;
using Evdania.ProgramManagement;
using Gip.Conv;
using Evdania.Util.Serialization;
using Gips.Acad_NET10.Manager;
using Evdania.IO;
using Evdania.InterfaceStructures;
using Gips.Interface;
using Evdania.Commons;
using Syncfusion.Licensing;
using System.Reflection.Emit;

#region Assi Eelz
using Evdania.Gips.Regendatei.Vorhersestufen2019;
using Evdania.Gips.UI.EELZuordnung;
#endregion Assi Eelz

namespace Evdania.Gips
{
  /// <summary>
  /// AutoCAD finds each public static method that carries CommandMethod through that attribute. The
  /// name typed at the command line is the attribute string, not the method name, and the two do
  /// not always match.
  /// </summary>
  public class Evdania_Commands
  {
    /// <summary>
    /// Passed as the sender argument to most starter handlers. This class never assigns it, so
    /// handlers get null unless other code sets this public field.
    /// </summary>
    public static object sender;
    /// <summary>
    /// Passed as the event-args argument alongside sender. Like sender, it is never assigned in
    /// this class and holds null by default.
    /// </summary>
    public static EventArgs e;
    /// <summary>
    /// Built once during type initialization with a freshly constructed Form and shared by every
    /// command below. All dialogs and actions reached through it therefore come from the same
    /// MenuStarter instance.
    /// </summary>
    public static Evdania.HE_Editor.Core.MenuStarter starter = new HE_Editor.Core.MenuStarter(new System.Windows.Forms.Form());
    #region Datei
    #region Import
    /// <summary>
    /// Unlike the other import commands, this one returns early when no project exists and calls
    /// GipsManager directly instead of a starter handler. The steps run in a fixed order: an
    /// optional save, then the net import, then ZoomNet.
    /// </summary>
    [CommandMethod("evdania_FileImportNetz")]
    public static void evdania_FileImportNetz()
    {
      ResourceSwitcher.Use(() =>
      {
        if (!GipsManager.Manager.CheckProjectExists())
          return;

        // With a demo licence, the save runs before PostprocessedNetzimport, not after it. Without
        // a demo licence, nothing is saved here.
        if (LizenzManager.Instance.IsDemo)
          GipsManager.Manager.SaveProject();

        GipsManager.Manager.PostprocessedNetzimport();

        if (GipsManager.Manager != null)
          GipsManager.Manager.ZoomNet();
      });
    }
    /// <summary>
    /// This is the pattern the following imports repeat. The handler runs only when
    /// CheckProjectExists returns true; otherwise the lambda ends with no further action in this
    /// method.
    /// </summary>
    [CommandMethod("evdania_FileImportHysPar")]
    public static void evdania_FileImportHysPar()
    {
      ResourceSwitcher.Use(() =>
      {
        // The project check sits inside the lambda, so it runs only when ResourceSwitcher.Use
        // invokes the delegate.
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileImportHysPar_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_FileImportExtPar")]
    public static void evdania_FileImportExtPar()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileImportExtPar_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_FileImportZebPar")]
    public static void evdania_FileImportZebPar()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileImportZebPar_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_FileImportSonderprofil")]
    public static void evdania_FileImportSonderprofil()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileImportSonderprofil_Click(sender, e);
        }
      });
    }
    /// <summary>
    /// Works the same way as the other imports: one project check, then the rain-file import
    /// handler with the static sender and e.
    /// </summary>
    [CommandMethod("evdania_FileImportRegendatei")]
    public static void evdania_FileImportRegendatei()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileImportRegendatei_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_FileImportKostra")]
    public static void evdania_FileImportKostra()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileImportKostra_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_FileImportLZHB")]
    public static void evdania_FileImportLZHB()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileImportLZHB_Click(sender, e);
        }
      });
    }
    #endregion Import
    #region Export
    /// <summary>
    /// Plain exports such as this one check only for a project. They make no edition check, unlike
    /// the Isybau exports below.
    /// </summary>
    [CommandMethod("evdania_FileExportMDB")]
    public static void evdania_FileExportMDB()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileExportMDB_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_FileExportNetzdatei")]
    public static void evdania_FileExportNetzdatei()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileExportNetzdatei_Click(sender, e);
        }
      });
    }
    /// <summary>
    /// The Isybau exports test the edition first. When DisableInGipsLight(true) returns true, the
    /// lambda returns before CheckProjectExists is called. The handler runs only when the edition
    /// passes and a project exists.
    /// </summary>
    [CommandMethod("evdania_FileExportIsybau96K")]
    public static void evdania_FileExportIsybau96K()
    {
      ResourceSwitcher.Use(() =>
      {
        if (gips_Commands.DisableInGipsLight(true))
        {
          return;
        }
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileExportIsybau96K_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_FileExportIsy2006")]
    public static void evdania_FileExportIsy2006()
    {
      ResourceSwitcher.Use(() =>
      {
        if (gips_Commands.DisableInGipsLight(true))
        {
          return;
        }
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileExportIsy2006_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_FileExportIsy2013")]
    public static void evdania_FileExportIsy2013()
    {
      ResourceSwitcher.Use(() =>
      {
        if (gips_Commands.DisableInGipsLight(true))
        {
          return;
        }
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileExportIsy2013_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_FileExportIsy2017")]
    public static void evdania_FileExportIsy2017()
    {
      ResourceSwitcher.Use(() =>
      {
        if (gips_Commands.DisableInGipsLight(true))
        {
          return;
        }
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileExportIsy2017_Click(sender, e);
        }
      });
    }
    /// <summary>
    /// Same gate order as the other Isybau exports: edition check, then project check, then the
    /// handler.
    /// </summary>
    [CommandMethod("evdania_FileExportIsy2024")]
    public static void evdania_FileExportIsy2024()
    {
      ResourceSwitcher.Use(() =>
      {
        if (gips_Commands.DisableInGipsLight(true))
        {
          return;
        }
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileExportIsy2024_Click(sender, e);
        }
      });
    }
    /// <summary>
    /// Unlike every other command here, this one does not go through ResourceSwitcher.Use. The
    /// project check and the group-export handler run directly in the command method.
    /// </summary>
    [CommandMethod("evdania_ExportTeilnetzAusGruppe")]
    public static void evdania_ExportTeilnetzAusGruppe()
    {
      if (GipsManager.Manager.CheckProjectExists())
      {
        starter.mnuFileExportGruppeIdbf_Click(sender, e);
      }
    }
    [CommandMethod("evdania_FileExportSWMM")]
    public static void evdania_FileExportSWMM()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileExportSWMM_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_FileExportSonderprofildatei")]
    public static void evdania_FileExportSonderprofildatei()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileExportSonderprofildatei_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_FileExportSonderprofilMDB")]
    public static void evdania_FileExportSonderprofilMDB()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileExportSonderprofilMDB_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_FileExportRegen")]
    public static void evdania_FileExportRegen()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileExportRegen_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_FileExportLZHB")]
    public static void evdania_FileExportLZHB()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileExportLZHB_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_FileExportSchachtkoordinaten")]
    public static void evdania_FileExportSchachtkoordinaten()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuFileExportSchachtkoordinaten_Click(sender, e);
        }
      });
    }
    #endregion Export
    #endregion Datei
    #region Bearbeiten
    /// <summary>
    /// UsePickSet lets the command use objects that were selected before it started. The Redraw
    /// flag is combined with it by bitwise OR.
    /// </summary>
    [CommandMethod("evdania_Mehrfachzuweisung", CommandFlags.UsePickSet | CommandFlags.Redraw)]
    public static void evdania_Mehrfachzuweisung()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          // Both assignments come before the handler call. The handler is therefore invoked with
          // the viewer's current database list already stored on GipsRechenlaufDO and with
          // ShowModeless set to true.
          GipsRechenlaufDO.ViewerDatabaseList = GipsManager.Manager.ViewerManager.DatabaseList;
          GipsManager.Manager.ShowModeless = true;
          starter.mnuMehrfachzuweisung_Click(sender, e);
        }
      });
    }
    #endregion Bearbeiten
    #region Netzansicht
    /// <summary>
    /// Opens the net-view search handler only when a project exists.
    /// </summary>
    [CommandMethod("evdania_NetzansichtSuchen")]
    public static void evdania_NetzansichtSuchen()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuNetzansichtSuchen_Click(sender, e);
        }
      });
    }
    #endregion Netzansicht
    #region Assistenten
    #region Abflusskonzeptionelle Parameter
    [CommandMethod("evdania_AbflussKonzParameterAssistent")]
    public static void evdania_AbflussKonzParameterAssistent()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAbflussKonzParameterAssistent_Click(sender, e);
        }
      });
    }
    /// <summary>
    /// The command is registered as evdania_AssistentAbflussparameter, whatever the method is
    /// called. The edition check comes before the project check, as in the Isybau exports.
    /// </summary>
    [CommandMethod("evdania_AssistentAbflussparameter")]
    public static void evdania_ssistentAbflussparameter()
    {
      ResourceSwitcher.Use(() =>
      {
        if (gips_Commands.DisableInGipsLight(true))
        {
          return;
        }
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentAbflussparameter_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_AssistentBodenklassen")]
    public static void evdania_AssistentBodenklassen()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentBodenklassen_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_AssistentZeitschritt")]
    public static void evdania_AssistentZeitschritt()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentZeitschritt_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_AssistentFlaechen")]
    public static void evdania_AssistentFlaechen()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentFlaechen_Click(sender, e);
        }
      });
    }
    /// <summary>
    /// Here the edition check runs before ResourceSwitcher.Use is entered, and there is no project
    /// check. The handler is called whenever the edition passes, even without an open project.
    /// </summary>
    [CommandMethod("evdania_assisstentFliesszeit")]
    public static void evdania_assisstentFliesszeit()
    {
      if (gips_Commands.DisableInGipsLight(true))
      {
        return;
      }
      ResourceSwitcher.Use(() =>
     {
       starter.mnuAssistentFliesszeit(sender, e);
     });
    }
    [CommandMethod("evdania_AssistentenIndiKonzept")]
    public static void evdania_AssistentenIndiKonzept()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentenIndiKonzept_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_AssistentenKanalvolumen")]
    public static void evdania_AssistentenKanalvolumen()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentKanalvolumen_Click(sender, e);
        }
      });
    }
    #endregion Abflusskonzeptionelle Parameter
    /// <summary>
    /// UsePickSet makes objects selected before the command available to it. As with the other
    /// restricted assistants, the edition check comes first and the project check second.
    /// </summary>
    [CommandMethod("evdania_AssistentKoordTransform", CommandFlags.UsePickSet)]
    public static void evdania_AssistentKoordTransform()
    {
      ResourceSwitcher.Use(() =>
      {
        if (gips_Commands.DisableInGipsLight(true))
        {
          return;
        }
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentKoordTransform_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_ModellregenAssist")]
    public static void evdania_ModellregenAssist()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuModellregenAssist_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_AssistentSubnetz")]
    public static void evdania_AssistentSubnetz()
    {
      ResourceSwitcher.Use(() =>
      {
        if (gips_Commands.DisableInGipsLight(true))
        {
          return;
        }
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentSubnetz_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_AssistentEinzeleinleiter")]
    public static void evdania_AssistentEinzeleinleiter()
    {
      ResourceSwitcher.Use(() =>
      {
        if (gips_Commands.DisableInGipsLight(true))
        {
          return;
        }
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentEinzeleinleiter_Click(sender, e);
        }
      });
    }
    /// <summary>
    /// The command name says EELZuordnung, while the handler it reaches is
    /// mnuAssistentEinzeleinleiterZuordnung_Click. It uses the same edition-then-project gate as
    /// the single-discharger assistant above it.
    /// </summary>
    [CommandMethod("evdania_assistentenEELZuordnung")]
    public static void evdania_assistentenEELZuordnung()
    {
      ResourceSwitcher.Use(() =>
      {
        if (gips_Commands.DisableInGipsLight(true))
        {
          return;
        }
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentEinzeleinleiterZuordnung_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_AssistentGruppen")]
    public static void evdania_AssistentGruppen()
    {
      ResourceSwitcher.Use(() =>
      {
        if (gips_Commands.DisableInGipsLight(true))
        {
          return;
        }
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentGruppen_click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_AssistentVerdunstung")]
    public static void evdania_AssistentVerdunstung()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentVerdunstung_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_AssistentZeitmuster")]
    public static void evdania_AssistentZeitmuster()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentZeitmuster_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_AssistentWerkzeuge")]
    public static void evdania_AssistentWerkzeuge()
    {
      ResourceSwitcher.Use(() =>
      {
        if (gips_Commands.DisableInGipsLight(true))
        {
          return;
        }
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentWerkzeuge_Click(sender, e);
        }
      });
    }
    /// <summary>
    /// Reaches mnuAssistentEinzugsgebiet_Click, whose name differs from the command name. It has no
    /// edition check.
    /// </summary>
    [CommandMethod("evdania_AssistentenTWEinzugsgebiet")]
    public static void evdania_AssistentenTWEinzugsgebiet()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuAssistentEinzugsgebiet_Click(sender, e);
        }
      });
    }
    #endregion Assistenten
    #region Extras
    /// <summary>
    /// The Extras commands with a project check follow the plain pattern: project check, then
    /// handler, with no edition check.
    /// </summary>
    [CommandMethod("evdania_ExtrasMeldungen")]
    public static void evdania_ExtrasMeldungen()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuExtrasMeldungen_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_Uebersicht")]
    public static void evdania_Uebersicht()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuUebersicht_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_ExtrasPapierkorb")]
    public static void evdania_ExtrasPapierkorb()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuExtrasPapierkorb_Click(sender, e);
        }
      });
    }
    [CommandMethod("evdania_ExtrasProblembericht")]
    public static void evdania_ExtrasProblembericht()
    {
      ResourceSwitcher.Use(() =>
      {
        if (GipsManager.Manager.CheckProjectExists())
        {
          starter.mnuExtrasProblembericht_Click(sender, e);
        }
      });
    }
    /// <summary>
    /// Has no project check, so the licence assistant handler runs whether or not a project exists.
    /// </summary>
    [CommandMethod("evdania_ExtrasLizenzassistent")]
    public static void evdania_ExtrasLizenzassistent()
    {
      ResourceSwitcher.Use(() =>
        {
          starter.mnuExtrasLizenzassistent_Click(sender, e);
        });
    }
    #endregion Extras
    #region Hilfe
    /// <summary>
    /// The help commands check neither the project nor the edition. Each one forwards the static
    /// sender and e to its starter handler inside ResourceSwitcher.Use.
    /// </summary>
    [CommandMethod("evdania_HilfeInhalt")]
    public static void evdania_HilfeInhalt()
    {
      ResourceSwitcher.Use(() =>
     {
       starter.mnuHilfeInhalt_Click(sender, e);
     });
    }
    [CommandMethod("evdania_HilfeIndex")]
    public static void evdania_HilfeIndex()
    {
      ResourceSwitcher.Use(() =>
     {
       starter.mnuHilfeIndex_Click(sender, e);
     });
    }
    [CommandMethod("evdania_HilfeSuchen")]
    public static void evdania_HilfeSuchen()
    {
      ResourceSwitcher.Use(() =>
     {
       starter.mnuHilfeSuchen_Click(sender, e);
     });
    }
    [CommandMethod("evdania_HilfeHomepage")]
    public static void evdania_HilfeHomepage()
    {
      ResourceSwitcher.Use(() =>
     {
       starter.mnuHilfeHomepage_Click(sender, e);
     });
    }
    [CommandMethod("evdania_HilfeRegendaten")]
    public static void evdania_HilfeRegendaten()
    {
      ResourceSwitcher.Use(() =>
     {
       starter.mnuHilfeRegendaten_Click(sender, e);
     });
    }
    #endregion Hilfe
    #region Schnellaufrufe
    /// <summary>
    /// Calls GipsManager.Manager.ShowFrmEinfaerben directly. This command makes no project check of
    /// its own.
    /// </summary>
    [CommandMethod("evdania_Einfaerben")]
    public static void evdania_Einfaerben()
    {
      ResourceSwitcher.Use(() =>
     {
       GipsManager.Manager.ShowFrmEinfaerben();
     });
    }
    /// <summary>
    /// Because of the short-circuit &amp;&amp;, CheckNetzansichtActive is called only when a
    /// project exists. The handler runs only when both calls return true.
    /// </summary>
    [CommandMethod("evdania_AuswahlNachFarbe")]
    public static void evdania_AuswahlNachFarbe()
    {
      ResourceSwitcher.Use(() =>
        {
          if (GipsManager.Manager.CheckProjectExists() && GipsManager.Manager.CheckNetzansichtActive())
          {
            starter.mnuNetzansichtAuswahlNachFarbe_Click(sender, e);
          }
        });
    }
    /// <summary>
    /// The model-check handler takes no arguments, unlike the sender/e handlers around it.
    /// </summary>
    [CommandMethod("evdania_ExtrasModellpruefung")]
    public static void evdania_ExtrasModellpruefung()
    {
      ResourceSwitcher.Use(() =>
     {
       if (GipsManager.Manager.CheckProjectExists())
       {
         starter.mnuExtrasModellprüfung_Click();
       }
     });
    }
    /// <summary>
    /// This command opens the same wizard as evdania_AbflussKonzParameterAssistent but also blocks
    /// it in the light edition. The project is checked first, and the edition is only checked when
    /// a project exists.
    /// </summary>
    [CommandMethod("evdania_AbflusskonzparaGeomAssistent")]
    public static void evdania_AbflusskonzparaGeomAssistent()
    {
      ResourceSwitcher.Use(() =>
     {
       if (GipsManager.Manager.CheckProjectExists() && !gips_Commands.DisableInGipsLight(true))
       {
         starter.mnuAbflussKonzParameterAssistent_Click(sender, e);
       }
     });
    }
    /// <summary>
    /// Creates a SupportMail for the assembly that contains this class and starts it with a fixed
    /// contact string and the Gips product value. It makes no project or edition check.
    /// </summary>
    [CommandMethod("evdania_supportMail")]
    public static void evdania_supportMail()
    {
      ResourceSwitcher.Use(() =>
      {
        new SupportMail(Assembly.GetAssembly(typeof(Evdania_Commands)))
          .Start("support@vendor.example", E_Produkt.Gips);
      });
    }
    #endregion Schnellaufrufe
    #region Einleiterbasierte KBS bestimmen
    /// <summary>
    /// With ||, DisableInGipsLight is called only when a project exists. A missing project or a
    /// restricted edition ends the command before the handler.
    /// </summary>
    [CommandMethod("evdania_kbs")]
    public static void evdania_kbs()
    {
      ResourceSwitcher.Use(() =>
     {
       if (!GipsManager.Manager.CheckProjectExists() || gips_Commands.DisableInGipsLight(true))
       {
         return;
       }
       // Passes false and hands ReprojectEntities over as a delegate instead of calling it. Any
       // reprojection therefore happens only if the status-bar handler invokes that delegate.
       starter.statusBarKBSAuswahl_Click(false, GipsEntityReprojection.ReprojectEntities);
     });
    }
    /// <summary>
    /// From here on, handlers get explicit nulls instead of the static sender and e fields. The
    /// project check is written as an early return rather than a wrapping if.
    /// </summary>
    [CommandMethod("evdania_shapefiledatenuebernahme")]
    public static void evdania_shapefiledatenuebernahme()
    {
      ResourceSwitcher.Use(() =>
      {
        if (!GipsManager.Manager.CheckProjectExists())
        {
          return;
        }
        starter.mnuFileImportShapeDatenuebernahme_Click(null, null);
      });
    }
    /// <summary>
    /// Early return without a project; otherwise mnuAssistentSubGraph is invoked with null sender
    /// and null args.
    /// </summary>
    [CommandMethod("evdania_assistentezg")]
    public static void evdania_assistentezg()
    {
      ResourceSwitcher.Use(() =>
      {
        if (!GipsManager.Manager.CheckProjectExists())
        {
          return;
        }
        starter.mnuAssistentSubGraph(null, null);
      });
    }
    /// <summary>
    /// Exports notes only when a project exists, with null handler arguments.
    /// </summary>
    [CommandMethod("evdania_exportnotes")]
    public static void evdania_exportnotes()
    {
      ResourceSwitcher.Use(() =>
      {
        if (!GipsManager.Manager.CheckProjectExists())
        {
          return;
        }
        starter.mnuFileExportNotes_Click(null, null);
      });
    }
    /// <summary>
    /// The import counterpart of the notes export, with the same early-return gate and null
    /// arguments.
    /// </summary>
    [CommandMethod("evdania_importnotes")]
    public static void evdania_importnotes()
    {
      ResourceSwitcher.Use(() =>
     {
       if (!GipsManager.Manager.CheckProjectExists())
       {
         return;
       }
       starter.mnuFileImportNotes_Click(null, null);
     });
    }
    /// <summary>
    /// Opens the risk-class assistant handler when a project exists, again passing nulls.
    /// </summary>
    [CommandMethod("evdania_assistentriskclasses")]
    public static void evdania_assistentriskclasses()
    {
      ResourceSwitcher.Use(() =>
     {
       if (!GipsManager.Manager.CheckProjectExists())
       {
         return;
       }
       starter.mnuBearbeitenSonstigeRisikoklassenv2_Click(null, null);
     });
    }
    #endregion Einleiterbasierte KBS bestimmen
    /// <summary>
    /// Has no project or edition check. The FAQ handler runs inside ResourceSwitcher.Use with null
    /// arguments.
    /// </summary>
    [CommandMethod("evdania_helpFAQ")]
    public static void evdania_helpFAQ()
    {
      ResourceSwitcher.Use(() =>
      {
        starter.mnuHilfeFAQ_Click(null, null);
      });
    }
    /// <summary>
    /// Like the FAQ command, it has no checks and calls btnHBZAuswahl_Click with nulls inside
    /// ResourceSwitcher.Use.
    /// </summary>
    [CommandMethod("evdania_HBZAuswahl")]
    public static void evdania_HBZAuswahl()
    {
      ResourceSwitcher.Use(() =>
      {
        starter.btnHBZAuswahl_Click(null, null);
      });
    }
  }
}
