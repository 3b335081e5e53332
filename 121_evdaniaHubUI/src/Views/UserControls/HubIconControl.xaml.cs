/*
 * Icon control with bindable icon content and a pixel size for its XAML to render.
 */
using System.Windows;
using System.Windows.Controls;

namespace evdania.Hub.UI.Views.UserControls;

/// <summary>
/// Interaktionslogik für HubIconControl.xaml
/// </summary>
public partial class HubIconControl : UserControl
{
    /// <summary>
    /// The default is a boxed int 0, not null, since the property is typed object.
    /// </summary>
    public static readonly DependencyProperty IconDataProperty =
        DependencyProperty.Register(nameof(IconData), typeof(object), typeof(HubIconControl), new PropertyMetadata(0));

    /// <summary>
    /// Defaults to 24; there is no validation, so zero or negative sizes are accepted.
    /// </summary>
    public static readonly DependencyProperty SizeProperty =
        DependencyProperty.Register(nameof(Size), typeof(int), typeof(HubIconControl), new PropertyMetadata(24));

    public HubIconControl()
    {
        InitializeComponent();
    }

    public object IconData
    {
        get => GetValue(IconDataProperty);
        set => SetValue(IconDataProperty, value);
    }

    public int Size
    {
        get => (int)GetValue(SizeProperty);
        set => SetValue(SizeProperty, value);
    }
}
