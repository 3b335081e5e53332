/*
 * Shows the hydraulic condition classes of one network element that the user picks in the drawing.
 * Clicking the pick button sends the form behind the drawing and lets the user pick an element
 * from the project's Netz. The element is then queried by name for Ueberstau and Ueberflutung
 * results, as a Kante for a RohrDO and as a Knoten otherwise. A block of rows describing it is
 * appended to the read-only grid, and each pick appends another block without clearing the earlier
 * ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.Internal;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Evdania.Gui.Controls;

namespace Evdania.Gips.HydrZustandsklassifizierung
{
	/// <summary>
	/// Dem Nutzer sollen hier Informationen über die
	/// Hydraulischen Zustände eines ausgewählten 
	/// Kanalelements/Schachts zur Verfügung gestellt werden.
	/// </summary>
	public class FrmHydrInfo : Form
	{
		/// <summary>
		/// Supplies viewerManager for the hydraulic queries and Netz for picking elements.
		/// </summary>
		private GipsProject _projekt;
		private IContainer components;
		private Button btnWaehleSchacht;
		private Button btnOk;
		private Button btnHilfe;
		private GroupBox groupBox1;
		private DataGridView dataGridView1;
		private DataGridViewTextBoxColumn Column1;
		private DataGridViewTextBoxColumn Column2;

		public FrmHydrInfo(GipsProject projekt)
		{
			_projekt = projekt;
			InitializeComponent();
		}

		/// <summary>
		/// Holds the values for one element. Each class starts at -1 and keeps it when no result
		/// exists, so the grid shows "= -1". The nullable frequencies show "--" while null.
		/// </summary>
		private class ElementHydrEreignis
		{
			public string name;
			public bool isHaltung;
			public short? zulUeberstauHaeuf;
			public short? zulUeberflutHaeuf;
			public short zKlUeberstau = -1;
			public short zKlUeberstauMan = -1;
			public short zKlUeberflutung = -1;
			public short zKlUeberflutungMan = -1;
			public short bebauungsKlasse = -1;
		}

		/// <summary>
		/// Builds one HydrDatenbindung per Verfahren. The same HydrZVerfahren value is passed to
		/// the constructor and to the fetch call.
		/// </summary>
		private ElementHydrEreignis FetchEreignisForElement(ElementDO element)
		{
			List<GenericResult> resultUeberstau;
			List<GenericResult> resultUeberflutung;
			// A RohrDO is a Haltung and is looked up as a Kante. Any other ElementDO is looked up
			// as a Knoten.
			var isHaltung = element is RohrDO;
			if (isHaltung)
			{
				var hydrDB = new HydrDatenbindung(HydrZVerfahren.Ueberstau, _projekt.viewerManager);
				resultUeberstau = hydrDB.FetchKanteWithName(element.Name, HydrZVerfahren.Ueberstau).Results; // HydrZVerfahren! Nicht: HydrDatenbindungVerfahren!
				hydrDB = new HydrDatenbindung(HydrZVerfahren.Ueberflutung, _projekt.viewerManager);
				resultUeberflutung = hydrDB.FetchKanteWithName(element.Name, HydrZVerfahren.Ueberflutung).Results;
			}
			else
			{
				var hydrDB = new HydrDatenbindung(HydrZVerfahren.Ueberstau, _projekt.viewerManager);
				resultUeberstau = hydrDB.FetchKnotenWithName(element.Name, HydrZVerfahren.Ueberstau).Results;
				hydrDB = new HydrDatenbindung(HydrZVerfahren.Ueberflutung, _projekt.viewerManager);
				resultUeberflutung = hydrDB.FetchKnotenWithName(element.Name, HydrZVerfahren.Ueberflutung).Results;
			}

			// The Bebauungsklasse is read only for a Haltung, so the RohrDO cast runs only when
			// isHaltung is true. Schächte keep -1.
			var e = new ElementHydrEreignis
			{
				name = element.Name,
				zKlUeberstau = -1,
				zKlUeberstauMan = -1,
				zKlUeberflutung = -1,
				zKlUeberflutungMan = -1,
				zulUeberflutHaeuf = null,
				zulUeberstauHaeuf = null,
				bebauungsKlasse = isHaltung ? (short)((RohrDO)element).HaltungLangzeitExt_Bebauungsklasse : (short)-1,
				isHaltung = isHaltung
			};

			// Only the first result is used. If the query returns classes 3 and 5, the grid shows
			// "= 3". An empty list leaves -1.
			if (resultUeberstau.Count > 0)
			{
				e.zKlUeberstau = (short)resultUeberstau[0].Zustandsklasse;
				e.zKlUeberstauMan = -1;
			}

			if (resultUeberflutung.Count > 0)
			{
				e.zKlUeberflutung = (short)resultUeberflutung[0].Zustandsklasse;
				e.zKlUeberflutungMan = -1;
			}

			return e;
		}

		private ElementDO PickSchachtOrHaltung()
		{
			var selection = new Selection(_projekt.Netz);
			return selection.GetElementByUser();
		}

		/// <summary>
		/// Appends 11 rows: a title, a blank row, a header, four class rows, a blank row and three
		/// property rows. Labels go in the first column and "= value" text in the second.
		/// </summary>
		private void CreateInfo(ElementHydrEreignis e)
		{
			var elementTyp = e.isHaltung ? Resources.Haltung : Resources.schacht;
			dataGridView1.Rows.Add(elementTyp + " " + e.name);
			dataGridView1.Rows.Add();
			dataGridView1.Rows.Add(	Resources.HydraulischeZustandsklassen);
			dataGridView1.Rows.Add(Resources.FrmHydrInfo_Ueberstau, "= " + e.zKlUeberstau);
			dataGridView1.Rows.Add(Resources.FrmHydrInfo_UeberstauManuell,
								   "= " + e.zKlUeberstauMan);
			dataGridView1.Rows.Add(Resources.FrmHydrInfo_Ueberflutung,
								   "= " + e.zKlUeberflutung);
			dataGridView1.Rows.Add(Resources.FrmHydrInfo_UeberflutungManuell,
								   "= " + e.zKlUeberflutungMan);
			dataGridView1.Rows.Add();
			dataGridView1.Rows.Add(Resources.FrmHydrInfo_Bebauungsklasse,
			                       "= " + e.bebauungsKlasse);
			// A null frequency prints "= --". Otherwise the number is formatted with the
			// nfiNetzplan number format.
			dataGridView1.Rows.Add(Resources.FrmHydrInfo_ZulUeberflutungshaeufigkeit,
								   "= " + (e.zulUeberflutHaeuf?.ToString(EvdaniaObjektDO.nfiNetzplan) ?? "--"));
			dataGridView1.Rows.Add(Resources.FrmHydrInfo_ZulUeberstauhaeufigkeit,
								   "= " + (e.zulUeberstauHaeuf?.ToString(EvdaniaObjektDO.nfiNetzplan) ?? "--"));
		}


		/// <summary>
		/// The form is sent back and focus is moved to the drawing view before picking, so the pick
		/// happens in the drawing. BringToFront runs before the null check, so the form returns
		/// even when the pick gives no element.
		/// </summary>
		private void btnWaehleSchacht_Click(object sender, EventArgs e)
		{
			SendToBack();
			Utils.SetFocusToDwgView();
			var element = PickSchachtOrHaltung();
			BringToFront();
			if (element == null)
				return;
			var ereignis = FetchEreignisForElement(element);
			if(ereignis == null)
				return;
			CreateInfo(ereignis);
		}


		private void btnOk_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnHilfe_Click(object sender, EventArgs e)
		{
			EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsHydraulischeZustandsklassifizierungInfo);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid and both columns are read-only, with hidden column and row headers. Column1
		/// cannot be sorted. AcceptButton lets Enter trigger btnOk and close the form.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(FrmHydrInfo));
			var defaultCellStyle = new DataGridViewCellStyle();
			var rowHeadersCellStyle = new DataGridViewCellStyle();
			btnWaehleSchacht = new Button();
			btnOk = new Button();
			btnHilfe = new Button();
			groupBox1 = new GroupBox();
			dataGridView1 = new DataGridView();
			Column1 = new DataGridViewTextBoxColumn();
			Column2 = new DataGridViewTextBoxColumn();
			groupBox1.SuspendLayout();
			((ISupportInitialize)dataGridView1).BeginInit();
			SuspendLayout();
			// 
			// btnWaehleSchacht
			// 
			resources.ApplyResources(btnWaehleSchacht, "btnWaehleSchacht");
			btnWaehleSchacht.Name = "btnWaehleSchacht";
			btnWaehleSchacht.UseVisualStyleBackColor = true;
			btnWaehleSchacht.Click += btnWaehleSchacht_Click;
			// 
			// btnOk
			// 
			resources.ApplyResources(btnOk, "btnOk");
			btnOk.Name = "btnOk";
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += btnOk_Click;
			// 
			// btnHilfe
			// 
			resources.ApplyResources(btnHilfe, "btnHilfe");
			btnHilfe.Name = "btnHilfe";
			btnHilfe.UseVisualStyleBackColor = true;
			btnHilfe.Click += btnHilfe_Click;
			// 
			// groupBox1
			// 
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Controls.Add(dataGridView1);
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			// 
			// dataGridView1
			// 
			dataGridView1.BackgroundColor = SystemColors.ControlLightLight;
			dataGridView1.BorderStyle = BorderStyle.Fixed3D;
			dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
			dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridView1.ColumnHeadersVisible = false;
			dataGridView1.Columns.AddRange(new DataGridViewColumn[] { Column1, Column2 });
			defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			defaultCellStyle.BackColor = SystemColors.Window;
			defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f);
			defaultCellStyle.ForeColor = SystemColors.ControlText;
			defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
			defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
			defaultCellStyle.WrapMode = DataGridViewTriState.False;
			dataGridView1.DefaultCellStyle = defaultCellStyle;
			resources.ApplyResources(dataGridView1, "dataGridView1");
			dataGridView1.GridColor = SystemColors.ControlLightLight;
			dataGridView1.MultiSelect = false;
			dataGridView1.Name = "dataGridView1";
			dataGridView1.ReadOnly = true;
			rowHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			rowHeadersCellStyle.BackColor = SystemColors.Control;
			rowHeadersCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f);
			rowHeadersCellStyle.ForeColor = SystemColors.WindowText;
			rowHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
			rowHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
			rowHeadersCellStyle.WrapMode = DataGridViewTriState.True;
			dataGridView1.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
			dataGridView1.RowHeadersVisible = false;
			dataGridView1.RowTemplate.Height = 16;
			dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// 
			// Column1
			// 
			Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(Column1, "Column1");
			Column1.Name = "Column1";
			Column1.ReadOnly = true;
			Column1.Resizable = DataGridViewTriState.False;
			Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// Column2
			// 
			Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(Column2, "Column2");
			Column2.Name = "Column2";
			Column2.ReadOnly = true;
			Column2.Resizable = DataGridViewTriState.False;
			// 
			// FrmHydrInfo
			// 
			AcceptButton = btnOk;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(groupBox1);
			Controls.Add(btnHilfe);
			Controls.Add(btnOk);
			Controls.Add(btnWaehleSchacht);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmHydrInfo";
			groupBox1.ResumeLayout(false);
			((ISupportInitialize)dataGridView1).EndInit();
			ResumeLayout(false);
		}
	}
}
