/*
 * Settings panel with two bindable flags that the XAML can use to narrow the view to proxy
 * settings or open the proxy section.
 */
using System.Windows;
using System.Windows.Controls;

namespace evdania.Hub.UI.Views;

/// <summary>
///     Interaction logic for SettingsView.xaml
/// </summary>
public partial class SettingsView : UserControl
{
    /// <summary>
    /// Registered under the name ShowOnlyProxy through nameof, so XAML uses that name even though
    /// the field name differs; it defaults to false.
    /// </summary>
    public static readonly DependencyProperty ShowOnlyProxProperty =
        DependencyProperty.Register(nameof(ShowOnlyProxy), typeof(bool), typeof(SettingsView), new PropertyMetadata(false));

    public static readonly DependencyProperty IsProxyOpenProperty =
        DependencyProperty.Register(nameof(IsProxyOpen), typeof(bool), typeof(SettingsView), new PropertyMetadata(false));

    public SettingsView()
    {
        InitializeComponent();
    }
    public bool ShowOnlyProxy
    {
        // WPF bindings call GetValue and SetValue directly, so logic put in these wrappers would
        // not run for bound values.
        get => (bool)GetValue(ShowOnlyProxProperty);
        set => SetValue(ShowOnlyProxProperty, value);
    }

    public bool IsProxyOpen
    {
        get => (bool)GetValue(IsProxyOpenProperty);
        set => SetValue(IsProxyOpenProperty, value);
    }
}
