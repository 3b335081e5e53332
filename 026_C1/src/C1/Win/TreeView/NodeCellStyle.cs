using System;
using C1.Win.TreeView.Localization;
using System.ComponentModel;
using System.Collections.Generic;

namespace C1.Win.TreeView
{
    /// <summary>
    /// Defines the style for a cell in the node
    /// </summary>

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class NodeCellStyle : INotifyPropertyChanged
    {
        #region ** fields

        private System.Drawing.Color _bgColor;
        private System.Drawing.Color _fgColorNS;
        private System.Drawing.Color _fgColor;
        private C1.Framework.BackgroundBrushProvider _bbProvider;

        #endregion ** fields

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeCellStyle"/> class.
        /// </summary>
        public NodeCellStyle()
        {
            _bbProvider = new C1.Framework.BackgroundBrushProvider();
            // The provider's initial color becomes the default baseline, so a new style serializes
            // no BackColor.
            _bgColor = BackColor;
        }

        #region ** INotifyPropertyChanged

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        protected void OnPropertyChanged(string propertyName = null)
        {
            // A null name tells listeners that all properties may have changed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal bool SetProperty<T>(ref T field, T value, string propertyName = null)
        {
            // Setting an equal value returns false and raises no event.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion ** INotifyPropertyChanged

        #region ** properties

        /// <summary>
        /// Gets the background brush provider.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected internal C1.Framework.BackgroundBrushProvider BBProvider
        {
            get { return _bbProvider; }
        }

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        [C1Description("NodeCellStyle.BackColor", "Gets or sets the background color.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.Color BackColor
        {
            get
            {
                return _bbProvider.BackColor;
            }
            set
            {
                // BackColor lives in the brush provider rather than a field, so it is compared and
                // raised here instead of through SetProperty.
                if (_bbProvider.BackColor != value)
                {
                    _bbProvider.BackColor = value;
                    OnPropertyChanged("BackColor");
                }
            }
        }

        /// <summary>
        /// Determines whether the BackColor property should be serialized.
        /// </summary>
        protected internal bool ShouldSerializeBackColor()
        {
            // Color equality also compares the known-color name, so a named color and the same
            // ARGB value count as different here.
            return !BackColor.Equals(_bgColor);
        }

        /// <summary>
        /// Resets the BackColor property.
        /// </summary>
        protected internal void ResetBackColor()
        {
            this.BackColor = _bgColor;
        }

        internal System.Drawing.Color DefaultBackColor
        {
            get { return _bgColor; }
        }

        /// <summary>
        /// Gets or sets the foreground color.
        /// </summary>
        [C1Description("NodeCellStyle.ForeColor", "Gets or sets the foreground color.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.Color ForeColor
        {
            get
            {
                return _fgColor;
            }
            set
            {
                SetProperty(ref _fgColor, value, "ForeColor");
            }
        }

        /// <summary>
        /// Determines whether the ForeColor property should be serialized.
        /// </summary>
        protected internal bool ShouldSerializeForeColor()
        {
            // _fgColor and _fgColorNS both start as default(Color), so ForeColor is not serialized
            // until it is set or the default is replaced.
            return !ForeColor.Equals(_fgColorNS);
        }

        /// <summary>
        /// Resets the ForeColor property.
        /// </summary>
        protected internal void ResetForeColor()
        {
            ForeColor = _fgColorNS;
        }

        internal System.Drawing.Color DefaultForeColor
        {
            get { return _fgColorNS; }
        }

        #endregion

        #region ** methods

        /// <summary>
        /// Determines whether the Style instance properties should be serialized.
        /// </summary>
        protected internal virtual bool ShouldSerialize()
        {
            // The style is serialized when either color differs from its default.
            return this.ShouldSerializeBackColor() || this.ShouldSerializeForeColor();
        }

        /// <summary>
        /// Resets the Style instance properties to the default values.
        /// </summary>
        protected internal virtual void Reset()
        {
            this.ResetBackColor();
            this.ResetForeColor();
        }

        internal virtual void CopyFrom(NodeCellStyle targetStyle)
        {
            // Gradient settings are copied silently; only the two color setters below raise
            // PropertyChanged, and only when a value actually changes. The defaults are left as
            // they are.
            _bbProvider.Blend = targetStyle.BBProvider.Blend;
            _bbProvider.Center = targetStyle.BBProvider.Center;
            _bbProvider.GammaCorrection = targetStyle.BBProvider.GammaCorrection;
            _bbProvider.GradientColor = targetStyle.BBProvider.GradientColor;
            _bbProvider.GradientMode = targetStyle.BBProvider.GradientMode;
            _bbProvider.InterpolationColors = targetStyle.BBProvider.InterpolationColors;
            BackColor = targetStyle.BackColor;
            ForeColor = targetStyle.ForeColor;
        }

        internal virtual void ReplaceFrom(NodeCellStyle source, bool reset = false)
        {
            // Read both flags before the defaults change below, so they compare against the old
            // defaults. Taking them afterwards would test the current colors against the source's
            // colors instead.
            bool backIsDefault = !ShouldSerializeBackColor();
            bool foreIsDefault = !ShouldSerializeForeColor();
            _bgColor = source.BackColor;
            _fgColorNS = source.ForeColor;
            // Gradient settings have no tracked defaults; they are always overwritten and raise no
            // PropertyChanged here.
            _bbProvider.Blend = source.BBProvider.Blend;
            _bbProvider.Center = source.BBProvider.Center;
            _bbProvider.GammaCorrection = source.BBProvider.GammaCorrection;
            _bbProvider.GradientColor = source.BBProvider.GradientColor;
            _bbProvider.GradientMode = source.BBProvider.GradientMode;
            _bbProvider.InterpolationColors = source.BBProvider.InterpolationColors;
            // With reset, a color that was still at its old default follows the new one, while a
            // color set explicitly keeps its value. Without reset, the current colors stay, and
            // may now differ from the new defaults and be serialized.
            if (reset)
            {
                if (backIsDefault)
                {
                    ResetBackColor();
                }
                if (foreIsDefault)
                {
                    ResetForeColor();
                }
            }
        }

        #endregion

        #region ** object model

        /// <summary>
        /// Returns a string that represents the current <see cref="NodeCellStyle"/>.
        /// </summary>
        public override string ToString()
        {
            return "Style of node cell";
        }

        /// <summary>
        /// Indicates whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">The object to compare to this instance.</param>
        public override bool Equals(object obj)
        {
            if (obj is NodeCellStyle)
            {
                NodeCellStyle style = (NodeCellStyle)obj;
                // Only the two colors take part; gradient settings are ignored.
                return BackColor == style.BackColor && ForeColor == style.ForeColor;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }
}
