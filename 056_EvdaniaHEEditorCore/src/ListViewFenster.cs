using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
  /// <summary>
  /// Summary description for listView.
  /// </summary>
  public class ListViewFenster : System.Windows.Forms.ListView
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    private System.Windows.Forms.ImageList imageListFenster;
    private System.Windows.Forms.ContextMenuStrip contextMenuListFenster;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlleSchliessen;

    /// <summary>
    /// Initializes a new instance of the <see cref="ListViewFenster"/> class.
    /// </summary>
    public ListViewFenster()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ListViewFenster"/> class.
    /// </summary>
    /// <param name="container">The container.</param>
    public ListViewFenster(System.ComponentModel.IContainer container)
    {
      ///
      /// Required for Windows.Forms Class Composition Designer support
      ///
      container.Add(this);

      InitializeComponent();
    }
    #region Methods

    /// <summary>
    /// Handles the Click event of the toolStripMenuItemAlleSchliessen control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void toolStripMenuItemAlleSchliessen_Click(object sender, System.EventArgs e)
    {
      // Passes false to CloseAllWindows, so the behaviour depends on that flag in the shared
      // window list. This affects every window the manager tracks, not only the items shown here.
      EditorManager.Manager.fensterListe.CloseAllWindows(false);
    }
    #endregion

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Components is null only if InitializeComponent did not run. The image list and context
        // menu are owned by it and are disposed with it.
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListViewFenster));

      this.imageListFenster = new System.Windows.Forms.ImageList(this.components);
      this.contextMenuListFenster = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItemAlleSchliessen = new System.Windows.Forms.ToolStripMenuItem();

      this.contextMenuListFenster.SuspendLayout();
      this.SuspendLayout();

      // 
      // imageListFenster
      // 
      this.imageListFenster.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFenster.ImageStream")));
      this.imageListFenster.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListFenster.Images.SetKeyName(0, "Formular.bmp");
      this.imageListFenster.Images.SetKeyName(1, "Table.bmp");

      // 
      // contextMenuListFenster
      // 
      this.contextMenuListFenster.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAlleSchliessen});
      this.contextMenuListFenster.Name = "contextMenuListFenster";
      resources.ApplyResources(this.contextMenuListFenster, "contextMenuListFenster");

      // 
      // toolStripMenuItemAlleSchliessen
      // 
      this.toolStripMenuItemAlleSchliessen.Name = "toolStripMenuItemAlleSchliessen";
      resources.ApplyResources(this.toolStripMenuItemAlleSchliessen, "toolStripMenuItemAlleSchliessen");
      this.toolStripMenuItemAlleSchliessen.Click += new System.EventHandler(this.toolStripMenuItemAlleSchliessen_Click);

      // 
      // ListViewFenster
      // 
      resources.ApplyResources(this, "$this");
      this.ContextMenuStrip = this.contextMenuListFenster;
      this.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.LargeImageList = this.imageListFenster;
      this.SmallImageList = this.imageListFenster;
      this.View = System.Windows.Forms.View.SmallIcon;

      this.contextMenuListFenster.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
