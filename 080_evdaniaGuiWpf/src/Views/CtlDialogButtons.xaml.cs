using System.Windows;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Views
{
  /// <summary>
  /// Interaction logic for CtlDialogButtons.xaml
  /// </summary>
  public partial class CtlDialogButtons : UserControl
  {
    public CtlDialogButtons()
    {
      InitializeComponent();
    }

    #region Button Texts

    public string OkButtonText
    {
      // Returns null when the button content has been set to something other than a string.
      get { return btnOk.Content as string; }
      set { btnOk.Content = value; }
    }

    public string CancelButtonText
    {
      get { return btnCancel.Content as string; }
      set { btnCancel.Content = value; }
    }


    #endregion

    #region Parent Window

    /// <summary>
    /// Registered under the name "ParentWindow"; the Inherits option lets a parent element's value flow
    /// down to this control.
    /// </summary>
    public static readonly DependencyProperty ParenWindow =
      DependencyProperty.Register(nameof(ParentWindow),
                                  typeof(Window),
                                  typeof(CtlDialogButtons),
                                  new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

    public Window ParentWindow
    {
      get { return (Window)GetValue(ParenWindow); }
      set { SetValue(ParenWindow, value); }
    }

    #endregion
  }
}
