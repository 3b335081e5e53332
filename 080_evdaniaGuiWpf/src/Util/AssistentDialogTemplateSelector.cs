/*
 * Picks an assistant dialog's data template by the view model's type. It looks up a keyed resource
 * starting from the container, and maps the Kanalnetz generator and the Ringraumeinschraenkung
 * view models to one template each.
 */
using evdania.Gui.Wpf.ViewModels.Assistenten;
using System.Windows;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Util
{
    internal class AssistentDialogTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate? SelectTemplate(object item, DependencyObject container)
        {
            if (container is FrameworkElement element)
            {
                if (item is KanalnetzGeneratorViewModel)
                {
                    return element.FindResource("KanalnetzGeneratorViewTemplate") as DataTemplate;
                }
                else if (item is RingraumeinschraenkungViewModel)
                {
                    return element.FindResource("RingraumeinschraenkungViewTemplate") as DataTemplate;
                }
            }
            // Any other item, or a container that is not a FrameworkElement, falls back to the
            // base selector.
            return base.SelectTemplate(item, container);
        }
    }
}
