// Written for the build from its caller GuiIntegration.ShowMenuPalette (the GIPS menu palette, no part held it): the
// plug-in's main commands as image buttons from the host's icon folder, laid out in a row or a column as the palette
// is docked; a click sends the command to the active drawing.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Evdania.Gips.Acad
{
    public class UCMenue : UserControl
    {
        public enum EDirection
        {
            Horizontal,
            Horizontal270,
            Vertical
        }

        // Command, tooltip and the icon file in the host's icon folder (the ones CopyIcons places there; the others show
        // their first letter).
        private static readonly string[][] commands =
        {
            new[] { "GIPS_OPEN", "Projekt öffnen", "load-16px.png" },
            new[] { "GIPS_SAVE", "Projekt speichern", null },
            new[] { "GIPS_PALETTE", "GIPS-Palette", null },
            new[] { "GIPS_NEUSCHACHT", "Neuer Schacht", "schacht_new-16px.png" },
            new[] { "GIPS_NEUHALTUNG", "Neue Haltung", "haltung_new-16px.png" },
            new[] { "EVDANIA_EXTRASMELDUNGEN", "Meldungen", null },
            new[] { "GIPS_EINSTELLUNGEN", "Einstellungen", null },
        };

        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
        private readonly ToolTip toolTip = new ToolTip();

        public UCMenue(string iconPath)
        {
            Controls.Add(panel);
            foreach (string[] c in commands)
            {
                string command = c[0];
                Button button = new Button { Size = new Size(28, 28), Tag = command, Name = command };
                string icon = iconPath == null || c[2] == null ? null : Path.Combine(iconPath, c[2]);
                if (icon != null && File.Exists(icon))
                    button.Image = Image.FromFile(icon);
                else
                    button.Text = c[1].Substring(0, 1);
                toolTip.SetToolTip(button, c[1]);
                button.Click += (s, e) =>
                {
                    var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                    if (doc != null)
                        doc.SendStringToExecute(command + " ", true, false, false);
                };
                panel.Controls.Add(button);
            }
        }

        /// <summary>Horizontal: one row (docked at the top); Vertical: one column (docked at a side); Horizontal270:
        /// rows wrapped to the floating palette's width.</summary>
        public void Init(EDirection direction)
        {
            panel.FlowDirection = direction == EDirection.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            panel.WrapContents = direction == EDirection.Horizontal270;
        }
    }
}
