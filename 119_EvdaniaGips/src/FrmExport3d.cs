/*
 * Dialog that gathers the options for a 3D DWG export and hands them to the caller through
 * IExport3dOptions: the output path, whether to open the drawing, whether to export element
 * colours, and which elements to export. On load, the group combo is bound to the project's
 * groups. The radio buttons switch the pick button and the group combo on or off. Objects is
 * filled either by picking in the network or, on OK, from the chosen group. OK fills in a default
 * file name if none is given, checks the path, and closes with DialogResult.OK so the caller can
 * read the properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;
using System.IO;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    public partial class FrmExport3d : Form, IExport3dOptions
    {
        private GipsProject _project;
        public List<EvdaniaObjektDO> Objects { get; set; }
        /// <summary>
        /// Only edges and nodes pass this filter. It is used both for interactive picking and for
        /// filtering a group's elements, so both paths give the same kinds of objects.
        /// </summary>
        private Predicate<EvdaniaObjektDO> predicate = ent => ent is KanteDO || ent is KnotenDO;
        public bool OpenDrawing
        {
            get
            {
                return chkZeichnungOeffnen.Checked;
            }
        }
        public bool ElementColors
        {
            get
            {
                return chkElementfarbenExportieren.Checked;
            }
        }
        /// <summary>
        /// Group is checked before Selection, and All is the result when neither of those radios is
        /// checked.
        /// </summary>
        public EExport3dElementauswahl Elementauswahl
        {
            get
            {
                if (radioGruppe.Checked)
                    return EExport3dElementauswahl.Group;
                if (radioWaehlen.Checked)
                    return EExport3dElementauswahl.Selection;

                return EExport3dElementauswahl.All;
            }
        }

        /// <summary>
        /// Null when nothing is selected in the combo or the item is not a GruppeDO.
        /// </summary>
        private GruppeDO Group
        {
            get
            {
                return comboGruppe.SelectedItem as GruppeDO;
            }
        }

        #region Konstruktoren

        public FrmExport3d(GipsProject project)
        {
            InitializeComponent();
            _project = project;
        }

        #endregion

        #region private Methoden
        private void Init()
        {
            EvdaniaBindingList<GruppeDO> gruppen = _project.Daten.GetBindingList<GruppeDO>();
            // A null list makes the comparison false, so the combo stays unbound and Group stays
            // null.
            if (gruppen?.Count > 0)
            {
                comboGruppe.DataSource = gruppen;

                Binding name = new Binding("Text", gruppen, "Name");
                comboGruppe.DataBindings.Add(name);
            }
        }

        private void btnWaehlen_Click(object sender, EventArgs e)
        {
            Selection sel = new Selection(_project.Netz);
            // Each pick replaces the earlier Objects list. The OK label shows only when at least
            // one edge or node was picked.
            Objects = sel.GetObjectsByUser<EvdaniaObjektDO>(false, null, predicate);

            lblOk.Visible = Objects.Count > 0;
        }

        /// <summary>
        /// Builds the name from the model database name. For example, "Netz.idbm" gives
        /// "Netz_Ost_3d.dwg" for group "Ost", "Netz_Auswahl_3d.dwg" for a selection and
        /// "Netz_3d.dwg" for all. With no group chosen the suffix is "__3d". A name without ".idbm"
        /// comes back unchanged.
        /// </summary>
        private string GetExportFileName()
        {
            string ext = "dwg";
            string suffix = "";
            switch (Elementauswahl)
            {
                case EExport3dElementauswahl.Group:
                    suffix = "_" + Group?.Name;
                    break;
                case EExport3dElementauswahl.Selection:
                    suffix = "_Auswahl";
                    break;
                case EExport3dElementauswahl.All:
                    break;
                default:
                    break;
            }
            suffix += "_3d";

            return _project.Daten.ModelDatabaseName.Replace(".idbm", suffix + "." + ext);
        }

        private void btnDateiAuswahl_Click(object sender, EventArgs e)
        {
            DateiAuswahl();
        }

        private void DateiAuswahl()
        {
            string ext = "dwg";
            string fileName = GetExportFileName();

            SaveFileDialog sfd = new SaveFileDialog()
            {
                InitialDirectory = _project.Daten.ModelDatabase.DatabaseDirectory,
                FileName = fileName,
                Filter = Resources.Zeichnungsdateien + " (*." + ext + ")|*." + ext
            };

            //falls Datei bereits angegeben, den Pfad verwenden aber Namen nicht!
            if (!string.IsNullOrEmpty(txtDatei.Text))
            {
                // A path that FileInfo rejects throws here. The exception is swallowed, so the
                // dialog opens with the default folder and name. The old folder is used only if it
                // exists, but the old file name is always taken.
                try
                {
                    FileInfo oldFile = new FileInfo(txtDatei.Text);
                    if (oldFile.Directory.Exists)
                    {
                        sfd.InitialDirectory = oldFile.DirectoryName;
                    }
                    sfd.FileName = oldFile.Name;
                }
                catch (Exception)
                {
                }
            }
            // Saving the name in the text box
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                txtDatei.Text = sfd.FileName;
            }
        }

        #endregion

        #region IExport3dOptions Member

        /// <summary>
        /// Every read can show a message box. A path in a missing folder or an invalid path gives
        /// null. Any extension other than ".dwg" gets ".dwg" appended, so "plan.txt" becomes
        /// "plan.txt.dwg".
        /// </summary>
        public string ExportFile
        {
            get
            {
                try
                {
                    FileInfo f = new FileInfo(txtDatei.Text);

                    if (f.Directory.Exists)
                    {
                        string name = f.Extension == ".dwg" ? f.FullName : f.FullName + ".dwg";
                        return name;
                    }
                    else
                        MessageBox.Show(Resources.KeinDateipfad);
                }
                catch (Exception)
                {
                    MessageBox.Show(Resources.UngueltigerDateiname);
                }
                return null;
            }
        }

        #endregion

        #region EventHandler

        private void btnOk_Click(object sender, EventArgs e)
        {
            //falls kein Name vorgegeben, einfach einen ablegen
            if (string.IsNullOrEmpty(txtDatei.Text))
                txtDatei.Text = GetExportFileName();

            // ExportFile is read again further down, so an invalid path can show its message more
            // than once.
            if (string.IsNullOrEmpty(ExportFile))
                return;

            //Gruppe vorgegeben, Objekte raussuchen
            if (Elementauswahl == EExport3dElementauswahl.Group)
            {
                // A missing or empty group leaves the dialog open without any message.
                if (Group == null || Group?.AnzahlElems == 0)
                    return;

                Objects = Group.GetElementListe().ToList<EvdaniaObjektDO>().FindAll(predicate);
            }

            //falls kein Name vorgegeben, einfach einen ablegen
            if (string.IsNullOrEmpty(ExportFile))
                txtDatei.Text = GetExportFileName();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAbbrechen_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnHilfe_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsExport3d);
        }

        /// <summary>
        /// Objects from an earlier pick is kept when the mode changes, so the OK label reflects it
        /// in every mode.
        /// </summary>
        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            btnWaehlen.Enabled = Elementauswahl == EExport3dElementauswahl.Selection;
            lblOk.Visible = Objects?.Count > 0;
            comboGruppe.Enabled = Elementauswahl == EExport3dElementauswahl.Group;
        }
        #endregion

        private void FrmExport3d_Load(object sender, EventArgs e)
        {
            Init();
        }

        private void txtDatei_TextChanged(object sender, EventArgs e)
        {
            // The tooltip follows every change to the text.
            toolTip1.SetToolTip(txtDatei, txtDatei.Text);
        }

        private void txtDatei_Validated(object sender, EventArgs e)
        {
            // Writes the normalised path back into the box. When ExportFile returns null, the text
            // box is cleared.
            txtDatei.Text = ExportFile;
        }
    }
}
