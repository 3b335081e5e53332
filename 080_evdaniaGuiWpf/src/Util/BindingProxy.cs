using System.Windows;

namespace evdania.Gui.Wpf.Util
{
    /// <summary>
    /// Deriving from Freezable gives the proxy an inheritance context. Declared as a resource, it
    /// lets elements outside the visual tree reach a DataContext through Data.
    /// </summary>
    public class BindingProxy : Freezable
    {
        public object? Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        /// <summary>
        /// When implemented in a derived class, creates a new instance of
        /// the <see cref="T:System.Windows.Freezable"></see> derived class.
        /// </summary>
        /// <returns>
        /// The new instance.
        /// </returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning calls this, so it must return the derived type.
            return new BindingProxy();
        }

        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy));
    }
}
