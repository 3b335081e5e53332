/*
 * A label that shows the display name of one property of a business entity class. In the designer,
 * setting DataClass or DataMember creates an instance of the named class and copies the display
 * name for the member into Text. At run time the setters only store the names, and Text keeps its
 * serialized value.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Business.Framework;
using System.Drawing.Design;

namespace Evdania.Gui.Forms
{
  /// <summary>
  /// Anzeige des gewünschten Anzeigenamens anhand der angegebenen Entity.
  /// </summary>
  public class EvdaniaLabel_Name : Label, IEvdaniaComponentControl, IDataClassMemberBrowsable
  {
    private string m_DataClass = "";
    private string m_DataMember;
    /// <summary>
    /// Static and read-only, so every instance reports the same prefix.
    /// </summary>
    private static string _PrefixControlName = "ilblN";
    private string _NameEvdaniaCompontent;

    public EvdaniaLabel_Name()
    {
      InitializeComponent();
    }

    public EvdaniaLabel_Name(System.ComponentModel.IContainer container)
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
        // Outside design mode no entity is created, so the setters are cheap at run time.
        if (DesignMode)
        {
          SetDataMember();
        }
      }
    }

    [Editor(typeof(DataMemberEditor), typeof(UITypeEditor))]
    public string DataMember
    {
      get { return m_DataMember; }
      set
      {
        m_DataMember = value;
        if (DesignMode)
        {
          SetDataMember();
        }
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

    /// <summary>
    /// Returns without changing Text until both names are non-blank, so DataClass and DataMember
    /// can be set in either order.
    /// </summary>
    private void SetDataMember()
    {
      if (string.IsNullOrWhiteSpace(m_DataClass))
        return;

      if (string.IsNullOrWhiteSpace(m_DataMember))
        return;

      var entity = BaseEntity.CreateEntity(m_DataClass);
      // Text holds whatever display name the entity reports for the member.
      Text = entity.GetDisplayName(m_DataMember);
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
