/*
 * View model for a welcome window that pages through features, each with a title, a rich-text
 * description and one media item (video, gif or bitmap). The constructor turns a
 * WelcomeWindowDefinition into Feature objects, building media file paths from the assembly's
 * folder, the Program value and each feature's 1-based position, then selects the first one.
 * Setting CurrentFeature puts its document into the window's RichTextBox and raises change
 * notifications for every derived property, so all bindings refresh together. BackCommand and
 * NextCommand step through the list with Back and Next.
 */
using Evdania.Welcome.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;

namespace Evdania.Welcome.ViewModel
{
    public class WelcomeWindowViewModel : INotifyPropertyChanged
    {
        private ObservableCollection<Feature> features;
        private Feature currentFeature;
        private bool dontShowNextTime;

        /// <summary>
        /// Taken from the window itself; the description document is assigned to this control
        /// directly rather than through a binding.
        /// </summary>
        private readonly RichTextBox richTextBox; 
        private WelcomeWindow window;
        private MediaElement mediaElement;

        private Uri closeImage;
        private Uri baseUri;
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propName="")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

        public string MainTitle { get; set; }

        public ObservableCollection<Feature> Features
        {
            get { return features; }
            set
            {
                features = value;
                OnPropertyChanged();
                // A non-null collection must hold at least one item, because indexing [0] on an
                // empty collection throws.
                if (features != null)
                {
                    CurrentFeature = features[0];
                }
            }
        }

        public Feature CurrentFeature
        {
            get { return currentFeature; }
            set
            {
                // Only a different reference updates the document and raises notifications.
                if (currentFeature != value)
                {
                    currentFeature = value;
                    richTextBox.Document = currentFeature.DescriptionDocument;
                    

                    // The derived properties below have no setters, so they are announced here
                    // whenever the feature changes.
                    OnPropertyChanged();
                    OnPropertyChanged("Title");
                    OnPropertyChanged("Description");
                    OnPropertyChanged("UrlVideo");
                    OnPropertyChanged("UrlBitmap");
                    OnPropertyChanged("VideoVisibility");
                    OnPropertyChanged("ImageVisibility");
                    OnPropertyChanged("TextCounter");
                }
            }
        }
        public string Title { get { return CurrentFeature.Title; } }
        public FlowDocument Description { get { return CurrentFeature.DescriptionDocument; } }
        public Uri UrlVideo {
            get
            {
                // A bitmap feature yields null, so the media element gets no source.
                if (CurrentFeature.MediaType == type.video)
                {
                    
                    return new Uri( CurrentFeature.VideoUrl);
                }
                else if(CurrentFeature.MediaType == type.gif)
                {
                   
                    return new Uri(CurrentFeature.GifUrl);
                }
                return null;
            }
        }
        /// <summary>
        /// Raises UrlVideo again so the binding reads a fresh Uri for video features; gif and
        /// bitmap features are left unchanged.
        /// </summary>
        public void RestartVideo()
        {
            if(CurrentFeature.MediaType == type.video)
            {
                OnPropertyChanged("UrlVideo");
               
            }
        }
        /// <summary>
        /// Built for every feature; a non-bitmap feature points at the shared feature.png instead
        /// of a numbered file.
        /// </summary>
        public Uri UrlBitmap { get { return new Uri(CurrentFeature.BitmapUrl); } }
        public Visibility VideoVisibility { get {

                // Hidden keeps the element's layout space, unlike Collapsed.
                if (currentFeature.MediaType == type.video || currentFeature.MediaType == type.gif)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }
        public Visibility ImageVisibility { get
            {
                if (currentFeature.MediaType == type.bitmap )
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }
        public ICommand BackCommand { get; set; }
        public ICommand NextCommand { get; set; }
        
        public bool DontShowNextTime { get { return dontShowNextTime; } set { dontShowNextTime = value; OnPropertyChanged(); } } 
        

        /// <summary>
        /// Wraps to the first item after the last; with 3 features, index 2 returns features[0].
        /// NextCommand is disabled on the last item, so the wrap happens only through direct calls.
        /// </summary>
        public Feature Next()
        {
            var idx = features.IndexOf(currentFeature);
            if ( idx == features.Count - 1)
            {
                return features[0];
            }
            else
            {
                return features[idx + 1];
            }
        }
        /// <summary>
        /// Wraps to the last item before the first; with 3 features, index 0 returns features[2].
        /// </summary>
        public Feature Back()
        {
            var idx = features.IndexOf(currentFeature);
            if ( idx == 0)
            {
                return features[features.Count-1];
            }
            else
            {
                return features[idx - 1];
            }
        }
        /// <summary>
        /// For the second of 4 features this gives "2 / 4"; with no current feature it shows 1.
        /// </summary>
        public string TextCounter { get {
                int idx = 1;
                if (currentFeature != null)
                {
                    idx = features.IndexOf(CurrentFeature) + 1;
                }
                return $"{idx} / {features.Count}";
            } }
        private string Program { get; set; }

        public WelcomeWindowViewModel(WelcomeWindow window, WelcomeWindowDefinition welcomeDialog)
        {
            this.window = window;
            // Must be set before closeImage, because ImageXDarkGrey resolves its path against
            // baseUri.
            baseUri = BaseUriHelper.GetBaseUri(window);

            closeImage = ImageXDarkGrey;
            // Assigned before CurrentFeature is first set, because that setter writes to
            // richTextBox.
            richTextBox = window.richTextBox;
            mediaElement = window.mediaElement;
            // Folder of the assembly that contains this type; the media paths are built from it.
            DirectoryInfo directory = new FileInfo(Assembly.GetAssembly(GetType()).Location).Directory;

            DontShowNextTime = !welcomeDialog.Show;
            Program = welcomeDialog.Program;

            MainTitle = welcomeDialog.MainTitle;
            // Assigned to the field, not the Features property, so nothing is announced or
            // selected here; selection happens after the loop.
            features = new ObservableCollection<Feature>();
            // Captured by the lambda and incremented per feature, giving 1-based file names; e.g.
            // the second feature with Program "HE" gets "{directory}\WelcomeHE\feature2.mp4".
            var idx = 1;
            welcomeDialog.Features.ForEach(feature =>
            {
                features.Add(new Feature() { 
                    Title = feature.Title, 
                    Description=feature.Description, 
                    MediaType = feature.Type, 
                    VideoUrl = $"{directory}\\Welcome{Program}\\feature{idx}.mp4",
                    BitmapUrl = feature.Type == type.bitmap ? $"{directory}\\Welcome{Program}\\feature{idx}.png" : $"{directory}\\Welcome{Program}\\feature.png",
                    GifUrl = $"{directory}\\Welcome{Program}\\feature{idx}.gif"
                });
                idx++;
            });
            // Requires the definition to contain at least one feature.
            CurrentFeature = Features[0];
            // Disabled on the first item, so the command never reaches the wrap-around in Back.
            BackCommand = new RelayCommand(
                            canExecute =>
                            {
                                return features.IndexOf(currentFeature) > 0;

                            },
                            execute =>
                            {
                                CurrentFeature = Back();

                            }
                        );
            NextCommand = new RelayCommand(
                            canExecute =>
                            {
                                return features.IndexOf(currentFeature) < features.Count - 1;
                            },
                            execute =>
                            {
                                CurrentFeature = Next();

                            }
                        );


        }

        /// <summary>
        /// Starts as the dark grey image; the setter's notification lets the view switch the bound
        /// image, for example to ImageXRed.
        /// </summary>
        public Uri CloseImage
        {
            get { return closeImage; }
            
            set
            {
                closeImage = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// A component pack path resolved against the window's base URI; each read creates a new
        /// Uri.
        /// </summary>
        public Uri ImageXDarkGrey { get { return new Uri(baseUri, "/Evdania.Welcome;component/View/Xdarkgrey_3b4552.png"); } }
        public Uri ImageXRed { get { return new Uri(baseUri, "/Evdania.Welcome;component/View/Xred.png"); } }

    }
}
