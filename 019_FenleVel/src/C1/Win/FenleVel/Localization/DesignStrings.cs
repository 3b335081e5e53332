namespace C1.Win.FenleVel.Localization
{
   using System.ComponentModel;
   using System.Globalization;
   using System.Reflection;
   using System.Resources;

   /// <summary>
   /// Design UI strings class
   /// </summary>
   [EditorBrowsable(EditorBrowsableState.Never)]
   public static class DesignStrings
   {
      /// <summary>
      /// Stays null until a caller assigns ResourceManager; no code shown here reads it.
      /// </summary>
      private static ResourceManager resman;
      private static CultureInfo _culture;

      /// <summary>
      /// Gets or sets the ResourceManager associated with this class.
      /// </summary>
      /// <value>
      /// The ResourceManager.
      /// </value>
      public static ResourceManager ResourceManager
      {
         // Returns whatever was last assigned, which may be null.
         get
         {
            return resman;
         }
         set
         {
            // Assigning null is accepted; no check is made.
            resman = value;
         }
      }

      /// <summary>
      /// Gets or sets the CultureInfo for the ResourceManager.
      /// </summary>
      /// <value>
      /// The CultureInfo.
      /// </value>
      public static CultureInfo UICulture
      {
         get
         {
            // The culture is read once, on first access, and then kept for the life of the
            // process. A later change to CultureInfo.CurrentUICulture on any thread is not picked
            // up here. The property has no setter, so this first captured value is the only one it
            // ever returns.
            if (_culture == null)
               _culture = CultureInfo.CurrentUICulture;
            return _culture;
         }
      }

      #region Outline class

      /// <summary>
      /// Outline class.
      /// </summary>
      ////DOC:C1.Win.FenleVel.Localization.Outline.Class
      public static class Outline
      {
         /// <summary>
         /// Outline view
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.Outline.StatusText
         public static string StatusText 
         {
            // MethodInfo.GetCurrentMethod() returns the getter that is running (get_StatusText
            // here), and that method is what identifies the text to the strings manager. The call
            // must therefore stay inside each getter: moving it into a shared helper would pass
            // the helper's method instead. Renaming a property or moving it to another nested
            // class also changes what is passed, so existing translations keyed on the old member
            // would no longer match. The second argument is the English text to use when no
            // localized one is found. Every getter below follows this same pattern.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Outline view", (CultureInfo)null); }
         }

         /// <summary>
         /// Outline view appearance
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.Outline.AppearanceToolTip
         public static string AppearanceToolTip
         {
            // This getter has the same name as AppearanceToolTip in PreviewPane, TextSearch and
            // Thumbnails, but it belongs to its own nested class and so is a separate entry.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Outline view appearance", (CultureInfo)null); }
         }

         /// <summary>
         /// Outline view behavior
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.Outline.BehaviorToolTip
         public static string BehaviorToolTip
         {
            // BehaviorToolTip also appears in other nested classes; this one is the entry for the
            // outline view.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Outline view behavior", (CultureInfo)null); }
         }
      }

      #endregion

      #region PreviewDesignerBase class

      /// <summary>
      /// Preview designer base class
      /// </summary>
      ////DOC:C1.Win.FenleVel.Localization.PreviewDesignerBase.Class
      public static class PreviewDesignerBase
      {
          /// <summary>
          /// Enable Smart Designer
          /// </summary>
          ////DOC:C1.Win.FenleVel.Localization.PreviewDesignerBase.EnableDesignerUI
          public static string EnableDesignerUI
          {
              // This text labels the command that turns the designer UI on. The getter follows the
              // same lookup rule as the others: its own method identifies the text.
              get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Enable Smart Designer", (CultureInfo)null); }
          }
      }

      #endregion

      #region PreviewPanes class

      /// <summary>
      /// PreviewPane designer class
      /// </summary>
      ////DOC:C1.Win.FenleVel.Localization.PreviewPane.Class
      public static class PreviewPane
      {
         /// <summary>
         /// Create preview control
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.CreatePreview
         public static string CreatePreview
         {
            // This is the label of a designer command. CreatePreviewDesc holds its longer
            // description.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Create preview control", (CultureInfo)null); }
         }

         /// <summary>
         /// Create toolbars
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.CreateToolBars
         public static string CreateToolBars
         {
            // This is a command label; CreateToolBarsDesc describes it.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Create toolbars", (CultureInfo)null); }
         }

         /// <summary>
         /// Create status bar
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.CreateStatusBar
         public static string CreateStatusBar
         {
            // This is a command label; CreateStatusBarDesc describes it.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Create status bar", (CultureInfo)null); }
         }

         /// <summary>
         /// Creates an integrated preview control on the form, using the current preview pane and adding navigation panel, toolbars, and status bar.
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.CreatePreviewDesc
         public static string CreatePreviewDesc
         {
            // This is the long description paired with the CreatePreview label.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Creates an integrated preview control on the form, using the current preview pane and adding navigation panel, toolbars, and status bar.", (CultureInfo)null); }
         }

         /// <summary>
         /// Adds standard preview toolbars to the form, and connects them to the current preview pane.
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.CreateToolBarsDesc
         public static string CreateToolBarsDesc
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Adds standard preview toolbars to the form, and connects them to the current preview pane.", (CultureInfo)null); }
         }

         /// <summary>
         /// Adds status bar with the status text and progress bar to the form, and connects them to the current preview pane.
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.CreateStatusBarDesc
         public static string CreateStatusBarDesc
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Adds status bar with the status text and progress bar to the form, and connects them to the current preview pane.", (CultureInfo)null); }
         }

         /// <summary>
         /// FenleVelPaneDesigner: Property {0} not found.
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.PropertyNotFoundFmt
         public static string PropertyNotFoundFmt
         {
            // This is a composite format string. Callers pass the property name as {0}, so a
            // translation must keep the {0} placeholder or String.Format will drop or misplace the
            // name.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "FenleVelPaneDesigner: Property {0} not found.", (CultureInfo)null); }
         }

         /// <summary>
         /// Not supported when the preview pane is part of a C1PrintPreviewControl.
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.NotSupportedInControl
         public static string NotSupportedInControl
         {
            // The message names the containing control type literally, so a translation should
            // keep that type name unchanged.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Not supported when the preview pane is part of a C1PrintPreviewControl.", (CultureInfo)null); }
         }

         /// <summary>
         /// Integration
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.Integration
         public static string Integration
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Integration", (CultureInfo)null); }
         }

         /// <summary>
         /// Vertical ruler area
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.VerticalRulerStatus
         public static string VerticalRulerStatus
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Vertical ruler area", (CultureInfo)null); }
         }

         /// <summary>
         /// Horizontal ruler area
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.HorizontalRulerStatus
         public static string HorizontalRulerStatus
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Horizontal ruler area", (CultureInfo)null); }
         }

         /// <summary>
         /// Vertical margins
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.VerticalPageMarginStatus
         public static string VerticalPageMarginStatus
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Vertical margins", (CultureInfo)null); }
         }

         /// <summary>
         /// Horizontal margins
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.HorizontalPageMarginStatus
         public static string HorizontalPageMarginStatus
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Horizontal margins", (CultureInfo)null); }
         }

         /// <summary>
         /// Vertical page padding
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.VerticalPagePaddingStatus
         public static string VerticalPagePaddingStatus
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Vertical page padding", (CultureInfo)null); }
         }

         /// <summary>
         /// Horizontal page padding
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.HorizontalPagePaddingStatus
         public static string HorizontalPagePaddingStatus
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Horizontal page padding", (CultureInfo)null); }
         }

         /// <summary>
         /// Page body
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.PageBodyStatus
         public static string PageBodyStatus
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Page body", (CultureInfo)null); }
         }

         /// <summary>
         /// Click and drag to resize the page margin
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.MarginResizeStatus
         public static string MarginResizeStatus
         {
            // This status text is shown while the pointer is over a margin that can be dragged.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Click and drag to resize the page margin", (CultureInfo)null); }
         }

         /// <summary>
         /// Ruler options
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.RulerButtonToolTip
         public static string RulerButtonToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Ruler options", (CultureInfo)null); }
         }

         /// <summary>
         /// Margin options
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.PageMarginToolTip
         public static string PageMarginToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Margin options", (CultureInfo)null); }
         }

         /// <summary>
         /// Preview area padding options
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.PageGapsToolTip
         public static string PageGapsToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Preview area padding options", (CultureInfo)null); }
         }

         /// <summary>
         /// Preview pane layout options
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.PageBodyToolTip
         public static string PageBodyToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Preview pane layout options", (CultureInfo)null); }
         }

         /// <summary>
         /// Enable/disable rulers
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.EnableRulersToolTip
         public static string EnableRulersToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Enable/disable rulers", (CultureInfo)null); }
         }

         /// <summary>
         /// Preview pane layout and zoom settings
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.LayoutAndZoomToolTip
         public static string LayoutAndZoomToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Preview pane layout and zoom settings", (CultureInfo)null); }
         }

         /// <summary>
         /// Preview pane behavior (mouse, keyboard, history settings)
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.BehaviorToolTip
         public static string BehaviorToolTip
         {
            // The parenthesized list is part of the text and may be translated with it.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Preview pane behavior (mouse, keyboard, history settings)", (CultureInfo)null); }
         }

         /// <summary>
         /// Hide/show document page margins
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.MarginsToolTip
         public static string MarginsToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Hide/show document page margins", (CultureInfo)null); }
         }

         /// <summary>
         /// Options for: {0} 
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.ExportOptionsFmt
         public static string ExportOptionsFmt
         {
            // The English default has a leading and a trailing space, so the formatted caption is
            // padded on both sides. A translation that drops the spaces changes that padding. {0}
            // must be kept; for example, with "PDF" the caption becomes " Options for: PDF ".
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), " Options for: {0} ", (CultureInfo)null); }
         }

         /// <summary>
         /// Set printing options
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.SetPrintOptionsToolTip
         public static string SetPrintOptionsToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Set printing options", (CultureInfo)null); }
         }

         /// <summary>
         /// Set preview pane tooltips
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.SetTooltipsToolTip
         public static string SetTooltipsToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Set preview pane tooltips", (CultureInfo)null); }
         }

         /// <summary>
         /// Set export options
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.SetExportOptionsToolTip
         public static string SetExportOptionsToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Set export options", (CultureInfo)null); }
         }

         /// <summary>
         /// Preview pane appearance (colors, padding, etc.)
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PreviewPane.AppearanceToolTip
         public static string AppearanceToolTip
         {
            // The parenthesized list is part of the text and may be translated with it.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Preview pane appearance (colors, padding, etc.)", (CultureInfo)null); }
         }
      }

      #endregion

      #region PrintPreviewControl class

      /// <summary>
      /// Print preview control designer class.
      /// </summary>
      ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.Class
      public static class PrintPreviewControl
      {
         /// <summary>
         /// Click to edit text
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.InplaceTextEditStatus
         public static string InplaceTextEditStatus
         {
            // This status text is shown over text that can be edited in place.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Click to edit text", (CultureInfo)null); }
         }

         /// <summary>
         /// Click to switch to this panel
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ClickToSwitchToPanelStatus
         public static string ClickToSwitchToPanelStatus
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Click to switch to this panel", (CultureInfo)null); }
         }

         /// <summary>
         /// Toolbars visible
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ToolBarsVisible
         public static string ToolBarsVisible
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Toolbars visible", (CultureInfo)null); }
         }

         /// <summary>
         /// Navigation panel visible
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.NavigationPanelVisible
         public static string NavigationPanelVisible
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Navigation panel visible", (CultureInfo)null); }
         }

         /// <summary>
         /// Status bar visible
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.StatusBarVisible
         public static string StatusBarVisible
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Status bar visible", (CultureInfo)null); }
         }

         /// <summary>
         /// Preview navigation panel
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.NavigationPanelStatus
         public static string NavigationPanelStatus
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Preview navigation panel", (CultureInfo)null); }
         }

         /// <summary>
         /// Preview status bar
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.StatusBarStatus
         public static string StatusBarStatus
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Preview status bar", (CultureInfo)null); }
         }

         /// <summary>
         /// Preview control toolbars
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ToolStripStatus
         public static string ToolStripStatus
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Preview control toolbars", (CultureInfo)null); }
         }

         /// <summary>
         /// ToolStrip item '{0}'
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ToolStripItemStatusFmt
         public static string ToolStripItemStatusFmt
         {
            // {0} receives the item's name, as in "ToolStrip item 'Print'". The quotes are part of
            // the text, so translations decide whether to keep them.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "ToolStrip item '{0}'", (CultureInfo)null); }
         }

         /// <summary>
         /// Click to edit '{0}' item properties
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ToolStripItemButtonStatusFmt
         public static string ToolStripItemButtonStatusFmt
         {
            // {0} is the item name; the placeholder must survive translation.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Click to edit '{0}' item properties", (CultureInfo)null); }
         }

         /// <summary>
         /// '{0}' toolbar
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ToolBarStatusFmt
         public static string ToolBarStatusFmt
         {
            // {0} is the toolbar name, as in "'Navigation' toolbar". Word order may change in a
            // translation as long as {0} remains.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "'{0}' toolbar", (CultureInfo)null); }
         }

         /// <summary>
         /// Click to edit '{0}' toolbar properties
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ToolBarButtonStatusFmt
         public static string ToolBarButtonStatusFmt
         {
            // {0} is the toolbar name; the placeholder must survive translation.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Click to edit '{0}' toolbar properties", (CultureInfo)null); }
         }

         /// <summary>
         /// Set property '{0}'
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ChangePropertyTransactionFmt
         public static string ChangePropertyTransactionFmt
         {
            // This text names an undo step and is shown in the designer's undo list. {0} is the
            // property name, as in "Set property 'Zoom'".
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Set property '{0}'", (CultureInfo)null); }
         }

         /// <summary>
         /// Change component '{0}'
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ChangeComponentTransactionFmt
         public static string ChangeComponentTransactionFmt
         {
            // This is an undo step name; {0} is the component name.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Change component '{0}'", (CultureInfo)null); }
         }

         /// <summary>
         /// Change toolbar '{0}'
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ChangeToolbarTransactionFmt
         public static string ChangeToolbarTransactionFmt
         {
            // This is an undo step name; {0} is the toolbar name.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Change toolbar '{0}'", (CultureInfo)null); }
         }

         /// <summary>
         /// Preview control layout options
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.NavigationPanelToolTip
         public static string NavigationPanelToolTip
         {
            // The same English default is used by StatusBarToolTip. The two are still separate
            // entries, because each getter passes its own method, so they can be translated
            // differently.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Preview control layout options", (CultureInfo)null); }
         }

         /// <summary>
         /// Preview control layout options
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.StatusBarToolTip
         public static string StatusBarToolTip
         {
            // This shares its English default with NavigationPanelToolTip but is looked up as a
            // distinct entry.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Preview control layout options", (CultureInfo)null); }
         }

         /// <summary>
         /// Toolbar options
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ToolbarToolTip
         public static string ToolbarToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Toolbar options", (CultureInfo)null); }
         }

         /// <summary>
         /// Select preset toolbar images
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ImageSetToolTip
         public static string ImageSetToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Select preset toolbar images", (CultureInfo)null); }
         }

         /// <summary>
         /// Hide or show preview control panels
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.PanelVisibilityToolTip
         public static string PanelVisibilityToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Hide or show preview control panels", (CultureInfo)null); }
         }

         /// <summary>
         /// Hide or show toolbars
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ToolbarVisibilityToolTip
         public static string ToolbarVisibilityToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Hide or show toolbars", (CultureInfo)null); }
         }

         /// <summary>
         /// Localize preview
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.LocalizeToolTip
         public static string LocalizeToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Localize preview", (CultureInfo)null); }
         }

         /// <summary>
         /// ToolBars
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ToolbarsTreeNode
         public static string ToolbarsTreeNode
         {
            // This caption is used for a tree node, so a short translation fits best.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "ToolBars", (CultureInfo)null); }
         }

         /// <summary>
         /// Change preview toolbars
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ChangeToolbarsSectionName
         public static string ChangeToolbarsSectionName
         {
            // This text names a grouped set of changes rather than a single property edit.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Change preview toolbars", (CultureInfo)null); }
         }

         /// <summary>
         /// Edit text-related properties
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ToolbarTextToolTip
         public static string ToolbarTextToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Edit text-related properties", (CultureInfo)null); }
         }

         /// <summary>
         /// Edit image and background image
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ToolbarImageToolTip
         public static string ToolbarImageToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Edit image and background image", (CultureInfo)null); }
         }

         /// <summary>
         /// Edit item colors
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ToolbarColorToolTip
         public static string ToolbarColorToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Edit item colors", (CultureInfo)null); }
         }

         /// <summary>
         /// Edit item layout
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ToolbarLayoutToolTip
         public static string ToolbarLayoutToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Edit item layout", (CultureInfo)null); }
         }

         /// <summary>
         /// Edit other properties
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.PrintPreviewControl.ToolbarMoreToolTip
         public static string ToolbarMoreToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Edit other properties", (CultureInfo)null); }
         }
      }

      #endregion

      #region SampleDocument

      /// <summary>
      /// Sample document class
      /// </summary>
      ////DOC:C1.Win.FenleVel.Localization.SampleDocument.Class
      public static class SampleDocument
      {
         /// <summary>
         /// Sample
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.SampleDocument.Sample
         public static string Sample
         {
            // This caption is used for the generated sample document.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Sample", (CultureInfo)null); }
         }

         /// <summary>
         /// Sample document page header
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.SampleDocument.PageHeader
         public static string PageHeader
         {
            // This text is placed in the header of the sample document's pages.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Sample document page header", (CultureInfo)null); }
         }

         /// <summary>
         /// Sample document page footer
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.SampleDocument.PageFooter
         public static string PageFooter
         {
            // This text is placed in the footer of the sample document's pages.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Sample document page footer", (CultureInfo)null); }
         }

         /// <summary>
         /// Page [PageNo] of [PageCount]
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.SampleDocument.PageOfPages
         public static string PageOfPages
         {
            // [PageNo] and [PageCount] are bracketed tokens, not {0}-style format items, so
            // String.Format leaves them alone. They must stay literally as written in any
            // translation, or the page numbers will not be filled in.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Page [PageNo] of [PageCount]", (CultureInfo)null); }
         }

         /// <summary>
         /// Sample text on page {0}
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.SampleDocument.TextOnPageFmt
         public static string TextOnPageFmt
         {
            // {0} is the page number, as in "Sample text on page 3".
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Sample text on page {0}", (CultureInfo)null); }
         }

         /// <summary>
         /// Page {0}
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.SampleDocument.PageOutlineFmt
         public static string PageOutlineFmt
         {
            // {0} is the page number used for an outline entry, as in "Page 2".
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Page {0}", (CultureInfo)null); }
         }

         /// <summary>
         /// Node {0}
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.SampleDocument.TopNodeFmt
         public static string TopNodeFmt
         {
            // {0} is the index of a top-level outline node, as in "Node 1".
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Node {0}", (CultureInfo)null); }
         }

         /// <summary>
         /// Nested node {0}
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.SampleDocument.NestedNodeFmt
         public static string NestedNodeFmt
         {
            // {0} is the index of a child outline node, as in "Nested node 4".
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Nested node {0}", (CultureInfo)null); }
         }
      }

      #endregion

      #region TextSearch class

      /// <summary>
      /// TextSearch designer class
      /// </summary>
      ////DOC:C1.Win.FenleVel.Localization.TextSearch.Class
      public static class TextSearch
      {
         /// <summary>
         /// Text search panel
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.TextSearch.StatusText
         public static string StatusText
         {
            // This getter has the same name as Outline.StatusText and Thumbnails.StatusText. They
            // do not collide because each getter is declared on a different nested class.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Text search panel", (CultureInfo)null); }
         }

         /// <summary>
         /// Text search panel appearance
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.TextSearch.AppearanceToolTip
         public static string AppearanceToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Text search panel appearance", (CultureInfo)null); }
         }

         /// <summary>
         /// Text search panel behavior
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.TextSearch.BehaviorToolTip
         public static string BehaviorToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Text search panel behavior", (CultureInfo)null); }
         }
      }

      #endregion

      #region PreviewThumbnails class

      /// <summary>
      /// Thumbnails preview control
      /// </summary>
      ////DOC:C1.Win.FenleVel.Localization.Thumbnails.Class
      public static class Thumbnails
      {
         /// <summary>
         /// Thumbnail view
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.Thumbnails.StatusText
         public static string StatusText
         {
            // This getter has the same name as the matching members in Outline and TextSearch. Its
            // declaring class keeps it distinct.
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Thumbnail view", (CultureInfo)null); }
         }

         /// <summary>
         /// Thumbnail view appearance
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.Thumbnails.AppearanceToolTip
         public static string AppearanceToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Thumbnail view appearance", (CultureInfo)null); }
         }

         /// <summary>
         /// Thumbnail view behavior
         /// </summary>
         ////DOC:C1.Win.FenleVel.Localization.Thumbnails.BehaviorToolTip
         public static string BehaviorToolTip
         {
            get { return C1.Win.Localization.StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Thumbnail view behavior", (CultureInfo)null); }
         }
      }

      #endregion

   }
}
