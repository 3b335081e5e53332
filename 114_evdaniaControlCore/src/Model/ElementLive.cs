using System;
using System.ComponentModel;

namespace evdania.Control.Core.Model
{
    /// <summary>
    ///     Live view of an element for charts: listens to the element's changes and keeps the
    ///     history of its values.
    /// </summary>
    public class ElementLive : INotifyPropertyChanged
    {
        public class ChartData
        {
            public double Wert { get; set; }

            public DateTime Zeit { get; set; }
        }

        protected readonly BindingList<ChartData> _werte = new BindingList<ChartData>();

        public event PropertyChangedEventHandler PropertyChanged;

        public ElementLive(Element element)
        {
            element.PropertyChanged += ElementOnPropertyChanged;
        }

        /// <summary>
        ///     Passes the element's change on to the view's listeners.
        /// </summary>
        protected virtual void ElementOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(e.PropertyName));
        }
    }
}
