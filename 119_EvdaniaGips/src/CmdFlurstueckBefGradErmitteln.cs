/*
 * Computes each selected parcel's degree of sealing by intersecting its geometry with building
 * and/or street areas of the project. The constructor fills the view model's lists and binds its
 * commands to the static handlers, which act on this instance. Parcels come from the whole
 * project, a group, or a pick on the plan that Auswaehlen stores and Verwerfen clears.
 * FlurstueckBefGradErmitteln then writes percentages and runoff parameter references into the
 * parcels and pushes the changed ones back to the network.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Einzugsflaechen;
using Evdania.Gips.UI.ViewModels;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Flurstueck = Evdania.Gips.Einzugsflaechen.GipsFlurstueck;
using Resources = Evdania.Gips.Properties.Resources;
using MessageBox = System.Windows.MessageBox;
using static Evdania.Gui.Controls.EvdaniaHelp;
using System.Windows;
using RelayCommand = Evdania.Gips.UI.ViewModels.RelayCommand;

namespace Evdania.Gips;

internal class CmdFlurstueckBefGradErmitteln : CmdEFOperation
{
	/// <summary>
	/// Filled by Auswaehlen and emptied by Verwerfen; read only when the selection mode is picking
	/// on the plan.
	/// </summary>
	internal List<FlurstueckDO> FlurstueckPick { get; set; }
	/// <summary>
	/// Set again at the start of every run from GetFlurstuecke.
	/// </summary>
	private List<FlurstueckDO> Flurstuecke { get; set; }
	internal FlurstueckBefestigungsgradErmittlungViewModel ViewModel { get; set; }
	internal GipsProject Projekt { get; set; }


	internal CmdFlurstueckBefGradErmitteln(GipsProject projekt, FlurstueckBefestigungsgradErmittlungViewModel viewModel)
	{
		ViewModel = viewModel;
		Projekt = projekt;

		var abflussparameter = Projekt.Daten.GetList<AbflussParameterDO>();

		if (abflussparameter?.Count > 0)
		{
			ViewModel.AbflussparameterNamen = new ObservableCollection<string>(abflussparameter.Select(a => a.Name).ToList());

			// FirstOrDefault with ?.Name leaves the selection null when no parameter of that type
			// exists; that disables the info command and makes the run skip the calculation.
			ViewModel.AbflussparameterBefestigtSelected = abflussparameter.FirstOrDefault(a => a.Typ == ETypFlaechenArt.Befestigt)?.Name;
			ViewModel.AbflussparameterUnbefestigtSelected = abflussparameter.FirstOrDefault(a => a.Typ == ETypFlaechenArt.Unbefestigt)?.Name;
		}
		else
		{
			ViewModel.AbflussparameterNamen = new ObservableCollection<string>();
		}

		ViewModel.AuswaehlenCommand = new RelayCommand(o => Auswaehlen(this));

		ViewModel.VerwerfenCommand = new RelayCommand(o => Verwerfen(this));

		// The info commands can execute only while a parameter name is selected.
		ViewModel.AbflussparameterBefestigtInfoCommand = new RelayCommand(o => !string.IsNullOrEmpty(ViewModel.AbflussparameterBefestigtSelected),
						 o => AbflussparameterBefestigtInfo(this));

		ViewModel.AbflussparameterUnbefestigtInfoCommand = new RelayCommand(o => !string.IsNullOrEmpty(ViewModel.AbflussparameterUnbefestigtSelected),
						 o => AbflussparameterUnbefestigtInfo(this));

		ViewModel.StandardAbflussParameterErzeugenCommand = new RelayCommand(o => StandardablussparameterErzeugen(this));

		ViewModel.HelpCommand = new RelayCommand(_ => Hilfe());

		ViewModel.GruppenNamen = new ObservableCollection<string>(Projekt.Daten.GetList<GruppeDO>().Select(g => g.Name).ToList());
	}

	private static void Auswaehlen(CmdFlurstueckBefGradErmitteln cmd)
	{
		var selektion = new Selection(cmd.Projekt.Netz);

		if (cmd.FlurstueckPick == null)
		{
			cmd.FlurstueckPick = new List<FlurstueckDO>();
		}
		else
		{
			cmd.FlurstueckPick.Clear();
		}

		// The user can pick only parcels of type degree-of-sealing; HasAuswahl tells the view
		// whether anything was picked.
		cmd.FlurstueckPick = selektion.GetObjectsByUser<FlurstueckDO>(false, Resources.Flurstuecke, ent => ent.Typ == EFlurstueckTyp.Befestigungsgrad);
		cmd.ViewModel.HasAuswahl = cmd.FlurstueckPick.Count > 0;
	}

	private static void Verwerfen(CmdFlurstueckBefGradErmitteln cmd)
	{
		// The null-conditional covers discarding before anything was ever picked.
		cmd.FlurstueckPick?.Clear();
		cmd.ViewModel.HasAuswahl = false;
	}

	private static void AbflussparameterBefestigtInfo(CmdFlurstueckBefGradErmitteln cmd)
	{
		var name = cmd.ViewModel.AbflussparameterBefestigtSelected;
		ShowAbflussparameterInfo(cmd.Projekt.Daten, name);
	}

	private static void AbflussparameterUnbefestigtInfo(CmdFlurstueckBefGradErmitteln cmd)
	{
		var name = cmd.ViewModel.AbflussparameterUnbefestigtSelected;
		ShowAbflussparameterInfo(cmd.Projekt.Daten, name);
	}

	private static void ShowAbflussparameterInfo(ExtranSystem daten, string name)
	{
		// An unknown name makes GetByName yield null, so the ?. call then shows no dialog either.
		if (string.IsNullOrEmpty(name)) return;

		daten.GetByName<AbflussParameterDO>(name)?.ShowDialog();
	}

	private static void Hilfe()
	{
		ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsFlurstueckVerschneidung);
	}

	private static void StandardablussparameterErzeugen(CmdFlurstueckBefGradErmitteln cmd)
	{
		using (var f = new FrmAbflussParameterAssistent(cmd.Projekt.Daten)
		{
			Icon = EditorManager.Manager.Icon
		})
		{
			f.ShowDialog();
		}

		// Reloads the names after the wizard so newly created parameters appear; if the list is
		// empty, the old collection stays, and the selected names are never changed here.
		var abflussparameter = cmd.Projekt.Daten.GetList<AbflussParameterDO>();

		if (abflussparameter?.Count > 0)
		{
			cmd.ViewModel.AbflussparameterNamen = new ObservableCollection<string>(abflussparameter.Select(a => a.Name).ToList());
		}
	}

	public void FlurstueckBefGradErmitteln()
	{
		Flurstuecke = GetFlurstuecke();

		// A null result (no mode set, unknown group, nothing picked) and an empty list both end
		// here with the message.
		if (!(Flurstuecke?.Count > 0))
		{
			MessageBox.Show(Resources.KeineFlurstueckeAusgewaehlt);
			return;
		}

		// Stays 0 when either parameter name is missing or neither buildings nor streets are
		// checked; the message then reports 0.
		var anzahl = 0;

		if (!string.IsNullOrEmpty(ViewModel.AbflussparameterBefestigtSelected) &&
			!string.IsNullOrEmpty(ViewModel.AbflussparameterUnbefestigtSelected))
		{
			var abflussparameterBefestigt = Projekt.Daten.GetByName<AbflussParameterDO>(ViewModel.AbflussparameterBefestigtSelected);
			var abflussparameterUnbefestigt = Projekt.Daten.GetByName<AbflussParameterDO>(ViewModel.AbflussparameterUnbefestigtSelected);

			var list = new List<FlurstueckDO>();

			if (ViewModel.Gebaeude || ViewModel.Strassen)
			{
				var gipsFlaechen = Projekt.Daten.GetList<FlaecheDO>(ent => IsVerschneidungsflaeche(ent));
				Flurstuecke.ForEach(f =>
				{
					// Parcels that already have a sealed area are skipped unless overwriting is
					// on; e.g. BefestigteFlaecheRaw 120 with overwrite off leaves the parcel
					// untouched and uncounted.
					if (ViewModel.FlaechenaufteilungUeberschreiben || !(f.BefestigteFlaecheRaw > 0))
					{
						BefestigungsgradErmitteln(f, gipsFlaechen, abflussparameterBefestigt, abflussparameterUnbefestigt);
						list.Add(f);
					}
				});

				// Only the recalculated parcels are written back to the network.
				Projekt.Netz.UpdateEntities(list, true);
			}

			anzahl = list.Count;
		}

		MessageBox.Show(string.Format(Resources.BefestigungsgradErmittelt, anzahl));
	}

	private bool IsVerschneidungsflaeche(FlaecheDO ent)
	{
		var typ = ent.GetGipsFlaechentyp();
		// Areas without a Gips area type are never used for intersecting.
		if (typ == null) return false;

		return (typ.Value == global::Gips.Interface.EFlaechentyp.Gebaeudeflaeche && ViewModel.Gebaeude) ||
				(typ.Value == global::Gips.Interface.EFlaechentyp.Strassenflaeche && ViewModel.Strassen);
	}

	private List<FlurstueckDO> GetFlurstuecke()
	{
		if (ViewModel.AuswahlAlle)
		{
			// Only parcels of type degree-of-sealing are processed, in every selection mode; picking on the plan
			// applies the same filter.
			var entities = Projekt.Daten.GetList<FlurstueckDO>(f => f.Typ == EFlurstueckTyp.Befestigungsgrad);
			return entities;
		}

		if (ViewModel.AuswahlGruppe)
		{
			var gruppe = Projekt.Daten.GetByName<GruppeDO>(ViewModel.GruppenNameSelected);
			// An unknown group name returns null, which the run reports as no parcels selected.
			if (gruppe == null) return null;

			var flurstuecke = gruppe.GetObjektListe<FlurstueckDO>().Where(f => f.Typ == EFlurstueckTyp.Befestigungsgrad).ToList();
			return flurstuecke;
		}

		if (ViewModel.AuswahlImNetzplan)
		{
			return FlurstueckPick;
		}

		return null;
	}

	private void BefestigungsgradErmitteln(FlurstueckDO flurstueck,
		List<FlaecheDO> gipsFlaechen,
		AbflussParameterDO parameterBefestigt,
		AbflussParameterDO parameterUnbefestigt)
	{
		// The same flag is passed by reference to both conversions, so the second call sees
		// whatever value the first one left.
		var ersterAufruf = true;
		var polygonsVerschneidung = CreateClipperGeometryFromFlaecheMP(gipsFlaechen.ToList<IFlaeche>(), ref ersterAufruf);
		var polygonsFlurstueck = CreateClipperGeometryFromFlaecheMP(new List<IFlaeche>() { flurstueck }, ref ersterAufruf);

		var flaecheBefestigt = 0.0;
		var flaecheUnbefestigt = 0.0;

		// A parcel can yield several polygons; sealed and unsealed areas are summed over all of
		// them.
		foreach (var poly in polygonsFlurstueck)
		{
			GipsFlurstueck einzelflurstueck = new Flurstueck(poly, flurstueck);
			var faecheBefUnbef = einzelflurstueck.VerschneideMitEinzelflaechen(polygonsVerschneidung);
			flaecheBefestigt += faecheBefUnbef.Bef;
			flaecheUnbefestigt += faecheBefUnbef.Unbef;
		}

		var gesamtFlaeche = flaecheBefestigt + flaecheUnbefestigt;
		flurstueck.BefestigterAufschlag = 0;
		// E.g. 300 sealed and 700 unsealed give 300 * 100 / 1000 = 30 percent; a total of 0 gives
		// 0 instead of dividing by zero.
		flurstueck.BefestigteFlaecheProzent = gesamtFlaeche > 0 ? flaecheBefestigt * 100 / gesamtFlaeche : 0;
		flurstueck.AbflussparameterUnbefRef = parameterUnbefestigt;
		flurstueck.AbflussparameterBefRef = parameterBefestigt;
		// Called last, after the surcharge reset, the percentage and both parameter references are
		// set.
		flurstueck.CalcBefestigungsgrad2();
	}
}
