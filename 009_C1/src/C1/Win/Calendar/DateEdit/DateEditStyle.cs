/*
 * Defines the designer-facing style groups for a date edit control. DateEditStyles exposes an
 * Editor style and a drop-down Calendar style, and the calendar style adds a ClearButton style.
 * Editor and ClearButton are kept in the base property store by name through GetProperty and
 * SetProperty. Calendar is instead read from and written to the StyleSource that the theme context
 * supplies. Each property has a ShouldSerialize/Reset pair, so the designer writes a value only
 * when it is not at its default, and Reset brings it back.
 */
namespace C1.Win.Calendar.DateEdit
{
   using System.ComponentModel;

   using C1.Framework;
   using C1.Win.Calendar.Localization;
   using C1.Win.Input;
   using C1.Win.Input.Styles;
   using C1.Win.Calendar.UI;
   using C1.Win.Themes;
   
   /// <summary>
   /// Defines a collection of <see cref="C1.Win.Themes.Style"/> objects for <see cref="C1DateEdit"/>.
   /// </summary>
   public class DateEditStyles : BaseStyle
   {
      /// <summary>
      /// Taken from themeProvider.nub at construction; the Calendar property reads and writes its
      /// p_a member instead of the base property store.
      /// </summary>
      private StyleSource m_maskStyles;

      internal DateEditStyles(ThemeContext themeProvider) : base(themeProvider, (string)null)
		{
			this.Root = "C1CalendarView\\C1DateEdit";
			m_maskStyles = themeProvider.nub;
		   // Creating Editor here ensures GetProperty("Editor") returns an object;
		   // ShouldSerializeEditor and ResetEditor dereference it without a null check.
		   Editor = new EditorStyle();

		}
		
      [C1Description("DateEditStyles.Editor", "Styles which determine the appearance of the Editor part on the screen.")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public EditorStyle Editor
      {
         get
         {
            return (EditorStyle)this.GetProperty("Editor");
         }
         set
         {
            this.SetProperty(value, "Editor");
         }
      }

		protected bool ShouldSerializeEditor()
		{
			return !this.Editor.IsDefault;
		}

		protected void ResetEditor()
		{
			this.Editor.Reset();
		}

		[C1Description("DateEditStyles.Editor", "Styles which determine the appearance of Editor part on the screen.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[StyledPropertyCollection.ExcludeFromStyledProperty]
		public DropDownCalendarStyle Calendar
		{
			get
			{
				// A direct cast, so any other type stored in p_a throws InvalidCastException here.
				return (DropDownCalendarStyle)this.m_maskStyles.p_a;
			}
			set
			{
				this.m_maskStyles.p_a = value;
			}
		}

		protected bool ShouldSerializeCalendar()
		{
			return !this.Calendar.IsDefault;
		}

		protected void ResetCalendar()
		{
			this.Calendar.Reset();
		}

	}

	public class EditorStyle : TextBoxStyles
	{
      internal EditorStyle() 
      {
         // Root is cleared, so this style has no theme path of its own.
         Root = null;

      }
   
	}

	public class DropDownCalendarStyle : CalendarTheme
	{
      internal DropDownCalendarStyle(CalendarThemeOwner owner): base(owner)
      {
         // The theme path extends the parent DateEditStyles root with "\\Calendar".
         Root = "C1CalendarView\\C1DateEdit\\Calendar";
         ClearButton = new ButtonStyle();
      }

      [C1Description("DropDownCalendarStyle.ClearButton", "Styles which determine the appearance of the Clear button on the screen.")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public ButtonStyle ClearButton
      {
         get
         {
            return (ButtonStyle)this.GetProperty("ClearButton");
         }
         set
         {
            this.SetProperty(value, "ClearButton");
         }
      }

      protected bool ShouldSerializeClearButton()
      {
         return !this.ClearButton.IsDefault;
      }

      protected void ResetClearButton()
      {
         this.ClearButton.Reset();
      }
	}

   /// <summary>
   /// Adds nothing to its base; unlike the other style classes here, its constructor is public.
   /// </summary>
   public class ButtonStyle : ButtonBaseStyles
   {
      public ButtonStyle() : base()
      {
      }
   }
}
