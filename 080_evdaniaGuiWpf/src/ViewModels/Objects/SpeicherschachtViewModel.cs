/*
 * Storage shaft view model whose remaining members come from the entity view model generated for
 * SpeicherschachtDO. A change of Typ refreshes the table-versus-function switches, the base
 * storage table maps onto Tabelle, and ground elevation is taken only when given.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using System.ComponentModel;
using System.Windows;
using NetTopologySuite.Geometries;
using Evdania.Gui.Controls;

namespace evdania.Gui.Wpf.ViewModels.Objects;

[GenerateEntityViewModel(typeof(SpeicherschachtDO))]
internal partial class SpeicherschachtViewModel
{
  protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    base.OnEntityPropertyChanged(sender, e);

    // Typ decides HasTable and both visibilities, so bindings must be told of them.
    if (e.PropertyName == nameof(Typ))
    {
      OnPropertyChanged(nameof(HasTable));
      OnPropertyChanged(nameof(CanSetVolume));
      OnPropertyChanged(nameof(TabelleVisibility));
      OnPropertyChanged(nameof(FunktionalVisibility));
    }
  }

  public override string HelpId => EvdaniaHelpTopicId_HystemExtran.SpeicherschaechteDefinieren;

  /// <summary>
  /// Only table shafts use the storage table; every other type uses the function inputs.
  /// </summary>
  public override bool HasTable => _evdaniaObjekt.Typ == ESpeicherschacht.Tabellarisch;

  /// <summary>
  /// Reads and writes Tabelle, so base table logic edits this shaft's table.
  /// </summary>
  protected override Evdania.Basestructures.FullyObservableCollection<Evdania.Basestructures.EvdaniaKeyValuePair<double, double>> SpeicherbauwerkTabelle
  {
    get { return Tabelle; }
    set { Tabelle = value; }
  }

  public Visibility FunktionalVisibility => HasTable ? Visibility.Collapsed : Visibility.Visible;

  protected override void SetGelaendehoehe(double? gh)
  {
    // Null leaves Gelaendehoehe0 unchanged rather than clearing it.
    if (gh.HasValue)
    {
      Gelaendehoehe0 = gh;
    }
  }
}
