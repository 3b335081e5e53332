using System.Linq;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using C1.Win.Command;

namespace Evdania.Gui.Controls
{
  /// <summary>
  /// Basisklasse für Dockingfenster. Stellt automatischen Umgang mit
  /// Immerfenster, Docken und Undocken zur Verfügung.
  /// </summary>
  public class UcDockPage : UserControl
  {    
    /// <summary>
    /// Kopiert die Eigenschaften von einem Dockingtab in einen anderen.
    /// </summary>
    /// <param name="quelle">Dockingtab, aus dem kopiert werden soll.</param>
    /// <param name="ziel">Dockingtab, in den kopiert werden soll.</param>
    public static void CopyDockTabPage(C1DockingTab quelle, C1DockingTab ziel)
    {
      ziel.Alignment = quelle.Alignment;
      ziel.AutoHiding = quelle.AutoHiding;
      ziel.BorderStyle = quelle.BorderStyle;
      ziel.CanAutoHide = quelle.CanAutoHide;
      ziel.CanCloseTabs = quelle.CanCloseTabs;
      ziel.CanMoveTabs = quelle.CanMoveTabs;
      ziel.KeepClosedPages = quelle.KeepClosedPages;
      ziel.MultiLine = quelle.MultiLine;
      ziel.ShowCaption = quelle.ShowCaption;
      ziel.TabSizeMode = quelle.TabSizeMode;
      ziel.TabsSpacing = quelle.TabsSpacing;
      ziel.TabStyle = quelle.TabStyle;
      ziel.VisualStyle = quelle.VisualStyle;
      ziel.VisualStyleBase = quelle.VisualStyleBase;
    }

    #region Felder

    /// <summary>
    /// Referenz auf den Container (immer die MDI-Form), auf dem die Dockingfenster angezeigt werden.
    /// </summary>
    protected IEvdaniaDockPageContainer dockPageContainer;
    private C1.Win.Command.C1DockingTabPage page = new C1DockingTabPage();
    private Control oldParent;
    
    #endregion

    #region Konstruktoren und Destruktoren

    /// <summary>
    /// Interner Konstruktor ohne Formularkontext.
    /// </summary>
    private UcDockPage()
    {
      InitializeComponent();

      this.AutoSize = false;
    }

    /// <summary>
    /// Erstellt eine neue Instanz von DockPage.
    /// </summary>
    /// <param name="containerForm">Referenz auf den Container (immer die MDI-Form),
    /// auf dem die Dockingfenster angezeigt werden.</param>
    public UcDockPage(IEvdaniaDockPageContainer containerForm) : this()
    {
      this.dockPageContainer = containerForm;
    }

    #endregion
    #region Methoden

    /// <summary>
    /// Fügt die aktuelle Seite zum DockTab hinzu. Die eventuell vorhandene Vorlage für
    /// die DockTabs wird verwendet, um neue DockTabs anzulegen. Über die aktuelle Dock-
    /// Seite wird immer eine eventuell vorhandene UcDockPage gelegt.
    /// </summary>
    public void PlaceOnTabPage()
    {
      C1CommandDock dock = this.dockPageContainer.DockButton;
      this.Dock = DockStyle.Fill;

      // The page is filled only once, so calling this again moves the existing page instead of
      // adding this control a second time.
      if (page.Controls.Count == 0)
      {
        page.Controls.Add(this);
        page.ParentChanged += new EventHandler(page_ParentChanged);
      }

      C1DockingTab tabdiagramm;
      // The first control of the dock is taken as the shared docking tab; it is created from the
      // template only while the dock is empty.
      if (dock.Controls.Count < 1)
      {
        tabdiagramm = new C1DockingTab();
        tabdiagramm.Visible = true;

        CopyDockTabPage(this.dockPageContainer.DockTabVorlage, tabdiagramm);

        tabdiagramm.Name = "dockTabDiagramm";
        dock.Controls.Add(tabdiagramm);
      }
      else
      {
        tabdiagramm = dock.Controls[0] as C1DockingTab;
      }

      tabdiagramm.Visible = true;
      // The handler is detached before attaching, so repeated placement keeps a single subscription.
      tabdiagramm.ParentChanged -= new EventHandler(page_ParentChanged);
      tabdiagramm.ParentChanged += new EventHandler(page_ParentChanged);

      // A dock with zero height counts as collapsed and is opened to the configured height.
      if (dock.Height == 0)
        dock.Size = new Size(dock.Width, this.dockPageContainer.SettingsDiagramDockHeight);

      // A page that sits in another docking tab is detached first; a floating form that held it is
      // closed, but never the container form itself.
      if (page.Parent != null && page.Parent != tabdiagramm)
      {
        C1DockingTab old = page.Parent as C1DockingTab;

        page.Parent = null;

        if (old != null)
        {
          Form fo = old.FindForm();
          if (fo != null && fo.GetType() != dockPageContainer.GetType())
            fo.Close();
        }
      }

      if (page.Parent == null)
      {
        tabdiagramm.TabPages.Add(page);

        // In single-tab mode every page except this one is removed, counting down so removal does
        // not shift the indices still to visit.
        if (!dockPageContainer.SettingsMultipleDockingDialogs)
        {
          for (int i = tabdiagramm.TabPages.Count - 1; i > -1; i--)
            if (tabdiagramm.TabPages[i] != page)
              tabdiagramm.TabPages.RemoveAt(i);
        }
      }

      page.Show();
    }

    /// <summary>
    /// Runs for parent changes of the page and of the docking tab. Only the page's own moves update
    /// the window list and collapse emptied tabs.
    /// </summary>
    void page_ParentChanged(object sender, EventArgs e)
    {
      if (sender is C1DockingTabPage)
      {
        if (page.Parent == null)
        {
          dockPageContainer.RemoveFromFensterliste(this);
        }
        else
        {
          dockPageContainer.AddToFensterliste(this);

          if ((page.Parent as C1DockingTab) != null &&
              (page.Parent as C1DockingTab).Height == 0)
            (page.Parent as C1DockingTab).Height = dockPageContainer.SettingsDiagramDockHeight;

          // A tab left with no pages is collapsed to zero height, together with every other empty
          // tab in the shared dock.
          if (oldParent != null && oldParent is C1DockingTab)
          {
            if ((oldParent as C1DockingTab).TabPages == null ||
                (oldParent as C1DockingTab).TabPages.Count == 0)
            {
              (oldParent as C1DockingTab).Height = 0;
              Control parent = (oldParent as C1DockingTab).Parent;

              if (parent != null && parent == dockPageContainer.DockButton)
              {
                foreach (Control c in parent.Controls)
                {
                  // Assumes every control in the dock is a docking tab; any other control would
                  // cause a null reference here.
                  if ((c as C1DockingTab).TabPages.Count == 0)
                    c.Height = 0;
                }
              }
            }
          }

          // Remembered so the next move can tell which tab was just left.
          oldParent = page.Parent;
        }
      }

      // Counts pages across all tabs; with none left the dock keeps its current height instead of
      // being reopened.
      int dockTabsMitSeiten = 0;
      foreach (Control c in this.dockPageContainer.DockButton.Controls)
      {
        if (c is C1DockingTab)
          dockTabsMitSeiten += (c as C1DockingTab).TabPages.Count;
      }

      if (dockTabsMitSeiten < 1)
        return;

      dockPageContainer.DockButton.Height = this.dockPageContainer.SettingsDiagramDockHeight;
    }

    /// <summary>
    /// Aktualisiert die Beschriftung des äußeren Dockfensters.
    /// </summary>
    public void SetCaption()
    {
      page.Text = this.Text;
    }

    /// <summary>
    /// Entfernt das Dockingfenster aus der Fensterliste und schließt die
    /// zugehörige Seite im Dockingtab.
    /// </summary>
    public virtual void Close()
    {
      // Removed from the list before closing, so the list is current even when the page has no
      // docking tab.
      dockPageContainer.RemoveFromFensterliste(this);

      foreach (Control c in dockPageContainer.DockButton.Controls)
        c.ParentChanged -= new EventHandler(page_ParentChanged);

      if (page.Parent != null && page.Parent is C1DockingTab)
      {
        (page.Parent as C1DockingTab).Close(this.page);
      }
    }

    #endregion

    #region Windows Form-Designer generierter Code

    /// <summary>
    /// Die Komponente "Container" enthält häufig nützliche Komponenten Wird dieser nicht gelöscht, entstehen
    /// Probleme, wenn z.B. Komponenteneigenschaften bearbeitet werden sollen.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Erfordert by den Windows Form-Designer.
    /// Der Inhalt der Methode "InitializeComponent" kann mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcDockPage));
      this.SuspendLayout();
      // 
      // UcDockPage
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Name = "UcDockPage";
      this.ResumeLayout(false);
    }
    #endregion
  }
}
