/*
 * Lets the user pick a source and a target RohrDO and transfer objects from one to the other
 * through cmdObjekteUebertragen, reporting the result with a message box and an icon. Both public
 * constructors chain to the base constructor, which builds the controls and fills the check tree
 * from the command's groupings. With an ISelection both pipes are picked in one click. With an
 * ISelectionHaltung, two separate buttons pick each end asynchronously. Transferred objects go to
 * netzUpdate and are also collected in ListUpdateEntities across repeated transfers.
 */
using Evdania.Gips.Core.Interface;
using Evdania.Gips.Core.Properties;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Gips.Core;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips.Core
{
  public partial class FrmObjekteUebertragen : Form, IListUpdateEntities
  {
    /// <summary>
    /// Created on the first transfer click and kept for the form's lifetime, so it holds the
    /// objects of every transfer made while the form is open.
    /// </summary>
    public List<EvdaniaObjektDO> ListUpdateEntities { get; private set; }

    private ISelection selection;
    private ISelectionHaltung selectionHaltung;
    private ICmdObjekteUebertragen cmdObjekteUebertragen;
    private CheckedTreeSetter checkedTreeSetter;

    private RohrDO source;
    private RohrDO target;
    private INetzUpdate netzUpdate;
    /// <summary>
    /// Designer texts captured in the constructor, restored on a label whenever its pick comes back
    /// null.
    /// </summary>
    private string vonHaltung;
    private string nachHaltung;
    private string haltungen;

    public FrmObjekteUebertragen(ICmdObjekteUebertragen cmdObjekteUebertragen, ISelection selection, INetzUpdate netzUpdate)
    : this(cmdObjekteUebertragen, netzUpdate)
    {
      this.selection = selection;
    }

    public FrmObjekteUebertragen(ICmdObjekteUebertragen cmdObjekteUebertragen, ISelectionHaltung selection, INetzUpdate netzUpdate)
    : this(cmdObjekteUebertragen, netzUpdate)
    {
      this.selectionHaltung = selection;

      // The combined button is hidden, so the remaining controls shift left by its width to close
      // the gap; controls already exist because the base constructor ran first.
      btnHaltungen.Visible = false;

      btnVonHaltung.Visible = true;
      btnNachHaltung.Visible = true;

      MoveControl(lblHaltungNach);
      MoveControl(lblHaltungVon);
      MoveControl(lblNach);
      MoveControl(lblVon);
      MoveControl(btnNachHaltung);
      MoveControl(btnVonHaltung);

    }

    private void MoveControl(Control ctrl)
    {
      ctrl.Location = new System.Drawing.Point(ctrl.Location.X - btnHaltungen.Width, ctrl.Location.Y);
    }

    public FrmObjekteUebertragen(ICmdObjekteUebertragen cmdObjekteUebertragen, INetzUpdate netzUpdate)
    {
      this.cmdObjekteUebertragen = cmdObjekteUebertragen;
      this.netzUpdate = netzUpdate;
      // Must run before the label texts are read and before Init, which needs treeView.
      InitializeComponent();
      btnUebertragen.Enabled = false;
      vonHaltung = lblHaltungVon.Text;
      nachHaltung = lblHaltungNach.Text;
      haltungen = btnHaltungen.Text;
      Init();
    }

    private void Init()
    {
      checkedTreeSetter = new CheckedTreeSetter(treeView);
      checkedTreeSetter.SetTree(cmdObjekteUebertragen.ObjekteUebertragenGroupings);
      // Resizes only after SetTree, since the height depends on the node count.
      SetOptimalHeight();
    }

    private void ResetPics()
    {
      foreach (var control in Controls)
      {
        PictureBox pBox = control as PictureBox;
        if (pBox != null)
        {
          pBox.Image = null;
        }
      }
    }

    /// <summary>
    /// Shared by all three pick buttons; in the ISelectionHaltung mode the sender decides which end
    /// changes. Exceptions are only logged, because an async void handler has no caller to receive
    /// them.
    /// </summary>
    private async void btnHaltungen_Click(object sender, EventArgs e)
    {
      try
      {

        RohrDO oldSource = source;
        RohrDO oldTarget = target;

        if (selection != null)
        {
          source = selection.GetHaltungByUser(Properties.Resources.FrmObjekteUebertragen_Von, true);
          target = selection.GetHaltungByUser(Properties.Resources.FrmObjekteUebertragen_Nach, true);
        } else if (selectionHaltung != null)
        {
          if (sender == btnVonHaltung) {
            source = await selectionHaltung.GetHaltung();
          } else if (sender == btnNachHaltung) {
            target = await selectionHaltung.GetHaltung();
          }
        }

        // Clears the result icon when either end changed or is missing, so an old result is not
        // shown for a new pair.
        if (oldSource != source || oldTarget != target || source == null || target == null)
        {
          ResetPics();
        }
        // Reference comparison: the same pipe as source and target keeps the transfer disabled.
        btnUebertragen.Enabled = source != null && target != null && (source != target);


        if (source != null)
        {
          lblHaltungVon.Text = source.Name;
        } else {
          lblHaltungVon.Text = vonHaltung;
        }

        if (target != null)
        {
          lblHaltungNach.Text = target.Name;
        } else {
          lblHaltungNach.Text = nachHaltung;
        }
      }
      catch (Exception ex)
      {
        Log.Message(ex);
      }
    }

    private void btnHilfe_Click(object sender, EventArgs e)
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsObjekteUebertragen);
    }

    private void btnSchliessen_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void btnUebertragen_Click(object sender, EventArgs e)
    {
      if (ListUpdateEntities == null)
      {
        ListUpdateEntities = new List<EvdaniaObjektDO>();
      }
      List<EvdaniaObjektDO> uebertragenObjekte = null;
      if (source != null && target != null)
      {
        if (cmdObjekteUebertragen.Uebertragen(source, target, out uebertragenObjekte))
        {
          MessageBox.Show(Resources.ObjekteUebertragenAusgefuehrt);
          // Image 0 marks success and image 1 marks failure.
          picUebertragen.Image = imageList1.Images[0];
        }
        else
        {
          MessageBox.Show(Resources.ObjekteUebertragenFehler);
          picUebertragen.Image = imageList1.Images[1];
        }
        // The update and the collection both run regardless of whether Uebertragen reported
        // success.
        netzUpdate?.UpdateEntities(uebertragenObjekte, true);
        ListUpdateEntities.AddRange(uebertragenObjekte);
      }
    }

    private void SetPic(PictureBox pictureBox, bool option, EError error, string message)
    {
      pictureBox.Image = option ? imageList1.Images[(int)error] : null;
      toolTip1.SetToolTip(pictureBox, message);
    }

    /// <summary>
    /// Example: 3 root nodes with 5, 4 and 6 children give maxCount 18 and, at ItemHeight 16,
    /// treeHeight 16 × 19 = 304; the form grows by 304 minus the current tree height. Only roots
    /// and direct children count, and at most 40 rows.
    /// </summary>
    private void SetOptimalHeight()
    {
      int itemHeight = treeView.ItemHeight;
      int maxCount = treeView.Nodes.Count;
      foreach (var item in treeView.Nodes)
      {
        maxCount += ((TreeNode)item).Nodes.Count;
      }
      if (maxCount > 40)
      {
        maxCount = 40;
      }
      int treeHeight = itemHeight * (maxCount + 1);
      int height = Height + (treeHeight - treeView.Height);
      Height = height;
    }

    private void FrmObjekteUebertragen_Load(object sender, EventArgs e)
    {
      // Runs on Load, after Init filled the tree in the constructor.
      checkedTreeSetter.SetNodeCheckedStyle();
    }
  }
}
