// Added with the build: the layer dialog PolylineChecker.ShowDialog opens was in no file. Written from its caller:
// the layers of the active drawing to choose, whether to convert their outlines (to lightweight or to 2D
// polylines, one or the other) and whether to check them. Its namespace is the one PolylineChecker's file names
// besides its own.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Evdania.Gui
{
    public class FrmCheckLayer : Form
    {
        private readonly CheckedListBox lstLayer = new CheckedListBox { Left = 12, Top = 12, Width = 300, Height = 200, CheckOnClick = true };
        private readonly RadioButton rdKeineKonvertierung = new RadioButton { Left = 12, Top = 220, Width = 300, Text = "Polylinien nicht konvertieren", Checked = true };
        private readonly RadioButton rdLwPolylinien = new RadioButton { Left = 12, Top = 244, Width = 300, Text = "In einfache Polylinien (LWPOLYLINE) konvertieren" };
        private readonly RadioButton rd2dPolylinien = new RadioButton { Left = 12, Top = 268, Width = 300, Text = "In 2D-Polylinien konvertieren" };
        private readonly CheckBox chkPruefen = new CheckBox { Left = 12, Top = 296, Width = 300, Text = "Polylinien auf Überschneidungen prüfen", Checked = true };

        public FrmCheckLayer()
        {
            Text = "Polylinien prüfen";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(324, 360);
            Button btnOk = new Button { Left = 156, Top = 326, Width = 75, Text = "OK", DialogResult = DialogResult.OK };
            Button btnAbbrechen = new Button { Left = 237, Top = 326, Width = 75, Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            AcceptButton = btnOk;
            CancelButton = btnAbbrechen;
            Controls.AddRange(new Control[] { lstLayer, rdKeineKonvertierung, rdLwPolylinien, rd2dPolylinien, chkPruefen, btnOk, btnAbbrechen });

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            if (doc != null)
            {
                using (Transaction tr = doc.TransactionManager.StartTransaction())
                {
                    LayerTable layers = (LayerTable)tr.GetObject(doc.Database.LayerTableId, OpenMode.ForRead);
                    foreach (ObjectId id in layers)
                        lstLayer.Items.Add(((LayerTableRecord)tr.GetObject(id, OpenMode.ForRead)).Name);
                    tr.Commit();
                }
            }
        }

        /// <summary>The layers checked in the list.</summary>
        public List<string> ChosenLayer => lstLayer.CheckedItems.Cast<string>().ToList();

        public bool ConvertToLwPolylines => rdLwPolylinien.Checked;

        public bool ConvertTo2dPolylines => rd2dPolylinien.Checked;

        public bool CheckPolylines => chkPruefen.Checked;
    }
}
