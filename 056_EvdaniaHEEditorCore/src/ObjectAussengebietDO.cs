using System.Windows.Forms;

using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
	/// <summary>
	/// Object dialog for an external catchment: name and comment, then one field for each value of the
	/// outer area (its manhole, rain gauge and time pattern as lists to choose from), which the generic
	/// base binds to the object shown.
	/// </summary>
	public class ObjectAussengebietDO : FrmObjektdialog<AussengebietDO>
	{
		/// <summary>The values of the outer area the dialog shows, in this order.</summary>
		private static readonly string[] felder = { "Schacht", "Regenschreiber", "Zeitmuster", "XKoordinate", "YKoordinate",
			"Verfahren", "HoeheOben", "HoeheUnten", "FliessLaenge", "BasisZufluss", "Gefaelle", "Gesamtflaeche",
			"CNMittelwert", "OrohydrogrFaktor" };

		public ObjectAussengebietDO() 
      : base()
    {
			SuspendLayout();
			// Below the navigator, one field under the other, as the object dialogs' designers place them.
			var ucNameKommentar1 = new UCNameKommentar { Name = "ucNameKommentar1", Location = new System.Drawing.Point(12, 32), Size = new System.Drawing.Size(544, 108), TabIndex = 0 };
			Controls.Add(ucNameKommentar1);
			int y = ucNameKommentar1.Bottom + 6;
			for (int i = 0; i < felder.Length; i++, y += 36)
			{
				bool referenz = typeof(AussengebietDO).GetProperty(felder[i] + "Ref") != null;
				// In the order the designers set them: the place first, then the columns within it.
				var uc = new EvdaniaUserControl
				{
					Name = "uc" + felder[i],
					DataClass = "AussengebietDO",
					DataMember = felder[i],
					Location = new System.Drawing.Point(12, y),
					Size = new System.Drawing.Size(520, 30),
					ControlPosition = 200,
					IndexDataControl = 1,
					ReferenzAlsCombobox = referenz,
					ReferenzAlsComboboxNullable = referenz,
					FillComboWithChild = true,
					TabIndex = i + 1
				};
				Controls.Add(uc);
				// The docked navigator, buttons and error line stay the window's outer controls.
				Controls.SetChildIndex(uc, 0);
			}
			Controls.SetChildIndex(ucNameKommentar1, 0);
			ClientSize = new System.Drawing.Size(568, y + panelButtons.Height + errorProviderLabel1.Height);
			ResumeLayout(false);
			PerformLayout();
    }
   
  }
}
