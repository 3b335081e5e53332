using System;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Interface für den Zugriff der Netzansicht.
    /// </summary>
   public interface INetzansichtPropertyChanged
    {
      /// <summary>
      /// Same Suspend and Resume pair as IEditorView, with the same defaults.
      /// </summary>
      void SuspendPropertyChanged();
      void ResumePropertyChanged(bool keepView = false, bool keepZoom = false);

      void RefreshObjectType(Type typ);
    }
}
