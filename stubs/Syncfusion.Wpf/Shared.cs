// Stand-in for the Syncfusion WPF controls (not served): the shared editors, skin manager and
// drop-down button that 080 uses, on WPF's own controls.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Shared")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Tools.Controls")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.UI.Xaml.Charts")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.UI.Xaml.Grid")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.PropertyGrid")]

namespace Syncfusion.Windows.Shared
{
    /// <summary>Keeps the visual style name set on an element (no skins here).</summary>
    public static class SkinStorage
    {
        public static readonly DependencyProperty VisualStyleProperty =
            DependencyProperty.RegisterAttached("VisualStyle", typeof(string), typeof(SkinStorage), new PropertyMetadata(null));

        public static void SetVisualStyle(DependencyObject obj, string value)
        {
            obj?.SetValue(VisualStyleProperty, value);
        }

        public static string GetVisualStyle(DependencyObject obj) => (string)obj.GetValue(VisualStyleProperty);
    }
}

namespace Syncfusion.SfSkinManager
{
    /// <summary>Keeps the registered theme settings; styles are WPF's own.</summary>
    public static class SfSkinManager
    {
        private static readonly System.Collections.Generic.Dictionary<string, object> Themes = new();

        public static bool ApplyStylesOnApplication { get; set; }

        public static void RegisterThemeSettings(string name, object settings)
        {
            Themes[name] = settings;
        }
    }
}

namespace Syncfusion.Themes.SystemTheme.WPF
{
    public class SystemThemeThemeSettings
    {
    }
}

namespace Syncfusion.Windows.Tools.Controls
{
    /// <summary>What a colour palette reports when its chosen brush changes.</summary>
    public class SelectedBrushChangedEventArgs : EventArgs
    {
        public SelectedBrushChangedEventArgs(System.Windows.Media.Brush oldBrush, System.Windows.Media.Brush newBrush)
        {
            OldBrush = oldBrush;
            NewBrush = newBrush;
        }

        public System.Windows.Media.Brush OldBrush { get; }

        public System.Windows.Media.Brush NewBrush { get; }
    }

    /// <summary>A button that opens its items in a context menu below it.</summary>
    [ContentProperty(nameof(Items))]
    public class DropDownButtonAdv : Button
    {
        private readonly ContextMenu _menu = new ContextMenu();

        public ItemCollection Items => _menu.Items;

        public string Label
        {
            get => Content as string;
            set => Content = value;
        }

        protected override void OnClick()
        {
            base.OnClick();
            _menu.PlacementTarget = this;
            _menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            _menu.IsOpen = true;
        }
    }

    public class DropDownMenuItem : MenuItem
    {
    }
}
