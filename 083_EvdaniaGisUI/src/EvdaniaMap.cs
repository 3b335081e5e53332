/*
 * Extends the DotSpatial map control with a custom map frame, one-step zooming about the view
 * centre, temporary panning with the middle mouse button and a filtered file drop. When the
 * control is created, it builds the map frame and forwards the frame's extent changes through
 * ZoomChangedEvent. Mouse-down and mouse-up share the saved function mode, so they work as a pair.
 * A dropped file reaches the DragDrop callback only after OnDragDrop checks that there is one file
 * with a listed extension.
 */
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;
using Evdania.Gis.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Eigene Dotspatial.Map-Klasse, um Mapframe und LayerManager benutzen zu können.
    /// </summary>
    public class EvdaniaMap : Map, IMapProperties
    {
        #region Private Fields

        /// <summary>
        /// Function mode saved when the middle button goes down and read again when it comes up;
        /// both serializers skip it.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private FunctionMode oldFunction;
        
        #endregion

        #region Public Properties

        /// <summary>
        ///  Gets or sets the LayerManager for Map viscus the LayerFactory.
        /// </summary>
        [XmlIgnore]
        public EvdaniaLayerManager LayerManager { get; set; }

        /// <summary>
        /// Eventhandler DragDrop.
        /// </summary>
        public EventHandler<DragEventArgs> DragDrop { get; set; }

        #endregion

        #region Private Methods

        public EvdaniaMap()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            // setting up this control
            Name = "EvdaniaMap";
            MouseDown += EvdaniaMap_MouseDown;
            MouseUp += EvdaniaMap_MouseUp;
            BackColor = Color.White;
            Name = "Map";
            TabIndex = 4;
            Text = "Map";
            ResumeLayout(false);
        }

        /// <summary>
        /// To make sure Initialize is called.
        /// </summary>
        public void Initialize()
        {
            // Runs the same path as real control creation, so a map that is never shown still gets
            // a map frame; each call builds a new frame.
            OnCreateControl();
        }

        /// <summary>
        /// Creates the map frame when the control is created.
        /// </summary>
        protected override void OnCreateControl()
        {
            // In the designer the method returns before the base call, so no map frame exists
            // there.
            if (DesignMode || Site?.DesignMode == true)
            {
                return;
            }

            base.OnCreateControl();

            // The frame starts with a zero-size extent; the subscription below forwards every
            // later view change to ZoomChangedEvent.
            MapFrame = new MapFrameEvdania(this, new Extent(0, 0, 0, 0));
            MapFrame.ViewExtentsChanged += MapFrameOnViewExtentsChanged;
        }

        /// <summary>
        /// Zoomt eine Stufe hinein: der Ausschnitt wird um die Mitte auf 90 % verkleinert.
        /// </summary>
        public void ZoomIn()
        {
            Zoom(0.9);
        }

        /// <summary>
        /// Zoomt eine Stufe heraus: der Ausschnitt wird um die Mitte auf 100/90 vergrößert.
        /// </summary>
        public void ZoomOut()
        {
            Zoom(1 / 0.9);
        }

        private void Zoom(double faktor)
        {
            Extent ausschnitt = ViewExtents;
            // With no view, or an empty one, there is nothing to scale, so ViewExtents stays as it
            // is.
            if (ausschnitt == null || ausschnitt.IsEmpty())
            {
                return;
            }
            var mitte = ausschnitt.Center;
            // Scaling both half sizes about the centre keeps the midpoint fixed: for a view from 0
            // to 100 and factor 0.9, the half width is 45 and the new range is 5 to 95.
            double halbeBreite = ausschnitt.Width * faktor / 2, halbeHoehe = ausschnitt.Height * faktor / 2;
            ViewExtents = new Extent(mitte.X - halbeBreite, mitte.Y - halbeHoehe, mitte.X + halbeBreite, mitte.Y + halbeHoehe);
        }

        #endregion

        #region Event

        public event ZoomChangedEventHandler ZoomChangedEvent;

        public delegate void ZoomChangedEventHandler(object sender, ExtentArgs extentArgs);

        private void MapFrameOnViewExtentsChanged(object sender, ExtentArgs extentArgs)
        {
            ZoomChangedEvent?.Invoke(sender, extentArgs);
        }

        private void EvdaniaMap_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                oldFunction = FunctionMode;
                FunctionMode = FunctionMode.Pan;
                Cursor = Cursors.Hand;
            }
        }

        private void EvdaniaMap_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                // Only Select and None are restored; after a pan started from any other mode, the
                // map stays in Pan. Restoring Select goes through LayerManager, so it must be set
                // before the middle button is used.
                if (oldFunction == FunctionMode.Select)
                {
                    LayerManager.SetSelectFunction();
                }

                if (oldFunction == FunctionMode.None)
                {
                    FunctionMode = FunctionMode.None;
                    Cursor = Cursors.Help;
                }
            }
        }
        #endregion

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            // Starts true, so a drop whose data is not a DataObject reaches the callback without
            // any check.
            bool triggerEvent = true;

            if (drgevent.Data is DataObject dataObject)
            {
                string filepath = GetFilepathFromDragDropData(dataObject);
                if (string.IsNullOrEmpty(filepath))
                {
                    triggerEvent = false;
                }
                else
                {
                    // The comparison ignores case only while every DatabaseExtensions entry is
                    // itself lower-case, such as ".idbf".
                    string extension = Path.GetExtension(filepath).ToLower();
                    if (!DatabaseExtensions.Contains(extension))
                    {
                        triggerEvent = false;
                    }
                }
            }

            if (triggerEvent)
            {
                try
                {
                    DragDrop(this, drgevent);
                }
                catch { }
            }
        }
        private string GetFilepathFromDragDropData(DataObject dataObject)
        {
            if (!dataObject.GetDataPresent(DataFormats.FileDrop)) { return null; }

            string[] fileNames = (string[])dataObject.GetData(DataFormats.FileDrop, false);

            // Two or more dropped files give null, and OnDragDrop then rejects the drop.
            if (fileNames.Length == 1)
            {
                return fileNames[0];
            }

            return null;
        }

        #region IMapProperties Members

        /// <summary>
        /// These members read ViewExtents on each call, so they always report the current view.
        /// </summary>
        public double ExtentWidth => ViewExtents.Width;

        public double ExtentHeight => ViewExtents.Height;

        public double X => ViewExtents.X;

        public double Y => ViewExtents.Y;

        public List<string> DatabaseExtensions { get; set; } = [".idbf", ".idbm"];


        #endregion
    }
}
