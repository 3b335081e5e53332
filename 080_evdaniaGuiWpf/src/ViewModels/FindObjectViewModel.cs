using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.ViewModels
{
    /// <summary>
    /// View model of the search window (FindObjekt): lists the objects of the dialog whose name
    /// contains the search text; picking one sets SelectedObjekt, which the object dialog shows.
    /// </summary>
    public partial class FindObjectViewModel : ObservableObject
    {
        private readonly ObservableCollection<EvdaniaObjektDO> _elements;

        public FindObjectViewModel(ObservableCollection<EvdaniaObjektDO> elements)
        {
            _elements = elements;
            FoundItems = new ObservableCollection<EvdaniaObjektDO>(elements);
        }

        /// <summary>Closes the search window (set by the window's owner).</summary>
        public Action CloseAction { get; set; }

        public ObservableCollection<EvdaniaObjektDO> FoundItems { get; }

        [ObservableProperty]
        private string _searchText = string.Empty;

        [ObservableProperty]
        private EvdaniaObjektDO _foundItem;

        /// <summary>The object picked from the list; the object dialog moves to it.</summary>
        [ObservableProperty]
        private EvdaniaObjektDO _selectedObjekt;

        partial void OnSearchTextChanged(string value)
        {
            Search();
        }

        /// <summary>Fills FoundItems with the objects whose name contains the text (any case).</summary>
        [RelayCommand]
        private void Search()
        {
            string text = (SearchText ?? string.Empty).Trim();
            FoundItems.Clear();
            foreach (EvdaniaObjektDO element in _elements.Where(o => text.Length == 0
                         || (o.Name ?? string.Empty).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0))
            {
                FoundItems.Add(element);
            }
        }

        [RelayCommand]
        private void Select()
        {
            SelectedObjekt = FoundItem;
        }

        [RelayCommand]
        private void Close()
        {
            CloseAction?.Invoke();
        }
    }
}
