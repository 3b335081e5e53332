using C1.Win.SuperTooltip;
using DotSpatial.Controls;
using DotSpatial.Data;
using Evdania.Basestructures;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evdania.Gis.Editor
{
    /// <summary>
    /// Specialized select function for the editor map with context menu and coordinate selection.
    /// </summary>
    internal class EditorSelectFunction : EvdaniaSelectFunction
    {
        #region Delegates

        /// <inheritdoc />
        public override event EvdaniaMapContextHandler EvdaniaMapContextEvent;

        #endregion

        #region Constructor

        /// <summary>
        /// Erzeugt eine neue Instanz der <see cref="EditorSelectFunction"/> Klasse. 
        /// </summary>
        /// <param name="map">Die Map für die der Selektionsvorgang stattfindet.</param>
        /// <param name="tooltip">Der Tooltip für den Selektionsvorgang.</param>
        /// <param name="manager">Der Manager für die auszuwählenden Layer.</param>
        internal EditorSelectFunction(EvdaniaMap map, C1SuperTooltip tooltip, EvdaniaLayerManager manager) : base(map, tooltip,
            manager)
        {
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override void RightMouseDown(GeoMouseArgs e)
        {
            if (EvdaniaMapContextEvent != null)
            {
                // Hit tolerance of 16 pixels with a second parameter of 2; the identifier also
                // converts the click pixel to map coordinates.
                ElementIdentifier elementFinder = new ElementIdentifier(Map, layerManager, 16, 2);
                Coordinate coord = elementFinder.PixelToProj(e.X, e.Y);
                HashSet<int> featureIds = elementFinder.GetElementList(e.X, e.Y, false);
                // More than 50 hits under the cursor shows no menu at all, so a crowded spot gives
                // no context menu rather than an overlong one.
                if (featureIds.Count > 50)
                {
                    return;
                }

                ContextMenuStrip contextStrip = new ContextMenuStrip();

                // Subscribers fill the empty strip for the clicked coordinate and feature ids; an
                // empty strip is still shown.
                EvdaniaMapContextEvent.Invoke(coord, featureIds, contextStrip);

                // The tooltip is switched off while the menu opens so it does not overlap the
                // strip, then switched back on.
                lock (tooltip)
                {
                    // Only a map that is a WinForms control can host the strip; otherwise nothing
                    // is shown.
                    if (Map is Control mapControl)
                    {
                        tooltip.Active = false;
                        tooltip?.Hide(mapControl);
                        contextStrip.Show(mapControl, e.Location);
                        tooltip.Active = true;
                    }
                }
            }
        }

        /// <summary>
        /// Remaining clicks in coordinate capture mode; zero means normal selection.
        /// </summary>
        private int _numberClicks;

        /// <summary>
        /// Startet den Selektionsvorgang für Koordinaten.
        /// </summary>
        /// <param name="handler">Der Handler für den Selektionsvorgang.</param>
        /// <param name="clicks">Die Anzahl der Klicks, nach denen der Selektionsvorgang endet.</param>
        public void StartCoordSelect(EventHandler handler, int clicks)
        {
            // The count is set before the base start so the first click already counts.
            _numberClicks = clicks;
            StartCoordSelect(handler);
        }

        /// <inheritdoc />
        protected override void OnMouseDown(GeoMouseArgs e)
        {
            // While clicks remain, each mouse down reports its geographic position instead of
            // selecting, e.g. 3 clicks give 3 results and then stop.
            if (_numberClicks > 0)
            {
                TransactionResultArgs args = new TransactionResultArgs
                {
                    xWert = e.GeographicLocation.X,
                    yWert = e.GeographicLocation.Y,
                    OK = true,
                    TransactionResult = e.GeographicLocation.X + "; " + e.GeographicLocation.Y
                };
                coordSelectHandler?.Invoke(this, args);
                // Capture ends only when the count reaches exactly zero; a start with zero or
                // fewer clicks never captures.
                _numberClicks--;
                if (_numberClicks == 0)
                {
                    StopCoordSelect();
                }
            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        #endregion
    }
}
