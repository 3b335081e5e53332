using System;
using System.Windows.Forms;

using Evdania.Business.Framework;
using Evdania.HE_Editor.Properties;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.IO.Logger;

namespace Evdania.HE_Editor
{
  public partial class UCXYKoordinate : EvdaniaControlContainer
  {
    //-------------------------------------------------------------------- fields

    private bool isWaiting;

    //--------------------------------------------------------------------------
    //                                                                   methods

    #region UserControl-Events

    public UCXYKoordinate()
    {
      // Builds the coordinate text fields and the pick button; the event wiring to the parent form
      // is done on Load, because ParentForm is not yet set here.
      InitializeComponent();
    }

    private void UCXYKoordinate_Load(object sender, EventArgs e)
    {
      isWaiting = false;

      toolTip1.SetToolTip(btnSetMouseCoord,
            Resources.UcXYKoor_TooltipSetMouseCoordDefault);

      // Register MouseMove-Event and Closing auf das Parent-Formular.
      // Bei Ausgabe MouseMove auf Userkontrol gehalten wird MouseMove dort im
      // Moment nicht aufgerufen.
      if (!DesignMode)
      {
        // The handlers are hooked on the parent form because MouseMove on this control does not
        // fire while the mouse is over the child controls. Skipped in design mode, where there is
        // no real parent form.
        ParentForm.MouseMove += new MouseEventHandler(UCXYKoordinate_MouseMove);
        ParentForm.FormClosing += new FormClosingEventHandler(
            UCXYKoordinate_Closing);
      }
    }
    
    private void btnSetMouseCoord_Click(object sender, EventArgs e)
    {
      // A second click while waiting cancels the pick, so the button toggles between start and
      // cancel.
      if (isWaiting == true)
      {
        StopWaitingForCoords();
        return;
      }

      BusinessEntity entity = CurrentEntity;
      if (entity != null)
      {
        // 1. Wiadem muss die Applikation in den Status gesetzt werden das sie
        // auf Mouse-Click Aktionen wartet
        bool copky = EditorManager.MainWindow.StartToolWaitForMouseClickCoord(
            new EventHandler(this.GetMouseClickCoord));
        // The waiting state is only entered if the main window accepted the tool; otherwise the
        // button stays as it was.
        if (copky == true)
        {
          // 2. Jetzt die Kontrollelemente auf Modus "auf Aktion warten"
          SetStateIsWaiting(true);
          // Focus moves to the main window so the next click lands in the network view.
          EditorManager.MainWindow.Focus();
        }
      }
    }

    #endregion

    #region Auxiliary Methods

    /// <summary>
    /// Callback from the main window's pick tool. sender is expected to be the tool; its
    /// TransactionResult is null when no coordinate was delivered, and then only the waiting state
    /// is reset.
    /// </summary>
    private void GetMouseClickCoord(object sender, EventArgs e)
    {
      // Das Ergebnis (string) abholen das der Aufruf-Funktion von der Aktion
      // zurückgegeben wird.
      EvdaniaToolGetMouseClickCoords tool = sender as EvdaniaToolGetMouseClickCoords;
      string transActResult = tool.TransactionResult;
      if (transActResult == null)
      {
        SetStateIsWaiting(false);
        return;
      }

      try
      {
        // Übergabew wird erwartet in der Form xxx;yyy
        // so wie im Produktivcode der Haltungsdialog und Knotendialog
        // diese erzeugen
        bool lCheck = true;
        string[] coordwerte;
        if (transActResult != null)
        {
          coordwerte = transActResult.Split(new Char[] { ';' },
              StringSplitOptions.RemoveEmptyEntries);
        }
        else
        {
          coordwerte = new string [0];
          lCheck = false;
        }
          
        // Exactly two parts are required, e.g. "3512.5;5712.0" gives X 3512.5 and Y 5712.0.
        // Parsing uses the current culture, so the decimal separator must match it.
        if (coordwerte.Length != 2) lCheck = false;

        double XKoor = 0;
        // With fewer than two parts the index access throws; the catch below reports that like any
        // other parse error.
        if (double.TryParse(coordwerte[0], out XKoor) == false) lCheck = false;

        double YKoor = 0;
        if (double.TryParse(coordwerte[1], out YKoor) == false) lCheck = false;

        if (lCheck == false)
        {
          // Fehlermeldung
          string fehlertext = string.Format(
              "Fehler beim Übernehmen einer Koordinate. Konvertieren von " +
              "\"{0}\" zu BusinessEntity-Koordinatenwerte ist fehlgeschlagen.",
              transActResult);
          throw new Exception(fehlertext);
        }

        // - prüfen ob das BusinessEntity existiert und welchen Typ (Schacht/
        // Haltung hat)
        // - Dem BusinessEntity die Koordinaten übergeben
        BusinessEntity entity = CurrentEntity;
        // Properties are looked up by name, so any entity type with XKoordinate and YKoordinate
        // can take the coordinate; types without them end in the error message.
        if (entity != null)
        {
          System.Reflection.PropertyInfo XKoorProp =
              entity.GetType().GetProperty("XKoordinate");
          System.Reflection.PropertyInfo YKoorProp =
              entity.GetType().GetProperty("YKoordinate");
          if (XKoorProp == null)
          {
            string fehlertext = string.Format(
                "Unbekannter Property-Name \"{0}\" bei {1} \"{2}\"",
                "XKoordinate", entity.Objektart, entity.Name);         
            throw new Exception(fehlertext);
          }
          if (YKoorProp == null)
          {
            string fehlertext = string.Format(
                "Unbekannter Property-Name \"{0}\" bei {1} \"{2}\"",
                "YKoordinate", entity.Objektart, entity.Name);     
            throw new Exception(fehlertext);
          }

          entity.SetPropertyValue("XKoordinate", XKoor);
          entity.SetPropertyValue("YKoordinate", YKoor);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(Resources.Knotendialog_FehlerKoordinateSetzen, 
            Resources.Information, MessageBoxButtons.OK, 
            MessageBoxIcon.Error);

        Log.Message(ex);
      }
      finally
      {
        // Button zurück setzen und "Warte auf Mausklick-Aktion" beenden
        // Fokus für das ParentForm setzen
        SetStateIsWaiting(false);
        // The finally block always leaves the waiting state and gives focus back to the dialog,
        // even after an error.
        ParentForm.Focus();
      }
    }

    /// <summary>
    /// Sets the dialog and the button to the waiting state or back. ParentForm must implement
    /// IFrmObjektDialog.
    /// </summary>
    private void SetStateIsWaiting(bool wait)
    {
      // Von Standard-Button-Optik auf Flach-Optik wechseln
      IFrmObjektDialog parentForm = ParentForm as IFrmObjektDialog;
      parentForm.SetStateIsWaitingForNetzansichtKoord(wait);

      // The button stays enabled in both states, because while waiting it serves as the cancel
      // button.
      btnSetMouseCoord.Enabled = true;
      btnSetMouseCoord.Cursor = Cursors.Default;

      // Beim Ändern des Wait-Status wird auch der Tooltip gesetzt und die 
      // Mouse-Sichtbarkeit geändert

      isWaiting = wait;
      if (wait == true)
      {
        this.Cursor = Cursors.Cross;
        toolTip1.SetToolTip(btnSetMouseCoord,
            Resources.UcXYKoor_TooltipSetMouseCoordAbbrechen);

        btnSetMouseCoord.FlatStyle = FlatStyle.Flat;
      }
      else
      {
        this.Cursor = Cursors.Default;
        toolTip1.SetToolTip(btnSetMouseCoord,
            Resources.UcXYKoor_TooltipSetMouseCoordDefault);

        btnSetMouseCoord.FlatStyle = FlatStyle.Standard;
      }
    }

    /// <summary>
    /// Enables the pick button only when the main window's tool is not busy and, in an object
    /// dialog, a current entity exists. The check is skipped while waiting, so the cancel button
    /// stays usable.
    /// </summary>
    private void UCXYKoordinate_MouseMove(object sender, MouseEventArgs e)
    {
      if (isWaiting == false)
      {
        bool setEnabled = !EditorManager.MainWindow.Is_ToolWaitForMouseClickCoord_Busy;
        if (setEnabled && ParentForm is IFrmObjektDialog)
        {
          BusinessEntity entity = CurrentEntity;
          if (entity == null)
            setEnabled = false;
        }
        btnSetMouseCoord.Enabled = setEnabled;
      }
    }

    /// <summary>
    /// Ends the main window's tool when the dialog closes, so it does not call back into a closed
    /// form.
    /// </summary>
    private void UCXYKoordinate_Closing(object sender,
        FormClosingEventArgs e)
    {
      // Wenn der Dialog geschlosen wird, muss das WaitForMouse-Toolstatus
      // beendet werden.
      if (isWaiting == true) StopWaitingForCoords();
    }

    private void StopWaitingForCoords()
    {
      // "Warten auf Mausklick" beenden
      EditorManager.MainWindow.StopToolWaitForMouseClickCoord();
      // Button zurück setzen
      SetStateIsWaiting(false);
    }

    #endregion
  }
}
