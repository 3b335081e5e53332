/*
 * Shows one time-pattern factor list of a ZeitmusterDO in an editable grid, with a check box that
 * switches between having a list and having none, and a label showing the pattern's checksum.
 * EvdaniaDataMember chooses which list property is shown, and it also drives the row labels, the
 * defaults and the checksum. Init wires the handlers, and SetCurrentZeitmusterObj or
 * ResetListValues load the values. Unchecking parks the grid values in tmpData so that checking
 * again can restore them. Changes end in HandleValueChanged, which notifies the caller and
 * refreshes the checksum.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.HE_Editor.Properties;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
  public partial class UCZeitmusterTyp : UserControl
  {
    //-------------------------------------------------------------------- fields

    private ZeitmusterDO zeitmuster;

    /// <summary>
    /// Hilfsvariable zum Zwischenspeichern der Zeitmusterdaten beim Umschalten
    /// </summary>
    private List<double> tmpData;

    /// <summary>
    /// Hilfsvariable für das übergeordnete Formular zum Nachverfolgen,
    /// daß ein Wert an der TrueDBGrid-Liste geändert wurde.
    /// </summary>
    private EventHandler valueChangedEventHandler;

    private EvdaniaGridListDouble.LiefereItemBedeutung getBedeutung;

    //-------------------------------------------------------------- constructor

    public UCZeitmusterTyp()
    {
      InitializeComponent();

      // The text of each grid row's meaning column is produced by GetBedeutungZeitbezug from the
      // row index.
      getBedeutung = GetBedeutungZeitbezug;
      evdaniaGridListDouble1.SetLiefereBedeutungHandler(getBedeutung);
    }


    #region permanente (public) Methoden

    public void Init(ZeitmusterDO currentZeitmusterObj,
      EventHandler CallerValueChangedEvent)
    {
      zeitmuster = currentZeitmusterObj;

      if ((evdaniaGridListDouble1.DataMemberDisplayName != null) &&
        (evdaniaGridListDouble1.DataMemberDisplayName.Length > 0))
      {
        label1.Text = evdaniaGridListDouble1.DataMemberDisplayName;
      }
      else
      {
        label1.Text = Resources.Faktor;
      }

      // Checked is set before the handler is attached, so this initial state neither fills
      // defaults nor empties the list.
      checkBox1.Checked = !evdaniaGridListDouble1.IsListNull;

      // falls die Zahlenfolge vorher nicht vorhanden war, muss (zunächst)
      // zu Vorgabewerten gewechselt werden
      checkBox1.CheckedChanged += checkBox1_CheckedChanged;
      UpdateLabelPruefsumme();

      valueChangedEventHandler = CallerValueChangedEvent;
      evdaniaGridListDouble1.GridValueChanged += HandleValueChanged;
      evdaniaGridListDouble1.GridValueChanged += CallerValueChangedEvent;

      evdaniaGridListDouble1.EnabledChanged += evdaniaGridListDouble1_EnabledChanged;
      // Overrides the designer value of 1, so the values show two decimals.
      evdaniaGridListDouble1.Nachkommastellen = 2;
    }

    /// <summary>
    /// Die aktuelle Daten aus 'zeitmuster' neu in das Grid laden.
    /// Ehemals der überschriebene Eventhandler im Dialog.
    /// </summary>
    public void ResetListValues()
    {
      // Without an object from Init or SetCurrentZeitmusterObj there is nothing to reload. Unlike
      // SetCurrentZeitmusterObj, this method does not refresh the checksum label.
      if (zeitmuster == null) return;

      List<double> dblValueList = null;
      object prpObj = zeitmuster.GetPropertyValue(EvdaniaDataMember);
      // A property that is missing or is not a List<double> leaves dblValueList null, and the grid
      // then shows no list.
      if (prpObj is List<double>)
      {
        dblValueList = prpObj as List<double>;
      }

      // ruft bereits SetTitle(evdaniaDataMember);
      evdaniaGridListDouble1.SetGridElements(dblValueList);

      // falls die Zahlenfolge vorher nicht vorhanden war,
      // muss (zunächst) zu Vorgabewerten gewechselt werden
      checkBox1.CheckedChanged -= checkBox1_CheckedChanged;
      // The handler is detached while the box is synced, so the change is not taken as a user
      // toggle that would fill defaults or move the values into tmpData.
      checkBox1.Checked = !evdaniaGridListDouble1.IsListNull;
      checkBox1.CheckedChanged += checkBox1_CheckedChanged;
    }

    public void SetCurrentZeitmusterObj(ZeitmusterDO zeitmusterObj)
    {
      zeitmuster = zeitmusterObj;

      List<double> dblValueList = null;
      if (zeitmusterObj != null)
      {
        object prpObj = zeitmusterObj.GetPropertyValue(EvdaniaDataMember);
        if (prpObj is List<double>)
        {
          dblValueList = prpObj as List<double>;
        }
      }

      // ruft bereits SetTitle(evdaniaDataMember);
      evdaniaGridListDouble1.SetGridElements(dblValueList);

      // falls die Zahlenfolge vorher nicht vorhanden war,
      // muss (zunächst) zu Vorgabewerten gewechselt werden
      checkBox1.CheckedChanged -= checkBox1_CheckedChanged;
      // Here the box follows the fetched list rather than the grid's IsListNull, and a null
      // zeitmusterObj also unchecks it.
      checkBox1.Checked = !(dblValueList == null);
      checkBox1.CheckedChanged += checkBox1_CheckedChanged;
      UpdateLabelPruefsumme();
    }

    #endregion permanente (public) Methoden


    public string EvdaniaDataMember
    {
      get { return evdaniaGridListDouble1.EvdaniaDataMember; }
      set
      {
        evdaniaGridListDouble1.EvdaniaDataMember = value;
        // The raw member name is only a provisional caption. Init later replaces it with the
        // grid's display name or with the Faktor resource.
        label1.Text = value;
      }
    }

    public string ColCaptionZeitbezug
    {
      get { return evdaniaGridListDouble1.ColCaptionBedeutung; }
      set { evdaniaGridListDouble1.ColCaptionBedeutung = value; }
    }

    public string ColCaptionValue
    {
      get { return evdaniaGridListDouble1.ColCaptionValue; }
      set { evdaniaGridListDouble1.ColCaptionValue = value; }
    }




    #region Event-Handler der Zuweisung

    private void checkBox1_CheckedChanged(object sender, EventArgs e)
    {
      Boolean setToDefaults = checkBox1.Checked;

      if (zeitmuster == null) return;

      // Only a check on an empty list fills it. Checking while a list already exists changes no
      // data and only notifies.
      if (setToDefaults && evdaniaGridListDouble1.IsListNull)
      {
        List<double> defaultValueList = null;
        // Values parked by an earlier uncheck take priority over the defaults, so unchecking and
        // then checking again brings back the user's numbers.
        if ((tmpData != null) && (tmpData.Count > 0))
        {
          // falls eine temporär gespeicherte Liste vorhanden ist, diese verwenden
          defaultValueList = tmpData;
        }
        else
        {
          // temporär gespeicherte Daten waren nicht vorhanden, daher die
          // SimulationDefaults verwenden
          zeitmuster.SetModified();
          // Only this defaults path marks the object as modified. A data member outside the four
          // listed names leaves defaultValueList null, and the grid is then left unchanged.
          switch (evdaniaGridListDouble1.EvdaniaDataMember)
          {
            case "FaktorMonat":
              defaultValueList = zeitmuster.GetTable(EZeitmuster.Monat);
              break;
            case "FaktorWochentag":
              defaultValueList = zeitmuster.GetTable(EZeitmuster.Wochentag);
              break;
            case "FaktorStunde":
              defaultValueList = zeitmuster.GetTable(EZeitmuster.StundeAmTag);
              break;
            case "FaktorStundeWochenende":
              defaultValueList = zeitmuster.GetTable(EZeitmuster.StundeAmWochenende);
              break;
          }

          // ggf. auf 24 (viertel)Stunden-Werte auffüllen
          if (defaultValueList != null)
            for (int hour = 0; hour < defaultValueList.Capacity; hour++)
            {
              // Appends 1.0 until Count reaches the list's Capacity. For example, Count 12 with
              // Capacity 16 appends four entries.
              if (hour >= defaultValueList.Count)
                defaultValueList.Add(1);
            }
        }

        if (defaultValueList != null)
          evdaniaGridListDouble1.SetList(defaultValueList);

        // Spaltenbreiten anpassen
        foreach (C1.Win.TrueDBGrid.C1DisplayColumn col in
            evdaniaGridListDouble1.Splits[0].DisplayColumns)
        {
          col.AutoSize();
        }

        tmpData = null; // die Zwischenspeicherung ist abgeschlossen
      }
      else if (!setToDefaults)
      {
        // Unchecking copies each row's value cell, looked up by the ColCaptionValue caption, into
        // tmpData before the grid is cleared, so a later check can restore those values.
        tmpData = new List<double>();
        foreach (DataRow row in evdaniaGridListDouble1.GridData.Rows)
        {
          // The cast requires every cell in the value column to hold a double.
          tmpData.Add((double)row[ColCaptionValue]);
        }

        evdaniaGridListDouble1.SetList(null);
      }

      // Reached only when a zeitmuster is set, and it runs even if neither branch changed data, so
      // the caller and the checksum label hear about every toggle.
      HandleValueChanged(sender, e);
    }

    private void evdaniaGridListDouble1_Validated(object sender, EventArgs e)
    {
      // Leaving the grid after editing also counts as a change.
      HandleValueChanged(sender, e);
    }

    /// <summary>
    /// Aktualisiert die Anzeige der Prüfsumme der Zeitmuster-Werte
    /// </summary>
    private void UpdateLabelPruefsumme()
    {
      // The checksum is shown only while the list is switched on. While it is hidden, no sum is
      // computed.
      lbPruefsumme.Visible = checkBox1.Checked;
      if (lbPruefsumme.Visible == false) return;

      double prfsumme = 0;
      // The checksums come from ZeitmusterDO. A data member outside these four cases shows 0.
      switch (evdaniaGridListDouble1.EvdaniaDataMember)
      {
        case "FaktorMonat":
          prfsumme = zeitmuster.GetPruefsummeFaktorMonat();
          break;
        case "FaktorWochentag":
          prfsumme = zeitmuster.GetPruefsummeFaktorWochentag();
          break;
        case "FaktorStunde":
          prfsumme = zeitmuster.GetPruefsummeFaktorStunde();
          break;
        case "FaktorStundeWochenende":
          prfsumme = zeitmuster.GetPruefsummeFaktorStdWe();
          break;
      }
        
      // Formats with thousands separators and two decimals in the current culture, so 1234.5
      // becomes 1,234.50 under en-US.
      lbPruefsumme.Text = Resources.Pruefsumme + prfsumme.ToString("#,0.00");
    }

    /// <summary>
    /// Liefert die Liste der Bedeutungen, die im Grid je ermieltem Wert (in derselben
    /// Zeile) angezeigt werden sollen
    /// </summary>
    private string GetBedeutungZeitbezug(int i)
    {
      // The fallback for rows beyond the named range is the 1-based row number, so index 12 of a
      // monthly list gives "13".
      string s = (i + 1).ToString();

      switch (evdaniaGridListDouble1.EvdaniaDataMember)
      {
        case "FaktorMonat":
          if (i < 12)
          {
            // Index 0 gives January of the current year, shown as the current culture's
            // abbreviated month name.
            DateTime monat = new DateTime(DateTime.Now.Year, i + 1, 1);
            s = string.Format("{0:MMM}", monat);
          }
          break;

        case "FaktorStunde":
        case "FaktorStundeWochenende":
          if (i <= 23)
          {
            // Only the hour matters here, so index 7 gives 07:00.
            DateTime time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, i, 0, 0);
            s = string.Format("{0:HH:mm}", time);
          }
          break;

        case "FaktorWochentag":
          if (i < 7)
          {
            DateTime day;
            // Starts at DateTime.MinValue, a Monday, and steps one day at a time until DayOfWeek
            // equals the i-th enum value. The enum starts at Sunday, so index 0 takes six steps to
            // reach Sunday, while index 1 stops at once on Monday.
            for (day = DateTime.MinValue;
                !day.DayOfWeek.Equals(Enum.GetValues(typeof(DayOfWeek)).
                GetValue(i)); day = day.AddDays(1))
            {}

            // Full weekday name in the current culture.
            s = day.ToString("dddd");
          }
          break;
      }

      return s;
    }

    #endregion Event-Handler der Zuweisung

    #region private (Hilfs-)Methoden

    private void evdaniaGridListDouble1_EnabledChanged(object sender, EventArgs e)
    {
      // Disabling drops the list and unchecks the box. Enabling restores neither; it only
      // re-enables the box and the label.
      if (!evdaniaGridListDouble1.Enabled)
      {
        evdaniaGridListDouble1.SetGridElements(null);
        checkBox1.Checked = false;
      }
      checkBox1.Enabled = evdaniaGridListDouble1.Enabled;
      label1.Enabled = evdaniaGridListDouble1.Enabled;

      HandleValueChanged(sender, e);
    }

    private void ZeitmusterValueChanged(object sender, EventArgs e)
    {
      HandleValueChanged(sender, e);
    }

    /// <summary>
    /// The caller is notified first, and then the checksum label is recomputed from zeitmuster.
    /// </summary>
    private void HandleValueChanged(object sender, EventArgs e)
    {
      // zunächst die eigene, übergebene Methode zum Nachverfolgen, ob eine
      // neue Zeitmuster-Wert-Zuweisung stattgefunden hat
      if (valueChangedEventHandler != null)
        valueChangedEventHandler(sender, e);

      // danach Methode im UCZeitmuster neu aufrufen, die nach der
      // Prüfsumme schaut
      UpdateLabelPruefsumme();
    }

    #endregion private (Hilfs-)Methoden
  }
}
