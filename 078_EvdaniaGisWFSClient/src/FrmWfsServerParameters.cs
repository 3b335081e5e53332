/*
 * Lets the user pick a WFS server, either from a preset list read from an XML config file or by
 * typing a URL, then read its capabilities, choose a feature type and geometry attribute, and load
 * the features. The steps run in a fixed order. Load fills the preset list; picking a service sets
 * the URL and calls GetCapabilities; picking a feature type reads its attributes; picking an
 * attribute records the geometry field and tries a feature count; the add button calls Open. Open
 * hands the result to WfsFeatureSetReceived subscribers. Every WfsClient read goes through
 * HandleWebErrors, and the handlers after GetCapabilities use the _wfsClient it creates.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Plugins.WFSClient;
using Evdania.Basestructures;
using Evdania.Gis.UI;
using Evdania.Gis.WFSClient.Classes;
using Evdania.Gis.WFSClient.Classes.Capabilities;
using Evdania.Gis.WFSClient.Properties;
using Evdania.Gui.Controls;
using Renci.Data.Interop.OpenGIS.Ows;
using ServiceStack.Host;
using ProjectionInfo = DotSpatial.Projections.ProjectionInfo;

namespace Evdania.Gis.WFSClient
{
    /// <summary>
    ///     Frame zum Anmelden an einem Layer aus einem WFS-Service.
    /// </summary>
    public partial class FrmWfsServerParameters : FrmBasis
    {
        #region Fields

        /// <summary>
        /// Name of the attribute used as geometry. It is reset to null when a feature type is
        /// chosen, then set to the last attribute passing IsGeographicFieldValid, or to whichever
        /// attribute the user picks afterwards.
        /// </summary>
        private string _geographicField;
        /// <summary>
        /// Keeps the preset service list from being filled more than once by the Load handler.
        /// </summary>
        private bool _filledDefaultServices;
        /// <summary>
        /// Raised by Open with the loaded feature set, the type name and a "serverUrl/typeName"
        /// name. If a handler throws, a load error is shown and the dialog stays open.
        /// </summary>
        internal event EventHandler<WfsFeatureSetReceivedEventArgs> WfsFeatureSetReceived;
        /// <summary>
        /// Replaced on every GetCapabilities call, so the type, field and geometry settings from an
        /// earlier server do not carry over.
        /// </summary>
        private WfsClient _wfsClient;
        public EvdaniaLayerManager LayerManager;

        #endregion

        #region Constructor

        /// <summary>
        /// The map projection and extent are handed to each new WfsClient as ModelCrs and
        /// ModelExtent.
        /// </summary>
        public FrmWfsServerParameters(ProjectionInfo mapProjection, Extent mapExtent)
        {
            InitializeComponent();

            MapProjection = mapProjection;
            MapExtent = mapExtent;
        }

        #endregion

        #region Properties

        private ProjectionInfo MapProjection { get; }

        private Extent MapExtent { get; }

        #endregion

        #region private Methods

        private void UxGetCapabilitiesClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbServerURI.Text))
            {
                MessageBox.Show(Resources.WFSNoValidURL);
            }
            else
            {
                GetCapabilities();
            }
        }

        /// <summary>
        /// The feature count shows "N/A" instead of blank until a count has been read.
        /// </summary>
        private void ClearDialog()
        {
            tbAccessConstraints.Text = string.Empty;
            tbContact.Text = string.Empty;
            tbWFSVersion.Text = string.Empty;
            tbFeatureCount.Text = "N/A";
            tbFeatureKBS.Text = string.Empty;
            cmbFeatureLayers.Items.Clear();
            cmbFeatureAttributes.Items.Clear();
        }

        /// <summary>
        /// Always requests WFS version 1.1.0. Any early return leaves the add button disabled, so
        /// nothing can be loaded from a server whose capabilities failed.
        /// </summary>
        private void GetCapabilities()
        {
            ClearDialog();

            uxGroupWPS.Enabled = true;
            btnAddAsLayer.Enabled = false;

            if (string.IsNullOrEmpty(tbServerURI.Text))
            {
                return;
            }

            _wfsClient = new WfsClient
            {
                Server = tbServerURI.Text,
                Version = "1.1.0",
                ModelExtent = MapExtent,
                ModelCrs = MapProjection
            };

            // ParseWFSResponseXMLException is caught here because HandleWebErrors only handles
            // URI, HTTP and web exceptions.
            try
            {
                if (!HandleWebErrors(() => _wfsClient.ReadCapabilities("")))
                {
                    return;
                }
            }
            catch (ParseWFSResponseXMLException)
            {
                MessageBox.Show(Resources.ParseWFSXMLResponseException);
                return;
            }

            tbWFSVersion.Text = _wfsClient.WfsCapabilities.Version;

            if (_wfsClient.WfsCapabilities.ServiceProvider != null)
            {
                ServiceProvider serviceProvider = _wfsClient.WfsCapabilities.ServiceProvider;

                // The null-conditional chain turns each missing contact part into empty text after
                // its label instead of throwing.
                string text = $"{serviceProvider.ProviderName}{Environment.NewLine}Ansprechpartner: {serviceProvider.ServiceContact?.IndividualName}{Environment.NewLine}E-Mail: {serviceProvider.ServiceContact?.ContactInfo?.Address?.Emails?.FirstOrDefault()}{Environment.NewLine}Tel.: {serviceProvider.ServiceContact?.ContactInfo?.Phone?.Voice?.FirstOrDefault()}";

                tbContact.Text = text;
            }

            if (_wfsClient.WfsCapabilities.ServiceIdentification != null)
            {
                ServiceIdentification serviceIdentification = _wfsClient.WfsCapabilities.ServiceIdentification;

                // The fees go on the first line, followed by one line per access constraint.
                string text = serviceIdentification.Fees + Environment.NewLine;

                for (int i = 0; i < serviceIdentification.AccessConstraints.Count; i++)
                {
                    text += serviceIdentification.AccessConstraints[i] + Environment.NewLine;
                }

                tbAccessConstraints.Text = text;
            }

            cmbFeatureLayers.Items.Clear();

            // Adds each feature type name; choosing one fires
            // cmbFeatureLayers_SelectedIndexChanged.
            foreach (Renci.Data.Interop.OpenGIS.Wfs.FeatureTypeType featureType in _wfsClient.WfsCapabilities.FeatureTypeList.FeatureTypes)
            {
                cmbFeatureLayers.Items.Add(featureType.Name.Name);
            }

            uxGroupWPS.Enabled = true;
        }


        /// <summary>
        /// Returns true only if the action finishes. URI, HTTP and web errors are shown to the user
        /// and turned into false; any other exception reaches the caller.
        /// </summary>
        private bool HandleWebErrors(Action action)
        {
            try
            {
                action();
            }
            catch (UriFormatException ufe)
            {
                MessageBox.Show(ufe.Message + " (" + Resources.UriFormatException + ")");

                return false;
            }
            catch (HttpException ex)
            {
                MessageBox.Show($"{ex.Message} ({Resources.HttpErrorCode} {ex.StatusDescription})");

                return false;
            }
            catch (WebException wex)
            {
                MessageBox.Show(Resources.WebResponseFehler + " " + wex.Message);

                return false;
            }

            return true;
        }

        /// <summary>
        /// The blank first entry has a null Tag, so it clears the URL. GetCapabilities then only
        /// resets the dialog and returns. The group is disabled first and re-enabled inside
        /// GetCapabilities.
        /// </summary>
        private void UxListServerSelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbServiceList.SelectedIndex == -1)
            {
                btnDienstInfo.Enabled = false;
                return;
            }

            btnDienstInfo.Enabled = false;
            uxGroupWPS.Enabled = false;

            WFSDienstVorgabenWFSDienst wfsDienst = ((ComboBoxItem)cmbServiceList.SelectedItem).Tag as WFSDienstVorgabenWFSDienst;
            if (wfsDienst == null)
            {
                tbServerURI.Text = string.Empty;
                btnDienstInfo.Enabled = false;
            }
            else
            {
                tbServerURI.Text = wfsDienst.uri;
                btnDienstInfo.Enabled = false;
                btnDienstInfo.Enabled = !string.IsNullOrEmpty(wfsDienst.infouri);
            }

            GetCapabilities();
        }

        /// <summary>
        /// The finally block restores the cursor even if Open throws.
        /// </summary>
        private void btnAddAsLayer_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Open();
            }
            finally
            {
                Cursor = DefaultCursor;
            }
        }

        /// <summary>
        /// Looks up a preset service by exact URL match to get its name and consent URL. A URL that
        /// is not a preset uses itself as the name with an empty consent URL. If consent is
        /// refused, the method returns and the dialog stays open.
        /// </summary>
        private void Open()
        {
            string serverUrl = tbServerURI.Text;

            WFSDienstVorgabenWFSDienst serviceItem = WFSVorgabenManager.Instance.GetDienst(service => service.uri == serverUrl);

            string serviceName = string.Empty;
            string dsgvoUrl = string.Empty;
            if (serviceItem == null)
            {
                serviceName = serverUrl;
                dsgvoUrl = string.Empty;
            }
            else
            {
                serviceName = serviceItem.name;
                dsgvoUrl = serviceItem.dsgvouri;
            }

            if (!DSGVOUserConsent.WFSHasDSGVOUserConsent(serviceName, dsgvoUrl))
            {
                return;
            }

            // Re-checks the chosen attribute, because cmbFeatureAttributes_SelectedIndexChanged
            // enables the add button for any attribute, geometric or not.
            _wfsClient.Geometry = WfsClient.IsGeographicFieldValid(_wfsClient.Fields[_geographicField]) ? _geographicField : null;
            if (_wfsClient.Geometry == null)
            {
                MessageBox.Show(this, Resources.WFSNoValidGeometrieAttribut);
                btnAddAsLayer.Enabled = false;
                return;
            }

            Cursor = Cursors.WaitCursor;
            _wfsClient.TypeName = cmbFeatureLayers.Text;

            try
            {
                if (!HandleWebErrors(() => _wfsClient.ReadFeature(serverUrl)))
                {
                    Cursor = Cursors.Default;
                    return;
                }
            }
            catch (ParseWFSResponseXMLException)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(this, Resources.ParseWFSXMLResponseException);
                return;
            }

            // A null feature set returns without a message, and unlike the other exits it leaves
            // the wait cursor set.
            if (_wfsClient.Fea == null)
            {
                return;
            }

            if (_wfsClient.Fea.FeatureType == FeatureType.Unspecified)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(this, Resources.FehlerUnbekannterGeometrietyp);
                return;
            }

            try
            {
                // For example, URL "X" and layer "roads" give "X/roads".
                string fileName = $"{serverUrl}/{cmbFeatureLayers.Text}";
                WfsFeatureSetReceived?.Invoke(this, new WfsFeatureSetReceivedEventArgs(_wfsClient.Fea, _wfsClient.TypeName, fileName));
            }
            catch
            {
                Cursor = Cursors.Default;
                MessageBox.Show(this, Resources.FehlerBeimLadenDesLayers);
                return;
            }

            DialogResult = DialogResult.OK;
            Cursor = Cursors.Default;
            Close();
        }

        /// <summary>
        /// The handler is detached while index 0 is selected, so loading the form triggers no
        /// capabilities request for the blank entry.
        /// </summary>
        private void WfsServerParametersLoad(object sender, EventArgs e)
        {
            if (_filledDefaultServices)
            {
                return;
            }

            FillVorgabeWFSURIs();

            _filledDefaultServices = true;
            if (cmbServiceList.Items.Count > 0)
            {
                cmbServiceList.SelectedIndexChanged -= UxListServerSelectedIndexChanged;
                cmbServiceList.SelectedIndex = 0;
                cmbServiceList.SelectedIndexChanged += UxListServerSelectedIndexChanged;
            }
        }

        /// <summary>
        /// Reads config/SchemaVorgabeWFSDienste.xml under the startup path. A blank entry with a
        /// null Tag goes first, then the services sorted by name. DisplayMember "Name" shows
        /// ComboBoxItem.Name.
        /// </summary>
        private void FillVorgabeWFSURIs()
        {
            WFSDienstVorgaben vorgabenWfsDienste = WFSDienstVorgaben.LoadFromFile(Path.Combine(Path.Combine(HelperClassBase.StartupPath, "config"), "SchemaVorgabeWFSDienste.xml"));
            cmbServiceList.Items.Add(new ComboBoxItem(string.Empty, null));
            foreach (WFSDienstVorgabenWFSDienst vorgabWfsDienst in vorgabenWfsDienste.WFSDienst.OrderBy(wfsDienst => wfsDienst.name))
            {
                cmbServiceList.Items.Add(new ComboBoxItem(vorgabWfsDienst.name, vorgabWfsDienst));
            }

            cmbServiceList.DisplayMember = "Name";
        }

        /// <summary>
        /// Shows the CRS listed for the chosen type. It also clears the geometry field and disables
        /// the add button until the attributes have been read and one is selected.
        /// </summary>
        private void cmbFeatureLayers_SelectedIndexChanged(object sender, EventArgs e)
        {
            string typeName = cmbFeatureLayers.SelectedItem as string;

            if (string.IsNullOrEmpty(typeName))
            {
                return;
            }

            _wfsClient.TypeName = typeName;
            string serverUrl = tbServerURI.Text;

            tbFeatureKBS.Text = $"{_wfsClient.SupportedCrsPerFeatureType[_wfsClient.TypeName]}";

            _geographicField = null;
            btnAddAsLayer.Enabled = false;

            try
            {
                if (!HandleWebErrors(() => _wfsClient.ReadDescribeFeatureType(serverUrl)))
                {
                    return;
                }
            }
            catch (ParseWFSResponseXMLException)
            {
                MessageBox.Show(Resources.ParseWFSXMLResponseException);
                return;
            }

            cmbFeatureAttributes.Items.Clear();

            int counter = 0;
            int index = -1;
            // Each entry reads "key [type]". The last attribute that passes IsGeographicFieldValid
            // is preselected, which fires cmbFeatureAttributes_SelectedIndexChanged. For example,
            // with fields a and g where only g is valid, index 1 is selected and _geographicField
            // becomes "g".
            foreach (string key in _wfsClient.Fields.Keys)
            {
                cmbFeatureAttributes.Items.Add(key + " [" + _wfsClient.Fields[key] + "]");

                if (WfsClient.IsGeographicFieldValid(_wfsClient.Fields[key]))
                {
                    index = counter;
                    _geographicField = key;
                }

                counter++;
            }

            if (index != -1)
            {
                cmbFeatureAttributes.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Opens the service's info URL through the shell; blank or missing URLs do nothing.
        /// </summary>
        private void btnDienstInfo_Click(object sender, EventArgs e)
        {
            if (cmbServiceList.SelectedIndex == -1)
            {
                return;
            }

            WFSDienstVorgabenWFSDienst wfsDienst = ((ComboBoxItem)cmbServiceList.SelectedItem).Tag as WFSDienstVorgabenWFSDienst;

            if (wfsDienst != null && !string.IsNullOrWhiteSpace(wfsDienst.infouri))
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(wfsDienst.infouri) { UseShellExecute = true });
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The list was built by iterating Fields.Keys, so SelectedIndex maps back to the key with
        /// ElementAt. This holds only while Fields is unchanged since the list was filled.
        /// </summary>
        private void cmbFeatureAttributes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbFeatureAttributes.SelectedIndex < 0)
            {
                return;
            }

            _geographicField = _wfsClient.Fields.Keys.ElementAt(cmbFeatureAttributes.SelectedIndex);

            btnAddAsLayer.Enabled = true;

            try
            {
                GetFeatureCount();
            }
            catch
            {
                // we won't stop, if we can't get the featurecount -> may not be included in service ...
            }
        }

        /// <summary>
        /// Reads the count only when the selected attribute is a valid geometry field. If
        /// HandleWebErrors returns false or an exception occurs, the previous text (initially
        /// "N/A") stays.
        /// </summary>
        private void GetFeatureCount()
        {
            _wfsClient.Geometry = WfsClient.IsGeographicFieldValid(_wfsClient.Fields[_geographicField]) ? _geographicField : null;

            if (_wfsClient.Geometry == null)
            {
                return;
            }

            string serverUrl = tbServerURI.Text;

            _wfsClient.TypeName = cmbFeatureLayers.Text;
            try
            {
                if (!HandleWebErrors(() => _wfsClient.ReadFeatureCount(serverUrl)))
                {
                    return;
                }

                tbFeatureCount.Text = _wfsClient.FeatureCount.ToString();
            }
            catch
            {
                // we won't stop, if we can't get the featurecount -> may not be included in service ...
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.WFSDienst);
        }

        #endregion

        /// <summary>
        /// Pairs a display name with its preset service object, which is kept in Tag and is null
        /// for the blank entry.
        /// </summary>
        private class ComboBoxItem
        {
            public ComboBoxItem(string strName, object Tag)
            {
                this.Name = strName;
                this.Tag = Tag;
            }

            public object Tag { get; }

            public string Name { get; }
        }
    }
}
