/*
 * Wraps one snow-melt runoff row (AbflussSnowRow) for binding: reads and writes go straight to the
 * wrapped row, and each setter brackets its write between the optional CustomActions start and end
 * calls. After the write it raises PropertyChanged and then calls the matching optional callback,
 * so an owner can react to a change in Plowable or Impervious_abfluss.
 */
using evdania.Gui.Wpf.Properties;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class AbflussparameterSchneeschmelzeRowViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The wrapped row holds the values; this class keeps no copy of them.
        /// </summary>
        private readonly AbflussSnowRow _internalRow;

        /// <summary>
        /// Optional hook; when null, setters skip the start and end calls and only write and
        /// notify.
        /// </summary>
        public IObjektDialogCustomActions CustomActions { get; set; }

        public AbflussparameterSchneeschmelzeRowViewModel(AbflussSnowRow internalRow)
        {
            _internalRow = internalRow;
        }

        public string Info => _internalRow.Info;

        public double Plowable
        {
            get => _internalRow.Plowable;
            // There is no equality check, so assigning the current value still runs the
            // interaction bracket, PropertyChanged and the callback.
            set
            {
                CustomActions?.UserInteractionStarted(this, nameof(Plowable));
                _internalRow.Plowable = value;
                OnPropertyChanged();
                NotifyPlowableChangedAction?.Invoke();
                CustomActions?.UserInteractionEnded(this, nameof(Plowable), Resources.AenderungTabelleSchneeschmelze);
            }
        }

        public double Impervious_abfluss
        {
            get => _internalRow.Impervious_abfluss;
            set
            {
                CustomActions?.UserInteractionStarted(this, nameof(Impervious_abfluss));
                _internalRow.Impervious_abfluss = value;
                OnPropertyChanged();
                NotifyInperviousChangedAction?.Invoke();
                CustomActions?.UserInteractionEnded(this, nameof(Impervious_abfluss), Resources.AenderungTabelleSchneeschmelze); 
            }
        }
        
        /// <summary>
        /// Invoked after PropertyChanged and before UserInteractionEnded, so at that point the row
        /// already holds the new value.
        /// </summary>
        public System.Action NotifyPlowableChangedAction { get; set; }
        public System.Action NotifyInperviousChangedAction { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        #region Interne Methoden

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Sets the field and raises PropertyChanged only when EqualityComparer reports a different
        /// value, and returns true in that case.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
