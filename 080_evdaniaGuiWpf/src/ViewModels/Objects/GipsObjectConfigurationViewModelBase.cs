/*
 * Base for view models that edit a GipsObjectConfigurationDO and track whether its drawing should
 * be refreshed. Any property change on the configuration marks it changed and due for redraw, the
 * button command toggles redraw, and after each of these the button text and colour are worked out
 * again from HasChanged and Neuzeichnen. Cleanup detaches the change handler attached in the
 * constructor.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

namespace evdania.Gui.Wpf.ViewModels.Objects;

internal abstract partial class GipsObjectConfigurationViewModelBase<T> : ObjectsViewModelBase<T> where T : GipsObjectConfigurationDO
{
    [ObservableProperty] private string _aktualisierenButtonText = Properties.Resources.KeineAktualisierung;
    [ObservableProperty] private Brush _aktualisierenButtonBackground = Brushes.Transparent;
    [ObservableProperty] private string _netzplan = Properties.Resources.Netzplan + ":";

    protected GipsObjectConfigurationViewModelBase(EvdaniaSystem system, T configuration) : base(system, configuration)
    {
        configuration.PropertyChanged += Entity_PropertyChanged;

        // An object that is already marked changed when opened starts with redraw on.
        if (EvdaniaObjekt.HasChanged)
        {
            EvdaniaObjekt.Neuzeichnen = true;
        }

        SetAktualisierung();
    }

    private void Entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        EvdaniaObjekt.HasChanged = true;
        EvdaniaObjekt.Neuzeichnen = true;

        SetAktualisierung();
    }

    public override void Cleanup()
    {
        base.Cleanup();

        EvdaniaObjekt.PropertyChanged -= Entity_PropertyChanged;
    }

    /// <summary>
    /// Generates AktualisierenButtonCommand; switching redraw off after edits turns the button
    /// orange-red.
    /// </summary>
    [RelayCommand]
    private void AktualisierenButton()
    {
        EvdaniaObjekt.Neuzeichnen = !EvdaniaObjekt.Neuzeichnen;

        SetAktualisierung();
    }

    /// <summary>
    /// Neuzeichnen picks the text and a green background when on; when off, the background is
    /// orange-red after edits and transparent otherwise. Example: HasChanged true, Neuzeichnen
    /// false gives KeineAktualisierung on orange-red.
    /// </summary>
    private void SetAktualisierung()
    {
        if (EvdaniaObjekt.HasChanged)
        {
            if (!EvdaniaObjekt.Neuzeichnen)
            {
                AktualisierenButtonText = Properties.Resources.KeineAktualisierung;
                AktualisierenButtonBackground = Brushes.OrangeRed;
            }
            else
            {
                AktualisierenButtonText = Properties.Resources.Aktualisierung;
                AktualisierenButtonBackground = Brushes.Green;
            }
        }
        else
        {
            if (!EvdaniaObjekt.Neuzeichnen)
            {
                AktualisierenButtonText = Properties.Resources.KeineAktualisierung;
                AktualisierenButtonBackground = Brushes.Transparent;
            }
            else
            {
                AktualisierenButtonText = Properties.Resources.Aktualisierung;
                AktualisierenButtonBackground = Brushes.Green;
            }
        }
    }

    public override void Init(IObjectDialogViewModelProperties properties)
    {
        base.Init(properties);

        // First throws if the catalog has no Gips7Classes enum; typ is null when Wertepaar is null
        // or no entry has the object type's number.
        TypEnumWertepaar? typ = XmlHelper.Katalog.Enum.First(te => te.Name == "Gips7Classes")
            .Wertepaar?.Find(ent => ent.Wert == (int)EvdaniaObjekt.Objekttyp);

        // Without a match the type display name is left as it is.
        if (typ is not null)
        {
            properties.TypeDisplayName = typ.DisplayName + " " + Properties.Resources.Konfiguration;
        }
    }
}
