/*
 * Hosts a WndHoehenTransformViewModel built from the given Extran system as its DataContext, so
 * the window's behaviour comes from bindings to that view model. The public ViewModel property
 * exposes the same instance to callers.
 */
using System.Windows.Controls;

using Evdania.HE_Editor.Core.Windows.Helper;
using Evdania.HE_Editor.Core.Windows.ViewModels;
using Evdania.HE_Editor.Core.Properties;

using Evdania.Extran.Data.DataObjects;


namespace Evdania.HE_Editor.Core.Windows.Views
{
    /// <summary>
    /// Interaction logic for WndHoehenTransform.xaml
    /// </summary>
    public partial class WndHoehenTransform
    {
        public WndHoehenTransformViewModel ViewModel { get; set; }

        public WndHoehenTransform(ExtranSystem extransystem)
        {
            InitializeComponent();

            ViewModel = new WndHoehenTransformViewModel(extransystem);
            DataContext = ViewModel;
        }
    }
}
