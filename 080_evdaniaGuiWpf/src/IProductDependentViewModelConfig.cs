/*
 * Supplies the product-dependent IsFogPro flag to view model configuration.
 */
namespace evdania.Gui.Wpf;

internal interface IProductDependentViewModelConfig
{
    bool IsFogPro { get; }
}
