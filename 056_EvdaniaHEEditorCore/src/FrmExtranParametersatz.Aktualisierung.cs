/*
 * Keeps the parameter-set editor form in step with the current ExtranParametersatzDO held in
 * currentEntity. A change of record position runs the full chain of Init methods, and a change to
 * a single entity property runs only the matching Init steps. Both paths end by recomputing which
 * buttons are enabled. Button handlers start simulations, open results, and copy elements from
 * template grids into the running-output, diagram-output and subnet lists. Those lists are
 * BindingLists behind the grids and are written back to the entity as items change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core;

public partial class FrmExtranParametersatz : ObjectExtranParameter
{
	/// <summary>
	/// Rebuilds the wave-file table from the entity's Wellendatei names and binds it to the grid.
	/// It also defaults the subnet output start and fills the subnet grid from Teilnetzelemente. If
	/// currentEntity is null, the old table stays bound with its handlers detached.
	/// </summary>
	private void InitWelle()
	{
		lblSimulationAnfang.Text = BaseEntity.GetDisplayName<ExtranParametersatzDO>("SimulationAnfang");
		lblSimulationEnde.Text = BaseEntity.GetDisplayName<ExtranParametersatzDO>("SimulationEnde");
		// The handlers are detached from the old table so that it no longer writes into the entity
		// after the grid is rebound. On the new table they are attached only after the initial
		// rows are added, so loading rows does not pass through them.
		if (tabelleWellen != null)
		{
			tabelleWellen.ColumnChanging -= tabelleWellen_ColumnChanging;
			tabelleWellen.RowDeleting -= tabelleWellen_RowDeleting;
		}
		if (currentEntity != null)
		{
			ExtranParametersatzDO extranParametersatzDO = currentEntity as ExtranParametersatzDO;
			tabelleWellen = new DataTable();
			tabelleWellen.Columns.Add("Wellendatei");
			foreach (string name in extranParametersatzDO.Wellendatei)
			{
				tabelleWellen.Rows.Add(name);
			}
			gridWellendatei.SetDataBinding(tabelleWellen, "", true);
			gridWellendatei.Columns[0].Caption = Resources.ExtParWellendatei;
			tabelleWellen.ColumnChanging += tabelleWellen_ColumnChanging;
			tabelleWellen.RowDeleting += tabelleWellen_RowDeleting;
			_ = extranParametersatzDO.TeilnetzausgabeAnfang;
			// MaxValue and MinValue are both treated as unset, and the start falls back to the
			// simulation start.
			if (extranParametersatzDO.TeilnetzausgabeAnfang == DateTime.MaxValue || extranParametersatzDO.TeilnetzausgabeAnfang == DateTime.MinValue)
			{
				extranParametersatzDO.TeilnetzausgabeAnfang = extranParametersatzDO.SimulationAnfang;
			}
			// The checkbox is checked only when an output file name is set; a null or empty name
			// leaves it unchecked.
			chkTeilnetzausgabe.Checked = !string.IsNullOrEmpty(extranParametersatzDO.TeilnetzAusgabedatei);
			lblSimulationAnfangValue.Text = extranParametersatzDO.SimulationAnfang.ToString("dd.MM.yyyy HH:mm");
			lblSimulationEndeValue.Text = extranParametersatzDO.SimulationEnde.ToString("dd.MM.yyyy HH:mm");
			// Only names that GetByName<KanteDO> resolves appear in the grid. For example, with
			// Teilnetzelemente ["K1","X"] and no edge named "X", the grid shows only K1, while "X"
			// stays in the entity list.
			BindingList<ElementDO> bindingList = new BindingList<ElementDO>();
			gridTeilnetz.DefaultEntity = new ElementDO();
			if (extranParametersatzDO.Teilnetzelemente != null)
			{
				foreach (string text in extranParametersatzDO.Teilnetzelemente)
				{
					ElementDO byName = extranParametersatzDO.EvdaniaSystem.GetByName<KanteDO>(text);
					if (byName != null)
					{
						ElementDO item = new ElementDO
						{
							Name = text,
							Kommentar = byName.Kommentar
						};
						bindingList.Add(item);
					}
				}
			}
			// The grid is bound to this copied list, not to Teilnetzelemente. The add and remove
			// handlers copy changes back into the entity.
			BindingSource dataSource = new BindingSource(bindingList, "");
			gridTeilnetz.SetDataBinding(dataSource, "", false);
			((C1.Win.TrueDBGrid.C1TrueDBGrid)gridTeilnetz).Splits[0].DisplayColumns[BaseEntity.GetDisplayName<ElementDO>("LastModified")].Visible = false;
			((C1.Win.TrueDBGrid.C1TrueDBGrid)gridTeilnetz).Splits[0].DisplayColumns[BaseEntity.GetDisplayName<ElementDO>("Planungsstatus")].Visible = false;
			((C1.Win.TrueDBGrid.C1TrueDBGrid)gridTeilnetz).Splits[0].DisplayColumns[BaseEntity.GetDisplayName<ElementDO>("IstKnoten")].Visible = false;
			InitTeilnetzausgabe();
		}
	}

	/// <summary>
	/// Mirrors a deleted grid row into the entity by removing the row's file name from Wellendatei.
	/// The entity is marked modified only if that name was present.
	/// </summary>
	private void tabelleWellen_RowDeleting(object sender, DataRowChangeEventArgs e)
	{
		string item = e.Row[0] as string;
		ExtranParametersatzDO extranParametersatzDO = currentEntity as ExtranParametersatzDO;
		if (extranParametersatzDO.Wellendatei.Contains(item))
		{
			extranParametersatzDO.Wellendatei.Remove(item);
			extranParametersatzDO.SetModified();
		}
	}

	/// <summary>
	/// Treats a cell edit as a rename: the current value is removed and the proposed value is
	/// added. For example, editing "a.txt" to "b.txt" removes a.txt and adds b.txt. A new row's old
	/// value is DBNull, so `as string` gives null, nothing is removed and only the proposed value
	/// is added.
	/// </summary>
	private void tabelleWellen_ColumnChanging(object sender, DataColumnChangeEventArgs e)
	{
		string item = e.Row[0] as string;
		string item2 = e.ProposedValue as string;
		ExtranParametersatzDO extranParametersatzDO = currentEntity as ExtranParametersatzDO;
		if (extranParametersatzDO.Wellendatei.Contains(item))
		{
			extranParametersatzDO.Wellendatei.Remove(item);
		}
		extranParametersatzDO.Wellendatei.Add(item2);
		extranParametersatzDO.SetModified();
	}

	/// <summary>
	/// Button state is derived from the entity. Simulation and distributed runs need an empty
	/// Error. The combined run also needs a Hystem reference while KombinierterRechenlauf is off.
	/// The transfer buttons need only the reference.
	/// </summary>
	private void InitButtons()
	{
		if (currentEntity == null)
		{
			return;
		}
		ExtranParametersatzDO extranParametersatzDO = currentEntity as ExtranParametersatzDO;
		bool fehlerfrei = extranParametersatzDO.Error.Length == 0;
		btnSimulation.Enabled = fehlerfrei;
		btnKombSimulation.Enabled = fehlerfrei && extranParametersatzDO.HystemParametersatzRef != null && !extranParametersatzDO.KombinierterRechenlauf;
		btnVerteiltesRechnen.Enabled = btnSimulation.Enabled;
		btnResult.Enabled = extranParametersatzDO.ErgebnisdatenbankExistiert();
		btnTransferTime.Enabled = extranParametersatzDO.HystemParametersatzRef != null;
		btnTransferComments.Enabled = extranParametersatzDO.HystemParametersatzRef != null;
	}

	/// <summary>
	/// Enforces that KombinierterRechenlauf cannot stay set without a Hystem parameter-set
	/// reference. It then updates the dependent no-wave-output option.
	/// </summary>
	private void InitKombiRechenlauf()
	{
		if (currentEntity != null)
		{
			ExtranParametersatzDO extranParametersatzDO = currentEntity as ExtranParametersatzDO;
			if (extranParametersatzDO.HystemParametersatzRef == null && extranParametersatzDO.KombinierterRechenlauf)
			{
				extranParametersatzDO.KombinierterRechenlauf = false;
			}
			ucParallelerRechenlauf.Enabled = extranParametersatzDO.HystemParametersatzRef != null;
			InitKeineWellenausgabe();
		}
	}

	/// <summary>
	/// Does not check currentEntity for null itself; InitKombiRechenlauf checks it before calling.
	/// </summary>
	private void InitKeineWellenausgabe()
	{
		ExtranParametersatzDO extranParametersatzDO = currentEntity as ExtranParametersatzDO;
		// The option is available only for a combined run with a Hystem reference. When it is
		// unavailable, its value is forced to false so that a hidden true is not kept.
		ucKeineWellenausgabe.Enabled = extranParametersatzDO.HystemParametersatzRef != null && extranParametersatzDO.KombinierterRechenlauf;
		if (!ucKeineWellenausgabe.Enabled)
		{
			extranParametersatzDO.KeineWelleNachErgebnisDB = false;
		}
	}

	/// <summary>
	/// Full refresh after the bound record changes. InitButtons runs before InitKombiRechenlauf,
	/// which may then clear KombinierterRechenlauf.
	/// </summary>
	protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
	{
		base.OnDataSourcePositionChanged(ref bSetLastPosition);
		Checkboxen();
		Zeitschritte();
		InitWelle();
		InitLaufendeAusgabe();
		InitDiagrammAusgabe();
		InitButtons();
		InitEinstau();
		InitTrockenwetter();
		InitKombiRechenlauf();
		InitSimulationTab();
		InitOnlineAnpassung();
	}

	/// <summary>
	/// Dispatches on the changed property's name to the narrow Init step that depends on it.
	/// Several names can share one step; for example, any of the three Einstau-related properties
	/// triggers InitEinstau.
	/// </summary>
	protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		base.OnEntityPropertyChanged(sender, e);
		_ = currentEntity;
		if (e.PropertyName == "AnsatzMindesthaltungslaengeSWMM")
		{
			Checkboxen();
		}
		if (e.PropertyName == "VariablerZeitschritt")
		{
			Zeitschritte();
		}
		if (e.PropertyName == "KompletteAusgabe")
		{
			InitLaufendeAusgabe();
		}
		if (e.PropertyName == "PreissmannSlot" || e.PropertyName == "Schachtueberstauflaeche" || e.PropertyName == "Wasserrueckfuehrung")
		{
			InitEinstau();
		}
		if (e.PropertyName == "HystemParametersatz")
		{
			InitKombiRechenlauf();
		}
		if (e.PropertyName == "KombinierterRechenlauf")
		{
			InitKeineWellenausgabe();
		}
		if (e.PropertyName == "TrockenwetterEingabedatei")
		{
			InitTrockenwetter();
		}
		if (e.PropertyName == "ZuflussanteilSchachtUnten")
		{
			// TrackBar.Value throws ArgumentOutOfRangeException if the converted percentage lies
			// outside the track bar's Minimum..Maximum.
			trackBar1.Value = Convert.ToInt32((currentEntity as ExtranParametersatzDO).ZuflussanteilSchachtUntenProzent);
		}
		if (e.PropertyName == "TWMitAbbruchkriterien")
		{
			TWMitAbbruch();
		}
		if (e.PropertyName == "OnlineAnpassung")
		{
			InitOnlineAnpassung();
		}
		if (e.PropertyName == "ErgebnisAusgabedatei")
		{
			ucErgebnisAusgabedatei.RefreshDataBinding();
		}
		if (e.PropertyName == "NurTrockenwetterzufluss")
		{
			chkOberflaechenzufluss.Checked = !(currentEntity as ExtranParametersatzDO).NurTrockenwetterzufluss;
		}
		if (e.PropertyName == "TrockenwetterzuflussJa")
		{
			chkTrockenwetterzufluss.Checked = (currentEntity as ExtranParametersatzDO).TrockenwetterzuflussJa;
		}
		// Runs after every property change, because button state depends on Error, the Hystem
		// reference and the combined-run flag.
		InitButtons();
	}

	/// <summary>
	/// Pipe extension and minimum pipe length are mutually exclusive. Checking one unchecks the
	/// other, which fires that box's handler and sets its value to null. Unchecking a box also
	/// clears its own value.
	/// </summary>
	private void chkRohrverlängerung_CheckedChanged(object sender, EventArgs e)
	{
		if (chkRohrverlängerung.Checked)
		{
			ucZeitschrittRohrverlaengerung.Enabled = true;
			chkMindesthaltungslänge.Checked = false;
			return;
		}
		ucZeitschrittRohrverlaengerung.Enabled = false;
		if (currentEntity is ExtranParametersatzDO extranParametersatzDO)
		{
			extranParametersatzDO.ZeitschrittRohrverlaengerung = null;
		}
	}

	private void chkMindesthaltungslänge_CheckedChanged(object sender, EventArgs e)
	{
		if (chkMindesthaltungslänge.Checked)
		{
			ucMindesthaltungslaenge.Enabled = true;
			chkRohrverlängerung.Checked = false;
			return;
		}
		ucMindesthaltungslaenge.Enabled = false;
		if (currentEntity is ExtranParametersatzDO extranParametersatzDO)
		{
			extranParametersatzDO.Mindesthaltungslaenge = null;
		}
	}

	/// <summary>
	/// The model is exported or saved before the start, so the simulation sees the current data.
	/// Because the handler is async void, an exception from the export is raised on the UI
	/// synchronization context and is not returned to a caller.
	/// </summary>
	private async void btnSimulation_Click(object sender, EventArgs e)
	{
		if (currentEntity != null && CheckEntityName(null) && HelperClassDialog.SimulationAusfuehren())
		{
			if (EditorManager.Manager.IsFogPro)
			{
				await ExportModelDatabaseFromFogPro();
			}
			else
			{
				EditorManager.Manager.SaveDB();
			}
			ExtranParametersatzDO parametersatz = currentEntity as ExtranParametersatzDO;
			SimulationStarten(parametersatz, RechenlaufParametersatzDO.EStartTyp.Extran);
		}
	}

	/// <summary>
	/// Shared by the plain and the combined simulation buttons; the start type decides which run is
	/// launched. Only in FogPro mode is CheckStartable consulted. A failure there shows the major
	/// and minor product version and does not start the run.
	/// </summary>
	public void SimulationStarten(ExtranParametersatzDO parametersatz, RechenlaufParametersatzDO.EStartTyp startTyp)
	{
		if (parametersatz == null)
		{
			return;
		}
		bool isFogPro = EditorManager.Manager.IsFogPro;
		StarterHeSimulation starterHeSimulation = new StarterHeSimulation(parametersatz, startTyp, isFogPro);
		if (isFogPro && !starterHeSimulation.CheckStartable())
		{
			Version productVersion = Evdania.Gui.Controls.HelperClassGeneral.ProductVersion;
			MessageBox.Show(this, string.Format(Resources.HeNichtInstalliert, productVersion.Major, productVersion.Minor), Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		starterHeSimulation.Start();
	}

	/// <summary>
	/// If ErgebnisdatenbankOeffnen returns false, the result viewer is started from the parameter
	/// set instead.
	/// </summary>
	private void btnResult_Click(object sender, EventArgs e)
	{
		if (currentEntity != null)
		{
			ExtranParametersatzDO parametersatz = currentEntity as ExtranParametersatzDO;
			if (!parametersatz.ErgebnisdatenbankOeffnen())
			{
				StarterHEViewer.StartFromParametersatz(parametersatz);
			}
		}
	}

	private async void btnKombSimulation_Click(object sender, EventArgs e)
	{
		if (currentEntity != null && CheckEntityName(null) && HelperClassDialog.SimulationAusfuehren())
		{
			if (EditorManager.Manager.IsFogPro)
			{
				await ExportModelDatabaseFromFogPro();
			}
			else
			{
				EditorManager.Manager.SaveDB();
			}
			ExtranParametersatzDO parametersatz = currentEntity as ExtranParametersatzDO;
			SimulationStarten(parametersatz, RechenlaufParametersatzDO.EStartTyp.HystemExtran);
		}
	}

	/// <summary>
	/// Each selected row index is used directly as an index into the template's BindingList. Every
	/// selected element is then added to the running output.
	/// </summary>
	private void btnAdd_Click(object sender, EventArgs e)
	{
		if (currentEntity == null)
		{
			return;
		}
		C1.Win.TrueDBGrid.SelectedRowCollection selectedRows = gridLaufendeAusgabeVorlage.SelectedRows;
		if (selectedRows.Count <= 0)
		{
			return;
		}
		BindingList<ElementDO> bindingList = ((gridLaufendeAusgabeVorlage.DataSource as BindingSource).DataSource as BindingList<ElementDO>);
		foreach (int item in selectedRows)
		{
			bool istKnoten = bindingList[item].IstKnoten;
			string name = bindingList[item].Name;
			string kommentar = bindingList[item].Kommentar;
			AddLaufendeAusgabe(name, istKnoten, kommentar, viaDiagrammAusgabe: false);
		}
	}

	/// <summary>
	/// An entry is identified by Name plus IstKnoten, so a node and an edge with the same name can
	/// both be listed. SingleOrDefault throws InvalidOperationException if the list already holds
	/// two matching entries.
	/// </summary>
	private void AddLaufendeAusgabe(string name, bool istKnoten, string kommentar, bool viaDiagrammAusgabe)
	{
		ExtranParametersatzDO parametersatzRef = currentEntity as ExtranParametersatzDO;
		BindingList<LaufendeAusgabe> bindingList = ((gridLaufendeAusgabe.DataSource as BindingSource).DataSource as BindingList<LaufendeAusgabe>);
		if (bindingList.SingleOrDefault((LaufendeAusgabe l) => l.Name == name && l.IstKnoten == istKnoten) == null)
		{
			LaufendeAusgabe laufendeAusgabe = ExtranSystem.CreateEntity<LaufendeAusgabe>();
			laufendeAusgabe.IstKnoten = istKnoten;
			laufendeAusgabe.Name = name;
			laufendeAusgabe.ParametersatzRef = parametersatzRef;
			laufendeAusgabe.Kommentar = kommentar;
			laufendeAusgabe.IsViaDiagrammAusgabe = viaDiagrammAusgabe;
			bindingList.Add(laufendeAusgabe);
		}
	}

	/// <summary>
	/// Removes the selected running outputs, asking first when some of them also have a diagram
	/// output.
	/// </summary>
	private void btnRemove_Click(object sender, EventArgs e)
	{
		if (currentEntity == null)
		{
			return;
		}
		_ = currentEntity;
		BindingList<LaufendeAusgabe> ausgabeListe = ((gridLaufendeAusgabe.DataSource as BindingSource).DataSource as BindingList<LaufendeAusgabe>);
		C1.Win.TrueDBGrid.SelectedRowCollection selectedRows = gridLaufendeAusgabe.SelectedRows;
		if (selectedRows.Count <= 0)
		{
			return;
		}
		// Selected entries are collected first and removed afterwards, because removing items
		// while reading SelectedRows would shift the indices.
		List<LaufendeAusgabe> list = new List<LaufendeAusgabe>();
		List<Diagrammausgabe> diagrammausgaben = new List<Diagrammausgabe>();
		BindingList<Diagrammausgabe> bindingList = ((gridDiagrammAusgabe.DataSource as BindingSource).DataSource as BindingList<Diagrammausgabe>);
		Diagrammausgabe diagrammausgabe = null;
		foreach (int sel in selectedRows)
		{
			list.Add(ausgabeListe[sel]);
			diagrammausgabe = bindingList.SingleOrDefault((Diagrammausgabe l) => l.Name == ausgabeListe[sel].Name && l.IstKnoten == ausgabeListe[sel].IstKnoten);
			if (diagrammausgabe != null)
			{
				diagrammausgaben.Add(diagrammausgabe);
			}
		}
		// Cancel is the default, so when no diagram output matches, the question is skipped and
		// every selected entry goes through the else branch.
		DialogResult dialogResult = DialogResult.Cancel;
		diagrammausgabe = null;
		if (diagrammausgaben.Count > 0)
		{
			string text = Resources.LfdAusgabeIstAuchDiagrammAusgabeSing;
			if (diagrammausgaben.Count > 1)
			{
				text = string.Format(Resources.LfdAusgabeIstAuchDiagrammAusgabePlur, diagrammausgaben.Count.ToString());
			}
			dialogResult = MessageBox.Show(text, Resources.Frage, MessageBoxButtons.YesNo);
		}
		foreach (LaufendeAusgabe lfd in list)
		{
			diagrammausgabe = bindingList.SingleOrDefault((Diagrammausgabe l) => l.Name == lfd.Name && l.IstKnoten == lfd.IstKnoten);
			// Yes deletes both the running output and its diagram output. Otherwise only entries
			// without a diagram counterpart are deleted. For example, with three rows selected and
			// one linked: answering No removes two rows and keeps the linked one.
			if (dialogResult == DialogResult.Yes)
			{
				ExtranSystem.Delete(lfd);
				ausgabeListe.Remove(lfd);
				if (diagrammausgabe != null)
				{
					ExtranSystem.Delete(diagrammausgabe);
					bindingList.Remove(diagrammausgabe);
				}
			}
			else if (diagrammausgabe == null)
			{
				ExtranSystem.Delete(lfd);
				ausgabeListe.Remove(lfd);
			}
		}
	}

	/// <summary>
	/// Copies selected template elements that are not yet in the subnet grid by name, with their
	/// comments. It then merges all grid names into Teilnetzelemente. The merge runs even with no
	/// selection, creating the list if it is null.
	/// </summary>
	private void btnAddTeilnetz_Click(object sender, EventArgs e)
	{
		if (currentEntity == null)
		{
			return;
		}
		ExtranParametersatzDO extranParametersatzDO = currentEntity as ExtranParametersatzDO;
		BindingList<ElementDO> bindingList = ((gridTeilnetz.DataSource as BindingSource).DataSource as BindingList<ElementDO>);
		C1.Win.TrueDBGrid.SelectedRowCollection selectedRows = gridTeilnetzVorlage.SelectedRows;
		if (selectedRows.Count > 0)
		{
			BindingList<ElementDO> bindingList2 = ((gridTeilnetzVorlage.DataSource as BindingSource).DataSource as BindingList<ElementDO>);
			{
				foreach (int item in selectedRows)
				{
					string name = bindingList2[item].Name;
					if (bindingList.SingleOrDefault((ElementDO l) => l.Name == name) == null)
					{
						ElementDO item2 = new ElementDO
						{
							Name = name,
							Kommentar = bindingList2[item].Kommentar
						};
						bindingList.Add(item2);
					}
				}
			}
		}
		if (extranParametersatzDO.Teilnetzelemente == null)
		{
			extranParametersatzDO.Teilnetzelemente = new List<string>();
		}
		foreach (ElementDO item3 in bindingList)
		{
			if (!extranParametersatzDO.Teilnetzelemente.Contains(item3.Name))
			{
				extranParametersatzDO.Teilnetzelemente.Add(item3.Name);
			}
		}
		// Assigns a fresh copy through the Teilnetzelemente setter, but only when rows were
		// selected.
		if (selectedRows.Count > 0)
		{
			extranParametersatzDO.Teilnetzelemente = new List<string>(extranParametersatzDO.Teilnetzelemente);
		}
	}

	/// <summary>
	/// Removes the selected subnet rows from both Teilnetzelemente and the grid list. Rows are
	/// collected before removal, so the selected indices stay valid while looping. The entity list
	/// is then reassigned as a new copy through its setter.
	/// </summary>
	private void btnRemoveTeilnetz_Click(object sender, EventArgs e)
	{
		if (currentEntity == null)
		{
			return;
		}
		ExtranParametersatzDO extranParametersatzDO = currentEntity as ExtranParametersatzDO;
		BindingList<ElementDO> bindingList = ((gridTeilnetz.DataSource as BindingSource).DataSource as BindingList<ElementDO>);
		C1.Win.TrueDBGrid.SelectedRowCollection selectedRows = gridTeilnetz.SelectedRows;
		if (selectedRows.Count > 0)
		{
			List<ElementDO> list = new List<ElementDO>();
			foreach (int item in selectedRows)
			{
				string name = bindingList[item].Name;
				if (extranParametersatzDO.Teilnetzelemente.Contains(name))
				{
					extranParametersatzDO.Teilnetzelemente.Remove(name);
				}
				list.Add(bindingList[item]);
			}
			foreach (ElementDO item2 in list)
			{
				bindingList.Remove(item2);
			}
			extranParametersatzDO.Teilnetzelemente = new List<string>(extranParametersatzDO.Teilnetzelemente);
		}
	}

	/// <summary>
	/// Every selected element also gets a running output marked as coming from the diagram output.
	/// If a running output with the same name and kind already exists, AddLaufendeAusgabe leaves it
	/// unchanged, including its IsViaDiagrammAusgabe flag.
	/// </summary>
	private void btnAddDiagramm_Click(object sender, EventArgs e)
	{
		if (currentEntity == null)
		{
			return;
		}
		ExtranParametersatzDO parametersatzRef = currentEntity as ExtranParametersatzDO;
		BindingList<Diagrammausgabe> bindingList = ((gridDiagrammAusgabe.DataSource as BindingSource).DataSource as BindingList<Diagrammausgabe>);
		C1.Win.TrueDBGrid.SelectedRowCollection selectedRows = gridDiagrammAusgabeVorlage.SelectedRows;
		if (selectedRows.Count <= 0)
		{
			return;
		}
		BindingList<ElementDO> bindingList2 = ((gridDiagrammAusgabeVorlage.DataSource as BindingSource).DataSource as BindingList<ElementDO>);
		foreach (int item in selectedRows)
		{
			bool istKnoten = bindingList2[item].IstKnoten;
			string name = bindingList2[item].Name;
			string kommentar = bindingList2[item].Kommentar;
			// Duplicates are detected by Name plus IstKnoten, the same key used for running
			// outputs and for the linked deletion in btnRemove_Click.
			if (bindingList.SingleOrDefault((Diagrammausgabe l) => l.Name == name && l.IstKnoten == istKnoten) == null)
			{
				Diagrammausgabe diagrammausgabe = ExtranSystem.CreateEntity<Diagrammausgabe>();
				diagrammausgabe.IstKnoten = istKnoten;
				diagrammausgabe.Name = name;
				diagrammausgabe.ParametersatzRef = parametersatzRef;
				diagrammausgabe.Kommentar = kommentar;
				bindingList.Add(diagrammausgabe);
			}
			AddLaufendeAusgabe(name, istKnoten, kommentar, viaDiagrammAusgabe: true);
		}
	}
}
