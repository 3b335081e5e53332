/*
 * Bindable copy of a LabelContent that keeps a content key and its display name in step through an
 * optional dictionary from key to display name, and converts back through ToLabelContent. ZU,
 * Postfix and Prefix are generated observable properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Gips.Interface;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    public partial class LabelContentExt : ObservableObject
    {
        private string _displayName;
        private string _content;

        [ObservableProperty]
        private bool _zU;

        [ObservableProperty]
        private string _postfix;

        [ObservableProperty]
        private string _prefix;
        
        internal Dictionary<string, string> Dict { get; set; }


        public string DisplayName
        {
            get => _displayName;
            set
            {
                // Null is ignored. With Dict set, the first key whose value equals the new name
                // becomes Content; if no key matches, the lookup yields null and Content keeps its
                // old value.
                if (value != null && value != _displayName)
                {
                    _displayName = value;
                    if (Dict != null)
                    {
                        Content = Dict.Keys.FirstOrDefault(ent => Dict[ent] == value);
                    }
                    OnPropertyChanged();
                }
            }
        }

        public string Content
        {
            get => _content;
            set
            {
                if (value != null && value != _content)
                {
                    _content = value;
                    // A known key sets DisplayName, whose reverse lookup writes the key back, and
                    // the equality check ends the loop. With Dict {A: Alpha}, setting Content to A
                    // sets DisplayName to Alpha, and the second write of A changes nothing.
                    if (Dict != null && Dict.ContainsKey(value))
                    { 
                        DisplayName = Dict[value]; 
                    }
                    OnPropertyChanged();
                }
            }
        }

        public LabelContentExt() { }    //ohne Lookup-Dictionary

        internal LabelContentExt(LabelContent lc, Dictionary<string, string> dict)   //mit Lookup-Dictionary
        {
            // Dict is assigned before Content so that the display name resolves at once.
            Dict = dict;
            Content = lc.Content;
            ZU = lc.ZU;
            Postfix = lc.Postfix;
            Prefix = lc.Prefix;
        }

        internal LabelContent ToLabelContent()
        {
            // DisplayName is not carried over; only the key is.
            return new LabelContent()
            {
                Content = Content,
                ZU = ZU,
                Postfix = Postfix,
                Prefix = Prefix,
            };
        }
    }
}
