namespace Evdania.HE_Editor.Core.Assistenten.Ueberregnung
{
  /// <summary>
  /// Warum das alles? 
  /// zum einen, gibt es die veraltete Assistenten-Version als winform
  /// zum anderen nu die neue Variante als wpf Eingabefenster
  /// um beide Formen gleichzeitig unterstuetzen und auch leichter weitere hinzuzufuegen.
  /// ist dieses GuiHelper entstanden
  /// </summary>
   public class GuiHelper
    {
      /// <summary>
      /// Only one of window and form is set, depending on which constructor was used.
      /// </summary>
      private System.Windows.Window window ;
      private System.Windows.Forms.Form form;

      internal GuiHelper(System.Windows.Forms.Form form)
      {
        this.form = form;
      }

      internal GuiHelper(System.Windows.Window window)
      {
        this.window = window;
      }

      internal void ShowMessageBox(string message, string title)
      {
          // The form takes precedence; if neither is set the call does nothing.
          if (this.form  != null) 
          { 
            System.Windows.Forms.MessageBox.Show(this.form, message, title); 
          }
          else
          {
            if (this.window != null)
            {
              System.Windows.MessageBox.Show(this.window, message, title);
            }
          }
      }

      /// <summary>
      /// Sets the wait cursor on whichever window type is held; DefaultCursor undoes it.
      /// </summary>
      internal void WaitCursor()
      {
          if (this.form != null)
          {
              this.form.Cursor = System.Windows.Forms.Cursors.WaitCursor;
          }
          else
          {
              if (this.window != null)
              {
                  this.window.Cursor = System.Windows.Input.Cursors.Wait;
              }
          }
      }

      internal void DefaultCursor()
      {
        if (this.form != null)
        {
            this.form.Cursor = System.Windows.Forms.Cursors.Default;
        }
        else
        {
            if (this.window != null)
            {
                this.window.Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }
      }
   }
}
