/*
 * A label that shows the unit of one property of a business entity class. Whenever DataClass or
 * DataMember is set and both are non-blank, an instance of the named class is created and its unit
 * for the member goes into Text, at design time and at run time alike. A blank unit is shown as
 * "??".
 */
using System.ComponentModel;
using System.Windows.Forms;

using Evdania.Business.Framework;
using System.Drawing.Design;

namespace Evdania.Gui.Forms
{
  /// <summary>
  /// Anzeige der Einheit zur angegebenen Property.
  /// </summary>
  public class EvdaniaLabel_Unit : Label, IEvdaniaComponentControl, IDataClassMemberBrowsable
  {
    private string m_DataClass = "";
    private string m_DataMember;
    private static string _PrefixControlName = "ilblU";
    private string _NameEvdaniaCompontent;

    public EvdaniaLabel_Unit()
    {
      InitializeComponent();
    }

    public EvdaniaLabel_Unit(System.ComponentModel.IContainer container)
    {
      container.Add(this);

      InitializeComponent();
    }

    [DefaultValue("")]
    [Editor(typeof(DataClassEditor), typeof(UITypeEditor))]
    [Description("Name der Klasse, aus der eine Property mit dem Control dargestellt werden soll. Die Angabe ist für den Designer hilfreich. Sonst nicht notwendig")]
    public string DataClass
    {
      get { return m_DataClass; }
      set
      {
        m_DataClass = value;
        // Unlike the name label, this setter runs SetDataMember outside the designer too, so each
        // assignment creates an entity.
        SetDataMember();
      }
    }

    [Editor(typeof(DataMemberEditor), typeof(UITypeEditor))]
    public string DataMember
    {
      get { return m_DataMember; }
      set
      {
        m_DataMember = value;
        SetDataMember();
      }
    }

    public string PrefixControlName
    {
      get { return _PrefixControlName; }
    }

    [Editor(typeof(NameEvdaniaComponentEditor), typeof(UITypeEditor))]
    public string NameEvdaniaComponent
    {
      get { return _NameEvdaniaCompontent; }
      set { _NameEvdaniaCompontent = value; }
    }

    private void SetDataMember()
    {
      // Does nothing while either name is blank, so the two properties can be set in either order.
      if (string.IsNullOrWhiteSpace(m_DataClass))
        return;

      if (string.IsNullOrWhiteSpace(m_DataMember))
        return;

      var entity = BaseEntity.CreateEntity(m_DataClass);

      Text = entity.GetUnit(m_DataMember);
      // An empty or whitespace unit becomes "??", so the label is never blank once both names are
      // set.
      if (string.IsNullOrWhiteSpace(Text))
      {
        Text = "??";
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private System.ComponentModel.IContainer components;

    #region Component Designer generated code
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }
    #endregion
  }
}
