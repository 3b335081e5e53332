/*
 * Raises AutoCAD's PREVIEWDELAY, and PROPERTYPREVIEWDELAY on version 21.1 or any major version
 * above 21, while dialogs hooked to Frm_Load and Frm_FormClosed are open. It restores the saved
 * values when the count drops to zero. The counters are static, so every instance shares one
 * count, and each load must be paired with a close. SELECTIONPREVIEW is switched off and restored
 * on its own through the two static methods.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Evdania.IO.Logger;


namespace Evdania.Gips
{
 public class GipsMapPreviewDelay
 {
  const int PREVIEWDELAY = 300000;
  const int PROPERTYPREVIEWDELAY = 10000;
        static int CountDialogs = 0;
        static int CountTabellenUndObjektDialoge=0;
        /// <summary>
        /// These fallbacks are used on reset if SetDelay never saved a value, for example when the
        /// current value was already at or above the target.
        /// </summary>
        static int PREVIEWDELAY_sav = 30;
  static int PROPERTYPREVIEWDELAY_sav = 500;
  static int? SELECTIONPREVIEW_sav;

  public bool IsTabellendialogActive
  {
   get
   {
    return (CountTabellenUndObjektDialoge>0);
   }
  }

        public void Frm_Load(object sender, EventArgs e)
  {
   if (CountDialogs == 0)
   {
    SetPreviewDelay();
   }

   if (sender == null) return;
   CountDialogs++;

   // The backtick in FrmObjektdialog`1 is the generic arity. This matches classes two inheritance
   // levels below that generic type.
   if (sender.GetType().ToString().Contains("FrmTabelle") || sender.GetType().BaseType?.BaseType?.Name == "FrmObjektdialog`1")
   {
    CountTabellenUndObjektDialoge++;
   }
  }

  public void Frm_FormClosed(object sender, FormClosedEventArgs e)
  {
   if (CountDialogs > 0)
   {
    CountDialogs--;
    if (CountDialogs == 0)
    {
     ResetPreviewDelay();
    }
          }

   if (sender.GetType().ToString().Contains("FrmTabelle") || sender.GetType().BaseType?.BaseType?.Name == "FrmObjektdialog`1")
   {
    if (CountTabellenUndObjektDialoge > 0)
    {
     CountTabellenUndObjektDialoge--;
    }
   }
  }

  /// <summary>
  /// This only raises the value, and sav is overwritten only then. For example, a current value of
  /// 100 is below 300000, so 100 is saved and 300000 is written.
  /// </summary>
  void SetDelay(string var, int soll, ref int sav)
  {
   object sDelay = Application.GetSystemVariable(var);
   int iDelay = int.Parse(sDelay.ToString());
   if (iDelay < soll)
   {
    sav = iDelay;
    Application.SetSystemVariable(var, soll);
   }
  }

  void ResetDelay(string var, int sav)
  {
   object sDelay = Application.GetSystemVariable(var);
   int iDelay = int.Parse(sDelay.ToString());
   // The value is restored only if it is still above the saved one.
   if (iDelay > sav)
   {
    Application.SetSystemVariable(var, sav);
   }
  }

  void SetPreviewDelay()
  {
   SetDelay("PREVIEWDELAY", PREVIEWDELAY, ref PREVIEWDELAY_sav);
   if ((Versions.GetAcadVersionMinor() == 1 && Versions.GetAcadVersionMajor() == 21) ||
   (Versions.GetAcadVersionMajor() > 21))
   {
    SetDelay("PROPERTYPREVIEWDELAY", PROPERTYPREVIEWDELAY, ref PROPERTYPREVIEWDELAY_sav);
   }
  }

  void ResetPreviewDelay()
  {
   ResetDelay("PREVIEWDELAY", PREVIEWDELAY_sav);
   if ((Versions.GetAcadVersionMinor() == 1 && Versions.GetAcadVersionMajor() == 21) ||
   (Versions.GetAcadVersionMajor() > 21))
   {
    ResetDelay("PROPERTYPREVIEWDELAY", PROPERTYPREVIEWDELAY_sav);
   }
  }

  public static void SetSELECTIONPREVIEW()
  {
   object sDelay = Application.GetSystemVariable("SELECTIONPREVIEW");
   int iDelay = int.Parse(sDelay.ToString());
   // Only the first value seen is kept, so repeated calls still restore the original.
   if (SELECTIONPREVIEW_sav == null) SELECTIONPREVIEW_sav = iDelay;
   if (iDelay != 0)
   {
    Application.SetSystemVariable("SELECTIONPREVIEW", 0);
   }
  }

  public static void ResetSELECTIONPREVIEW()
  {
   if (SELECTIONPREVIEW_sav != null)
   {
    Application.SetSystemVariable("SELECTIONPREVIEW", SELECTIONPREVIEW_sav);
   }
  }
 }
}
