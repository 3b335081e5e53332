/*
 * Edits one property of the current entity in a binding source, as a C1TextBox tied to an
 * EvdaniaControlManager, and adds a typed binding list with read-only property descriptors for
 * list views. Init reads metadata from the manager's entity (display name, required flag, maximum
 * length, number format, read-only flag) and takes DataType from the property's reflected type. It
 * then binds Text, except for double, whose value moves only through Value, OnValueChanged and
 * SetValueNow. On leaving the box, OnValidating parses by type, InternalValidating commits the
 * edit and validates the entity, and OnValidationError hides C1's message when the text parses.
 * Init must run after the manager's myDataSource, property and entity are set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using C1.Win.Input;
using System.Data.Common;
using System.Reflection;
using System.Text.RegularExpressions;
using DotSpatial.Data;
using System.Drawing.Design;
using Evdania.Gui.Forms.Properties;

namespace Evdania.Gui.Forms
{
	/// <summary>
	/// Holds the binding source in MyDataSource and the current row in CurrentEntity, whose
	/// PropertyChanged events keep the display in step with changes made elsewhere.
	/// </summary>
	public class EvdaniaTextBox : C1.Win.Input.C1TextBox, IManagedEvdaniaControl, IEvdaniaControl, IEvdaniaComponentControl
	{
		public EvdaniaControlManager Manager { get { return this.manager; } }

		/// <summary>
		/// Integral types, plain and nullable; a DataType in this list sets isGanzeZahl, and
		/// KeyPress then admits only digits, signs and backspace.
		/// </summary>
		private static Type[] ganzeZahlType = {typeof(int?), typeof(int),
																						typeof(long?), typeof(long),
																						typeof(short?), typeof(short),
																						typeof(byte?), typeof(byte),
																						typeof(uint?), typeof(uint),
																						typeof(ulong?), typeof(ulong),
																						typeof(ushort?), typeof(ushort),
																						typeof(sbyte?), typeof(sbyte) };

		/// <summary>
		/// Floating-point types; checked only when the type was not integral, so at most one of
		/// isGanzeZahl and isFlieskommazahl becomes true.
		/// </summary>
		private static Type[] fliesskommaZahlType = {typeof(double?), typeof(double),
																									typeof(float?), typeof(float),
																									typeof(decimal?), typeof(decimal)
																								};

		/// <summary>
		/// Taken from the manager in Init; SetNull and Dispose unsubscribe CurrentChanged before
		/// clearing it, so the handler is never left on a source the box no longer uses.
		/// </summary>
		public System.Windows.Forms.BindingSource MyDataSource;
		/// <summary>
		/// The setter moves the PropertyChanged subscription from the old entity to the new one, so
		/// at most one entity drives currentEntity_PropertyChanged; assigning null only detaches.
		/// </summary>
		protected BusinessEntity CurrentEntity
		{
			get
			{
				return this._currentEntity;
			}
			set
			{
				if (this._currentEntity != null)
				{
					this._currentEntity.PropertyChanged -= new PropertyChangedEventHandler(this.currentEntity_PropertyChanged);
				}
				this._currentEntity = value;
				if (this._currentEntity != null)
				{
					this._currentEntity.PropertyChanged += new PropertyChangedEventHandler(this.currentEntity_PropertyChanged);
				}
			}
		}

		/// <summary>
		/// Once bGUIReadOnly is true, every assignment leaves the control disabled, whatever value
		/// is passed.
		/// </summary>
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				if (this.bGUIReadOnly)
				{
					base.Enabled = false;
					return;
				}
				base.Enabled = value;
			}
		}

		/// <summary>
		/// Returns the shared static prefix "itxt".
		/// </summary>
		public string PrefixControlName
		{
			get
			{
				return _PrefixControlName;
			}
		}

		[Editor(typeof(NameEvdaniaComponentEditor), typeof(UITypeEditor))]
		public string NameEvdaniaComponent
		{
			get
			{
				return this._NameEvdaniaCompontent;
			}
			set
			{
				this._NameEvdaniaCompontent = value;
			}
		}

		/// <summary>
		/// Created in the constructor before InitializeComponent and used throughout for the
		/// property name, the metadata entity, the binding source, the tooltip and error display.
		/// </summary>
		private EvdaniaControlManager manager;
		/// <summary>
		/// Cached double read from the entity or parsed from the text; SetNull resets it to null
		/// along with Value.
		/// </summary>
		private double? value;
		private bool isGanzeZahl = false;
		private bool isFlieskommazahl = false;
		private BusinessEntity _currentEntity;

		/// <summary>
		/// Set by Init when the property's metadata is read-only; the Enabled override then keeps
		/// the box disabled.
		/// </summary>
		public bool bGUIReadOnly = false;
		private string propertyDisplayName;
		private string _NameEvdaniaCompontent;

		public EvdaniaTextBox()
		{
			// The manager must exist before Init, which reads the binding source, property and
			// metadata entity from it.
			manager = new EvdaniaControlManager(this);

			InitializeComponent();

			// Hides the spin buttons, so numbers are changed only by typing; OnMouseWheel likewise
			// blocks wheel changes.
			this.ButtonsSettings.UpDownButton.Visible = false;
		}

		public void SetNull()
		{
			// Detaches the box from all data: source, binding context, the CurrentChanged
			// subscription and the Text binding.
			this.DataSource = null;
			this.BindingContext = null;
			if (this.MyDataSource != null)
			{
				this.MyDataSource.CurrentChanged -= new EventHandler(dataSource_CurrentChanged);
				this.MyDataSource = null;
			}
			this.DataBindings.Clear();
			// Assigns null to the cached field first and then to Value, so both end empty.
			this.Value = this.value = null;
		}

		/// <summary>
		/// Initializes the EvdaniaTextBox
		/// </summary>
		public void Init()
		{
			// Everything below depends on these three manager values; item supplies the metadata
			// but is not the bound row.
			MyDataSource = manager.myDataSource;
			string s_Property = manager.property;
			EvdaniaObjektDO item = manager.entity;
			propertyDisplayName = item.GetDisplayName(s_Property);

			this.NullText = "";
			// The required-field colour is used only when the property is neither optional,
			// calculated nor read-only in the GUI.
			if (item.GetOptional(s_Property) == false && item.GetCalculated(s_Property) == false && item.GetGUIReadOnly(s_Property) == false)
			{
				this.BackColor = EvdaniaUserControl.NotOptionalColor;
			}
			// Maxlength
			int maxLength = item.GetMaxLength(s_Property);
			// A maximum length of zero or less leaves the control's own limit unchanged.
			if (maxLength > 0)
			{
				this.MaxLength = maxLength;
			}

			bool bFormatDefaultDouble = false;
			bool bFormatDefaultInt = false;
			// Metadata formats are used only when no CustomFormat was set beforehand. A metadata
			// format becomes a Custom format, and the number format is swapped for
			// HelperClass.ci's when the decimal separators differ. Without one, the default double
			// format is applied further down.
			if (this.CustomFormat.Length == 0)
			{
				string s_format = item.GetDoubleFormatString(s_Property);
				if (!string.IsNullOrEmpty(s_format))
				{
					this.CustomFormat = s_format;
					this.FormatType = C1.Win.Input.FormatType.Custom;
					if (this.CultureInfo.NumberFormat.NumberDecimalSeparator != Evdania.Gui.Forms.HelperClass.ci.NumberFormat.NumberDecimalSeparator)
					{
						this.CultureInfo.NumberFormat = Evdania.Gui.Forms.HelperClass.ci.NumberFormat;
					}
                    // Marks that the format came from metadata; an integral type later discards it
                    // and returns to the Integer format.
                    bFormatDefaultInt = true;
				}
				else
				{
					bFormatDefaultDouble = true;
				}
			}

			this.manager.myDataSource.CurrentChanged += new EventHandler(dataSource_CurrentChanged);
			// The object already current (the dialog shows the first one) raises no CurrentChanged: typed values are
			// validated and written only with a current entity.
			this.CurrentEntity = MyDataSource.Current as BusinessEntity;

            // The property is looked up on the metadata entity's type. If it is missing, the box
            // is unbound, shows "n.n." with a tooltip and returns with DataType unchanged.
            System.Reflection.PropertyInfo propInfo = item.GetType().GetProperty(s_Property);
			if (propInfo == null)
			{
                // Enabled is raised for the duration of the reset and then restored to its
                // previous value.
                bool enabled = this.Enabled;
                this.Enabled = true;

                this.SetNull();
				manager.tooltip.SetToolTip(this, "Property " + s_Property + " nicht vorhanden.");
				this.NullText = ("n.n.");

                this.Enabled = enabled;
				return;
			}

            // DataType decides the binding, the parsing in validation, the key filter and the
            // error handling below.
            this.DataType = propInfo.PropertyType;
            
            
            if (this.DataType != typeof(string))
            {
                // For a non-string type, DataType is replaced by the matching entry of this list
                // when one equals it; otherwise it keeps the reflected type.
                Type[] types = new Type[] { typeof(double?), typeof(int?), typeof(long?), typeof(short?), typeof(byte?), typeof(uint?), typeof(ulong?), typeof(ushort?), typeof(sbyte?), typeof(float?), typeof(decimal?) };
                foreach (Type type in types)
                {
                    if (this.DataType.UnderlyingSystemType == type)
                    {
                        this.DataType = type;
                        break;
                    }
                }
                if (this.DataType == typeof(string))
                {
                    System.Windows.Forms.MessageBox.Show("Entwicklung: Ergänzen von " + this.DataType.UnderlyingSystemType.ToString() + " in underlyingType!");
                }
            }

			// Integral types are classified first; the floating-point check runs only when this
			// one found nothing.
			foreach (Type t in ganzeZahlType)
			{
				if (t == this.DataType)
				{
					this.isGanzeZahl = true;
					break;
				}
			}

			if (!this.isGanzeZahl)
			{
				foreach (Type t in fliesskommaZahlType)
				{
					if (t == this.DataType)
					{
						this.isFlieskommazahl = true;
						break;
					}
				}
			}

			// Clearing the old bindings first lets Init run again without adding a second Text
			// binding, which DataBindings.Add refuses.
			this.DataBindings.Clear();
			DataSource = null;
			this.BindingContext = null;
			if (this.DataType == typeof(string))
			{
				// Strings bind without formatting, so the text is written to the property as
				// typed.
				this.DataBindings.Add("Text", this.MyDataSource, s_Property);
			}
			else if (this.DataType != typeof(double) && this.DataType != typeof(double?))
			{
                // An integral property drops a format taken from metadata and shows plain
                // integers.
                if (bFormatDefaultInt && isGanzeZahl)
                {
                    this.CustomFormat = string.Empty;
                    this.FormatType = FormatType.Integer;
                }
				// Other non-double types bind formatted, write back on validation and show null as
				// an empty string.
				this.DataBindings.Add("Text", MyDataSource, s_Property, true, DataSourceUpdateMode.OnValidation, "");
			}
			else
			{
				if (bFormatDefaultDouble)
				{
					// The fallback format shows at least one integer digit and only the decimals
					// that are needed, e.g. 2.50 appears as 2.5 and 2.0 as 2.
					this.CustomFormat = ("####################0.#####################");
					this.FormatType = C1.Win.Input.FormatType.Custom;
					if (this.CultureInfo.NumberFormat.NumberDecimalSeparator != Evdania.Gui.Forms.HelperClass.ci.NumberFormat.NumberDecimalSeparator)
					{
						this.CultureInfo.NumberFormat = Evdania.Gui.Forms.HelperClass.ci.NumberFormat;
					}
				}
                if (this.DataType == typeof(double) || this.DataType == typeof(double?))
                {
					// The initial value comes from the current item, or from the source's
					// DataSource when that is itself a single entity.
					BusinessEntity bzItem = MyDataSource.Current as BusinessEntity;
					if (bzItem == null)
						bzItem = MyDataSource.DataSource as BusinessEntity;
                    

                    if (this.DataType == typeof(double?))
                    {
                        this.NullText = (this.DataType == typeof(double) ? 0.00.ToString(this.CustomFormat) : "");
                        // Only double? gets a binding here; plain double is shown and written back
                        // through Value, SetValueNow and OnValueChanged alone.
                        this.DataBindings.Add("Text", this.MyDataSource, s_Property, true, DataSourceUpdateMode.OnValidation, null);

                        if (!string.IsNullOrEmpty(this.CustomFormat) && this.FormatType == FormatType.Custom)
                        {
                            if (bzItem != null)
                            {
                                // With a custom format, the initial text is written by hand in
                                // that format; a stored double.MaxValue appears as 0.
                                value = (double?)(propInfo.GetValue(bzItem, null));
						        if (value != null && value == double.MaxValue)
						        {
							        value = 0;
						        }
						        if (value != null)
						        {
                                    bool enabled = this.Enabled;
                                    this.Enabled = true;

							        this.CurrentEntity = bzItem;
							        this.Text = ((double)value).ToString(this.CustomFormat);

                                    this.Enabled = enabled;
						        }
                            }
                        }
                    }
                    else
                    {
                        if (bzItem != null)
                        {
                            // Plain double: the entity value is pushed into Value directly, with
                            // double.MaxValue shown as 0, because no binding exists for it.
                            value = (double?)(propInfo.GetValue(bzItem, null));
					        if (value != null && value == double.MaxValue)
					        {
						        value = 0;
					        }

                            // Enabled is forced true for the assignment because OnValueChanged
                            // writes back to the entity only while the box is enabled; the
                            // previous state is restored afterwards.
                            bool enabled = this.Enabled;
                            this.Enabled = true;

					        this.CurrentEntity = bzItem;
					        this.Value = value;

                            this.Enabled = enabled;
                        }
					}
				}
			}

			// The read-only lock is applied last so that the temporary Enabled changes above
			// cannot undo it.
			if (item.GetGUIReadOnly(s_Property))
			{
				this.bGUIReadOnly = true;
				this.Enabled = false;
				this.ReadOnly = true;
			}

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Setting CurrentEntity to null removes the PropertyChanged handler from the last
				// entity.
				this.CurrentEntity = null;
				if (this.MyDataSource != null)
				{
                    this.MyDataSource.CurrentChanged -= new EventHandler(dataSource_CurrentChanged);
					this.MyDataSource = null;
				}
				// Removes the key handlers that InitializeComponent added.
				this.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.EvdaniaTextBox_KeyDown);
				this.KeyPress -= new KeyPressEventHandler(this.EvdaniaTextBox_KeyPress);
				this.KeyUp -= new System.Windows.Forms.KeyEventHandler(this.EvdaniaTextBox_KeyUp);
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// EvdaniaTextBox
			// 
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EvdaniaTextBox_KeyDown);
			this.KeyPress += new KeyPressEventHandler(this.EvdaniaTextBox_KeyPress);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EvdaniaTextBox_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Called at the end of OnValidating. It commits the pending binding edit, runs the
		/// entity's own validation and refreshes the manager's error display.
		/// </summary>
		internal void InternalValidating(CancelEventArgs e)
		{
			if (MyDataSource == null)
			{
				return;
			}
			try
			{
                // ArgumentOutOfRangeException is ignored. Any other failure shows an input-error
                // box titled with the property's display name and keeps focus, unless its message
                // is "StepOut".
                MyDataSource.EndEdit();
			}
			catch (System.ArgumentOutOfRangeException)
			{
			}
			catch (System.Exception ex)
			{
				if (ex.Message != "StepOut")
				{
					MessageBox.Show(ex.Message, string.Format(Resources.Eingabefehler, propertyDisplayName));
					e.Cancel = true;
				}
			}

			// Without a current entity, neither entity validation nor the error refresh takes
			// place.
			BusinessEntity entity = this.MyDataSource.Current as BusinessEntity;
			if (entity == null)
				return;

            entity.Validate();

			// For a non-nullable value type whose Value is DBNull, the text is reloaded from the
			// entity, so an emptied field shows the stored value again.
			if (this.DataType.IsValueType && this.DataType.IsGenericType == false && this.Value.GetType() == typeof(System.DBNull))
			{
				this.Text = entity.GetPropertyValue(manager.property).ToString();
			}

			this.manager.SetError();
		}

        /// <summary>
        /// NumberStyles.Number accepts leading and trailing white space, a sign, a decimal point
        /// and group separators, but no exponent; every double parse here uses it with
        /// this.CultureInfo.
        /// </summary>
        private NumberStyles doubleNumberStyles = NumberStyles.Number;

		/// <summary>
		/// Dafür gedacht, dass, wenn in der Datenbank ein Leerstring (<empty>) steht,
		/// trotzdem kein Fehler wegen "nicht Nullable" passiert. Beim Speichern dann:
		/// de facto Setzen von dem default-Wert.
		/// </summary>
		public override string Text
		{
			get
			{
				return base.Text;
			}
			// TimeSpan turns empty input into "00:00:00". For double?, parseable text is
			// reformatted with CustomFormat in the thread's culture, e.g. "3" with "0.00" becomes
			// "3.00", and is assigned only if it differs. A null text for another non-nullable
			// type becomes the default's string, e.g. "0" for int.
			set
			{
                if (string.IsNullOrEmpty(value) && this.DataType == typeof(TimeSpan))
                {
                    value = "00:00:00";
                }
                else if (this.DataType == typeof(double?))
                {
                    double d;
                    if (double.TryParse(value, doubleNumberStyles, this.CultureInfo, out d))
                    {
                        value = d.ToString(this.CustomFormat);
                    }

                    if (base.Text != value)
                    {
                        base.Text = value;
                    }
                    return;
                }
                else if (!IsNullable(this.DataType) && value == null)
                {
                    value = Activator.CreateInstance(this.DataType).ToString();
                }
                base.Text = value;
            }
        }

        /// <summary>
        /// Reference types and Nullable&lt;T&gt; count as nullable; other value types do not.
        /// </summary>
        private bool IsNullable(Type type)
        {
            if (!type.IsValueType)
                return true; // ref-type

			if (Nullable.GetUnderlyingType(type) != null)
				return true; // Nullable<T>

            return false; // value-type
        }

        protected override void OnValidating(CancelEventArgs e)
		{
			// Without a current entity nothing of the box's own is checked; only the base
			// validation runs.
			if (CurrentEntity == null)
			{
				base.OnValidating(e);
				return;
			}
			try
			{
				// Any type other than string and the floating-point types rejects text that contains
				// the culture's decimal separator before any parsing.
				if (this.DataType != typeof(string) && this.DataType != typeof(double) && this.DataType != typeof(double?) && !this.isFlieskommazahl && this.Text.Contains(this.CultureInfo.NumberFormat.NumberDecimalSeparator))
				{
					MessageBox.Show(Resources.BitteGanzeZahlEingeben);
					e.Cancel = true;
					return;
				}
				// For plain double, double.Parse throws on bad text; the catch at the end then
				// keeps focus, selects the text and shows the error.
				if (this.DataType == typeof(double) && Text != "")
				{
					value = double.Parse(Text, this.doubleNumberStyles, this.CultureInfo);
					this.Value = value;
				}

				bool hasErrorOccurred = false;
				int intVal;
				short shortVal;
				if (this.DataType == typeof(double?))
				{
					if (Text != "")
					{
                        double val;
 
                        // Unparseable double? text cancels validation. Parseable text is
                        // reformatted and stored only when a CustomFormat is set.
                        if (!double.TryParse(Text, this.doubleNumberStyles, this.CultureInfo, out val))
						{
							hasErrorOccurred = true;
							e.Cancel = true;
						}
                        else if (!string.IsNullOrEmpty(this.CustomFormat))
                        {
                            string text = val.ToString(this.CustomFormat);
                            if (this.Text != text)
                            {
                                this.Text = text;
                            }
                            this.Value = val;
                            e.Cancel = false;
                        }
					}
					else
					{
                        // Empty double? text writes null to the property directly instead of going
                        // through the binding.
                        BusinessEntity entity = this.MyDataSource.Current as BusinessEntity;
                        entity?.SetPropertyValue(manager.property, null);
						e.Cancel = false;
					}
				}
				if (this.DataType == typeof(int))
				{
					// Invalid int text is replaced by "0" and keeps focus, e.g. "12a" becomes "0".
					// Empty text fails TryParse the same way.
					if (int.TryParse(Text, out intVal) == false)
					{
						this.Text = "0";
						hasErrorOccurred = true;
						e.Cancel = true;
					}
                    else
                    {
						this.Value = intVal;
					}
				}
				if (this.DataType == typeof(int?))
				{
					// For int?, empty text is accepted as null; only non-empty invalid text is
					// cleared and cancels validation.
					if (int.TryParse(Text, out intVal) == false)
					{
						if (!string.IsNullOrEmpty(Text))
						{
							this.Text = "";
							hasErrorOccurred = true;
							e.Cancel = true;
						}
					}
                    else
                    {
						this.Value = intVal;
					}
				}
				if (this.DataType == typeof(short))
				{
					// short and short? follow the same rules as int and int? above.
					if (short.TryParse(Text, out shortVal) == false)
					{
						this.Text = "0";
						hasErrorOccurred = true;
						e.Cancel = true;
					}
                    else
                    {
						this.Value = shortVal;
					}
				}
				if (this.DataType == typeof(short?))
				{
					if (short.TryParse(Text, out shortVal) == false)
					{
						if (!string.IsNullOrEmpty(Text))
						{
							this.Text = "";
							hasErrorOccurred = true;
							e.Cancel = true;
						}
					}
                    else
                    {
						this.Value = shortVal;
					}
				}
				// Types not handled above, such as long or byte, reach this point without parsing;
				// their text goes to the binding as is.
				if (hasErrorOccurred)
				{
					MessageBox.Show(Resources.NumerischeEingabeErforderlich);
					this.Manager.SetError(EFehlertyp.Error, Resources.NumerischeEingabeErforderlich);
				}

				// InternalValidating runs even after a parse error, so the binding edit is still
				// committed and the entity validated.
				this.InternalValidating(e);
				base.OnValidating(e);
			}
			catch (Exception ex)
			{
				// Any exception keeps focus, selects the whole text, shows its message as an error
				// and clears the warning.
				e.Cancel = true;
				this.Select(0, Text.Length);
				this.Manager.SetError(EFehlertyp.Error, ex.Message);
				this.Manager.SetError(EFehlertyp.Warning, "");
			}
		}

		protected override void OnValueChanged(EventArgs e)
		{
			// Only double types are written back here, and only while the box is enabled and has a
			// source.
			if (this.Enabled && this.MyDataSource != null)
			{
				if (this.DataType == typeof(double) || this.DataType == typeof(double?))
				{
                    // The target is the current item, or the source's DataSource when that is
                    // itself an entity, the same choice Init uses for the initial value.
                    BusinessEntity entity = this.MyDataSource.Current as BusinessEntity ?? this.MyDataSource.DataSource as BusinessEntity;
                    if (entity != null)
					{
                        entity.SetPropertyValue(manager.property, this.Value);
					}
				}
			}
			
			base.OnValueChanged(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// The wheel is swallowed without calling the base, so it never changes the value.
			return;
		}

        /// <summary>
        /// Applies the typed text without the messages of OnValidating. For plain double, non-empty
        /// text is parsed into Value, and double.Parse throws to the caller on bad input.
        /// </summary>
        public void UpdateValueWithCurrentText()
        {
            if (this.DataType == typeof(double))
            {
                if (Text != "")
                {
                    value = double.Parse(Text, this.doubleNumberStyles, this.CultureInfo);
                    this.Value = value;
                    return;
                }
            }
            else if (this.DataType == typeof(double?))
            {
                if (Text != "")
                {
                    double val;
                    // Reformats only when parsing succeeded, writing the parsed value in
                    // CustomFormat.
                    if (double.TryParse(Text, this.doubleNumberStyles, this.CultureInfo, out val))
                    {
                        if (!string.IsNullOrEmpty(this.CustomFormat))
                        {
                            this.Text = val.ToString(this.CustomFormat);
                        }
                    }
                }
                else
                {
                    // Empty double? text clears the property on the current entity before the base
                    // update runs.
                    this.CurrentEntity?.SetPropertyValue(manager.property, null);
                }
            }

            base.UpdateValueWithCurrentText();
        }

		#region EventHandlers
		/// <summary>
		/// behandelt die Änderung des Zeilenzeigers in der Datenquelle
		/// </summary>
		/// <param name="sender">Objekt das das Ereignis sendet</param>
		/// <param name="e">Ereignisdaten</param>
		private void dataSource_CurrentChanged(object sender, EventArgs e)
		{
			// Current must be a BusinessEntity or null; the direct cast throws on any other
			// object.
			this.CurrentEntity = (BusinessEntity)MyDataSource.Current;
			this.SetValueNow();
		}

		/// <summary>
		/// Refreshes Value from the current entity; it has an effect only for plain double, the one
		/// type without a Text binding.
		/// </summary>
		private void SetValueNow()
		{
			if (MyDataSource == null)
			{
				return;
			}
			if (this.DataType != typeof(double))
			{
				return;
			}

			Type entityType = manager.entity.GetType();
			PropertyInfo property = entityType.GetProperty(manager.property);

			// Without a current row, the box is emptied.
			if (MyDataSource.Current == null)
			{
				this.Value = null;
				return;
			}

			double? value = (double?)(MyDataSource.Current as BusinessEntity).GetPropertyValue(manager.property);

			if (value == null)
			{
				this.Value = value;
				return;
			}

			// A stored double.MaxValue is shown as 0, as in Init.
			if ((double?)value.Value == double.MaxValue)
			{
				this.Value = 0.0;
			}
			else
			{
				this.Value = value;
			}
		}
		/// <summary>
		/// behandelt die Änderung einer Dateneigenschaft der Entity
		/// </summary>
		/// <param name="sender">Objekt das das Ereignis sendet</param>
		/// <param name="e">Ereignisdaten</param>
		private void currentEntity_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Events for other properties are ignored.
			if (e.PropertyName == manager.property)
			{
				this.SetValueNow();
				// The other types show the new value through their binding, which the binding source does not refresh.
				if (this.DataType != typeof(double))
				{
					// Re-reads the bound value into Text when a Text binding exists.
					this.DataBindings["Text"]?.ReadValue();
				}
			}
		}
		#endregion
		/// <summary>
		/// Returned by PrefixControlName.
		/// </summary>
		private static string _PrefixControlName = "itxt";

		#region 8.13.2.0
		private void EvdaniaTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Each typed character is tested alone. Integers allow digits, '+', '-' and backspace;
			// decimals also allow '.' and ','. Characters 22 and 3 pass for pasting and copying,
			// other control characters are dropped, and strings are never filtered.
			if (this.isGanzeZahl)
			{
				if (!Regex.IsMatch(e.KeyChar.ToString(), @"[-+\b0-9]+")
							&& (e.KeyChar != 22		// Ctrl-V
							&& e.KeyChar != 3				// Ctrl-C
							))
				{
					e.Handled = true;
					return;
				}
			}
			else if (this.isFlieskommazahl)
			{
				if (!Regex.IsMatch(e.KeyChar.ToString(), @"[-+\b.,0-9]+")
							&& (e.KeyChar != 22		// Ctrl-V
							&& e.KeyChar != 3				// Ctrl-C
							))
				{
					e.Handled = true;
					return;
				}
			}
		}



		/// <summary>
		/// True only while the most recent KeyDown was the Control key itself; any other key down
		/// resets it.
		/// </summary>
		private bool ctrlWasPressed;
		private void EvdaniaTextBox_KeyUp(object sender, KeyEventArgs e)
		{
			// When the dialog flag is set, Ctrl+V and Ctrl+C are carried out by hand on key
			// release via Paste and Copy.
			if (FrmTabelledialogGeneric.CtrlCVWorkaround)
			{
				if (e.Modifiers == Keys.Control || ctrlWasPressed)
				{
					switch (e.KeyCode)
					{
						case Keys.V:
							this.Paste();
							break;
						case Keys.C:
							this.Copy();
							break;
						default:
							break;
					}
				}
			}
		}

		private void EvdaniaTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			this.ctrlWasPressed = e.KeyCode == Keys.ControlKey;
		}

		/// <summary>
		/// Restores the text from a non-null, non-DBNull Value, using Value's ToString(string) with
		/// CustomFormat when both exist. Exceptions leave the text unchanged. If the text was empty
		/// and now has content, C1's error message is hidden, so clearing a required number
		/// silently brings back the last value.
		/// </summary>
		private void SetTextIfNonNullableType<T>(ValidationErrorEventArgs e)
		{
			if (this.Value != System.DBNull.Value && this.Value != null)
			{
				bool emptyText = string.IsNullOrEmpty(this.Text);
				try
				{
					if (!string.IsNullOrEmpty(this.CustomFormat))
					{
						// The method is found on Value's runtime type, so the format applies only
						// if that type has a public ToString(string).
						MethodInfo methInf = this.Value.GetType().GetMethod("ToString", new Type[] { typeof(string) }, null);
						if (methInf != null)
						{
							this.Text = (string)methInf.Invoke(this.Value, new object[] { this.CustomFormat });
						}
						else
						{
							this.Text = ((T)this.Value).ToString();
						}
					}
					else
					{
						this.Text = ((T)this.Value).ToString();
					}
				}
				catch (Exception)
				{
				}
				if (emptyText && !string.IsNullOrEmpty(this.Text))
				{
					e.ErrorInfo.ShowErrorMessage = false;
				}
			}
		}

		/// <summary>
		/// Nullable types hide C1's error when the text parses; double? also hides it when the text
		/// is empty and Value is DBNull. Non-nullable types restore the text from Value.
		/// </summary>
		protected override void OnValidationError(ValidationErrorEventArgs e)
		{
			bool canLoseFocus = e.ErrorInfo.CanLoseFocus;

			if (this.DataType == typeof(double?))
			{
				if (this.Value == System.DBNull.Value && string.IsNullOrEmpty(this.Text))
				{
					e.ErrorInfo.ShowErrorMessage = false;
				}
				else
				{
					double doubleVal;
                    if (double.TryParse(this.Text, this.doubleNumberStyles, this.CultureInfo, out doubleVal))
					{
						e.ErrorInfo.ShowErrorMessage = false;
					}
				}
			}
			else if (this.DataType == typeof(int?))
			{
				int intVal;
				if (int.TryParse(this.Text, out intVal))
				{
					e.ErrorInfo.ShowErrorMessage = false;
				}
			}
			else if (this.DataType == typeof(long?))
			{
				long longVal;
				if (long.TryParse(this.Text, out longVal))
				{
					e.ErrorInfo.ShowErrorMessage = false;
				}
			}
			else if (this.DataType == typeof(short?))
			{
				short shortVal;
				if (short.TryParse(this.Text, out shortVal))
				{
					e.ErrorInfo.ShowErrorMessage = false;
				}
			}
			else if (this.DataType == typeof(byte?))
			{
				byte byteVal;
				if (byte.TryParse(this.Text, out byteVal))
				{
					e.ErrorInfo.ShowErrorMessage = false;
				}
			}
			else if (this.DataType == typeof(ulong?))
			{
				ulong ulongVal;
				if (ulong.TryParse(this.Text, out ulongVal))
				{
					e.ErrorInfo.ShowErrorMessage = false;
				}
			}
			else if (this.DataType == typeof(uint?))
			{
				uint uintVal;
				if (uint.TryParse(this.Text, out uintVal))
				{
					e.ErrorInfo.ShowErrorMessage = false;
				}
			}
			else if (this.DataType == typeof(ushort?))
			{
				ushort ushortVal;
				if (ushort.TryParse(this.Text, out ushortVal))
				{
					e.ErrorInfo.ShowErrorMessage = false;
				}
			}
			else if (this.DataType == typeof(sbyte?))
			{
				sbyte sbyteVal;
				if (sbyte.TryParse(this.Text, out sbyteVal))
				{
					e.ErrorInfo.ShowErrorMessage = false;
				}
			}
			else if (this.DataType == typeof(float?))
			{
				float floatVal;
				// float? and decimal? parse with the thread's culture, not this.CultureInfo as
				// double? does.
				if (float.TryParse(this.Text, out floatVal))
				{
					e.ErrorInfo.ShowErrorMessage = false;
				}
			}
			else if (this.DataType == typeof(decimal?))
			{
				decimal decimalVal;
				if (decimal.TryParse(this.Text, out decimalVal))
				{
					e.ErrorInfo.ShowErrorMessage = false;
				}
			}
			else if (this.DataType == typeof(double))
			{
				SetTextIfNonNullableType<double>(e);
			}
			else if (this.DataType == typeof(int))
			{
				SetTextIfNonNullableType<int>(e);
			}
			else if (this.DataType == typeof(long))
			{
				SetTextIfNonNullableType<long>(e);
			}
			else if (this.DataType == typeof(short))
			{
				SetTextIfNonNullableType<short>(e);
			}
			else if (this.DataType == typeof(byte))
			{
				SetTextIfNonNullableType<byte>(e);
			}
			else if (this.DataType == typeof(ulong))
			{
				SetTextIfNonNullableType<ulong>(e);
			}
			else if (this.DataType == typeof(uint))
			{
				SetTextIfNonNullableType<uint>(e);
			}
			else if (this.DataType == typeof(ushort))
			{
				SetTextIfNonNullableType<ushort>(e);
			}
			else if (this.DataType == typeof(sbyte))
			{
				SetTextIfNonNullableType<sbyte>(e);
			}
			else if (this.DataType == typeof(float))
			{
				SetTextIfNonNullableType<float>(e);
			}
			else if (this.DataType == typeof(decimal))
			{
				SetTextIfNonNullableType<decimal>(e);
			}

			// Whenever the message is hidden, focus may leave the box despite the C1 validation
			// error.
			if (!e.ErrorInfo.ShowErrorMessage)
			{
				e.ErrorInfo.CanLoseFocus = true;
			}

			base.OnValidationError(e);
		}
		#endregion
	}




	/// <summary>
	/// Generic typisierte Bindinglist die die Besonderheiten fürs Binding der ListView berücksichtigt.
	/// </summary>
	/// <typeparam name="T">Entity-Typ</typeparam>
	/// <remarks>
	/// Vererbt von EvdaniaBindingList<T>, da die Funktionaltität der untypisierten Bindinglist benutzt werden soll.
	/// </remarks>
	class EvdaniaTypedBindingList<T> : EvdaniaBindingList<T>, ITypedList where T : EvdaniaObjektDO
	{
		/// <summary>
		/// Property names dropped from the top-level column list.
		/// </summary>
		private string[] removeFields;
		/// <summary>
		/// der einzige Konstruktor
		/// </summary>
		/// <param name="l">IList<T> die tyisierte Liste</param>
        public EvdaniaTypedBindingList(IList<T> l, EvdaniaSystem sys, string[] removeFields)
            : base(l, sys)
        {
			this.removeFields = removeFields;
		}

		#region ITypedList Members

		/// <summary>
		/// Each call creates a T through its parameterless constructor. Without accessors, every
		/// public property except arrays and by-ref types becomes a read-only descriptor, minus
		/// removeFields. For a hierarchical entity, columns come from the last accessor's property
		/// type. Otherwise the collection stays empty.
		/// </summary>
		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			PropertyDescriptorCollection props = new PropertyDescriptorCollection(null);
			T defaultEntity = (T)Activator.CreateInstance(typeof(T));

			if (listAccessors == null)
			{
				Type itemType = typeof(T);
				PropertyInfo[] itemProps = itemType.GetProperties();

				foreach (PropertyInfo prop in itemProps)
				{
					if (prop.PropertyType.IsByRef || prop.PropertyType.IsArray)
						continue;

					props.Add(new GenaralPropertyDescriptor<T>(defaultEntity, null, prop.Name));
				}

				foreach (string remove in this.removeFields)
				{
					props.Remove(props[remove]);
				}
			}
			else if (defaultEntity is IHierarchicalObject)
			{
				// For a child list, the columns come from the item type of the last accessor's
				// property type. On any failure the empty collection is returned.
				string listPropName = listAccessors[listAccessors.Length - 1].Name;
				PropertyInfo pi = typeof(T).GetProperty(listPropName);
				Type childType = pi?.PropertyType;
				try
				{
					if (!string.IsNullOrEmpty(listPropName))
					{
						// Any exception here leaves the empty collection as the result.
						props = ListBindingHelper.GetListItemProperties(listAccessors[listAccessors.Length - 1].PropertyType);
					}
				}
				catch (Exception)
				{

				}
			}
			return props;
		}

		string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
		{
			// The list name is always empty.
			return "";
		}

		#endregion
	}

	/// <summary>
	/// Describes one property by name. entity supplies display names; when entity2 is set, its
	/// runtime type replaces T for ComponentType, PropertyType and value reads. GetItemProperties
	/// always passes null for entity2.
	/// </summary>
	class GenaralPropertyDescriptor<T> : PropertyDescriptor where T : EvdaniaObjektDO
	{
		T entity;
		object entity2;

		public GenaralPropertyDescriptor(T defaultEntity, object defaultEntity2, string descriptorName)
			: base(descriptorName, new Attribute[] { })
		{
			this.entity = defaultEntity;
			this.entity2 = defaultEntity2;
		}

		public override Type ComponentType
		{
			get
			{
				if (this.entity2 == null)
				{
					return typeof(T);
				}
				return this.entity2.GetType();
			}
		}

		public override Type PropertyType
		{
			get
			{
				// The property is looked up by name each time on T or on entity2's type.
				Type entityType = this.entity2 == null ? typeof(T) : this.entity2.GetType();
				return entityType.GetProperty(Name).PropertyType;
			}
		}

		public override object GetValue(object component)
		{
			// With no entity2 the value comes from GetPropertyValue on a T; otherwise by
			// reflection on the component. Any exception, including a component that is not a T,
			// yields null.
			try
			{
				if (this.entity2 == null)
					return ((component as T).GetPropertyValue(Name));
				return component.GetType()?.GetProperty(Name)?.GetValue(component);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public override string DisplayName
		{
			get
			{
				if (this.entity2 == null)
				{
					return this.entity.GetDisplayName(Name);
				}

				// With entity2 set, the display name is null unless entity2 is an EvdaniaObjektDO.
				return ((this.entity2 as EvdaniaObjektDO)?.GetDisplayName(Name));
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				// Always true, so bound views treat the columns as not editable.
				return true;
			}
		}

		public override void SetValue(Object component, Object value)
		{
			// SetValue ignores components that are not a T and otherwise writes through
			// SetPropertyValue.
			BaseEntity entity = component as T;
			if (entity == null)
			{
				return;
			}

			entity.SetPropertyValue(Name, value);
		}

		public override void ResetValue(object component)
		{
			// ResetValue, CanResetValue and ShouldSerializeValue throw on every call.
			throw new Exception("Not implemented.");
		}

		public override bool CanResetValue(object component)
		{
			throw new Exception("Not implemented.");
		}

		public override bool ShouldSerializeValue(object component)
		{
			throw new Exception("Not implemented.");
		}
	}


}
