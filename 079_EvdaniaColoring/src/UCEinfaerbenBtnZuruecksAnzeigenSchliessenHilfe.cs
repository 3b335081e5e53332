using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Coloring
{
    /// <summary>
    /// Schaltflächenleiste Zurücksetzen, Alles zurücksetzen, Einfärben, Schließen und Hilfe des
    /// Einfärbedialogs. Ohne Handler (Init mit null) bleibt sie leer, bis ShowButtons sie einblendet.
    /// </summary>
    public class UCEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe : UserControl
    {
        private readonly Button btnZuruecksetzen;
        private readonly Button btnAllesZuruecksetzen;
        private readonly Button btnEinfaerben;
        private readonly Button btnSchliessen;
        private readonly Button btnHilfe;

        public UCEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe()
        {
            btnZuruecksetzen = NeuerButton("btnZuruecksetzen", Properties.Resources.BtnZuruecksetzen, 0);
            btnAllesZuruecksetzen = NeuerButton("btnAllesZuruecksetzen", Properties.Resources.BtnAllesZuruecksetzen, 1);
            btnEinfaerben = NeuerButton("btnEinfaerben", Properties.Resources.BtnEinfaerben, 2);
            btnSchliessen = NeuerButton("btnSchliessen", Properties.Resources.BtnSchliessen, 3);
            btnHilfe = NeuerButton("btnHilfe", Properties.Resources.BtnHilfe, 4);
            Size = new Size(5 * 100, 29);
        }

        private Button NeuerButton(string name, string text, int index)
        {
            Button btn = new Button { Name = name, Text = text, Location = new Point(index * 100, 3), Size = new Size(95, 23), UseVisualStyleBackColor = true };
            Controls.Add(btn);
            return btn;
        }

        public void Init(EinfaerbenZuruecksAnzeigenSchliessenHilfe handler)
        {
            if (handler == null)
            {
                btnZuruecksetzen.Visible = btnAllesZuruecksetzen.Visible = btnEinfaerben.Visible = btnSchliessen.Visible = btnHilfe.Visible = false;
                return;
            }
            handler.Connect(btnZuruecksetzen, btnAllesZuruecksetzen, btnEinfaerben, btnSchliessen, btnHilfe);
        }

        public void ShowButtons()
        {
            btnZuruecksetzen.Visible = btnAllesZuruecksetzen.Visible = btnEinfaerben.Visible = btnSchliessen.Visible = btnHilfe.Visible = true;
        }
    }
}
