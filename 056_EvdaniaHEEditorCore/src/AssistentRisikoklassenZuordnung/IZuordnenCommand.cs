/*
 * An ICommand that also carries a settable AssistentRisikoklassenViewModel for it to work on.
 */
using Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung.ViewModels;
using System.Windows.Input;

namespace Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung
{
    public interface IZuordnenCommand : ICommand
    {
        AssistentRisikoklassenViewModel ViewModel { get; set; }
    }

}
