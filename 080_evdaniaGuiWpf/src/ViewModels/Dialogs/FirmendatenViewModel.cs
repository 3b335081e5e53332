/*
 * Holds company contact data as nine bindable strings; the CommunityToolkit source generator turns
 * each [ObservableProperty] field into a public property that raises change notifications when
 * set.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;

namespace evdania.Gui.Wpf.ViewModels.Dialogs;

public partial class FirmendatenViewModel : ObservableObject
{
    /// <summary>
    /// default! only silences the nullable warning, so each string stays null until a caller
    /// assigns it.
    /// </summary>
    [ObservableProperty]
    private string _buero1 = default!;

    [ObservableProperty]
    private string _buero2 = default!;

    [ObservableProperty]
    private string _strasse = default!;

    [ObservableProperty]
    private string _ort = default!;

    [ObservableProperty]
    private string _telefon = default!;

    [ObservableProperty]
    private string _fax= default!;

    [ObservableProperty]
    private string _eMail= default!;

    [ObservableProperty]
    private string _internet = default!;
    
    [ObservableProperty]
    private string _firmenlogo = default!;
}
