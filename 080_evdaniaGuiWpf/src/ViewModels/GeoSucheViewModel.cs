/*
 * Searches a geocoding service (Nominatim format) for a typed text near the current map view,
 * lists the hits and shows the chosen hit on the map. A search clears Results, widens the editor's
 * model extents, reprojects them to WGS84 as the request's view box, and sends one GET request
 * with a fresh HttpClient. The JSON hits are filtered by OSM class and grouped by MergeDescriptor;
 * groups with more than one hit become one result whose box covers all of theirs. Setting
 * SelectedResult raises PropertyChanged, and the constructor's handler then reprojects that hit's
 * box into the system's CRS, zooms the network view to it and outlines it. The constructor starts
 * a first search for the given term.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DotSpatial.Data;
using DotSpatial.Projections;
using evdania.Gui.Wpf.Helpers;
using evdania.Gui.Wpf.Properties;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Newtonsoft.Json;
using NetTopologySuite.Geometries;
using HttpClient = System.Net.Http.HttpClient;

namespace evdania.Gui.Wpf.ViewModels;

public partial class GeoSucheViewModel : ObservableObject, INotifyPropertyChanged, IViewModelForFensterliste
{
    #region private Felder

    [ObservableProperty]
    private WindowState _windowState;

    [ObservableProperty]
    private Visibility _visibility = System.Windows.Visibility.Visible;

    /// <summary>
    /// Backing field of IsBusy; writing it directly raises no change notification.
    /// </summary>
    public bool _isBusy = false;

    private NominatimResult _selectedResult;

    private IWindow _window;
    private readonly INetzansichtOwner _netzansichtOwner;
    private readonly ExtranSystem _extranSystem;
    private readonly IEditorManagerWpf _editorManager;

    /// <summary>
    /// Grow values in CRS units after display = 250m
    /// </summary>
    private const int GrowByExtent = 250;

    /// <summary>
    /// Grow values in CRS units before requesting data from Nominatim = 2500m
    /// </summary>
    private const int GrowByExtentSearch = 2500;

    /// <summary>
    /// Placeholder {0} takes the escaped search text and {1} the view box as
    /// "minLon,minLat,maxLon,maxLat". bounded=1 keeps hits inside that box, limit=50 caps the count
    /// and addressdetails=1 makes the service send the address object that MergeDescriptor and
    /// ToString read.
    /// </summary>
    private static string NominatimUrl => ServiceAddress.TrimEnd('/') + "/geocoding/search?q={0}&format=json&limit=50&addressdetails=1&viewbox={1}&bounded=1&dedupe=0";

    /// <summary>
    /// The geocoding service's address: the setting "GeoSucheAdresse" in the program's .config
    /// (appSettings), else the service's public address.
    /// </summary>
    public static string ServiceAddress { get; set; } =
        System.Configuration.ConfigurationManager.AppSettings["GeoSucheAdresse"] ?? "https://api-gateway.example";

    #endregion

    #region public Felder

    /// <summary>
    /// Hides the inherited event but forwards add and remove to it, so handlers attached through
    /// either type land on the same ObservableObject event.
    /// </summary>
    public new event PropertyChangedEventHandler PropertyChanged
    {
        add => base.PropertyChanged += value;
        remove => base.PropertyChanged -= value;
    }

    public event EventHandler WindowClosed;
    public event EventHandler TitelChanged;
    public event EventHandler WindowLoaded;

    public bool IsBusy
    {
        get { return _isBusy; }
        set
        {
            SetField(ref _isBusy, value);
        }
    }

    [ObservableProperty] private bool _isEnabled = true;

    /// <summary>
    /// Holds at most one entry per MergeDescriptor from the last search; it is cleared at the start
    /// of every search.
    /// </summary>
    public ObservableCollection<NominatimResult> Results { get; } = new ObservableCollection<NominatimResult>();

    /// <summary>
    /// Only hits whose OSM class is in this list are shown; all other classes are dropped before
    /// grouping.
    /// </summary>
    private string[] _allowedOsmClasses = new string[] { "highway", "building", "place" };

    private string _searchText;

    public string SearchText
    {
        get => _searchText;
        // Stores the text without a change notification but re-evaluates the command, whose
        // CanExecute is false for null or empty text.
        set
        {
            _searchText = value;
            ExecuteSearchCommand?.NotifyCanExecuteChanged();
        }
    }

    public string ResultCount => Results.Count.ToString();

    public NominatimResult SelectedResult
    {
        get => _selectedResult;
        set => SetField(ref _selectedResult, value);
    }

    public RelayCommand ExecuteSearchCommand { get; set; }

    public string Titel => Resources.Geosuche;
    public ImageSource Icon => _editorManager.IconImageSource;

    public void Focus()
    {
        Window?.Focus();
    }

    public void Activate()
    {
        Window?.Activate();
    }

    public void Show()
    {
        Window?.Show();
    }

    public void Close()
    {
        Window?.Close();
    }

    public string GetFensterId()
    {
        // For example "GeoSucheViewModel, " followed by the localized title.
        return nameof( GeoSucheViewModel ) + ", " + Titel;
    }

    public bool IsWpfWindow => true;

    public IWindow Window
    {
        get => _window;
        // Detaches from the previous window before attaching to the new one, so an old window's
        // events no longer reach this object.
        set
        {
            if ( _window != null )
            {
                _window.WindowClosed -= WindowOnWindowClosed;
                _window.WindowLoaded -= WindowOnWindowLoaded;
            }

            _window = value;
            _window.WindowLoaded += WindowOnWindowLoaded;
            _window.WindowClosed += WindowOnWindowClosed;
        }
    }

    private void WindowOnWindowLoaded( object sender, EventArgs e )
    {
        WindowLoaded?.Invoke( this, EventArgs.Empty );
    }

    private void WindowOnWindowClosed( object sender, EventArgs eventArgs )
    {
        // Both handlers are removed once the window closes; the WindowClosed event is then raised
        // with a CancelEventArgs instance.
        if ( _window != null )
        {
            _window.WindowClosed -= WindowOnWindowClosed;
            _window.WindowLoaded -= WindowOnWindowLoaded;
        }

        WindowClosed?.Invoke( this, new CancelEventArgs() );
    }

    #endregion

    #region constructor / init

    public GeoSucheViewModel(
        ExtranSystem extranSystem,
        INetzansichtOwner netzansichtOwner,
        IEditorManagerWpf editorManager)
        : this(extranSystem, netzansichtOwner, editorManager, "")
    {
        // The chained constructor already sets this field; this line sets it to the same value
        // again.
        _editorManager = editorManager;
    }

    public GeoSucheViewModel(
        ExtranSystem extranSystem,
        INetzansichtOwner netzansichtOwner,
        IEditorManagerWpf editorManager,
        string searchTerm)
    {
        _editorManager = editorManager;

        ExecuteSearchCommand = new RelayCommand(async () =>
                                                {
                                                    await SearchAndDisplayResults();
                                                }, () =>
                                                {
                                                    return !string.IsNullOrEmpty( SearchText );
                                                } );
        _extranSystem = extranSystem ?? throw new ArgumentNullException( nameof( extranSystem ) );
        _netzansichtOwner = netzansichtOwner ?? throw new ArgumentNullException( nameof( netzansichtOwner ) );

        // The map follows the list selection: every change of SelectedResult, including a change
        // to null, runs ShowResultInMap, which returns at once for null.
        PropertyChanged += ( sender, args ) =>
                            {
                                if ( args.PropertyName == nameof( SelectedResult ) )
                                {
                                    ShowResultInMap();
                                }
                            };

        SearchText = searchTerm;
        // Not awaited, so the constructor returns while the request runs; with an empty term the
        // search only clears Results and returns.
        SearchAndDisplayResults();
    }

    #endregion

    #region private methods

    private HttpClient GetHttpClient()
    {
        // A new client is built per search and disposed by the using in SearchAndDisplayResults.
        HttpClient httpClient = new HttpClient()
                                {
                                    DefaultRequestHeaders =
                                    {
                                        { "User-Agent", "evdania HYSTEM-EXTRAN" },
                                        { "X-Product-Source", "HYSTEM-EXTRAN" },
                                        { "X-Api-Key", "<API_KEY>" },
                                    }
                                };
        // The default Accept-Language is replaced by the UI culture's tag, for example "de-DE", so
        // the service returns names in the user's language.
        httpClient.DefaultRequestHeaders.AcceptLanguage.Clear();
        httpClient.DefaultRequestHeaders.AcceptLanguage.Add( new StringWithQualityHeaderValue( CultureInfo.CurrentUICulture.IetfLanguageTag ) );
        return httpClient;
    }

    private string GetRequestUrl(Extent extent, string searchTerm)
    {
        // The view's extent is cloned before growing, so the editor's own ModelExtents object is
        // not changed.
        Extent viewBoxExtent = (Extent)extent.Clone();

        // Vergrößere bloß die Anfrage, nicht die Anzeige.
        viewBoxExtent.ExpandBy( GrowByExtentSearch );

        Extent viewBoxLonLat = ReprojectExtent( viewBoxExtent, _extranSystem.Koordinatenbezugssystem, ProjectionInfo.FromEpsgCode( 4326 ) );
        // If the reprojection gives NaN for any corner, the view box falls back to the whole
        // world, -180,-90,180,90.
        if ( double.IsNaN( viewBoxLonLat.MinX ) || double.IsNaN( viewBoxLonLat.MinY ) || double.IsNaN( viewBoxLonLat.MaxX ) || double.IsNaN( viewBoxLonLat.MaxY ) )
        {
            viewBoxLonLat.MinX = -180;
            viewBoxLonLat.MinY = -90;
            viewBoxLonLat.MaxX = 180;
            viewBoxLonLat.MaxY = 90;
        }

        // Invariant culture keeps the decimal point regardless of the UI language; "N4" rounds to
        // four places, so 7.123456 becomes "7.1235".
        string requestUrl =
            string.Format( NominatimUrl,
                           Uri.EscapeDataString( searchTerm ),
                           $"{viewBoxLonLat.MinX.ToString( "N4", CultureInfo.InvariantCulture )},{viewBoxLonLat.MinY.ToString( "N4", CultureInfo.InvariantCulture )},{viewBoxLonLat.MaxX.ToString( "N4", CultureInfo.InvariantCulture )},{viewBoxLonLat.MaxY.ToString( "N4", CultureInfo.InvariantCulture )}" );

        return requestUrl;
    }


    /// <summary>
    /// Results and busy state are reset first. An empty text or a missing editor view ends the
    /// search without a request. Any failure in the request, the status check or the parsing is
    /// reported in a message box, and IsBusy is reset in every case.
    /// </summary>
    private async Task SearchAndDisplayResults()
    {
        IsBusy = true;
        Results.Clear();

        if (string.IsNullOrEmpty(SearchText))
        {
            IsBusy = false;
            return;
        }

        // Aktuellen Perimeter bestimmen
        IEditorView? editorView = ((EvdaniaSystem)_extranSystem).GetView() as IEditorView;
        if (editorView is null)
        {
            IsBusy = false;
            return;
        }

        using HttpClient client = GetHttpClient();

        try
        {
            // Send a GET request to the API
            var requestUrl = GetRequestUrl( editorView.ModelExtents, SearchText );

            HttpResponseMessage response = await client.GetAsync( requestUrl );
            // Throws for any non-success status, which sends control to the catch block below.
            response.EnsureSuccessStatusCode();

            // Parse the response content to a JSON object
            var content = await response.Content.ReadAsStringAsync();
            NominatimResult[] results = JsonConvert.DeserializeObject<NominatimResult[]>( content );

            // The hits keep the service's order; only filtering takes place here.
            var resultsSorted = results.Where( h => _allowedOsmClasses.Contains( h.@class ) );

            // Es ist möglich, dass mehrere Häuser die gleichen Adressenelemente haben, aber verschiedene Hausnummern.
            // Diese werden zu einer Result zusammengefasst, indem die BoundingBoxes gemerged werden
            IEnumerable<IGrouping<string, NominatimResult>>? grouped = resultsSorted.GroupBy( h => h.MergeDescriptor );

            MergeAndAdd( grouped );
        }
        catch (Exception e)
        {
            MessageBox.Show( Resources.FehlerBeimAbrufen + " " + e.Message, Resources.Fehler, MessageBoxButton.OK , MessageBoxImage.Error);
        }
        finally
        {
            IsBusy = false;
        }
    }

    private void MergeAndAdd(IEnumerable<IGrouping<string, NominatimResult>> filteredResults)
    {
        foreach (var grp in filteredResults)
        {
            // A group of one hit is added as it is; only larger groups are replaced by a merged
            // copy.
            NominatimResult result = grp.FirstOrDefault();

            if (grp.Count() > 1)
            {
                result = MergeBoundingBoxes( grp );
            }

            if (result != null)
                Results.Add( result );
        }
    }

    /// <summary>
    /// Vereinigt alle BoundingBoxes in der group und legt die neue BB in ein neues NominatimResult.
    /// </summary>
    private static NominatimResult MergeBoundingBoxes(IGrouping<string, NominatimResult> results)
    {
        NominatimResult baseResult = new NominatimResult
        {
            display_name = results.Key,
            lat = results.FirstOrDefault()?.lat,
            lon = results.FirstOrDefault()?.lon,
            type = results.FirstOrDefault()?.type,
            @class = results.FirstOrDefault()?.@class,
            address = results.FirstOrDefault()?.address
        };

        Extent? fullExtent = null;

        foreach (NominatimResult result in results)
        {
            if (fullExtent == null)
            {
                fullExtent = result.Extent;
                continue;
            }

            if (result.Extent != null)
            {
                // The running box is the first hit's extent object itself, so widening it also
                // changes that object.
                fullExtent.ExpandToInclude( result.Extent );
            }
        }

        baseResult.Extent = fullExtent;
        return baseResult;
    }

    private void ShowResultInMap()
    {
        NominatimResult nominatimResult = SelectedResult;

        // Hits whose bounding box could not be parsed have no extent and leave the map unchanged.
        if ( nominatimResult == null || nominatimResult.Extent == null ) return;

        // Hit boxes are in WGS84 longitude and latitude and must be brought into the system's CRS
        // before the map can use them.
        Extent extent = ReprojectExtent( nominatimResult.Extent,
                                         ProjectionInfo.FromEpsgCode( 4326 ),
                                         _extranSystem.Koordinatenbezugssystem );

        Extent growExtent = (Extent)extent.Clone();

        // Vergrößere bloß die Anzeige, nicht die Anfrage.
        growExtent.ExpandBy( GrowByExtent );

        _netzansichtOwner.SetViewExtent( growExtent );

        // The ring repeats its first corner at the end, since a LinearRing must be closed.
        Polygon polygon = new Polygon( new LinearRing( new[]
                                                       {
                                                           new Coordinate( extent.MinX, extent.MinY ),
                                                           new Coordinate( extent.MaxX, extent.MinY ),
                                                           new Coordinate( extent.MaxX, extent.MaxY ),
                                                           new Coordinate( extent.MinX, extent.MaxY ),
                                                           new Coordinate( extent.MinX, extent.MinY )
                                                       } ) );
        _netzansichtOwner.HighlightArea( polygon );
    }

    // Reprojection
    private Extent ReprojectExtent(Extent extent, ProjectionInfo source, ProjectionInfo dest)
    {
        // Only the two corners are reprojected, not the edges between them, so the result is the
        // box spanned by the transformed min and max corners.
        double[] xy = new double[] { extent.MinX, extent.MinY, extent.MaxX, extent.MaxY };
        double[] z = new double[xy.Length / 2];
        for (int i = 0; i < z.Length; i++)
        {
            z[i] = 0;
        }

        // Transforms both points in place in xy; z stays at zero.
        Reproject.ReprojectPoints( xy, z, source, 0, dest, 0, null, 0, z.Length );

        return new Extent( xy[0], xy[1], xy[2], xy[3] );
    }

    #endregion

    #region PropertyChanged

    protected virtual void OnPropertyChanged( [CallerMemberName] string propertyName = null )
    {
        base.OnPropertyChanged( new PropertyChangedEventArgs( propertyName ) );
    }

    protected bool SetField<T>( ref T field, T value, [CallerMemberName] string propertyName = null )
    {
        // Returns false and raises nothing when the new value equals the old one under the default
        // comparer.
        if ( EqualityComparer<T>.Default.Equals( field, value ) ) return false;
        field = value;
        OnPropertyChanged( propertyName );
        return true;
    }

    #endregion

    /// <summary>
    /// Mirrors one JSON hit; the lower-case property names match the service's JSON keys for
    /// deserialization.
    /// </summary>
    public class NominatimResult
    {
        private Extent _extent;

        public string display_name { get; set; }
        public string type { get; set; }
        public string lat { get; set; }
        public string lon { get; set; }
        public string[] boundingbox { get; set; }
        public string @class { get; set; }
        public NominatimAddress address { get; set; }

        /// <summary>
        /// Key for grouping hits. With road and postcode present it joins highway, road, house
        /// number and postcode, so highway null, road "Hauptstraße", number "5" and postcode
        /// "12345" give "_Hauptstraße_5_12345". Otherwise it is display_name.
        /// </summary>
        public string MergeDescriptor
        {
            get
            {
                if ( address == null || string.IsNullOrEmpty( address.road ) || string.IsNullOrEmpty( address.postcode ) )
                {
                    return display_name;
                }

                return $"{address.highway}_{address.road}_{address.house_number}_{address.postcode}";
            }
        }

        /// <summary>
        /// A value set by merging takes precedence; otherwise the box is parsed from boundingbox on
        /// every read, giving a new object each time.
        /// </summary>
        public Extent Extent
        {
            get
            {
                if ( _extent == null )
                {
                    return CalculatedExtent;
                }

                return _extent;
            }
            set
            {
                _extent = value;
            }
        }

        /// <summary>
        /// Nominatim sends boundingbox as south, north, west, east, so indexes 2, 0, 3, 1 give
        /// MinX, MinY, MaxX, MaxY. For example ["50.1","50.2","8.6","8.7"] yields Extent(8.6, 50.1,
        /// 8.7, 50.2). Any unparsable entry, or a null or short array caught by the catch, yields
        /// null.
        /// </summary>
        private Extent CalculatedExtent
        {
            get
            {
                try
                {
                    double[] currentExtent = new double[4];

                    if ( !double.TryParse( boundingbox[2], NumberStyles.Any, CultureInfo.InvariantCulture, out currentExtent[0] ) )
                    {
                        return null;
                    }

                    if ( !double.TryParse( boundingbox[0], NumberStyles.Any, CultureInfo.InvariantCulture, out currentExtent[1] ) )
                    {
                        return null;
                    }

                    if ( !double.TryParse( boundingbox[3], NumberStyles.Any, CultureInfo.InvariantCulture, out currentExtent[2] ) )
                    {
                        return null;
                    }

                    if ( !double.TryParse( boundingbox[1], NumberStyles.Any, CultureInfo.InvariantCulture, out currentExtent[3] ) )
                    {
                        return null;
                    }

                    return new Extent( currentExtent[0], currentExtent[1], currentExtent[2], currentExtent[3] );
                }
                catch ( Exception )
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The list shows the formatted address when it has enough parts; otherwise it shows the
        /// service's display_name.
        /// </summary>
        public override string ToString()
        {
            var user = address?.ToString();

            if ( string.IsNullOrEmpty( user ) )
            {
                user = display_name;
            }

            return user;
        }
    }

    public class NominatimAddress
    {
        public string highway { get; set; }
        public string road { get; set; }
        public string city { get; set; }
        public string town { get; set; }
        public string house_number { get; set; }
        public string postcode { get; set; }
        public string city_district { get; set; }
        public string village { get; set; }
        public string municipality { get; set; }
        public string building { get; set; }

        /// <summary>
        /// The place name falls back through city, town, city_district, village and municipality.
        /// Street, place and postcode are required, otherwise null is returned. For example road
        /// "Hauptstraße", number "5", postcode "12345" and city "Musterstadt" give "Hauptstraße 5,
        /// 12345 Musterstadt"; a building name is put in front of that.
        /// </summary>
        public override string ToString()
        {
            string quarter = city;

            if ( string.IsNullOrEmpty( quarter ) )
            {
                quarter = town;
            }

            if ( string.IsNullOrEmpty( quarter ) )
            {
                quarter = city_district;
            }

            if ( string.IsNullOrEmpty( quarter ) )
            {
                quarter = village;
            }

            if ( string.IsNullOrEmpty( quarter ) )
            {
                quarter = municipality;
            }

            string street = road;

            if ( string.IsNullOrEmpty( street ) )
            {
                street = highway;
            }
            else if ( !string.IsNullOrEmpty( highway ) )
            {
                street = street + ", " + highway;
            }

            if ( string.IsNullOrEmpty( street ) || string.IsNullOrEmpty( quarter ) || string.IsNullOrEmpty( postcode ) )
            {
                return null;
            }

            string user = null;
            if ( string.IsNullOrEmpty( house_number ) )
            {
                user = $"{street}, {postcode} {quarter}";
            }
            else
            {
                user = $"{street} {house_number}, {postcode} {quarter}";
            }

            if ( string.IsNullOrEmpty( building ) )
            {
                return user;
            }

            return building + ", " + user;
        }
    }
}
