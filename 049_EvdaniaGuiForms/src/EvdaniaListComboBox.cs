/*
 * A combo box whose Text is bound to a string property of an entity and whose choices come from a
 * list of strings. SetListenElemente wraps each string in a HelperClassForBinding, using it as
 * both value and display text, and rebinds. Init takes the binding source, property, description
 * and tooltip from the manager. The DropDown style allows typed values that are not in the list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace Evdania.Gui.Forms
{
  public class EvdaniaListComboBox : EvdaniaComboBoxBase, IEvdaniaComponentControl
  {
    private static string _PrefixControlName = "ilstcbo";

    private List<HelperClassForBinding> aListeForBinding;

    private List<string> listenElemente;
    private string _NameEvdaniaCompontent;

    public List<string> GetListenElemente()
    {
      return listenElemente;
    }

    /// <summary>
    /// SetNull runs first. A null list leaves the stored strings and the helper list as they were.
    /// </summary>
    public void SetListenElemente(List<string> list)
    {
      SetNull();
      if (list != null)
      {
        listenElemente = list;
        if (aListeForBinding == null)
        {
          // The helper list is created once and cleared on later calls, so DataSource keeps
          // pointing at the same list object.
          aListeForBinding = new List<HelperClassForBinding>();
        }
        else
        {
          aListeForBinding.Clear();
        }
        foreach (var str in listenElemente)
        {
          aListeForBinding.Add(new HelperClassForBinding(str, str));
        }
        SetDataSource();
      }
    }

    public override string PrefixControlName
    {
      get { return _PrefixControlName; }
    }

    [Editor(typeof(NameEvdaniaComponentEditor), typeof(UITypeEditor))]
    public override string NameEvdaniaComponent
    {
      get { return _NameEvdaniaCompontent; }
      set { _NameEvdaniaCompontent = value; }
    }

    public EvdaniaListComboBox()
    {
      DropDownStyle = ComboBoxStyle.DropDown;
    }

    protected override void SetDataSource()
    {
      DataSource = aListeForBinding;
      // OnPropertyChanged pushes every change to Text into the property at once, including typed
      // values that are not list entries.
      DataBindings.Add("Text", MyDataSource, manager.property, false, DataSourceUpdateMode.OnPropertyChanged);
      DisplayMember = "Show";
      ValueMember = "Value";
      DropDownWidthAnpassen();
    }

    public override void Init()
    {
      MyDataSource = manager.myDataSource;
      string property = manager.property;
      var entity = manager.entity;

      // The entity's display name is used only when no description was set.
      if (manager.description.Length == 0)
      {
        manager.description = entity.GetDisplayName(property);
      }
      manager.tooltip.SetToolTip(this, manager.description);

      // The marking colour applies only to properties that are required, not calculated and not
      // read-only in the GUI.
      if (!entity.GetOptional(property) && !entity.GetCalculated(property) && !entity.GetGUIReadOnly(property))
      {
        BackColor = EvdaniaUserControl.NotOptionalColor;
      }
      DataSource = aListeForBinding;
      DisplayMember = "Show";
      ValueMember = "Value";
      DropDownWidthAnpassen();
      bGUIReadOnly = entity.GetGUIReadOnly(property);
      if (bGUIReadOnly == true)
      {
        Enabled = false;
      }
      // Clearing the bindings first lets Init run more than once without binding Text twice.
      DataBindings.Clear();
      DataBindings.Add("Text", MyDataSource, property, false, DataSourceUpdateMode.OnPropertyChanged);
    }

    /// <summary>
    /// Sets the drop-down width to the widest measured item plus 10 pixels. Example: a widest item
    /// of 120.4 gives a width of 130. bSetToolTip is set when the control is narrower than that
    /// item, for instance 100 wide against 120.4.
    /// </summary>
    protected override void DropDownWidthAnpassen()
    {
      var graphics = CreateGraphics();
      float widthValue;
      float maxWidth = 0;

      foreach (object listedItem in this.Items)
      {
        var li = listedItem as HelperClassForBinding;
        if (li != null)
        {
          widthValue = graphics.MeasureString(li.Show, Font).Width;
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

    /// <summary>
    /// Value and Show receive the same string here, so the selected value equals the displayed
    /// text.
    /// </summary>
    public class HelperClassForBinding
    {
      public string Value { get; set; }

      public string Show { get; set; }

      public HelperClassForBinding(string a, string b)
      {
        Value = a;
        Show = b;
      }
    }
  }
}
