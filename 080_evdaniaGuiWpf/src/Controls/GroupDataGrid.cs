/*
 * Assigns groups to grid rows. Each row is a GroupRowViewModel whose SelectedGroup is shown as
 * text and edited in a ComboBox over the shared Groups collection. When the ItemsSource is an
 * ObservableCollection<GroupRowViewModel>, the grid listens to PropertyChanged on every row,
 * including rows added later. A change of SelectedGroup refreshes the default view of Groups, so
 * each ComboBoxItem's IsEnabled is worked out again by UsedGroupDisabledConverter, which disables
 * groups already picked in another row. Double-click and a per-row context menu both open the
 * dialog of a row's group.
 */
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.ViewModels;
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace evdania.Gui.Wpf.Controls
{
    /// <summary>
    /// Zum Anzeigen einer Liste mit Gruppen in einem DataGrid
    /// </summary>
    internal class GroupDataGrid : DataGrid
    {

        #region DataGridProperty

        // Die Gruppen, die zur Auswahl stehen.
        public static readonly DependencyProperty GroupsProperty =
            DependencyProperty.Register(nameof(Groups), typeof(ObservableCollection<GruppeDO>),
            typeof(GroupDataGrid),
            new PropertyMetadata(new ObservableCollection<GruppeDO>())
            );

        /// <summary>
        /// Die Gruppen, die in der ComboBox jeder Zeile zur Auswahl stehen.
        /// </summary>
        public ObservableCollection<GruppeDO> Groups
        {
            // Unless Groups is assigned, every GroupDataGrid instance reads the one default
            // collection created in the property metadata.
            get => (ObservableCollection<GruppeDO>)GetValue(GroupsProperty);
            set => SetValue(GroupsProperty, value);
        }

        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        public GroupDataGrid()
        {
            // Automatic columns are turned off so that only the single template column built below
            // is shown.
            AutoGenerateColumns = false;
            CanUserAddRows = true;
            CanUserDeleteRows = true;

            // The column is star-sized, so it fills the grid width. It shows SelectedGroup.Name as
            // text and switches to a ComboBox in edit mode.
            var column = new DataGridTemplateColumn
            {
                Header = Properties.Resources.Name,
                CellTemplate = CreateCellTemplate(),
                CellEditingTemplate = CreateCellEditingTemplate(),
                Width = new DataGridLength(1, DataGridLengthUnitType.Star)
            };

            Columns.Add(column);

            // Nothing happens when the selection is not a GroupRowViewModel (for example the
            // new-item placeholder row) or when the row has no group.
            MouseDoubleClick += (s, e) =>
            {
                GroupRowViewModel selectedRow = SelectedItem as GroupRowViewModel;

                if (selectedRow != null)
                {
                    selectedRow.SelectedGroup?.ShowDialog();
                }
            };
        }

        protected override void OnLoadingRow(DataGridRowEventArgs e)
        {
            base.OnLoadingRow(e);

            // Each loaded row gets its own menu. The handler reads e.Row.Item when the item is
            // clicked, so it uses whatever item the row holds at that time.
            var contextMenu = new ContextMenu();
            var item = new MenuItem
            {
                Header = Properties.Resources.Gruppendialog
            };
            item.Click += (s, args) =>
            {
                ShowObjektdialog(e.Row.Item);
            };

            contextMenu.Items.Add(item);
            e.Row.ContextMenu = contextMenu;
        }

        private void ShowObjektdialog(object item)
        {
            // The type check filters out the new-item placeholder and any other non-row item.
            if (item is GroupRowViewModel grid)
            {
                grid.SelectedGroup?.ShowDialog();
            }
        }

        #region DataGridSetup
        
        /// <summary>
        /// Wird aufgerufen wenn sich die Hauptkollektion ändert
        /// </summary>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);

            // Other kinds of ItemsSource are not tracked, so with them the list of available
            // groups is never refreshed.
            if (newValue is ObservableCollection<GroupRowViewModel> newCollection)
            {
                newCollection.CollectionChanged += Rows_CollectionChanged;

                foreach (var row in newCollection)
                {
                    SubscribeRow(row);
                }
            }
            if (oldValue is ObservableCollection<GroupRowViewModel> oldCollection)
            {
                oldCollection.CollectionChanged -= Rows_CollectionChanged;
            }
        }

        /// <summary>
        /// Wird aufgerufen wenn sich die Zeilen-Kollektion ändert
        /// </summary>
        private void Rows_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // A Reset notification carries neither NewItems nor OldItems, so for it nothing is
            // subscribed or unsubscribed.
            if (e.NewItems != null)
            {
                // The foreach cast throws InvalidCastException if the collection holds an item
                // that is not a GroupRowViewModel.
                foreach (GroupRowViewModel newItem in e.NewItems)
                {
                    SubscribeRow(newItem);
                }
            }
            if (e.OldItems != null)
            {
                foreach (GroupRowViewModel oldItem in e.OldItems)
                {
                    UnsubscribeRow(oldItem);
                }
            }
        }

        /// <summary>
        /// Registriert PropertyChanged-Events für Zeilen
        /// </summary>
        private void SubscribeRow(GroupRowViewModel row)
        {
            if (row != null)
            {
                row.PropertyChanged += Row_PropertyChanged;
            }
        }

        /// <summary>
        /// Deregistriert PropertyChanged-Events für Zeilen
        /// </summary>
        private void UnsubscribeRow(GroupRowViewModel row)
        {
            if (row != null)
            {
                row.PropertyChanged -= Row_PropertyChanged;
            }
        }

        /// <summary>
        /// Behandelt PropertyChanged-Events für Zeilen
        /// </summary>
        private void Row_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of SelectedGroup can alter which groups are free; other property
            // changes are ignored.
            if (e.PropertyName == nameof(GroupRowViewModel.SelectedGroup))
            {
                RefreshAvailableGroups();
            }
        }

        /// <summary>
        /// Aktualisiert die Ansicht der verfügbaren Gruppen
        /// </summary>
        private void RefreshAvailableGroups()
        {
            // A ComboBox bound to Groups uses this same default view. Refresh makes it rebuild its
            // items, and so re-evaluate each item's IsEnabled multi-binding. If Groups is null,
            // the view is null and nothing happens.
            var viewSource = CollectionViewSource.GetDefaultView(Groups);
            viewSource?.Refresh();
        }

        /// <summary>
        /// Erstellt das DataTemplate für Nicht-Bearbeitungsmodus
        /// </summary>
        private DataTemplate CreateCellTemplate()
        {
            var template = new DataTemplate();
            var textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
            // The path is resolved against the row's GroupRowViewModel; a null SelectedGroup shows
            // an empty cell.
            textBlockFactory.SetBinding(TextBlock.TextProperty,
                new Binding("SelectedGroup.Name"));
            template.VisualTree = textBlockFactory;
            return template;
        }

        /// <summary>
        /// Erstellt das DataTemplate für Bearbeitungsmodus (ComboBox)
        /// </summary>
        private DataTemplate CreateCellEditingTemplate()
        {
            var template = new DataTemplate();
            var comboBoxFactory = new FrameworkElementFactory(typeof(ComboBox));

            // TwoWay with PropertyChanged writes the choice to the row at once. That raises
            // PropertyChanged on the row, which triggers RefreshAvailableGroups.
            var selectedItemBinding = new Binding("SelectedGroup")
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            comboBoxFactory.SetBinding(ComboBox.SelectedItemProperty, selectedItemBinding);
            // Source is set explicitly because the template's DataContext is the row, not the grid
            // that owns Groups.
            comboBoxFactory.SetBinding(ComboBox.ItemsSourceProperty, new Binding(nameof(Groups))
            {
                Source = this
            });
            comboBoxFactory.SetValue(ComboBox.DisplayMemberPathProperty, "Name");

            var itemContainerStyle = new Style(typeof(ComboBoxItem));
            // The order of the bindings matters: the converter reads values[0] as the item,
            // values[1] as the grid's ItemsSource and values[2] as the row's view model.
            var multiBinding = new System.Windows.Data.MultiBinding
            {
                Converter = new UsedGroupDisabledConverter()
            };
            // Hier müssen die verfügbaren Gruppen der anderen Zeilen daraufhin überprüft werden, ob die ausgewählte Gruppe schon irgendwo genutzt wird 
            // und falls ja, muss das ComboBoxItem disabled werden
            multiBinding.Bindings.Add(new System.Windows.Data.Binding()); // current item
            // The nearest DataGrid ancestor of the ComboBoxItem supplies the full row list to
            // compare against.
            multiBinding.Bindings.Add(new System.Windows.Data.Binding // ItemSource
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(DataGrid), 1),
                Path = new PropertyPath(nameof(ItemsSource))
            });
            // The nearest DataGridRow ancestor supplies the row being edited, so its own choice is
            // not counted as taken.
            multiBinding.Bindings.Add(new System.Windows.Data.Binding // DataRow
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(DataGridRow), 1),
                Path = new PropertyPath(nameof(DataContext))
            });
            itemContainerStyle.Setters.Add(new Setter(IsEnabledProperty, multiBinding));
            comboBoxFactory.SetValue(ComboBox.ItemContainerStyleProperty, itemContainerStyle);
            template.VisualTree = comboBoxFactory;
            return template;
        }

        private class UsedGroupDisabledConverter : System.Windows.Data.IMultiValueConverter
        {
            public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
            {
                // Every case that cannot be resolved falls back to true, which leaves the item
                // enabled.
                if (values.Length < 3)
                    return true;

                var group = values[0];
                //an ItemSource binden
                var itemSource = values[1] as IEnumerable;
                //an aktuelle Row binden
                var currentRow = values[2];

                if (group == null || itemSource == null || currentRow == null)
                    return true;

                var groupDO = group as GruppeDO;
                var currentRowVm = currentRow as GroupRowViewModel;

                if (groupDO == null || currentRowVm == null)
                    return true;

                // Example: row A has group X and row B has group Y. In row B's dropdown, X is
                // disabled because row A uses it. Y stays enabled because row B itself is
                // excluded. Groups are compared with ==.
                bool usesAlready = itemSource.OfType<GroupRowViewModel>()
                    .Where(r => r != currentRowVm)
                    .Any(r => r.SelectedGroup == groupDO);

                return !usesAlready;
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            {
                throw new NotImplementedException();
            }
        }
        #endregion
    }
}
