/*
 * Panel for a node's 2D coupling settings. Init binds it to a BindingSource and tracks the current
 * KnotenDO through its PropertyChanged event. The swallowing-capacity field is enabled only while
 * the current node has Kopplung2D set. The owner must call DataSourcePositionChanged whenever the
 * binding position moves, because this class does not subscribe to position changes itself.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using C1.Win.TrueDBGrid;

namespace Evdania.HE_Editor.Core
{
	public partial class UC2DKnotenKopplung : EvdaniaControlContainer
	{
		private BindingSource _bindingSource;

		public UC2DKnotenKopplung()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this once, after construction. Every other method dereferences the stored binding
        /// source.
        /// </summary>
        public void Init(BindingSource bindingSource)
        {
            _bindingSource = bindingSource;
            this._bindingSource.Disposed += new EventHandler(BindingSourceOnDisposed);
            DataSourcePositionChanged();
            UpdateEnabledState();
		}

        public void DataSourcePositionChanged()
        {
            // The handler is detached from the previous node first. Otherwise old nodes would keep
            // notifying this control.
            if (Current != null)
            {
                Current.PropertyChanged -= Current_PropertyChanged;
            }

            Current = (this._bindingSource.Current as KnotenDO);
            if (Current != null)
            {
                Current.PropertyChanged += Current_PropertyChanged;
            }
            UpdateEnabledState();
        }

        /// <summary>
        /// Detaches from the current node when the binding source goes away, so the node no longer
        /// holds a reference to this control.
        /// </summary>
        private void BindingSourceOnDisposed(object sender, EventArgs e)
        {
            if (Current != null)
            {
                Current.PropertyChanged -= Current_PropertyChanged;
            }
        }

        void Current_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Current == null)
            {
                return;
            }

            // Only changes to the coupling flag affect the enabled state. Other property changes
            // are ignored.
            if (e.PropertyName == "Kopplung2D")
            {
                UpdateEnabledState();
                return;
            }
        }

        public void UpdateEnabledState()
        {
            ucSchluckvermoegen.Enabled = Current != null && Current.Kopplung2D;
        }
    }
}
