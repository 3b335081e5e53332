/*
 * A drop-down-list combo box whose items are loaded by the static ReferenzlistenManager for the
 * type named in Isy_TypeName. Isy_DisplayMember and Isy_ValueMember name the item properties to
 * show and to bind. Init loads the items, adds a null entry when Isy_Nullable is set, and binds
 * SelectedValue to the entity property from the manager. Validation writes SelectedValue back into
 * the entity, validates it and refreshes the error display.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Evdania.Business.Framework;

namespace Evdania.Gui.Forms
{
  public class EvdaniaListComboBoxIsy : EvdaniaComboBoxBase
  {
    /// <summary>
    /// Referenzlisten Manager (static) für Isybau Element Referenzlisten 
    /// </summary>
    public static IsyReferenzlistenManager ReferenzlistenManager;

    /// <summary>
    /// Items from the loaded reference list, used as the DataSource.
    /// </summary>
    private IsyRefListZuordnungList _zuordnung;


    bool m_IsyNullable;

    [Browsable(true), Description("Kann Wert Null sein")]
    public bool Isy_Nullable
    {
      get { return m_IsyNullable; }
      set { m_IsyNullable = value; }
    }

    string m_IsyTypeName;

    [Browsable(true), Description("Name des Typen in der Referenzliste")]
    public string Isy_TypeName
    {
      get { return m_IsyTypeName; }
      set { m_IsyTypeName = value; }
    }

    string m_IsyDisplayMember;

    [Browsable(true), Description("")]
    public string Isy_DisplayMember
    {
      get { return m_IsyDisplayMember; }
      set { m_IsyDisplayMember = value; }
    }

    string m_IsyValueMember;

    [Browsable(true), Description("")]
    public string Isy_ValueMember
    {
      get { return m_IsyValueMember; }
      set { m_IsyValueMember = value; }
    }

    public EvdaniaListComboBoxIsy()
    {
      // Standard: keine freie Texteingabe
      DropDownStyle = ComboBoxStyle.DropDownList;
    }

    public override void Init()
    {
      MyDataSource = manager.myDataSource;
      string property = manager.property;
      BusinessEntity entity = manager.entity;
      
      if (manager.description.Length == 0)
      {
        manager.description = entity.GetDisplayName(property);
      }
      manager.tooltip.SetToolTip(this, manager.description);

      if (!entity.GetOptional(property) && !entity.GetCalculated(property) && !entity.GetGUIReadOnly(property))
      {
        BackColor = EvdaniaUserControl.NotOptionalColor;
      }

      IsyRefList ratForCombo = new IsyRefList();
      // load fills ratForCombo for the type in m_IsyTypeName, and its Zuordnung becomes the item
      // source.
      ReferenzlistenManager.load(ratForCombo, m_IsyTypeName);
      _zuordnung = ratForCombo.Zuordnung;
      if (m_IsyNullable)
      {
        // The null entry is added before DataSource is assigned, so it is included in the items
        // shown.
        _zuordnung.AddNull();
      }

      DataSource = _zuordnung;
      DisplayMember = m_IsyDisplayMember;
      ValueMember = m_IsyValueMember;

      bGUIReadOnly = entity.GetGUIReadOnly(property);
      if (bGUIReadOnly == true)
      {
        Enabled = false;
      }
      DataBindings.Clear();
      // The binding is on SelectedValue, so the entity receives the item's value member, not its
      // display text.
      DataBindings.Add("SelectedValue", MyDataSource, property);

      DropDownWidthAnpassen();
      // When the widest item is wider than the control, the tooltip shows the current text instead
      // of the description.
      if (bSetToolTip)
      {
        manager.tooltip.SetToolTip(this, Text);
      }
      else
      {
        manager.tooltip.SetToolTip(this, manager.description);
      }
    }

    /// <summary>
    /// Writes SelectedValue into the entity only while a SelectedValue binding exists. Exceptions
    /// from the write or from EndEdit are swallowed, so Validate and SetError still run afterwards.
    /// </summary>
    internal override void InternalValidating(System.ComponentModel.CancelEventArgs e)
    {
      if (MyDataSource == null)
        return;
      var entity = MyDataSource.Current as BusinessEntity;
      if (entity == null)
        return;
      try
      {
        if (DataBindings["SelectedValue"] != null)
        {
          entity.SetPropertyValue(manager.property, SelectedValue);
          entity.SetModified();
        }
        MyDataSource.EndEdit();
      }
      catch (Exception)
      {
      }

      entity.Validate();
      manager.SetError();
    }

    /// <summary>
    /// Measures only the item property named in Isy_DisplayMember. For any other name, or a blank
    /// value, widthValue keeps the previous item's width, which cannot raise the maximum. The width
    /// is the maximum plus 10 pixels, and bSetToolTip is set when the control is narrower than the
    /// widest item.
    /// </summary>
    protected override void DropDownWidthAnpassen()
    {
      Graphics graphics = this.CreateGraphics();
      float widthValue = 0;
      float maxWidth = 0;

      foreach (var listedItem in this.Items)
      {
        var li = listedItem as IsyRefListZuordnung;
        if (li != null)
        {
          string valueToShow = null;
          switch (m_IsyDisplayMember)
          {
            case "WertBedeutung":
              valueToShow = li.WertBedeutung;
              break;
            case "Wert":
              valueToShow = li.Wert;
              break;
            case "Bedeutung":
              valueToShow = li.Bedeutung;
              break;
            case "Bemerkung":
              valueToShow = li.Bemerkung;
              break;
          }

          if (!string.IsNullOrWhiteSpace(valueToShow))
          {
            widthValue = graphics.MeasureString(valueToShow, Font).Width;
          }
        }
        else
        {
          widthValue = graphics.MeasureString(listedItem as string, Font).Width;
        }
        if (widthValue > maxWidth)
        {
          maxWidth = widthValue;
        }
      }
      DropDownWidth = (int)maxWidth + 10;

      bSetToolTip = Width < maxWidth;
    }
  }
}
