/*
 * Code-behind for a reusable OK/Cancel button control. The button captions are read and written
 * directly through the Content of btnOk and btnCancel. The owning window is held in a dependency
 * property so that XAML can bind it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evdania.HE_Editor.Core.Windows.Views;

/// <summary>
/// Interaction logic for CtlDialogButtons.xaml
///
/// Dieses UserControl enthält eierlegendewollmilchsau dialogbutton control:
/// </summary>
public partial class CtlDialogButtons
{
    #region public string OkButtonText

    public string OkButtonText
    {
        // Returns null if Content holds something other than a string.
        get => btnOk.Content as string;
        set => btnOk.Content = value;
    }

    #endregion public string OkButtonText

    #region public string CancelButtonText

    public string CancelButtonText
    {
        get => btnCancel.Content as string;
        set => btnCancel.Content = value;
    }

    #endregion public string CancelButtonText

    #region public Window ParentWindow

    public Window ParentWindow
    {
        get => (Window)GetValue(ParenWindow);
        set => SetValue(ParenWindow, value);
    }

    /// <summary>
    /// Registered under the name ParentWindow, with a null default and two-way binding by default.
    /// </summary>
    public static readonly DependencyProperty ParenWindow =
        DependencyProperty.Register(nameof(ParentWindow), typeof(Window), typeof(CtlDialogButtons),
                                    new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    #endregion public Window ParentWindow

    public CtlDialogButtons()
    {
        InitializeComponent();
    }
}
