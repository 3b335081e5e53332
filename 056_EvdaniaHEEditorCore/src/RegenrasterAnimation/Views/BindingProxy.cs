/*
 * A Freezable holding one object in its Data dependency property; being a Freezable, it can sit in
 * resources and still receive bindings, giving elements outside the visual tree access to a
 * DataContext.
 */
using System.Windows;

namespace Evdania.HE_Editor.Core.RegenrasterAnimation.Views;

public class BindingProxy : Freezable
{
    protected override Freezable CreateInstanceCore()
    {
        return new BindingProxy();
    }

    public object Data
    {
        get => GetValue(DataProperty);
        set => SetValue(DataProperty, value);
    }

    public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));
}
