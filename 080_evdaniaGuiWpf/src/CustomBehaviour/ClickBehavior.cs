namespace evdania.Gui.Wpf.CustomBehaviour;

using System.Windows;
using System.Windows.Input;

/// <summary>
/// Attached properties that run a command on a left-button double click, passing the element's
/// Parameter value.
/// </summary>
public static class ClickBehavior
{
    public static readonly DependencyProperty DoubleClickCmdProperty =
        DependencyProperty.RegisterAttached("DoubleClickCmd", typeof(ICommand), typeof(ClickBehavior), new PropertyMetadata(null, (d, e) =>
        {
            if (d is not UIElement element)
            {
                return;
            }

            ICommand? cmd = e.NewValue as ICommand;
            // A single shared handler is attached while a command is set; it reads the current
            // command at click time, so reassigning the command replaces the earlier one.
            element.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
            if (cmd != null)
            {
                // Previewing the press catches the double click before child controls handle it;
                // Handled stops further processing of the second click.
                element.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            }
        }));

    private static void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs args)
    {
        if (args.ClickCount == 2 && sender is UIElement element && GetDoubleClickCmd(element) is ICommand cmd)
        {
            cmd.Execute(GetParameter(element));
            args.Handled = true;
        }
    }

    /// <summary>
    /// WPF locates attached properties through these static Get/Set accessor names.
    /// </summary>
    public static ICommand GetDoubleClickCmd(DependencyObject obj) // muss GetXxx heißen!
    {
        return (ICommand)obj.GetValue(DoubleClickCmdProperty);
    }
    public static void SetDoubleClickCmd(DependencyObject obj, ICommand value) // muss SetXxx heißen!
    {
        obj.SetValue(DoubleClickCmdProperty, value);
    }

    public static readonly DependencyProperty ParameterProperty = DependencyProperty.RegisterAttached("Parameter", typeof(object), typeof(ClickBehavior));

    public static object GetParameter(DependencyObject obj) // muss GetXxx heißen!
    {
        return obj.GetValue(ParameterProperty);
    }
    public static void SetParameter(DependencyObject obj, object value) // muss SetXxx heißen!
    {
        obj.SetValue(ParameterProperty, value);
    }
}
