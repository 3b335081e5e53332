using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.Gui.Forms;

/// <summary>
/// Evdania-spezifischer Einheiten-Label zu einem Referenzregler
/// </summary>
public class EvdaniaRefLabel_Unit : EvdaniaLabel_Unit
{
  /// <summary>
  /// Konstruktor
  /// </summary>
  public EvdaniaRefLabel_Unit()
  {
    // Subscribes the layout handler that connects the label once it has a parent.
    InitializeComponent();
  }

  /// <summary>
  /// Konstruktor mit übergebenen Container
  /// </summary>
  /// <param name="container">Container</param>
  public EvdaniaRefLabel_Unit(IContainer container)
  {
    container.Add(this);

    InitializeComponent();
  }

  /// <summary>
  /// Name des UserControls, mit dem das Label verbunden ist
  /// </summary>
  [DefaultValue("")]
  [Description("Name des UserControls, mit dem das Label verbunden ist")]
  public string ReferencedUserUncontol
  {
    get
    {
      return m_ReferencedUserControlName;
    }

    set
    {
      m_ReferencedUserControlName = value;
      // In the designer no search is made; at run time it only succeeds once the label has a
      // parent, otherwise the Layout handler retries.
      if (!DesignMode)
      {
        SetRefControl();
      }
    }
  }

  private string m_ReferencedUserControlName = "";
  private EvdaniaUserControl m_RefControl;

  /// <summary>
  /// Referenzkontrolle setzen
  /// </summary>
  private void SetRefControl()
  {
    // Control ohne Parent
    if (Parent == null)
    {
      return;
    }
    // Wenn es bereits ein Kontrolle gab, dann vorher von den EnabledChanged
    // und VisibleChanged-Events abmelden
    if (m_RefControl != null)
    {
      // Detaches from the previous control so an old control no longer drives this label.
      m_RefControl.EnabledChanged -= RefControlOnEnabledChanged;
      m_RefControl.VisibleChanged -= RefControlVisibleChanged;
    }
    m_RefControl = null;
    // Referenz auf das Kontrolle suchen und merken
    foreach (Control item in Parent.Controls)
    {
      // Only siblings in the same parent are searched, matched exactly by name; no match leaves
      // the label unlinked.
      if (item is EvdaniaUserControl && item.Name == m_ReferencedUserControlName)
      {
        m_RefControl = item as EvdaniaUserControl;
        break;
      }
    }
    // wenn es das UserControl gibt, dann Events Enabled und Visible anmelden
    if (m_RefControl != null)
    {
      m_RefControl.EnabledChanged += RefControlOnEnabledChanged;
      m_RefControl.VisibleChanged += RefControlVisibleChanged;
    }
  }

  /// <summary>
  /// Visible Attribut bei Änderng der Eigenschaft im referenzierenden UserControl übermitteln
  /// </summary>
  /// <param name="sender">Auslöser des Events</param>
  /// <param name="eventArgs">Argumente des Events</param>
  private void RefControlVisibleChanged(object sender, EventArgs eventArgs)
  {
    // Copies the state only on change; the initial state is not copied when the link is made.
    Visible = m_RefControl.Visible;
  }

  /// <summary>
  /// Enabled Attribut bei Änderng der Eigenschaft im referenzierenden UserControl übermitteln
  /// </summary>
  /// <param name="sender">Auslöser des Events</param>
  /// <param name="eventArgs">Argumente des Events</param>
  private void RefControlOnEnabledChanged(object sender, EventArgs eventArgs)
  {
    Enabled = m_RefControl.Enabled;
  }

  private void EvdaniaRefLabel_Unit_Layout(object sender, LayoutEventArgs e)
  {
    // Retries on every layout until a linked control is found, which covers a name set before the
    // label had a parent.
    if (m_RefControl == null)
    {
      SetRefControl();
    }
  }

  private IContainer components;

  /// <summary>
  /// Verwendete Ressourcen bereinigen
  /// </summary>
  /// <param name="disposing">true, wenn verwaltete Ressourcen gelöscht werden sollen</param>
  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    SuspendLayout();
    Layout += new LayoutEventHandler(EvdaniaRefLabel_Unit_Layout);
    ResumeLayout(false);
  }
}
