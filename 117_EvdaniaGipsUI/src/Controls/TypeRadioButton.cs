/*
 * A radio button that mirrors one entry of a shared string-to-bool dictionary, chosen by
 * PropertyName. On load and on each data context change, Init copies that entry into IsChecked and
 * the matching DisplayNames text into Content. When checked, it clears every entry and sets its
 * own to true, so buttons sharing one dictionary act as one exclusive choice.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Evdania.Gips.UI.Controls
{
    class TypeRadioButton : RadioButton
    {
        public static readonly DependencyProperty PropertyNameProperty = DependencyProperty.Register(nameof(PropertyName), typeof(string), typeof(RadioButton), new PropertyMetadata(null));

        /// <summary>
        /// A null or empty key makes Init and OnChecked return without doing anything.
        /// </summary>
        public string PropertyName
        {
            get { return (string)GetValue(PropertyNameProperty); }
            set { SetValue(PropertyNameProperty, value); }
        }

        public static readonly DependencyProperty DisplayNamesProperty = DependencyProperty.Register(nameof(DisplayNames), typeof(Dictionary<string, string>), typeof(RadioButton), new PropertyMetadata(null));

        public Dictionary<string, string> DisplayNames
        {
            get { return (Dictionary<string, string>)GetValue(DisplayNamesProperty); }
            set { SetValue(DisplayNamesProperty, value); }
        }

        public static readonly DependencyProperty ValuesProperty = DependencyProperty.Register(nameof(Values), typeof(Dictionary<string, bool>), typeof(RadioButton), new PropertyMetadata(null));

        /// <summary>
        /// OnChecked changes this dictionary's entries in place and never replaces the dictionary
        /// itself.
        /// </summary>
        public Dictionary<string, bool> Values
        {
            get { return (Dictionary<string, bool>)GetValue(ValuesProperty); }
            set { SetValue(ValuesProperty, value); }
        }

        public TypeRadioButton()
        {
            Loaded += OnLoaded;
            DataContextChanged += OnDataContextChanged;
            Checked += OnChecked;
            this.VerticalAlignment = VerticalAlignment.Center;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Init();
        }

        private void OnChecked(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(PropertyName))
            {
                return;
            }

            if (Values == null)
            {
                return;
            }

            // Example: with {A:true, B:false}, checking the B button first gives {A:false,
            // B:false}, then the step below gives {A:false, B:true}.
            foreach (string key in Values.Keys)
            {
                Values[key] = false;
            }

            // If PropertyName is not a key, every entry stays false after the loop above.
            if (Values != null && Values.ContainsKey(PropertyName))
            {
                Values[PropertyName] = this.IsChecked.GetValueOrDefault();
            }
        }

        private void Init()
        {
            if (string.IsNullOrEmpty(PropertyName))
            {
                return;
            }

            // A missing key leaves IsChecked as it was.
            if (Values != null && Values.TryGetValue(PropertyName, out bool isChecked))
            {
                IsChecked = isChecked;
            }

            // A missing key leaves Content as it was.
            if (DisplayNames != null && DisplayNames.TryGetValue(PropertyName, out string content))
            {
                Content = content;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Init();
        }
    }
}
