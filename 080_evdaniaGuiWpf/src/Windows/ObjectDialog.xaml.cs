using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using evdania.Gui.Wpf.CustomBehaviour;
using evdania.Gui.Wpf.ViewModels;
using Evdania.Gui.Controls;
using Syncfusion.SfSkinManager;
using Syncfusion.Themes.SystemTheme.WPF;

namespace evdania.Gui.Wpf.Windows
{
    /// <summary>
    /// Dialogfenster zur Bearbeitung eines Objekts
    /// </summary>
    public partial class ObjectDialog
    {
        /// <summary>
        /// Erstellt ein neues ObjectDialog.
        /// </summary>
        public ObjectDialog()
        {
            // The theme is registered before InitializeComponent, so it is in place when the
            // controls are created.
            var theme = new SystemThemeThemeSettings();
            SfSkinManager.RegisterThemeSettings("SystemTheme", theme);
            SfSkinManager.ApplyStylesOnApplication = true;
            InitializeComponent();
            // dropdownButton is set only once InitializeComponent has run.
            Syncfusion.Windows.Shared.SkinStorage.SetVisualStyle(dropdownButton, "SystemTheme");
            Loaded += OnLoaded;
        }

        /// <inheritdoc />
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            var model = DataContext as ObservableObjectBase;
            if (model != null)
            {
                // If the model refuses the change, closing is cancelled and the window stays open
                // with its edits kept.
                if (!model.ChangeObjectAllowed(true))
                {
                    e.Cancel = true;
                }
                else
                {
                    // Edits are accepted before the model is cleaned up; the order must stay so
                    // that values are still available while they are being accepted.
                    model.SelectedObject?.Accept();
                    model.CleanupModel();
                }
            }
            base.OnClosing(e);
        }

        /// <inheritdoc />
        protected override void OnActivated(System.EventArgs e)
        {
            base.OnActivated(e);
            // RSBI-140535 set the current dialog property (ugly workaround to set it earlier)
            CurrentDialog.Current = this;

            // Rows 1 and 2 hold the name and comment boxes; they are collapsed only when both
            // fields are hidden.
            if (DataContext is IObjectDialogViewModelProperties dialog && !dialog.HeaderConfiguration.ShowCommentField && !dialog.HeaderConfiguration.ShowNameField)
            {
                ObjectDialogGrid.RowDefinitions[1].Height = new GridLength(0);
                ObjectDialogGrid.RowDefinitions[2].Height = new GridLength(0);
            }
        }

        /// <summary>
        /// OnLoaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // when loading a dialog and the configured UpdateSourceTrigger is not PropertyChanged we need to rebind the text boxes with it
            // This prevent an updatesource when the grid fire an editcommit
            if (UpdateSourceTriggers.UpdateSourceTriggerText != UpdateSourceTrigger.PropertyChanged)
            {
                // The XAML bindings use the default trigger, so they are rebuilt in code with the
                // configured UpdateSourceTrigger.
                UpdateBinding(textBoxName);
                UpdateBinding(textBoxKommentar);
            }
        }

        /// <summary>
        /// Only Path, Mode and ValidatesOnDataErrors are copied to the new binding; any other
        /// setting on the original binding is dropped.
        /// </summary>
        private void UpdateBinding(TextBox textBox)
        {
            var bindingExpresson = BindingOperations.GetBindingExpression(textBox, TextBox.TextProperty);
            // A text box without a binding on Text is left unchanged.
            if (bindingExpresson != null)
            {
                var binding = bindingExpresson.ParentBinding;
                var newBinding = new Binding(binding.Path.Path)
                {
                    Path = binding.Path,
                    Mode = binding.Mode,
                    ValidatesOnDataErrors = binding.ValidatesOnDataErrors,
                    UpdateSourceTrigger = UpdateSourceTriggers.UpdateSourceTriggerText
                };
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, newBinding);
            }
        }
    }
}
