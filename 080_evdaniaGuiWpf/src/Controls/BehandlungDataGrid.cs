/*
 * A DataGrid for editing AbwasserbehandlungRowViewModel rows with three columns built in code: a
 * substance combo box, a treatment type combo box and a free-text expression column. New rows come
 * from the CreateNewItem factory when one is set. The substance combo box disables any substance
 * another row has already chosen, using a multi-binding converter. To keep that state current, the
 * grid listens to PropertyChanged on each row, but only when ItemsSource is an
 * ObservableCollection of these rows. When a row's substance selection changes, it refreshes the
 * default view of Pollutants so the enabled state is evaluated again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using evdania.Gui.Wpf.ViewModels;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using evdania.Gui.Wpf.Util;

namespace evdania.Gui.Wpf.Controls
{
  internal class BehandlungDataGrid : DataGrid
  {
    /// <summary>
    /// Optional factory for rows the user adds through the new-item row. When it is null, the base
    /// DataGrid creates the item in its usual way.
    /// </summary>
    public static readonly DependencyProperty CreateNewItemProperty = DependencyProperty.Register(
      nameof(CreateNewItem), typeof(Func<AbwasserbehandlungRowViewModel>), typeof(BehandlungDataGrid));

    public Func<AbwasserbehandlungRowViewModel> CreateNewItem
    {
      get { return (Func<AbwasserbehandlungRowViewModel>)GetValue(CreateNewItemProperty); }
      set { SetValue(CreateNewItemProperty, value); }
    }

    /// <summary>
    /// Sets e.NewItem before calling the base method, so any AddingNewItem handler that runs there
    /// already sees the row from the factory.
    /// </summary>
    protected override void OnAddingNewItem(AddingNewItemEventArgs e)
    {
      if (CreateNewItem != null)
      {
        e.NewItem = CreateNewItem();
      }
      base.OnAddingNewItem(e);
    }

    /// <summary>
    /// Computes IsEnabled for one substance entry in the combo box. The values are, in order, the
    /// entry itself, the grid's ItemsSource and the DataContext of the row being edited, which
    /// matches the order the multi-binding in CreateStoffCellEditingTemplate adds them.
    /// </summary>
    private class UsedPollutantDisabledConverter : IMultiValueConverter
    {
      public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
      {
        // If there are fewer than three values, any value is null, or a value has an unexpected
        // type, the entry stays enabled instead of being blocked.
        if (values.Length < 3)
        {
          return true;
        }

        object pollutantValue = values[0];
        var rows = values[1] as IEnumerable;
        object currentRow = values[2];

        if (pollutantValue == null || rows == null || currentRow == null)
        {
          return true;
        }

        if (pollutantValue is not StoffgroesseDO pollutant || currentRow is not AbwasserbehandlungRowViewModel currentRowVm)
        {
          return true;
        }

        // The entry is disabled when any other row already has this substance as
        // SelectedItem.StoffRef, compared by reference. Example: rows A and B, where B holds
        // substance X. In A's combo box X is disabled, while in B's own combo box X stays enabled
        // because the current row is excluded.
        return !rows
          .OfType<AbwasserbehandlungRowViewModel>()
          .Where(r => r != currentRowVm)
          .Any(r => (object)r.SelectedItem?.StoffRef == pollutant);
      }

      public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
      {
        throw new NotImplementedException();
      }
    }

    /// <summary>
    /// The default collection is created once, at registration, so every grid that leaves
    /// Pollutants unset shares that same instance.
    /// </summary>
    public static readonly DependencyProperty PollutantsProperty = DependencyProperty.Register(
      nameof(Pollutants), typeof(ObservableCollection<StoffgroesseDO>), typeof(BehandlungDataGrid),
      new PropertyMetadata(new ObservableCollection<StoffgroesseDO>()));

    public ObservableCollection<StoffgroesseDO> Pollutants
    {
      get { return (ObservableCollection<StoffgroesseDO>)GetValue(PollutantsProperty); }
      set { SetValue(PollutantsProperty, value); }
    }

    /// <summary>
    /// Fixed list of the two treatment types offered in the type column, each paired with a
    /// localized display name.
    /// </summary>
    public List<UiItem<EAbwasserbehandlung>> Types { get; } =
    [
      new UiItem<EAbwasserbehandlung>(EAbwasserbehandlung.ABFLUSSKONZENTRATION, Properties.Resources.Abflusskonzentration),
      new UiItem<EAbwasserbehandlung>(EAbwasserbehandlung.ABFLUSSKONZENTRATION_REDUKTION, Properties.Resources.Reduktion)
    ];

    /// <summary>
    /// The bound rows must expose Stoff, Typ, StoffRef and Ausdruck, because the templates and
    /// bindings below refer to those paths by name.
    /// </summary>
    public BehandlungDataGrid()
    {
      AutoGenerateColumns = false;
      CanUserAddRows = true;
      CanUserDeleteRows = true;

      var stoffColumn = new DataGridTemplateColumn
      {
        Header = Properties.Resources.Stoff,
        CellTemplate = CreateStoffCellTemplate(),
        CellEditingTemplate = CreateStoffCellEditingTemplate(),
        Width = 150,
      };
      Columns.Add(stoffColumn);

      var typeColumn = new DataGridTemplateColumn
      {
        Header = Properties.Resources.Typ,
        CellTemplate = CreateTypeCellTemplate(),
        CellEditingTemplate = CreateTypeCellEditingTemplate(),
        Width = 150,
      };
      Columns.Add(typeColumn);

      var ausdruckColumn = new DataGridTextColumn
      {
        Header = Properties.Resources.Ausdruck,
        Binding = new Binding("Ausdruck"),
        Width = new DataGridLength(1, DataGridLengthUnitType.Star)
      };
      Columns.Add(ausdruckColumn);
    }

    /// <summary>
    /// Subscribes to the new collection and to every row already in it. From the old collection
    /// only the collection handler is removed, and its rows keep their PropertyChanged
    /// subscriptions. Any other kind of ItemsSource gets no tracking, so substance availability is
    /// not refreshed for it.
    /// </summary>
    protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
    {
      base.OnItemsSourceChanged(oldValue, newValue);

      if (newValue is ObservableCollection<AbwasserbehandlungRowViewModel> observableCollection)
      {
        observableCollection.CollectionChanged += Rows_CollectionChanged;
        foreach (AbwasserbehandlungRowViewModel row in observableCollection)
        {
          SubscribeRow(row);
        }
      }

      if (oldValue is ObservableCollection<AbwasserbehandlungRowViewModel> oldCollection)
      {
        oldCollection.CollectionChanged -= Rows_CollectionChanged;
      }
    }

    /// <summary>
    /// Display template that shows the row's Stoff text. The editing template binds StoffRef
    /// instead.
    /// </summary>
    private DataTemplate CreateStoffCellTemplate()
    {
      var template = new DataTemplate();
      var factory = new FrameworkElementFactory(typeof(TextBlock));
      factory.SetBinding(TextBlock.TextProperty, new Binding("Stoff"));
      template.VisualTree = factory;
      return template;
    }

    /// <summary>
    /// Display template that shows the row's Typ. The editing template writes that value through
    /// SelectedValue.
    /// </summary>
    private DataTemplate CreateTypeCellTemplate()
    {
      var template = new DataTemplate();
      var factory = new FrameworkElementFactory(typeof(TextBlock));
      factory.SetBinding(TextBlock.TextProperty, new Binding("Typ"));
      template.VisualTree = factory;
      return template;
    }

    /// <summary>
    /// Editing template: a ComboBox listing this grid's Pollutants by Name. Its selection writes to
    /// the row's StoffRef as soon as it changes, not when the cell is committed, so
    /// Row_PropertyChanged can react at once.
    /// </summary>
    private DataTemplate CreateStoffCellEditingTemplate()
    {
      var template = new DataTemplate();
      var factory = new FrameworkElementFactory(typeof(ComboBox));

      var selectedItemBinding = new Binding("StoffRef")
      {
        Mode = BindingMode.TwoWay,
        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
      };
      factory.SetBinding(Selector.SelectedItemProperty, selectedItemBinding);

      factory.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(Pollutants)) { Source = this });
      factory.SetValue(ItemsControl.DisplayMemberPathProperty, "Name");

      var itemContainerStyle = new Style(typeof(ComboBoxItem));
      var multiBinding = new MultiBinding
      {
        Converter = new UsedPollutantDisabledConverter()
      };
      // The empty Binding passes the ComboBoxItem's own data item, the substance. The two ancestor
      // bindings after it pass the grid's ItemsSource and the row's DataContext, which fill
      // values[1] and values[2] in the converter.
      multiBinding.Bindings.Add(new Binding());
      multiBinding.Bindings.Add(new Binding
      {
        RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(DataGrid), 1),
        Path = new PropertyPath("ItemsSource")
      });
      multiBinding.Bindings.Add(new Binding
      {
        RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(DataGridRow), 1),
        Path = new PropertyPath("DataContext")
      });

      itemContainerStyle.Setters.Add(new Setter(IsEnabledProperty, multiBinding));
      factory.SetValue(ItemsControl.ItemContainerStyleProperty, itemContainerStyle);

      template.VisualTree = factory;
      return template;
    }

    /// <summary>
    /// Selects by Value and shows DisplayName from Types, so the row's Typ receives the
    /// EAbwasserbehandlung value rather than the UiItem wrapper.
    /// </summary>
    private DataTemplate CreateTypeCellEditingTemplate()
    {
      var template = new DataTemplate();
      var factory = new FrameworkElementFactory(typeof(ComboBox));
      factory.SetValue(ItemsControl.DisplayMemberPathProperty, "DisplayName");
      factory.SetValue(Selector.SelectedValuePathProperty, "Value");

      var sourceBinding = new Binding
      {
        Source = this,
        Path = new PropertyPath(nameof(Types))
      };
      factory.SetBinding(ItemsControl.ItemsSourceProperty, sourceBinding);

      var selectedValueBinding = new Binding("Typ")
      {
        Mode = BindingMode.TwoWay,
        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
      };
      factory.SetBinding(Selector.SelectedValueProperty, selectedValueBinding);

      template.VisualTree = factory;
      return template;
    }

    /// <summary>
    /// Keeps row subscriptions in step with the collection. A Reset notification carries no
    /// OldItems, so rows cleared that way are not unsubscribed here.
    /// </summary>
    private void Rows_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
      if (e.NewItems != null)
      {
        foreach (object item in e.NewItems)
        {
          if (item is AbwasserbehandlungRowViewModel row)
          {
            SubscribeRow(row);
          }
        }
      }

      if (e.OldItems != null)
      {
        foreach (object item in e.OldItems)
        {
          if (item is AbwasserbehandlungRowViewModel row)
          {
            UnsubscribeRow(row);
          }
        }
      }
    }

    private void SubscribeRow(AbwasserbehandlungRowViewModel? row)
    {
      if (row == null)
      {
        return;
      }
      row.PropertyChanged += Row_PropertyChanged;
    }

    private void UnsubscribeRow(AbwasserbehandlungRowViewModel? row)
    {
      if (row == null)
      {
        return;
      }
      row.PropertyChanged -= Row_PropertyChanged;
    }

    private void Row_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
      // Only a change of the substance selection triggers a refresh. Edits to Typ or Ausdruck
      // leave the disabled states as they are.
      if (e.PropertyName == "StoffRef" || e.PropertyName == "SelectedItem")
      {
        RefreshAvailablePollutants();
      }
    }

    /// <summary>
    /// The combo boxes display the default view of Pollutants, so refreshing that view makes them
    /// rebuild their items, and UsedPollutantDisabledConverter runs again for each entry.
    /// </summary>
    private void RefreshAvailablePollutants()
    {
      ICollectionView? view = CollectionViewSource.GetDefaultView(Pollutants);
      view?.Refresh();
    }
  }
}
