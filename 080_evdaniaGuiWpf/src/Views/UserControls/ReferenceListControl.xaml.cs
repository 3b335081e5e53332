/*
 * Data-grid user control that exposes ItemsSource and ObjektDialogCommand as dependency properties
 * and lets the user open an element dialog for a row. The command can be reached in two ways:
 * through a context menu built for each row as it loads, and through a double-click handler that
 * finds the row under the mouse. Both paths hand that row's item to the command as its parameter.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using WpfResources = evdania.Gui.Wpf.Properties.Resources;

namespace evdania.Gui.Wpf.Views.UserControls
{
	public partial class ReferenceListControl : UserControl
	{
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
			nameof(ItemsSource),
			typeof(IEnumerable),
			typeof(ReferenceListControl),
			new PropertyMetadata(null));

		public static readonly DependencyProperty ObjektDialogCommandProperty =
			DependencyProperty.Register(
				nameof(ObjektDialogCommand),
				typeof(ICommand),
				typeof(ReferenceListControl));

		public ReferenceListControl()
		{
			InitializeComponent();

			// Runs each time the grid loads a row, so every row gets its own new menu carrying
			// that row's current item.
			dataGrid.LoadingRow += (s, e) =>
			{
				var row = e.Row;

				var contextMenu = new ContextMenu();
				var item = new MenuItem
				{
					Header = WpfResources.Elementdialog
				};

				// Binding to this control instead of copying the value keeps the menu item in step
				// with later changes to ObjektDialogCommand.
				item.SetBinding(
					MenuItem.CommandProperty,
					new Binding(nameof(ObjektDialogCommand)) { Source = this });

				// Assigned directly, so the parameter is the row's data context at the moment the
				// row loads.
				item.CommandParameter = row.DataContext;

				contextMenu.Items.Add(item);
				row.ContextMenu = contextMenu;
			};
		}

		public IEnumerable ItemsSource
		{
			get => (IEnumerable)GetValue(ItemsSourceProperty);
			set => SetValue(ItemsSourceProperty, value);
		}

		public ICommand ObjektDialogCommand
		{
			get => (ICommand)GetValue(ObjektDialogCommandProperty);
			set => SetValue(ObjektDialogCommandProperty, value);
		}

		private void DataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (e.OriginalSource is not DependencyObject dep)
			{
				return;
			}

			// Walks up from the clicked element to its enclosing row; clicks outside any row yield
			// no row and are ignored.
			if (ItemsControl.ContainerFromElement(
				    (DataGrid)sender,
				    dep) is not DataGridRow row)
			{
				return;
			}

			var item = row.Item;

			// The null check covers an unset command, and CanExecute is asked first so a disabled
			// command is never run.
			if (ObjektDialogCommand != null &&
			    ObjektDialogCommand.CanExecute(item))
			{
				ObjektDialogCommand.Execute(item);
			}
		}
	}
}
