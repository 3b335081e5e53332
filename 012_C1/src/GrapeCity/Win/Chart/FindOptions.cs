using C1.Chart;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using C1.Win.Chart.Localization;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.CodeDom;

#if ASPNETCORE
using System.Web.Script.Serialization;
using C1.Util.Localization;
#endif
#if GRAPECITY
using GrapeCity.Win.Chart.Localization;
namespace GrapeCity.Win.Chart
#else
#if WPF
namespace C1.WPF.Chart
#else
namespace C1.Win.Chart
#endif
#endif
{
    /// <summary>
    /// Represents a pie slice defined by a name and a value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class FlexPieSlice : INotifyPropertyChanged
    {

        private string _name;
        private double _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexPieSlice"/> class.
        /// </summary>
        public FlexPieSlice()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexPieSlice"/> class by using
        /// values provided.
        /// </summary>
        /// <param name="value">Value to use for pie segment</param>
        /// <param name="name">Name of pie segment</param>
        public FlexPieSlice(double value, string name)
        {
            _name = name;
            _value = value;
        }

        #region properties
        /// <summary>
        /// Gets or sets name of pie segment.
        /// </summary>
        [DefaultValue(null)]
        [C1Description("FlexPieSlice.Name", "Gets or sets the value of Name property.")]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if (this._name != value)
                {
                    this._name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets value of pie segment  
        /// </summary>
        [DefaultValue(0d)]
        [C1Description("FlexPieSlice.Value", "Gets or sets the value of Value property.")]
        public double Value
        {
            get
            {
                return this._value;
            }
            set
            {
                if (this._value != value)
                {
                    this._value = value;
                    this.OnPropertyChanged("Value");
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged implementation
        [C1Description("FlexPieSlice.PropertyChanged", "Fires when property has been changed.")]
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }

    /// <summary>
    /// Represents a collection of <see cref="FlexPieSlice"/> objects.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class FlexPieSliceCollection : System.Collections.ObjectModel.ObservableCollection<FlexPieSlice>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlexPieSliceCollection"/> class.
        /// </summary>
        public FlexPieSliceCollection()
        {
        }
    }
}
