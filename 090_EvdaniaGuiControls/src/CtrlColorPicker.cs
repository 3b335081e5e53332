/*
 * Wraps a C1ColorPicker with a label that shows the picker's text, and the label is visible only
 * while the picker is hidden. A value change copies the picker text to the label and raises
 * ColorChanged. The Color setter keeps only colours whose ARGB value matches a KnownColor and
 * otherwise stores Color.Empty. ColorIndex, Initialize(short) and UpdateDropDownCtrlBounds do
 * nothing in this class and are left for subclasses to override.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.Input.Pickers;
using Evdania.IO.Logger;


namespace Evdania.Gui.Controls
{
	public partial class CtrlColorPicker : System.Windows.Forms.UserControl
	{
		#region COMPONENT DESIGNER PART

		public event PropertyChangedEventHandler ColorChanged;

		private C1ColorPicker m_ColorPicker; 
		protected Label m_LbColortext;

		protected Control ColorPickerControl
		{
			get
			{
				return m_ColorPicker;
			}
		}

		public CtrlColorPicker()
		{
			InitializeComponent();	
			// The Designer fields are only usable after InitializeComponent, so the aliases are
			// taken afterwards.
			this.m_ColorPicker		            = this.colorPicker1;
			this.m_LbColortext		            = this.lblColorName;
		}

		private void ColorPicker1_ValueChanged(object sender, EventArgs e)
		{
			this.m_LbColortext.Text = this.m_ColorPicker.Text;
			RaiseColorChangedEvent();
		}
			
		/// <summary>
		/// initialize color combo box
		/// </summary>		
		public virtual void Initialize(Color color)
		{
			// Sets the picker directly, so unlike the Color setter it skips the KnownColor check.
			colorPicker1.Color = color;
		}

		public virtual void Initialize(short col)
		{		
		}

		public virtual void UpdateDropDownCtrlBounds()
		{
		}
		
		/// <summary>
		/// Notify the color change subscribers.
		/// </summary>
		protected void RaiseColorChangedEvent()
		{
			if (null != ColorChanged)
			{
				// The property name is ColorIndex as text, which is "-1" unless a subclass
				// overrides ColorIndex.
				ColorChanged(this, new PropertyChangedEventArgs(ColorIndex.ToString()));
			}
		}
		#endregion
		#region Methods

		/// <summary>
		/// Gets or sets the color of the combo box
		/// </summary>
		public virtual Color Color
		{
			get	{ return colorPicker1.Color; }
			
			set
			{				
				if (ToKnowColor(value).HasValue)
				{
					this.colorPicker1.Color	= value;				
				}
				else
				{
					this.colorPicker1.Color	=Color.Empty;
					
				}
			}
		}


		/// <summary>
		/// Converts a color to a KnowColor
		/// </summary>
		/// <param name="col">The color</param>
		/// <returns>KnowColor if exists, else null</returns>
		public static KnownColor? ToKnowColor(Color col)
		{
            // Linear scan over every KnownColor; the first value in enum order whose ARGB matches
            // is returned, so a colour shared by several known colours maps to the earliest one.
            var allColors = Enum.GetValues(typeof(KnownColor));
			try
			{				
				var colAsArgb = col.ToArgb();
				foreach (KnownColor knownColor in allColors)
				{
					var knownColorArg = Color.FromKnownColor(knownColor);
					if (knownColorArg.ToArgb() == colAsArgb)
					{
						return knownColor;
					}
				}
				
				return null;
			}
			catch (Exception ex)
			{
				// Any exception is logged and reported as no match.
				Log.Message("Problem in Evdania.Gui.Controls.CtrlColorPicker.ToKnowColor");
				Log.Message(ex);
			}
			
			return null;
		}

		public virtual short ColorIndex
		{
			get
			{
				// The base control has no index and always reports -1; the setter ignores its
				// value.
				return -1;
			}
			set
			{				
			}
		}

		public virtual bool ByLayer
		{
			get;
			set;
		}

		#endregion

        private void colorPicker1_VisibleChanged(object sender, EventArgs e)
        {
            lblColorName.Visible = !colorPicker1.Visible;
        }		
	}
}
