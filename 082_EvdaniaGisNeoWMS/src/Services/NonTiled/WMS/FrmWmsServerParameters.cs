/*
 * Lets the user choose a WMS server, either from a list of preset services or by typing a URI, and
 * configure a map request from it. The dialog fetches and parses the server's GetCapabilities
 * document, shows the service metadata, and builds a checkbox tree of its layers. Each change to
 * the checked layers recomputes the EPSG projections shared by all checked leaf layers, stored in
 * LayerConsensusCRS and _consensusProjectionInfo. The user can also pick a projection from that
 * list in a separate dialog. OK checks these results, builds WmsRequest and closes the dialog. A
 * new fetch resets the layers, the projection choice and WmsRequest.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using BruTile.Wms;
using C1.Win.TreeView;
using DotSpatial.Projections;
using Evdania.Gis.NeoWMS.Properties;
using Evdania.Gis.WebMaps;
using Evdania.Gis.WebMaps.Request;
using Evdania.Gui.Controls;

#endregion

namespace Evdania.Gis.NeoWMS.Services.NonTiled.WMS
{
    internal partial class FrmWmsServerParameters : FrmBasis
    {
        #region Private Data Members

        /// <summary>
        ///     A list of preferred mime formats.
        /// </summary>
        private readonly List<string> preferredMimeFormats = new List<string>
        {
            "image/jpeg",
            "image/gif",
            "image/png",
            "image/tiff"
        };

        /// <summary>
        /// Last parsed capabilities, or null when the latest fetch failed or the URI was empty. OK
        /// refuses to proceed while it is null. It also supplies the GetMap URL, version and image
        /// formats for the request.
        /// </summary>
        private WmsCapabilities _wmsCapabilities;
        /// <summary>
        /// Projection passed in by the caller. AfterCheck preselects it whenever all checked layers
        /// support its authority code, and it is handed to the projection chooser.
        /// </summary>
        private ProjectionInfo _mapProjectionInfo;
        /// <summary>
        /// Projection the request will use. It is null until AfterCheck preselects one or the user
        /// picks one. It is reset by every capabilities fetch and whenever the checked layers stop
        /// sharing it.
        /// </summary>
        private ProjectionInfo _consensusProjectionInfo;
        /// <summary>
        /// Set by OK from the selected combo item, but only when that item carries a preset
        /// service. Otherwise it keeps its earlier value.
        /// </summary>
        public WMSDienstVorgabenWMSDienst WmsVorgabeDienst;
        private bool _filledDefaultServices;

        #endregion


        /// <summary>
        /// LayerConsensusCRS is created here because AfterCheck clears it without a null check.
        /// </summary>
        public FrmWmsServerParameters( ProjectionInfo mapProjectionInfo )
        {
            InitializeComponent();
            this._mapProjectionInfo = mapProjectionInfo;
            this.LayerConsensusCRS = new List<ProjectionInfo>();
        }

        /// <summary>
        /// This item is added before Load runs, so it stays at index 0. Load then appends the blank
        /// entry and the presets and reselects index 0 with the change handler detached, so the
        /// capabilities fetched here are kept.
        /// </summary>
        public FrmWmsServerParameters( ProjectionInfo mapProjectionInfo, WMSDienstVorgabenWMSDienst vorgabeDienst, string defaultLayerName, string defaultStyleName )
            : this( mapProjectionInfo )
        {
            int serviceIndex = this.cmbServiceList.Items.Add( new ComboBoxItem( vorgabeDienst.name, vorgabeDienst ) );
            this.cmbServiceList.DisplayMember = "name";
            this.cmbServiceList.SelectedIndex = serviceIndex;
            this.GetCapabilities();
            // Looks for the first node, depth-first, whose title contains defaultLayerName and
            // whose layer has a non-blank Name. That node is then checked.
            C1TreeNode foundC1TreeNode = FindNodeByLayer( this.treeView1.Nodes, defaultLayerName );

            if ( foundC1TreeNode is not null )
            {
                foundC1TreeNode.Checked = true;
            }

            this.treeView1.Select();
            this.treeView1.Focus();
        }

        #region Properties

        /// <summary>
        /// Null until OK passes all checks, and set back to null by every capabilities fetch.
        /// </summary>
        public WmsRequest WmsRequest { get; private set; }

        /// <summary>
        /// Returns null only when both login and password are empty. A login of "a" with an empty
        /// password still yields a credential with an empty password.
        /// </summary>
        public NetworkCredential UserCredentials
        {
            get
            {
                if ( String.IsNullOrEmpty( this.tbLogin.Text ) && String.IsNullOrEmpty( this.tbPassword.Text ) )
                {
                    return null;
                }
                return new NetworkCredential( this.tbLogin.Text, this.tbPassword.Text );
            }
        }

        /// <summary>
        ///     Gets the CRS supported by all checked layers.
        /// </summary>
        public List<ProjectionInfo> LayerConsensusCRS { get; private set; }

        #endregion

        /// <summary>
        ///     Gets the title of the server as given in the 'extended capabilities'.
        /// </summary>
        private string ServiceTitle => tbServerTitle.Text;

        /// <summary>
        ///     Gets the Url the client uses for the GetMap requests it constructs.
        /// </summary>
        private string CurrentServiceGetMapURL
        {
            // Takes the HTTP GET address from the first DCP entry of the GetMap operation. It is
            // null when no capabilities are loaded.
            get { return _wmsCapabilities?.Capability?.Request?.GetMap?.DCPType[0]?.Http?.Get?.OnlineResource?.Href; }
        }

        /// <summary>
        ///     Gets the WMS version of the server to communicate with.
        /// </summary>
        private string CurrentServiceWMSVersion
        {
            get { return _wmsCapabilities?.Version?.VersionString; }
        }


        /// <summary>
        ///     Gets the exact layers names of the map to be requested.
        /// </summary>
        private List<Layer> RequestLayers
        {
            // Rebuilt by walking the tree on every access, so each read reflects the current check
            // states. Separate reads return lists in the same tree order.
            get
            {
                var requestLayers = new List<Layer>();
                GetCheckedNodes( treeView1.Nodes, requestLayers );
                return requestLayers;
            }
        }

        /// <summary>
        /// Walks depth-first in tree order and collects only checked nodes without children. Parent
        /// layers are descended into but never added, so the request order follows the tree from
        /// top to bottom.
        /// </summary>
        private void GetCheckedNodes( C1TreeNodeCollection nodes, List<Layer> layer )
        {
            foreach ( C1TreeNode node in nodes )
            {
                //获取选中的Leaf节点。
                if ( node.CheckState == CheckState.Checked && !node.HasChildren )
                {
                    layer.Add( (Layer) node.Tag );
                }

                //先判断节点里是否有子节点，步骤：将父节点当作子节点进行递归，直到要查找的这个子节点没有子节点
                if ( node.Nodes.Count != 0 )
                {
                    GetCheckedNodes( node.Nodes, layer );
                }
            }
        }

        /// <summary>
        ///     Adds a node for the given layer and its child layers to the tree, each node tagged with its layer.
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="root"></param>
        private static void FillTree( C1TreeNodeCollection collection, Layer root )
        {
            // The node text shows the layer title and whether it is opaque. The Tag holds the
            // Layer itself, which GetCheckedNodes and FindNodeByLayer cast back and
            // CheckStateChanging requires before allowing a check.
            var node = new C1TreeNode( $"{root.Title} ({Resources.Opaque} {( root.Opaque ? Resources.Yes : Resources.No )})" ) { Tag = root };
            collection.Add( node );

            foreach ( Layer childLayer in root.ChildLayers )
            {
                FillTree( node.Nodes, childLayer );
            }
        }

        /// <summary>
        /// Searches in pre-order and returns the first match, or null. The title test is a
        /// case-sensitive substring match, so "Roads" matches a title "Main Roads". Nodes whose
        /// layer has a blank Name are skipped but still searched below.
        /// </summary>
        private static C1TreeNode FindNodeByLayer( C1TreeNodeCollection nodes, string layer )
        {
            foreach ( C1TreeNode node in nodes )
            {
                if ( ( (Layer) node.Tag ).Title.Contains( layer ) && !string.IsNullOrWhiteSpace( ( (Layer) node.Tag ).Name ) )
                {
                    return node;
                }

                // ReSharper disable once UseNullPropagation
                C1TreeNode foundNodeFromNodes = FindNodeByLayer( node.Nodes, layer );
                if ( foundNodeFromNodes is not null )
                {
                    return foundNodeFromNodes;
                }
            }
            return null;
        }

        /// <summary>
        /// Only an empty URI is rejected here. Any other text is handed to GetCapabilities, which
        /// reports parse or connection errors itself.
        /// </summary>
        private void BtnGetCapabilitiesClick( object sender, EventArgs e )
        {
            if ( String.IsNullOrEmpty( tbServerURI.Text ) )
            {
                MessageBox.Show( Resources.WMSNoValidURL );
                return;
            }

            GetCapabilities();
        }

        /// <summary>
        /// Clears the projection state first so that layers from a previous server cannot leave a
        /// stale choice. The button stays disabled while the fetch runs.
        /// </summary>
        private void GetCapabilities()
        {
            LayerConsensusCRS?.Clear();
            _consensusProjectionInfo = null;
            this.btnGetCapabilities.Enabled = false;
            string strServerUrl = this.tbServerURI.Text;

            WmsCapabilities resultCapabilities = null;

            try
            {
                // The request parameters are appended only when missing. A URI without a query
                // becomes "...?Request=GetCapabilities&SERVICE=WMS", and one with a query gets
                // "&Request=GetCapabilities" added.
                if ( strServerUrl.Length > 0 && strServerUrl.IndexOf( "Request=GetCapabilities", StringComparison.OrdinalIgnoreCase ) < 0 )
                {
                    strServerUrl += ( strServerUrl.Contains( "?" ) ? "&" : "?" ) + "Request=GetCapabilities";
                }
                // Always joins with "&", relying on the previous step to have created a query
                // string. The exception is a URI that already contained Request=GetCapabilities.
                if ( strServerUrl.Length > 0 && strServerUrl.IndexOf( "SERVICE=WMS", StringComparison.OrdinalIgnoreCase ) < 0 )
                {
                    strServerUrl += "&SERVICE=WMS";
                }

                // Only reached with an empty string when the URI text box was empty. The finally
                // block still runs and clears the details and the tree.
                if ( String.IsNullOrEmpty( strServerUrl ) )
                {
                    return;
                }

                // Sends the request with UserCredentials, which is null when no login was entered.
                // The response is disposed at the end of the try block.
                using var response = RequestHelper.GetResponse( new Uri( strServerUrl ), UserCredentials );
                using ( Stream responseStream = response.GetResponseStream() )
                {
                    resultCapabilities = new WmsCapabilities( responseStream );
                }

                //Propagate the root-layer CRS to the children if they have none of their own.
                PostprocessLayerCRSInheritance( resultCapabilities );
            }
            catch ( Exception e )
            {
                // If only the CRS inheritance step fails, resultCapabilities is already set, so
                // the parsed capabilities are still kept by the finally block.
                MessageBox.Show( String.Format( Resources.UnableToReadCapabilities, e.Message ) );
            }
            finally
            {
                // Runs on success, failure and the early return alike. On failure the null
                // capabilities clear the server details and the layer tree. The URL with the added
                // parameters is stored whether or not parsing succeeded.
                WmsRequest = null;
                this._wmsCapabilities = resultCapabilities;

                ShowServerDetails( resultCapabilities );
                InitLayers( resultCapabilities );

                StoreServerURL( strServerUrl );

                this.btnGetCapabilities.Enabled = true;
            }
        }

        /// <summary>
        ///     If a layer has no own CRSes or SRSes, then the CRS must be propagated until there is or until it reaches the leaves
        ///     of the tree.
        /// </summary>
        /// <param name="capabilities"></param>
        private void PostprocessLayerCRSInheritance( WmsCapabilities capabilities )
        {
            // Merges the parent's CRS and SRS codes into the layer's own lists, skipping exact
            // duplicates, whether or not the layer already has codes. It then recurses with the
            // merged lists. Root {EPSG:4326} and child {EPSG:25832} give the child both codes, and
            // a grandchild with none inherits both. The capability objects are changed in place.
            static void InheritCRS( Layer root, List<string> crss, List<string> srss )
            {
                foreach ( string crs in crss )
                {
                    if ( !root.CRS.Contains( crs ) )
                    {
                        root.CRS.Add( crs );
                    }
                }

                foreach ( string srs in srss )
                {
                    if ( !root.SRS.Contains( srs ) )
                    {
                        root.SRS.Add( srs );
                    }
                }

                foreach ( Layer childLayer in root.ChildLayers )
                {
                    InheritCRS( childLayer, root.CRS, root.SRS );
                }
            }

            // The root layer's own lists are left as they are; only its descendants receive its
            // codes.
            foreach ( Layer childLayer in capabilities.Capability.Layer.ChildLayers )
            {
                InheritCRS( childLayer, capabilities.Capability.Layer.CRS, capabilities.Capability.Layer.SRS );
            }
        }

        /// <summary>
        ///     Store the given server URL in the settings.
        /// </summary>
        /// <param name="serverUrl">The server URL to store.</param>
        private void StoreServerURL( string serverUrl )
        {
            // Keeps each distinct URL string once in the user settings, creating the collection on
            // first use. The settings are saved only when a new URL is added.
            if ( String.IsNullOrEmpty( serverUrl ) )
            {
                return;
            }

            if ( Settings.Default.LastWMSUris == null )
            {
                Settings.Default.LastWMSUris = new System.Collections.Specialized.StringCollection();
            }

            if ( Settings.Default.LastWMSUris.Contains( serverUrl ) )
            {
                return;
            }

            Settings.Default.LastWMSUris.Add( serverUrl );
            Settings.Default.Save();
        }

        /// <summary>
        /// The checks run in order: capabilities loaded, at least one checked leaf, a projection
        /// chosen, and then confirmation when more than one opaque layer is checked. The button has
        /// no DialogResult of its own, so the dialog closes only when all checks pass.
        /// </summary>
        private void BtnOkClick( object sender, EventArgs e )
        {
            if ( _wmsCapabilities == null )
            {
                MessageBox.Show( Resources.SelectServerToView, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            if ( !RequestLayers.Any() )
            {
                MessageBox.Show( Resources.SelectLayerToView, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            if ( this._consensusProjectionInfo is null )
            {
                MessageBox.Show( Resources.NoCRS, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            // With two or more opaque layers the user is asked to confirm. Answering No keeps the
            // dialog open unchanged.
            if ( RequestLayers.Count( rl => rl.Opaque ) > 1 )
            {
                if ( MessageBox.Show( Resources.MoreThanOneOpaqueLayer, Resources.Information, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No )
                {
                    return;
                }
            }

            if ( ( cmbServiceList.SelectedItem as ComboBoxItem )?.Tag is WMSDienstVorgabenWMSDienst vorgabenWmsDienst )
            {
                WmsVorgabeDienst = vorgabenWmsDienst;
            }

            #region 取得img/png/jpeg类型

            string mimeFormat = SelectMimeFormatFromCapabilies();

            #endregion

            #region 开启连接

            // The URI is passed as typed, without the added GetCapabilities parameters. The title
            // comes from the server title box, and the mime format may be null. Layer names and
            // titles are two separate walks in the same tree order, so their entries line up by
            // index.
            this.WmsRequest = new WmsRequest(ServiceTitle,
                tbServerURI.Text, CurrentServiceGetMapURL, CurrentServiceWMSVersion, mimeFormat,
                RequestLayers.Select( rl => rl.Name ).ToList(), RequestLayers.Select( rl => rl.Title ).ToList(), null, _consensusProjectionInfo,
                null, tbLogin.Text, tbPassword.Text );

            DialogResult = DialogResult.OK;

            #endregion
        }

        /// <summary>
        ///     Select an image format supported both by wmsRequest and the server from the available 'preferredMimeFormats'.
        /// </summary>
        /// <returns>
        ///     The selected image format mime type if some format is listed as preferred and also supported by the server. Null
        ///     otherwise.
        /// </returns>
        private string SelectMimeFormatFromCapabilies()
        {
            // The first entry of preferredMimeFormats that the server lists wins, so the
            // preference order decides, not the server's order. A server offering image/png and
            // image/jpeg yields image/jpeg. Matching is exact and case-sensitive, and the result
            // is null when nothing matches.
            List<string> availableMimeFormats = _wmsCapabilities?.Capability?.Request?.GetMap?.Format;

            if ( availableMimeFormats is not null )
            {
                foreach ( string preferedMimeFormat in preferredMimeFormats )
                {
                    if ( availableMimeFormats.Contains( preferedMimeFormat ) )
                    {
                        return preferedMimeFormat;
                    }
                }
            }

            return null;
        }

        /// <summary>
        ///     Initializes the layers/sytles lists from the capabilities.
        /// </summary>
        /// <param name="capabilities">The capabilities to use.</param>
        private void InitLayers( WmsCapabilities capabilities )
        {
            // The tree is cleared before the null check so that a failed fetch leaves no layers
            // from the previous server. The root layer itself becomes the top node.
            treeView1.Nodes.Clear();

            if ( capabilities == null )
            {
                return;
            }

            FillTree( treeView1.Nodes, capabilities.Capability.Layer );
            treeView1.ExpandAll();
        }

        /// <summary>
        ///     Shows the server details in the labels
        /// </summary>
        /// <param name="capabilities"></param>
        private void ShowServerDetails( WmsCapabilities capabilities )
        {
            // Null capabilities clear all three boxes, so old server text never remains after a
            // failed fetch.
            if ( capabilities is null )
            {
                tbServerTitle.Text = null;
                tbServerAbstract.Text = null;
                tbServerAccessConstraints.Text = null;
                return;
            }

            this.tbServerTitle.Text = capabilities.Service.Title;
            this.tbServerAbstract.Text = capabilities.Service.Abstract;
            // Access constraints and fees share one box, separated by a line break.
            string constraints = $"{capabilities.Service.AccessConstraints}{Environment.NewLine}{capabilities.Service.Fees}";
            this.tbServerAccessConstraints.Text = constraints;
        }

        private void TvLayersAfterSelect( object sender, TreeViewEventArgs e )
        {
        }

        private void gbSelectedLayer_Enter( object sender, EventArgs e )
        {
        }


        /// <summary>
        /// The blank entry carries a null tag, so selecting it empties the URI and disables the
        /// info button. The following fetch then returns early with an empty URL and clears the
        /// display.
        /// </summary>
        private void cmbServiceList_SelectedIndexChanged( object sender, EventArgs e )
        {
            var vorgabenDienst = ( (ComboBoxItem) this.cmbServiceList.SelectedItem ).Tag as WMSDienstVorgabenWMSDienst;

            if ( vorgabenDienst is null )
            {
                this.tbServerURI.Text = String.Empty;
                this.btnDienstInfo.Enabled = false;
            }
            else
            {
                this.tbServerURI.Text = vorgabenDienst.uri;
                this.btnDienstInfo.Enabled = true;
            }

            GetCapabilities();
        }

        /// <summary>
        /// Opens the preset's info URI through the shell with its default handler. The blank entry
        /// does nothing.
        /// </summary>
        private void btnDienstInfo_Click( object sender, EventArgs e )
        {
            var vorgabenDienst = ( (ComboBoxItem) this.cmbServiceList.SelectedItem ).Tag as WMSDienstVorgabenWMSDienst;

            if ( vorgabenDienst is not null )
            {
                var psi = new ProcessStartInfo { FileName =vorgabenDienst.infouri, UseShellExecute = true };
                Process.Start( psi );
            }
        }

        /// <summary>
        /// Help failures are written to the console and not shown to the user.
        /// </summary>
        private void btnHelp_Click( object sender, EventArgs e )
        {
            try
            {
                EvdaniaHelp.ShowHelp( EvdaniaHelpTopicId_HystemExtran.WMSDienst );
            }
            catch ( Exception exception )
            {
                Console.WriteLine( exception );
            }
        }


        /// <summary>
        /// The blank entry always comes first, followed by the presets sorted by name. The change
        /// handler is detached while index 0 is selected, so loading the dialog does not trigger a
        /// capabilities fetch.
        /// </summary>
        private void FrmWmsServerParameters_Load( object sender, EventArgs e )
        {
            this.cmbServiceList.Items.Add( new ComboBoxItem( String.Empty, null ) );
            
            /* Initialisierung des Drop-Down calls */
            foreach ( WMSDienstVorgabenWMSDienst wmsDienst in WMSVorgabenManager.Instance.Dienste.OrderBy( wmsDienst => wmsDienst.name ) )
            {
                this.cmbServiceList.Items.Add( new ComboBoxItem( wmsDienst.name, wmsDienst ) );
            }

            cmbServiceList.DisplayMember = "Name";
            _filledDefaultServices = true;

            if ( cmbServiceList.Items.Count > 0 )
            {
                this.cmbServiceList.SelectedIndexChanged -= this.cmbServiceList_SelectedIndexChanged;
                this.cmbServiceList.SelectedIndex = 0;
                this.cmbServiceList.SelectedIndexChanged += this.cmbServiceList_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Shows the projection chooser with the map projection and the current shared list.
        /// Cancelling keeps the earlier choice, and OK replaces it with the chooser's RequestCRS.
        /// Exceptions are logged and rethrown, and the cursor is restored in every case.
        /// </summary>
        private void btnPickRequestKBS_Click( object sender, EventArgs e )
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var wmsWebMapKonsensus = new FrmWMSShowConsentCRS(_mapProjectionInfo, this.LayerConsensusCRS ) { Icon = this.Icon };

                if ( wmsWebMapKonsensus.ShowDialog() != DialogResult.OK )
                {
                    return;
                }

                this._consensusProjectionInfo = wmsWebMapKonsensus.RequestCRS;
            }
            catch ( Exception exception )
            {
                Console.WriteLine( exception );
                throw;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Recomputes the projections shared by all checked leaf layers. After inheritance, each
        /// layer's CRS and SRS lists also hold its ancestors' codes.
        /// </summary>
        private void AfterCheck()
        {
            //Remove the dead entities.
            LayerConsensusCRS.Clear();

            // With nothing checked there is no shared projection, so any earlier choice is
            // dropped.
            if ( !RequestLayers.Any() )
            {
                _consensusProjectionInfo = null;
                LayerConsensusCRS.Clear();

                return;
            }

            var availableCRSes = new List<List<string>>();

            foreach ( Layer reqLayer in RequestLayers )
            {
                var localCRSList = new List<string>();

                foreach ( string crs in reqLayer.CRS )
                {
                    localCRSList.Add( crs );
                }

                foreach ( string srs in reqLayer.SRS )
                {
                    localCRSList.Add( srs );
                }

                availableCRSes.Add( localCRSList );
            }

            // Intersects the per-layer code lists on the exact strings, before lowercasing, so
            // "EPSG:4326" and "epsg:4326" in different layers do not match. Survivors are
            // lowercased, CRS:84 is mapped to EPSG:4326, and the prefix is stripped. A list
            // holding both CRS:84 and EPSG:4326 can therefore yield 4326 twice. For example,
            // {EPSG:25832, EPSG:4326} and {EPSG:4326, EPSG:3857} give just 4326.
            IEnumerable<int> updatedCRSList = ( from crsIntList in availableCRSes.Aggregate<IEnumerable<string>>( ( previousList, nextList ) => previousList.Intersect( nextList ) )
                                                    //uppercase or lowercase does not matter too much
                                                    //Only EPSG are considered (there are other CRS's - they are ignored
                                                select crsIntList.ToLowerInvariant() ).Select( str =>
                {
                    if ( str.Contains( "crs:84" ) )
                    {
                        str = "epsg:4326";
                    }
                    return str.Replace( "epsg:", String.Empty );
                } )
                .Select( str =>
                {
                    // Non-numeric codes and codes above 32767 fail to parse as short and become
                    // -1, which the next loop skips.
                    short result;
                    return short.TryParse( str, out result ) ? result : -1;
                } );

            var updatedCRSInfoList = new List<ProjectionInfo>();

            // Codes that ProjectionInfo cannot build are skipped silently, so the shared list can
            // be shorter than the intersection.
            foreach ( int authCode in updatedCRSList )
            {
                try
                {
                    if ( authCode != -1 )
                    {
                        updatedCRSInfoList.Add( ProjectionInfo.FromEpsgCode( authCode ) );
                    }
                }
                catch ( Exception )
                {
                }
            }

            //Cache the preferred consensus.
            LayerConsensusCRS = updatedCRSInfoList;

            // A chosen CRS that the checked layers no longer share is dropped.
            if ( _consensusProjectionInfo is not null && !LayerConsensusCRS.Any( lcrs => lcrs.AuthorityCode == _consensusProjectionInfo.AuthorityCode ) )
            {
                _consensusProjectionInfo = null;
            }

            //Pre-Choose the consensus, if it contains the map projection.
            if ( LayerConsensusCRS.Any( lcrs => lcrs.AuthorityCode == _mapProjectionInfo.AuthorityCode ) )
            {
                // This runs after the drop check, so the map projection replaces any earlier user
                // pick whenever all checked layers support it.
                _consensusProjectionInfo = _mapProjectionInfo;
            }
        }

        /// <summary>
        /// Every check change re-runs AfterCheck, keeping the shared list and the preselected
        /// projection in step with the tree.
        /// </summary>
        private void treeView1_CheckStateChanged( object sender, C1.Win.TreeView.C1TreeViewEventArgs e )
        {
            this.AfterCheck();
        }

        private void treeView1_CheckStateChanging( object sender, C1TreeViewCancelEventArgs e )
        {
            //此部分作用是如果节点没有设置标签则不能被选中
            if ( e.Node.Tag is null )
            {
                e.Cancel = true;
            }
        }

        #region Unused Class: StyleWrapper

        /// <summary>
        /// Displays a style by its title, falling back to its Name when the title is null or empty.
        /// </summary>
        private class StyleWrapper
        {
            public StyleWrapper( Style style )
            {
                this.Style = style;
            }

            public Style Style { get; }

            public override string ToString()
            {
                if ( !String.IsNullOrEmpty( this.Style.Title ) )
                {
                    return this.Style.Title;
                }
                return this.Style.Name;
            }
        }

        #endregion


        /// <summary>
        /// Pairs a display name with a preset service. Tag is null only for the blank entry. Load's
        /// DisplayMember of "Name" binds to the Name property.
        /// </summary>
        private class ComboBoxItem
        {
            public ComboBoxItem( string strName, object Tag )
            {
                this.Name = strName;
                this.Tag = Tag;
            }

            public object Tag { get; }
            public string Name { get; }
        }
    }
}
