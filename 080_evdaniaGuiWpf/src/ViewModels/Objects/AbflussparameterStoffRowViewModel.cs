/*
 * Wraps one StoffgroesseParameterDO as a grid row for runoff substance parameters. The setters
 * write straight to the entity, each inside a CustomActions start/end pair that is labelled with a
 * name built from resource strings. The setters do not raise PropertyChanged themselves. Instead,
 * the constructor subscribes to the entity's PropertyChanged and forwards the names of the wrapped
 * properties, so the view also picks up changes made to the entity from elsewhere. Dispose must be
 * called to detach that subscription.
 */
using System;
using evdania.Gui.Wpf.Properties;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class AbflussparameterStoffRowViewModel : INotifyPropertyChanged, IDisposable
    {
        private readonly StoffgroesseParameterDO _entity;
        /// <summary>
        /// Exposes the same instance the row wraps, so callers can reach the data object behind a
        /// grid row.
        /// </summary>
        public StoffgroesseParameterDO Entity => _entity;

        public IObjektDialogCustomActions CustomActions { get; set; }

        public AbflussparameterStoffRowViewModel(StoffgroesseParameterDO entity)
        {
            _entity = entity;
            // This subscription makes the entity hold a reference to this row until Dispose
            // removes it.
            _entity.PropertyChanged += _entity_PropertyChanged;
        }

        /// <summary>
        /// Forwards only the listed property names, which match this class's property names one for
        /// one, so a binding on, for example, Abtragsrate refreshes when the entity reports
        /// Abtragsrate. Any other entity property name is ignored.
        /// </summary>
        private void _entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(StoffgroesseParameterDO.Stoffgroesse):
                case nameof(StoffgroesseParameterDO.Regenwasserkonzentration):
                case nameof(StoffgroesseParameterDO.RegenwasserkonzentrationKat1):
                case nameof(StoffgroesseParameterDO.RegenwasserkonzentrationKat2):
                case nameof(StoffgroesseParameterDO.RegenwasserkonzentrationKat3):
                case nameof(StoffgroesseParameterDO.Akkumulationsrate):
                case nameof(StoffgroesseParameterDO.Abtragsrate):
                case nameof(StoffgroesseParameterDO.SchmutzfrachtpotenzialMax):
                case nameof(StoffgroesseParameterDO.SchmutzfrachtpotenzialStart):
                {
                    OnPropertyChanged(e.PropertyName);
                    break;
                }
            }
        }

        /// <summary>
        /// Read-only here; changes to it still reach the view through the forwarding handler.
        /// </summary>
        public string Stoffgroesse => _entity.Stoffgroesse;

        public double Regenwasserkonzentration
        {
            get => _entity.Regenwasserkonzentration;
            // The label joins three resource strings with spaces, for example the Abflussparameter
            // text, the Stoff text and the RWKonzStandard text. It is passed both as the
            // interaction name and as the description.
            set
            {
                string userInteractionEditlistName = $"{Resources.Abflussparameter} {Resources.Stoff} {Resources.RWKonzStandard}";
                CustomActions?.UserInteractionStarted(this, userInteractionEditlistName);
                // PropertyChanged for this value reaches binders only if the entity raises it
                // here, via _entity_PropertyChanged, before UserInteractionEnded runs.
                _entity.Regenwasserkonzentration = value;
                CustomActions?.UserInteractionEnded(this, userInteractionEditlistName, userInteractionEditlistName);
            }
        }
        
        /// <summary>
        /// Same pattern as Regenwasserkonzentration, with the RWKonzKat1 resource in the label.
        /// </summary>
        public double RegenwasserkonzentrationKat1
        {
            get => _entity.RegenwasserkonzentrationKat1;
            set
            {
                string userInteractionEditlistName = $"{Resources.Abflussparameter} {Resources.Stoff} {Resources.RWKonzKat1}";
                CustomActions?.UserInteractionStarted(this, userInteractionEditlistName);
                _entity.RegenwasserkonzentrationKat1 = value;
                CustomActions?.UserInteractionEnded(this, userInteractionEditlistName, userInteractionEditlistName);
            }
        }
        
        /// <summary>
        /// Same pattern, with the RWKonzKat2 resource in the label.
        /// </summary>
        public double RegenwasserkonzentrationKat2
        {
            get => _entity.RegenwasserkonzentrationKat2;
            set
            {
                string userInteractionEditlistName = $"{Resources.Abflussparameter} {Resources.Stoff} {Resources.RWKonzKat2}";
                CustomActions?.UserInteractionStarted(this, userInteractionEditlistName);
                _entity.RegenwasserkonzentrationKat2 = value;
                CustomActions?.UserInteractionEnded(this, userInteractionEditlistName, userInteractionEditlistName);
            }
        }
        
        /// <summary>
        /// Same pattern, with the RWKonzKat3 resource in the label.
        /// </summary>
        public double RegenwasserkonzentrationKat3
        {
            get => _entity.RegenwasserkonzentrationKat3;
            set
            {
                string userInteractionEditlistName = $"{Resources.Abflussparameter} {Resources.Stoff} {Resources.RWKonzKat3}";
                CustomActions?.UserInteractionStarted(this, userInteractionEditlistName);
                _entity.RegenwasserkonzentrationKat3 = value;
                CustomActions?.UserInteractionEnded(this, userInteractionEditlistName, userInteractionEditlistName);
            }
        }
        
        /// <summary>
        /// The label ends with the Akkumulationsrate resource text.
        /// </summary>
        public double Akkumulationsrate
        {
            get => _entity.Akkumulationsrate;
            set
            {
                string userInteractionEditlistName = $"{Resources.Abflussparameter} {Resources.Stoff} {Resources.Akkumulationsrate}";
                CustomActions?.UserInteractionStarted(this, userInteractionEditlistName);
                _entity.Akkumulationsrate = value;
                CustomActions?.UserInteractionEnded(this, userInteractionEditlistName, userInteractionEditlistName);
            }
        }
        
        /// <summary>
        /// The label ends with the Abtragsrate resource text.
        /// </summary>
        public double Abtragsrate 
        { 
            get => _entity.Abtragsrate;
            set
            {
                string userInteractionEditlistName = $"{Resources.Abflussparameter} {Resources.Stoff} {Resources.Abtragsrate}";
                CustomActions?.UserInteractionStarted(this, userInteractionEditlistName);
                _entity.Abtragsrate = value;
                CustomActions?.UserInteractionEnded(this, userInteractionEditlistName, userInteractionEditlistName);
            }
        }

        /// <summary>
        /// The label ends with the MaxSchmutzfrachtPot resource text.
        /// </summary>
        public double SchmutzfrachtpotenzialMax
        {
            get => _entity.SchmutzfrachtpotenzialMax;
            set
            {
                string userInteractionEditlistName = $"{Resources.Abflussparameter} {Resources.Stoff} {Resources.MaxSchmutzfrachtPot}";
                CustomActions?.UserInteractionStarted(this, userInteractionEditlistName);
                _entity.SchmutzfrachtpotenzialMax = value;
                CustomActions?.UserInteractionEnded(this, userInteractionEditlistName, userInteractionEditlistName);
            }
        }
        
        /// <summary>
        /// The label ends with the StartSchmutzfrachtPot resource text.
        /// </summary>
        public double SchmutzfrachtpotenzialStart
        {
            get => _entity.SchmutzfrachtpotenzialStart;
            set
            {
                string userInteractionEditlistName = $"{Resources.Abflussparameter} {Resources.Stoff} {Resources.StartSchmutzfrachtPot}";
                CustomActions?.UserInteractionStarted(this, userInteractionEditlistName);
                _entity.SchmutzfrachtpotenzialStart = value;
                CustomActions?.UserInteractionEnded(this, userInteractionEditlistName, userInteractionEditlistName);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region Interne Methoden

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Assigns the value and notifies only when it differs from the current value; it returns
        /// whether a change happened.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
        
        #region IDisposable Support
        /// <summary>
        /// Detaches from the entity so that the entity no longer calls into this row. The entity
        /// itself is left untouched, and calling this twice is harmless.
        /// </summary>
        public void Dispose()
        {
            _entity.PropertyChanged -= _entity_PropertyChanged;
        }
        #endregion
    }
}
