using System;
using System.Drawing;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Plugins.WFSClient;
using DotSpatial.Projections;

namespace Evdania.Gis.WFSClient
{
    /// <summary>
    /// Klasse für Wfs Plugin für HUDRIS U2
    /// </summary>
    public class WfsPlugin : Extension
    {
        #region Member

        /// <summary>
        /// Fixed at construction, so every dialog opened later uses this same projection and
        /// extent.
        /// </summary>
        private readonly ProjectionInfo _modelProjection;
        private readonly Extent _modelExtent;

        #endregion Member

        #region Property

        /// <summary>
        /// Gibt ein Icon zurück
        /// </summary>
        /// <value>Icon</value>
        public Icon Icon { get; set; }

        #endregion Property

        #region Delegate

        /// <summary>
        /// Zeigt an, dass Wfs-Daten verfügbar sind
        /// </summary>
        public event EventHandler<WfsFeatureSetReceivedEventArgs> WfsDataAvailable;

        #endregion Delegate

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="modelProjection">Projektions-Information des Datenmodells</param>
        /// <param name="modelExtent">Ausdehnung des Datenmodells</param>
        public WfsPlugin(ProjectionInfo modelProjection, Extent modelExtent)
        {
            _modelProjection = modelProjection;
            _modelExtent = modelExtent;
        }

        #region Public

        /// <summary>
        /// Öffnet das Suchfenster nach verfügbaren Wfs-Diensten
        /// </summary>
        public void ShowWFSServerParametersDialog()
        {
            // Each call opens a new non-modal dialog; several can be open at once, and each
            // forwards its own results.
            var dlg = new FrmWfsServerParameters(_modelProjection, _modelExtent);
            if (Icon != null)
            {
                dlg.Icon = Icon;
            }
            // This subscription is never removed, so the dialog keeps this plugin referenced while
            // it lives.
            dlg.WfsFeatureSetReceived += InvokeWfsDataAvailable;
            dlg.Show();
        }

        #endregion Public

        #region Private

        private void InvokeWfsDataAvailable(object sender, WfsFeatureSetReceivedEventArgs e)
        {
            // Re-raised with the plugin as sender and the args unchanged; without a handler the
            // result is dropped.
            WfsDataAvailable?.Invoke(this, e);
        }

        #endregion Private
    }
}
