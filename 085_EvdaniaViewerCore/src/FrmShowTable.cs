/*
 * Shows a DataTable in a C1TrueDBGrid window and passes nearly all grid work to an
 * EvdaniaTableManager: filling, filtering, copying, CSV export and enabling functions. Every
 * constructor except the parameterless one chains to the core constructor, which creates that
 * manager. The other constructors differ only in where the data comes from: a DbDataReader, a
 * table read through the database manager, or a ready DataTable. On Load the manager displays the
 * data, the grid layout is saved to a file, and window size, position, column order and column
 * widths are restored from the settings entry whose title matches the window title up to " - ". On
 * closing in normal window state, that entry is written back and the layout file is deleted.
 */
using C1.Win.List;
using C1.Win.TrueDBGrid;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.Viewer.Core.Viewer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Viewer.Core {
	/// <summary>
	/// Each toolbar button shares its click handler with the matching Aktion menu item. Derived
	/// forms supply the comparison features through the three empty virtual hooks near the end.
	/// </summary>
	public class FrmShowTable : FrmBaseWithViewerLogo, IEvdaniaTableControl {

		#region private member

		/// <summary>
		/// A static counter shared by all instances. It names tables read without an explicit name
		/// as "Select_0", "Select_1" and so on, and is incremented after each use.
		/// </summary>
		private static int zaehler;
		protected EvdaniaTableManager tableManager;
		/// <summary>
		/// Starts as an empty table. Only the DataTable constructors replace it with the caller's
		/// table.
		/// </summary>
		protected DataTable table = new DataTable();
		private string helpId;
		/// <summary>
		/// A copy of the table name taken in the constructors. It does not follow later renames of
		/// the table.
		/// </summary>
		public string TableText;

		private TypTabelleObjekttyp? objekttyp = null;
		/// <summary>
		/// Stays null until Load creates it, so reading ColumnsMitFaktor before Load returns null.
		/// </summary>
		private Dictionary<string, double> colsMitFaktor;

		/// <summary>
		/// Set in Load to the table name, "_" and the full type name, for example
		/// "Select_0_Evdania.Viewer.Core.FrmShowTable". It keys the layout file saved on Load and
		/// deleted on closing.
		/// </summary>
		protected string uniqueFenstername;
		protected List<SpaltenInfo> listColumnInfos;

		/// <summary>
		/// The grid's DataView captured right after Display, before the stored settings are
		/// applied.
		/// </summary>
		protected DataViewEnum dataViewDefaultState;
		protected bool showAggregateValues = true;
		/// <summary>
		/// When false, Load still restores window size and position but skips the stored column
		/// order and widths.
		/// </summary>
		protected bool doSetColPropFromEinstellungen = true;

		private SelectionTabelleNetz selection;
		/// <summary>
		/// Set by grid_KeyDown on Ctrl+C so that the following KeyPress is swallowed. It is reset
		/// there.
		/// </summary>
		private bool is_CtrlC_On = false;

		#endregion

		#region controls

		private IContainer components;
		private ToolTip toolTip1;
		private ToolStripMenuItem mnuCSVExport;
		private SaveFileDialog saveFileDialog1;
		private StatusStrip statusStrip1;
		protected C1TrueDBGrid grid;
		private ToolStripButton btnFormularansicht;
		private ToolStripButton btnPrint;
		private ToolStripButton btnCSVExport;
		private ToolStripMenuItem mnuCopy;
		private ToolStripButton btnCopy;
		private ToolStripButton btnHelp;
		private ToolStripButton btnResetAnsicht;
		private ToolStripMenuItem mnuResetAnsicht;
		private ToolStripMenuItem mnuCSVExport2;
		private ToolStripButton btnCSVExport2;
		protected ToolStripMenuItem mnuVerglTabelle;
		private ToolStripMenuItem mnuPrint;
		protected ToolStripButton btnVerglTabelle;
		private ToolStrip toolStrip1;
		protected ToolStripStatusLabel lblDatenbank;
		protected ToolStripStatusLabel lblAnzahl;
		private ToolStripButton btnFilterNetz2Tabelle;
		private ToolStripMenuItem mnuFilterNetz2Tabelle;
		private ToolStripStatusLabel lblGefiltert;
		protected ToolStripMenuItem mnuFormular;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem mnuCopy2;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton btnCopy2;
		private ToolStripButton btnCopySelectedCells;
		private ToolStripMenuItem mnuCopySelectedCells;
		private ToolStripMenuItem mnuFilterEntfernen;
		private ToolStripMenuItem mnuAusAuswahlSelektieren;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton btnFilterEntfernen;
		private ToolStripButton btnAufAuswahlSelektieren;
		private ToolStripLabel lblGruppen;
		private ToolStripComboBox cbGruppen;
		private MenuStrip mnuTabelle;
		protected ToolStripMenuItem mnuVergleichgruppenErzeugen;
		private ToolStripMenuItem aktionToolStripMenuItem;
		protected ToolStripMenuItem mnuOnlyShowChangedColumns;
		protected ToolStripMenuItem mnuVergleichsberichtDrucken;

		#endregion

		#region public properties

		public TypTabelleObjekttyp? Objekttyp {
			get { return objekttyp; }
			set { objekttyp = value; }
		}

		public Dictionary<string, double> ColumnsMitFaktor {
			get { return colsMitFaktor; }
		}

		public bool ShowAggregateValues {
			get { return showAggregateValues; }
		}

		public bool DoSetColPropFromEinstellungen {
			get { return doSetColPropFromEinstellungen; }
			set { doSetColPropFromEinstellungen = value; }
		}

		public ToolStripComboBox ComboBoxGruppen {
			get { return cbGruppen; }
		}

		/// <summary>
		/// Returns null, as does MenuItemNewGroup below; this form has no new-group button or menu
		/// item.
		/// </summary>
		public ToolStripButton ButtonNewGroup {
			get { return null; }
		}
		public ToolStripMenuItem MenuItemNewGroup {
			get { return null; }
		}

		public DataViewEnum DataViewDefaultState {
			get { return dataViewDefaultState; }
		}

		public SelectionTabelleNetz Selection {
			set {
				selection = value;
				// Only disables the two network-filter commands. A later valid selection does not
				// re-enable them; SetFilterNetz2TabelleEnabled does that.
				if (selection == null || !selection.ReadViewModus()) {
					this.btnFilterNetz2Tabelle.Enabled = false;
					this.mnuFilterNetz2Tabelle.Enabled = false;
				}
			}
			get { return selection; }
		}

		public string Beschreibung { get; set; }

		#endregion

		#region ctor

		public FrmShowTable() {
			InitializeComponent();
		}

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		/// <param name="dataReader">Datenquelle</param>
		/// <param name="dateiname">Tabellenname</param>
		public FrmShowTable(string dateiname, DbDataReader dataReader, ViewModus viewMode, string art, DatenbankManager datenbank) {
			// The controls are built before the manager, which receives this form, is created and
			// asked to set the view-switch image and tooltip.
			InitializeComponent();
			tableManager = new EvdaniaTableManager(this, dataReader, viewMode, art, datenbank, dateiname, true);
			tableManager.SetFormularansichtImageTooltip();
			// Default help topic; the configuration constructor replaces it.
			helpId = EvdaniaHelpTopicId_HEViewer.ArbeitTabellenfenster;
		}

		/// <summary>
		/// The table named by text is read through datenbank.DB before this body runs, so datenbank
		/// must not be null here.
		/// </summary>
		public FrmShowTable(DatenbankManager datenbank, string text, string title, ViewModus mode, string was, string dateiname)
			: this(dateiname, datenbank.DB.ReadTable(text), mode, was, datenbank) {
			// Runs after the core constructor, so the manager already exists when the name is set.
			table.TableName = text;
			TableText = table.TableName;
			if (this.tableManager != null) {
				tableManager.Fenstertitel = title;
			}
			Text = title;
		}

		public FrmShowTable(DatenbankManager datenbank, DbDataReader reader, string text, string title, ViewModus mode, string was, string dateiname)
			: this(dateiname, reader, mode, was, datenbank) {
			table.TableName = text;
			TableText = table.TableName;
			if (this.tableManager != null) {
				tableManager.Fenstertitel = title;
			}
			Text = title;
		}

		/// <summary>
		/// No database manager is passed, so the manager is never given a window title here.
		/// </summary>
		public FrmShowTable(DbDataReader reader, string text, string title, ViewModus mode, string was, string dateiname)
			: this(dateiname, reader, mode, was, null) {
			table.TableName = text;
			TableText = table.TableName;
			Text = title;
		}

		public FrmShowTable(DbDataReader reader, string dateiname, string title) : this(dateiname, reader, null, "", null) {
			// Example: the first such window gets "Select_0" and the counter becomes 1.
			table.TableName = string.Format("Select_{0}", zaehler);
			TableText = table.TableName;
			zaehler++;
			Text = title;
		}

		public FrmShowTable(DataTable tab, string title, string dateiname)
			: this(dateiname, null, null, "", null) {
			table = tab;
			TableText = table.TableName;
			Text = title;
		}

		public FrmShowTable(DataTable table, string title, string dateiname, XmlDocument configDocument,
		  XmlNode xmlTabellendefinition, bool doSetColPropsFromEinstellungen, string helpId, string startverzeichnis)
			: this(table, title, dateiname) {
			// This body runs after the DataTable constructor, so the manager exists when the XML
			// configuration is handed to it.
			tableManager.SetConfigData(configDocument, xmlTabellendefinition);
			doSetColPropFromEinstellungen = doSetColPropsFromEinstellungen;
			this.helpId = helpId;
			if (this.tableManager != null) {
				// The manager receives startverzeichnis alone, while the window title becomes the
				// title plus a space plus startverzeichnis, e.g. "Liste" and "Ordner" give "Liste
				// Ordner".
				tableManager.Fenstertitel = startverzeichnis;
			}
			Text = Text + " " + startverzeichnis;
			// Comparison, network filter and select-on-selection commands are hidden for
			// configuration-driven tables.
			btnVerglTabelle.Visible = false;
			mnuVerglTabelle.Visible = false;
			btnFilterNetz2Tabelle.Visible = false;
			mnuFilterNetz2Tabelle.Visible = false;
			btnAufAuswahlSelektieren.Visible = false;
			mnuAusAuswahlSelektieren.Visible = false;
		}

		public FrmShowTable(DbDataReader reader, string dateiname) : this(dateiname, reader, null, "", null) {
			table.TableName = string.Format("Select_{0}", zaehler);
			TableText = table.TableName;
			zaehler++;
			Text = table.TableName;
		}

		#endregion


		#region Events FrmShowTable

		/// <summary>
		/// The order matters. Display must run before the layout is saved and the DataView
		/// captured, so both reflect the freshly built grid. The stored settings are applied
		/// afterwards, and SetFunctionsEnabled comes last.
		/// </summary>
		private void FrmShowTable_Load(object sender, EventArgs e) {
			if (DesignMode)
				return;

			mnuTabelle.Visible = true;
			// Makes the main viewer form the owner of this window.
			Owner = ViewerManager.Manager.Form;
			ViewerManager.Manager.Cursor = Cursors.WaitCursor;
			// Both collections are created here, before Display, rather than in a constructor.
			listColumnInfos = new List<SpaltenInfo>();
			colsMitFaktor = new Dictionary<string, double>();

			tableManager.Display();
			uniqueFenstername = table.TableName + "_" + GetType().ToString();
			// The file saved here is deleted again in FrmShowTable_FormClosing under the same
			// name.
			HelperClassGeneral.SaveFileGridLayout(grid, uniqueFenstername);
			dataViewDefaultState = grid.DataView;

			mnuTabelle.Visible = true;

			// Fenstergröße und Spaltendarstellung aus den Einstellungen zurücklesen
			string searchTitle = TitleSearch();
			// Looks up the entry by the title cut at " - ", the same key FormClosing writes under.
			EinstellungenTabellenfenster windowSetting = ViewerManager.Settings.Tabellenfenster.Find(f => f.Title == searchTitle);
			if (windowSetting != null) {
				Height = windowSetting.Height;
				Width = windowSetting.Width;
				// Position bestimmen
				if (HelperClassGeneral.IsCoordinateValid(windowSetting.X, windowSetting.Y)) {
					SetDesktopLocation(windowSetting.X, windowSetting.Y);
				}

				// Vergleich der Column-Anzahl aus den Einstellungen + aktuellen Spaltenanzahl
				bool ok = false;
				foreach (C1DisplayColumn column in grid.Splits[0].DisplayColumns) {
					bool found = false;
					foreach (EinstellungenTabellenfensterTabellenspalte column2 in windowSetting.Tabellenspalte) {
						if (column.DataColumn.DataField.Equals(column2.Name)) {
							found = true;
							break;
						}
					}
					if (!found) {
						ok = true;
						break;
					}
				}
				if (!ok && doSetColPropFromEinstellungen) {
					// Sortieren der Liste mit der gespeicherten Spalten-Reihenfolge
					windowSetting.Tabellenspalte.Sort(EinstellungenTabellenfensterTabellenspalte.CompareSpaltenindex);
					// Schleife über die gespeicherte Spalten-Reihenfolge
					foreach (EinstellungenTabellenfensterTabellenspalte column2 in windowSetting.Tabellenspalte) {
						// i tracks the current position of the scanned column in the display list.
						int i = 0;
						// Schleife über die aktuelle Reihenfolge
						foreach (C1DisplayColumn column in grid.Splits[0].DisplayColumns) {
							// wenn Spaltenname der aktuellen Spalte = Spaltenname des gespeicherten Eintrags
							if (column.DataColumn.DataField.Equals(column2.Name)) {
								// A stored width of 0 marks a hidden column, matching what
								// FormClosing writes.
								if (column2.Spaltenbreite > 0) {
									column.Visible = true;
									column.Width = column2.Spaltenbreite;
								} else {
									column.Visible = false;
								}
								// die aktuelle Spalte ist auch tatsächlich verschoben worden
								if ((column2.Spaltenindex != i) && (column2.Spaltenindex < grid.Splits[0].DisplayColumns.Count)) {
									// The display column is fetched before RemoveAt so the same
									// object can be reinserted.
									C1DisplayColumn c1DisplayColumn = grid.Splits[0].DisplayColumns[column.DataColumn];
									grid.Splits[0].DisplayColumns.RemoveAt(i);
									grid.Splits[0].DisplayColumns.Insert(column2.Spaltenindex, c1DisplayColumn);
								}
								// The scan stops at the first match. This also keeps it from
								// walking on over the collection it has just rearranged.
								break;
							}
							i++;
						}
					}
				}
			}
			// Refreshes the enabled state once the layout is final.
			tableManager.SetFunctionsEnabled();

			ViewerManager.Manager.Cursor = Cursors.Default;
		}

		public virtual void SetWeitereGridDisplayColumnsEigenschaften() {
			tableManager.SetWeitereGridDisplayColumnsEigenschaftenAllgemein();
		}

		public virtual void FillDataTable() {
			tableManager.FillDataTableAllgemein();
		}

		protected virtual void ResetGridLayout() {
			tableManager.ResetGridLayoutAllgemein();
		}

		/// <summary>
		/// Fenstertitel ohne den Zusatz ab " - "
		/// </summary>
		private string TitleSearch() {
			string title = Text;
			// Only the first " - " counts. Example: "Leitungen - Netz 1" gives "Leitungen"; a
			// title without it is returned unchanged.
			if (title.Contains(" - ")) {
				title = title.Substring(0, title.IndexOf(" - "));
			}
			return title;
		}

		private void mnuFormular_Click(object sender, EventArgs e) {
			tableManager.ChangeGridView();
		}

		private void btnFormularansicht_Click(object sender, EventArgs e) {
			// Only mnuFormular has CheckOnClick, so the button flips the check by hand to keep the
			// two in step. The change also raises mnuFormular_CheckedChanged.
			mnuFormular.Checked = !mnuFormular.Checked;
			tableManager.ChangeGridView();
		}

		private void mnuPrint_Click(object sender, EventArgs e) {
			Cursor = Cursors.WaitCursor;
			// The report form gets the live grid and the window title and is shown non-modally.
			new FrmShowReportTable(grid, Text).Show();
			Cursor = Cursors.Default;
		}

		private void mnuCSVExport_Click(object sender, EventArgs e) {
			// The complete export. mnuCSVExport2_Click below exports as shown and otherwise
			// follows the same steps. The suggested name ends in ".txt" even though the dialog's
			// DefaultExt is "csv".
			saveFileDialog1.FileName = table.TableName + ".txt";
			if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
				CSVWriter csw = new CSVWriter(saveFileDialog1.FileName);
				tableManager.CSVExportKomplett(csw, true);
				csw.Close();
			}
		}

		private void mnuCSVExport2_Click(object sender, EventArgs e) {
			saveFileDialog1.FileName = table.TableName + ".txt";
			if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
				CSVWriter csw = new CSVWriter(saveFileDialog1.FileName);
				tableManager.CSVExportWieAnsicht(csw, true);
				csw.Close();
			}
		}

		private void FrmShowTable_FormClosed(object sender, FormClosedEventArgs e) {
			// Releases the manager's reader once the window has closed.
			this.tableManager.CloseReader();
		}

		private void windowMenu_Click(object sender, EventArgs e) {
			Activate();
			if (WindowState == FormWindowState.Minimized) {
				WindowState = FormWindowState.Normal;
			}
		}

		private void FrmShowTable_FormClosing(object sender, FormClosingEventArgs e) {

			// Size, position and columns are stored only in normal state, so a maximised or
			// minimised window leaves the stored entry unchanged.
			if (WindowState == FormWindowState.Normal) {
				try {
					// Fenstereinstellungen in die Settings übernehmen
					string searchTitle = TitleSearch();
					EinstellungenTabellenfenster windowSetting = ViewerManager.Settings.Tabellenfenster.Find(f => f.Title == searchTitle);
					if (windowSetting == null) {
						windowSetting = new EinstellungenTabellenfenster();
						windowSetting.Title = searchTitle;
						ViewerManager.Settings.Tabellenfenster.Add(windowSetting);
					}
					windowSetting.Height = Height;
					windowSetting.Width = Width;
					windowSetting.X = DesktopLocation.X;
					windowSetting.Y = DesktopLocation.Y;

					// In der Formularansicht NICHT das Spaltenprofil speichern
					if (!mnuFormular.Checked) {
						// Spaltendarstellung übernehmen
						int i = 0;
						// Each display column gets its entry by data field name, or a new one,
						// with its current position and its width, or 0 if hidden. Entries for
						// columns no longer in the grid stay as they are.
						foreach (C1DisplayColumn column in grid.Splits[0].DisplayColumns) {
							EinstellungenTabellenfensterTabellenspalte newWindow = null;
							bool found = false;
							foreach (EinstellungenTabellenfensterTabellenspalte column2 in windowSetting.Tabellenspalte) {
								if (column2.Name.Equals(column.DataColumn.DataField)) {
									newWindow = column2;
									found = true;
									break;
								}
							}
							if (!found) {
								newWindow = new EinstellungenTabellenfensterTabellenspalte();
								newWindow.Name = column.DataColumn.DataField;
								windowSetting.Tabellenspalte.Add(newWindow);
							}
							if (column.Visible) {
								newWindow.Spaltenbreite = column.Width;
							} else {
								newWindow.Spaltenbreite = 0;
							}
							newWindow.Spaltenindex = i++;
						}
					}
				} catch (Exception excp) {
					// Errors are shown and logged, but closing continues and the layout file is
					// still deleted.
					MessageBox.Show(excp.Message);
					Logger.Log.Message(excp);
				}
			}

			// Gespeichertes GridLayout löschen
			HelperClassGeneral.DeleteFileGridLayout(uniqueFenstername);
		}

		private void mnuHelp_Click(object sender, EventArgs e) {
			EvdaniaHelp.ShowHelp(helpId);
		}

		private void mnuCopy_Click(object sender, EventArgs e) {
			tableManager.CopyIntoClipboard(MyCopyTableKind.All);
		}

		private void mnuCopy2_Click(object sender, EventArgs e) {
			tableManager.CopyIntoClipboard(MyCopyTableKind.AsSeen);
		}

		private void mnuCopySelectedCells_Click(object sender, EventArgs e) {
			tableManager.CopyIntoClipboard(MyCopyTableKind.SelectedCells);
		}

		/// <summary>
		/// Bei Ansichtsänderung der Grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void grid_FilterChange(object sender, EventArgs e) {
			Cursor = Cursors.WaitCursor;
			// The group combo's change handler runs the same filter path.
			tableManager.DoGridFilterChanged();
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Formular- und Listenansicht ist zwischengeschaltet
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuFormular_CheckedChanged(object sender, EventArgs e) {
			tableManager.SetFormularansichtImageTooltip();
		}

		private void mnuResetAnsicht_Click(object sender, EventArgs e) {
			ResetGridLayout();
		}

		private void grid_MouseDown(object sender, MouseEventArgs e) {
			// Tabellenanzeige und Funktionen aktualisieren
			tableManager.DoGridMouseDown(e);
		}

		private void grid_MouseDoubleClick(object sender, MouseEventArgs e) {
			tableManager.DoGridMouseDoubleClick(e);
		}

		private void mnuVerglTabelle_Click(object sender, EventArgs e) {
			tableManager.OpenVergleichstabelle();
			// Activate brings this form to the front again after the comparison table is opened.
			Activate();
		}

		private void mnuFilterNetz2Tabelle_Click(object sender, EventArgs e) {
			this.selection.FilterTabelle();
			// The status bar infos are refreshed after the selection has filtered the table.
			SetTabellenfussInfos();
		}

		private void toolStrip1_MouseEnter(object sender, EventArgs e) {
			// grid_MouseMove and the Aktion menu's DropDownOpening make the same call, so the
			// enabled state follows the grid on every mouse movement.
			tableManager.SetFunctionsEnabled();
		}


		public virtual void SetTabellenfussInfos() {
			tableManager.SetTabellenfussInfosAllgemein();
		}

		public void SetFensterLocation(int x, int y) {
			// Both coordinates must be strictly positive, so x = 0 or y = 0 is ignored; Load only
			// checks IsCoordinateValid.
			if ((x > 0) && (y > 0) && HelperClassGeneral.IsCoordinateValid(x, y)) {
				SetDesktopLocation(x, y);
			}
		}

		#endregion

		#region IEvdaniaTableControl - Members

		public bool IsFormularOn {
			get { return mnuFormular.Checked; }
			// Setting this raises CheckedChanged and so updates the tooltip, but it does not call
			// ChangeGridView.
			set { mnuFormular.Checked = value; }
		}

		public C1TrueDBGrid Grid {
			get { return grid; }
		}

		public DataTable Table {
			get { return table; }
		}

		public string UniqueFenstername {
			get { return uniqueFenstername; }
		}

		public string LabelAnzahlText {
			set { lblAnzahl.Text = value; }
		}

		public string LabelDatenbankText {
			get { return lblDatenbank.Text; }
			set { lblDatenbank.Text = value; }
		}

		public string LabelGefiltertText {
			set { lblGefiltert.Text = value; }
		}

		public void SetVergleichstabelleEnabled(bool value) {
			mnuVerglTabelle.Enabled = value;
			btnVerglTabelle.Enabled = value;
		}

		public void SetFilterNetz2TabelleEnabled(bool value) {
			mnuFilterNetz2Tabelle.Enabled = value;
			btnFilterNetz2Tabelle.Enabled = value;
		}

		public void SetFilterAufAuswahlEnabled(bool value) {
			mnuAusAuswahlSelektieren.Enabled = value;
			btnAufAuswahlSelektieren.Enabled = value;
		}

		public string Tabellentitel {
			get { return Text; }
		}

		public void SetFormularansichtImageTooltiptext(Image image, string text) {
			// A null image keeps the current one, while the text is always applied to both items.
			if (image != null) {
				btnFormularansicht.Image = image;
			}
			btnFormularansicht.ToolTipText = text;
			mnuFormular.ToolTipText = text;
		}

		#endregion

		private void grid_KeyDown(object sender, KeyEventArgs e) {
			// After Ctrl+C copies the selected cells, the flag makes grid_KeyPress mark the
			// character from the same keystroke as handled, so the grid does not process it.
			if (e.Control && e.KeyCode == Keys.C) {
				tableManager.CopyIntoClipboard(MyCopyTableKind.SelectedCells);
				is_CtrlC_On = true;
			}
		}

		private void grid_KeyPress(object sender, KeyPressEventArgs e) {
			if (is_CtrlC_On) {
				e.Handled = true;
				is_CtrlC_On = false;
			}
		}

		private void mnuFilterEntfernen_Click(object sender, EventArgs e) {
			tableManager.ExecuteFilterEntfernen();
		}

		private void mnuAusAuswahlSelektieren_Click(object sender, EventArgs e) {
			tableManager.ExecuteAufAuswahlSelektieren();
		}

		private void grid_MouseMove(object sender, MouseEventArgs e) {
			tableManager.SetFunctionsEnabled();
		}

		private void aktionToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
			tableManager.SetFunctionsEnabled();
		}

		private void cbGruppen_SelectedIndexChanged(object sender, EventArgs e) {
			Cursor = Cursors.WaitCursor;
			tableManager.DoGridFilterChanged();
			Cursor = Cursors.Default;
		}

		private void cbGruppen_EnabledChanged(object sender, EventArgs e) {
			// Keeps the label's enabled state in step with the combo box.
			lblGruppen.Enabled = cbGruppen.Enabled;
		}

		protected virtual void VergleichsgruppenErzeugen() {
			//Wird von erzbeden Derived-Klasse implementiert
		}

		protected virtual void UnveraenderteSpaltenAnzeigen() {
			//Wird von erzbeden Derived-Klasse implementiert
		}

		protected virtual void VergleichsberichtDrucken() {
			//Wird von erzbeden Derived-Klasse implementiert
		}

		/// <summary>
		/// Vergleichsgruppen definieren
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuVergleichgruppenErzeugen_Click(object sender, EventArgs e) {
			VergleichsgruppenErzeugen();
		}

		/// <summary>
		/// alle unveränderte Spalten ausblenden. 
		/// Die Zeilen mit unveränderten Inhalten bleiben sichtbar. 
		/// Es gibt trotzdem noch unveränderte Zeilen, die wegen anderer geänderter Spalten sichtbar sind.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mnuUnveränderteSpaltenAusblenden_CheckedChanged(object sender, EventArgs e) {
			// Runs on every check-state change of mnuOnlyShowChangedColumns, whether it is being
			// checked or unchecked.
			UnveraenderteSpaltenAnzeigen();
		}

		private void mnuVergleichsberichtDrucken_Click(object sender, EventArgs e) {
			VergleichsberichtDrucken();
		}

		#region Designer

		protected override void Dispose(bool disposing) {
			// Disposing the components container also disposes the tooltip created in it.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Control properties come from the form's resources. Every toolbar button except
		/// btnFormularansicht and btnHelp is wired to the handler of its menu item.
		/// </summary>
		private void InitializeComponent() {
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmShowTable));
			toolTip1 = new ToolTip(components);
			mnuTabelle = new MenuStrip();
			aktionToolStripMenuItem = new ToolStripMenuItem();
			mnuFormular = new ToolStripMenuItem();
			mnuPrint = new ToolStripMenuItem();
			mnuVergleichsberichtDrucken = new ToolStripMenuItem();
			mnuVerglTabelle = new ToolStripMenuItem();
			toolStripSeparator1 = new ToolStripSeparator();
			mnuCSVExport = new ToolStripMenuItem();
			mnuCSVExport2 = new ToolStripMenuItem();
			mnuCopy = new ToolStripMenuItem();
			mnuCopy2 = new ToolStripMenuItem();
			mnuCopySelectedCells = new ToolStripMenuItem();
			toolStripSeparator2 = new ToolStripSeparator();
			mnuResetAnsicht = new ToolStripMenuItem();
			mnuOnlyShowChangedColumns = new ToolStripMenuItem();
			mnuFilterEntfernen = new ToolStripMenuItem();
			mnuFilterNetz2Tabelle = new ToolStripMenuItem();
			mnuAusAuswahlSelektieren = new ToolStripMenuItem();
			mnuVergleichgruppenErzeugen = new ToolStripMenuItem();
			statusStrip1 = new StatusStrip();
			lblAnzahl = new ToolStripStatusLabel();
			lblDatenbank = new ToolStripStatusLabel();
			lblGefiltert = new ToolStripStatusLabel();
			grid = new C1TrueDBGrid();
			toolStrip1 = new ToolStrip();
			btnFormularansicht = new ToolStripButton();
			btnPrint = new ToolStripButton();
			btnVerglTabelle = new ToolStripButton();
			toolStripSeparator3 = new ToolStripSeparator();
			btnCSVExport = new ToolStripButton();
			btnCSVExport2 = new ToolStripButton();
			btnCopy = new ToolStripButton();
			btnHelp = new ToolStripButton();
			btnCopy2 = new ToolStripButton();
			btnCopySelectedCells = new ToolStripButton();
			toolStripSeparator4 = new ToolStripSeparator();
			btnResetAnsicht = new ToolStripButton();
			btnFilterEntfernen = new ToolStripButton();
			btnFilterNetz2Tabelle = new ToolStripButton();
			btnAufAuswahlSelektieren = new ToolStripButton();
			lblGruppen = new ToolStripLabel();
			cbGruppen = new ToolStripComboBox();
			saveFileDialog1 = new SaveFileDialog();
			mnuTabelle.SuspendLayout();
			statusStrip1.SuspendLayout();
			((ISupportInitialize)grid).BeginInit();
			toolStrip1.SuspendLayout();
			SuspendLayout();
			// 
			// mnuTabelle
			// 
			mnuTabelle.BackColor = SystemColors.Control;
			mnuTabelle.Items.AddRange(new ToolStripItem[] { aktionToolStripMenuItem });
			resources.ApplyResources(mnuTabelle, "mnuTabelle");
			mnuTabelle.Name = "mnuTabelle";
			// 
			// aktionToolStripMenuItem
			// 
			aktionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				mnuFormular, mnuPrint, mnuVergleichsberichtDrucken, mnuVerglTabelle, toolStripSeparator1,
				mnuCSVExport, mnuCSVExport2, mnuCopy, mnuCopy2, mnuCopySelectedCells, toolStripSeparator2,
				mnuResetAnsicht, mnuOnlyShowChangedColumns, mnuFilterEntfernen, mnuFilterNetz2Tabelle,
				mnuAusAuswahlSelektieren, mnuVergleichgruppenErzeugen });
			aktionToolStripMenuItem.Name = "aktionToolStripMenuItem";
			resources.ApplyResources(aktionToolStripMenuItem, "aktionToolStripMenuItem");
			aktionToolStripMenuItem.DropDownOpening += new EventHandler(aktionToolStripMenuItem_DropDownOpening);
			// 
			// mnuFormular
			// 
			mnuFormular.CheckOnClick = true;
			mnuFormular.Name = "mnuFormular";
			resources.ApplyResources(mnuFormular, "mnuFormular");
			mnuFormular.CheckedChanged += new EventHandler(mnuFormular_CheckedChanged);
			mnuFormular.Click += new EventHandler(mnuFormular_Click);
			// 
			// mnuPrint
			// 
			mnuPrint.Name = "mnuPrint";
			resources.ApplyResources(mnuPrint, "mnuPrint");
			mnuPrint.Click += new EventHandler(mnuPrint_Click);
			// 
			// mnuVergleichsberichtDrucken
			// 
			mnuVergleichsberichtDrucken.Name = "mnuVergleichsberichtDrucken";
			resources.ApplyResources(mnuVergleichsberichtDrucken, "mnuVergleichsberichtDrucken");
			mnuVergleichsberichtDrucken.Click += new EventHandler(mnuVergleichsberichtDrucken_Click);
			// 
			// mnuVerglTabelle
			// 
			mnuVerglTabelle.Name = "mnuVerglTabelle";
			resources.ApplyResources(mnuVerglTabelle, "mnuVerglTabelle");
			mnuVerglTabelle.Click += new EventHandler(mnuVerglTabelle_Click);
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
			// 
			// mnuCSVExport
			// 
			mnuCSVExport.Name = "mnuCSVExport";
			resources.ApplyResources(mnuCSVExport, "mnuCSVExport");
			mnuCSVExport.Click += new EventHandler(mnuCSVExport_Click);
			// 
			// mnuCSVExport2
			// 
			mnuCSVExport2.Name = "mnuCSVExport2";
			resources.ApplyResources(mnuCSVExport2, "mnuCSVExport2");
			mnuCSVExport2.Click += new EventHandler(mnuCSVExport2_Click);
			// 
			// mnuCopy
			// 
			mnuCopy.Name = "mnuCopy";
			resources.ApplyResources(mnuCopy, "mnuCopy");
			mnuCopy.Click += new EventHandler(mnuCopy_Click);
			// 
			// mnuCopy2
			// 
			mnuCopy2.Name = "mnuCopy2";
			resources.ApplyResources(mnuCopy2, "mnuCopy2");
			mnuCopy2.Click += new EventHandler(mnuCopy2_Click);
			// 
			// mnuCopySelectedCells
			// 
			mnuCopySelectedCells.Name = "mnuCopySelectedCells";
			resources.ApplyResources(mnuCopySelectedCells, "mnuCopySelectedCells");
			mnuCopySelectedCells.Click += new EventHandler(mnuCopySelectedCells_Click);
			// 
			// toolStripSeparator2
			// 
			toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
			// 
			// mnuResetAnsicht
			// 
			mnuResetAnsicht.Name = "mnuResetAnsicht";
			resources.ApplyResources(mnuResetAnsicht, "mnuResetAnsicht");
			mnuResetAnsicht.Click += new EventHandler(mnuResetAnsicht_Click);
			// 
			// mnuOnlyShowChangedColumns
			// 
			mnuOnlyShowChangedColumns.CheckOnClick = true;
			mnuOnlyShowChangedColumns.Name = "mnuOnlyShowChangedColumns";
			resources.ApplyResources(mnuOnlyShowChangedColumns, "mnuOnlyShowChangedColumns");
			mnuOnlyShowChangedColumns.CheckedChanged += new EventHandler(mnuUnveränderteSpaltenAusblenden_CheckedChanged);
			// 
			// mnuFilterEntfernen
			// 
			mnuFilterEntfernen.Name = "mnuFilterEntfernen";
			resources.ApplyResources(mnuFilterEntfernen, "mnuFilterEntfernen");
			mnuFilterEntfernen.Click += new EventHandler(mnuFilterEntfernen_Click);
			// 
			// mnuFilterNetz2Tabelle
			// 
			mnuFilterNetz2Tabelle.Name = "mnuFilterNetz2Tabelle";
			resources.ApplyResources(mnuFilterNetz2Tabelle, "mnuFilterNetz2Tabelle");
			mnuFilterNetz2Tabelle.Click += new EventHandler(mnuFilterNetz2Tabelle_Click);
			// 
			// mnuAusAuswahlSelektieren
			// 
			mnuAusAuswahlSelektieren.Name = "mnuAusAuswahlSelektieren";
			resources.ApplyResources(mnuAusAuswahlSelektieren, "mnuAusAuswahlSelektieren");
			mnuAusAuswahlSelektieren.Click += new EventHandler(mnuAusAuswahlSelektieren_Click);
			// 
			// mnuVergleichgruppenErzeugen
			// 
			mnuVergleichgruppenErzeugen.Name = "mnuVergleichgruppenErzeugen";
			resources.ApplyResources(mnuVergleichgruppenErzeugen, "mnuVergleichgruppenErzeugen");
			mnuVergleichgruppenErzeugen.Click += new EventHandler(mnuVergleichgruppenErzeugen_Click);
			// 
			// statusStrip1
			// 
			statusStrip1.Items.AddRange(new ToolStripItem[] { lblAnzahl, lblDatenbank, lblGefiltert });
			resources.ApplyResources(statusStrip1, "statusStrip1");
			statusStrip1.Name = "statusStrip1";
			statusStrip1.SizingGrip = false;
			// 
			// lblAnzahl
			// 
			lblAnzahl.Name = "lblAnzahl";
			resources.ApplyResources(lblAnzahl, "lblAnzahl");
			// 
			// lblDatenbank
			// 
			lblDatenbank.Name = "lblDatenbank";
			resources.ApplyResources(lblDatenbank, "lblDatenbank");
			// 
			// lblGefiltert
			// 
			lblGefiltert.ForeColor = SystemColors.ControlText;
			lblGefiltert.Name = "lblGefiltert";
			resources.ApplyResources(lblGefiltert, "lblGefiltert");
			// 
			// grid
			// 
			resources.ApplyResources(grid, "grid");
			grid.Images.Add((Image)resources.GetObject("grid.Images"));
			grid.Name = "grid";
			grid.PreviewInfo.Location = new Point(0, 0);
			grid.PreviewInfo.Size = new Size(0, 0);
			grid.PreviewInfo.ZoomFactor = 75D;
			grid.PrintInfo.MeasurementDevice = PrintInfo.MeasurementDeviceEnum.Screen;
			grid.PrintInfo.MeasurementPrinterName = null;
			grid.PropBag = resources.GetString("grid.PropBag");
			grid.FilterChange += new EventHandler(grid_FilterChange);
			grid.KeyDown += new KeyEventHandler(grid_KeyDown);
			grid.KeyPress += new KeyPressEventHandler(grid_KeyPress);
			grid.MouseDoubleClick += new MouseEventHandler(grid_MouseDoubleClick);
			grid.MouseDown += new MouseEventHandler(grid_MouseDown);
			grid.MouseMove += new MouseEventHandler(grid_MouseMove);
			// 
			// toolStrip1
			// 
			toolStrip1.BackColor = SystemColors.Control;
			toolStrip1.Items.AddRange(new ToolStripItem[] {
				btnFormularansicht, btnPrint, btnVerglTabelle, toolStripSeparator3, btnCSVExport, btnCSVExport2,
				btnCopy, btnHelp, btnCopy2, btnCopySelectedCells, toolStripSeparator4, btnResetAnsicht,
				btnFilterEntfernen, btnFilterNetz2Tabelle, btnAufAuswahlSelektieren, lblGruppen, cbGruppen });
			resources.ApplyResources(toolStrip1, "toolStrip1");
			toolStrip1.Name = "toolStrip1";
			toolStrip1.MouseEnter += new EventHandler(toolStrip1_MouseEnter);
			// 
			// btnFormularansicht
			// 
			btnFormularansicht.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnFormularansicht, "btnFormularansicht");
			btnFormularansicht.Name = "btnFormularansicht";
			btnFormularansicht.Click += new EventHandler(btnFormularansicht_Click);
			// 
			// btnPrint
			// 
			btnPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnPrint, "btnPrint");
			btnPrint.Name = "btnPrint";
			btnPrint.Click += new EventHandler(mnuPrint_Click);
			// 
			// btnVerglTabelle
			// 
			btnVerglTabelle.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnVerglTabelle, "btnVerglTabelle");
			btnVerglTabelle.Name = "btnVerglTabelle";
			btnVerglTabelle.Click += new EventHandler(mnuVerglTabelle_Click);
			// 
			// toolStripSeparator3
			// 
			toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
			// 
			// btnCSVExport
			// 
			btnCSVExport.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnCSVExport, "btnCSVExport");
			btnCSVExport.Name = "btnCSVExport";
			btnCSVExport.Click += new EventHandler(mnuCSVExport_Click);
			// 
			// btnCSVExport2
			// 
			btnCSVExport2.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnCSVExport2, "btnCSVExport2");
			btnCSVExport2.Name = "btnCSVExport2";
			btnCSVExport2.Click += new EventHandler(mnuCSVExport2_Click);
			// 
			// btnCopy
			// 
			btnCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnCopy, "btnCopy");
			btnCopy.Name = "btnCopy";
			btnCopy.Click += new EventHandler(mnuCopy_Click);
			// 
			// btnHelp
			// 
			btnHelp.Alignment = ToolStripItemAlignment.Right;
			btnHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnHelp, "btnHelp");
			btnHelp.Name = "btnHelp";
			btnHelp.Click += new EventHandler(mnuHelp_Click);
			// 
			// btnCopy2
			// 
			btnCopy2.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnCopy2, "btnCopy2");
			btnCopy2.Name = "btnCopy2";
			btnCopy2.Click += new EventHandler(mnuCopy2_Click);
			// 
			// btnCopySelectedCells
			// 
			btnCopySelectedCells.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnCopySelectedCells, "btnCopySelectedCells");
			btnCopySelectedCells.Name = "btnCopySelectedCells";
			btnCopySelectedCells.Click += new EventHandler(mnuCopySelectedCells_Click);
			// 
			// toolStripSeparator4
			// 
			toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
			// 
			// btnResetAnsicht
			// 
			btnResetAnsicht.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnResetAnsicht, "btnResetAnsicht");
			btnResetAnsicht.Name = "btnResetAnsicht";
			btnResetAnsicht.Click += new EventHandler(mnuResetAnsicht_Click);
			// 
			// btnFilterEntfernen
			// 
			btnFilterEntfernen.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnFilterEntfernen, "btnFilterEntfernen");
			btnFilterEntfernen.Name = "btnFilterEntfernen";
			btnFilterEntfernen.Click += new EventHandler(mnuFilterEntfernen_Click);
			// 
			// btnFilterNetz2Tabelle
			// 
			btnFilterNetz2Tabelle.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnFilterNetz2Tabelle, "btnFilterNetz2Tabelle");
			btnFilterNetz2Tabelle.Name = "btnFilterNetz2Tabelle";
			btnFilterNetz2Tabelle.Click += new EventHandler(mnuFilterNetz2Tabelle_Click);
			// 
			// btnAufAuswahlSelektieren
			// 
			btnAufAuswahlSelektieren.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnAufAuswahlSelektieren, "btnAufAuswahlSelektieren");
			btnAufAuswahlSelektieren.Name = "btnAufAuswahlSelektieren";
			btnAufAuswahlSelektieren.Click += new EventHandler(mnuAusAuswahlSelektieren_Click);
			// 
			// lblGruppen
			// 
			lblGruppen.Name = "lblGruppen";
			resources.ApplyResources(lblGruppen, "lblGruppen");
			// 
			// cbGruppen
			// 
			cbGruppen.Name = "cbGruppen";
			resources.ApplyResources(cbGruppen, "cbGruppen");
			cbGruppen.SelectedIndexChanged += new EventHandler(cbGruppen_SelectedIndexChanged);
			cbGruppen.EnabledChanged += new EventHandler(cbGruppen_EnabledChanged);
			// 
			// saveFileDialog1
			// 
			saveFileDialog1.DefaultExt = "csv";
			resources.ApplyResources(saveFileDialog1, "saveFileDialog1");
			// 
			// FrmShowTable
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(grid);
			Controls.Add(toolStrip1);
			Controls.Add(statusStrip1);
			Controls.Add(mnuTabelle);
			MainMenuStrip = mnuTabelle;
			Name = "FrmShowTable";
			ShowInTaskbar = false;
			FormClosing += new FormClosingEventHandler(FrmShowTable_FormClosing);
			FormClosed += new FormClosedEventHandler(FrmShowTable_FormClosed);
			Load += new EventHandler(FrmShowTable_Load);
			mnuTabelle.ResumeLayout(false);
			mnuTabelle.PerformLayout();
			statusStrip1.ResumeLayout(false);
			statusStrip1.PerformLayout();
			((ISupportInitialize)grid).EndInit();
			toolStrip1.ResumeLayout(false);
			toolStrip1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
