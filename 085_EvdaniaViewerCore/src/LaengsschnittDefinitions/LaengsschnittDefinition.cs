/*
 * Holds the settings of one LaengsschnittDefinition, plus its LaengsschnittPfad, as a bindable
 * object. Every setter goes through SetProperty, which raises PropertyChanged only when the new
 * value differs from the stored one. GipsLaengsschnittRepository fills all properties on load and
 * sets Id and LastModified itself on save, so after Save those two match the stored row.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace Evdania.Viewer.Core.LaengsschnittDefinitions
{
    internal sealed class LaengsschnittDefinition : ObservableObject
    {
        /// <summary>
        /// These field defaults match the defaults the repository uses for missing columns: Id -1,
        /// Name empty, UseMaximum and HgLSDrawVollLaenge true, and the other flags false.
        /// </summary>
        private int _id = -1;
        private string _name = string.Empty;
        private string _kommentar;
        private double _startOfPositioning;
        private bool _useReferenzHeight;
        private double? _referenceHeight;
        private bool _showProfileCaption;
        private bool _showComputingCaption;
        private bool _connectHeights;
        private bool _showCrossings;
        private bool _showConnections;
        private bool _useMaximum = true;
        private string _hintergrundLSDefinition;
        private double? _hintergrundLSOffsetLinks;
        private double? _hintergrundLSOffsetRechts;
        private bool _hgLSDrawVollLaenge = true;
        private DateTime _lastModified;
        /// <summary>
        /// Pfad starts as an empty path rather than null; the setter still accepts null, which
        /// SavePath treats like an empty path.
        /// </summary>
        private LaengsschnittPfad _pfad = new LaengsschnittPfad();

        public int Id
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        public string Kommentar
        {
            get { return _kommentar; }
            set { SetProperty(ref _kommentar, value); }
        }

        public double StartOfPositioning
        {
            get { return _startOfPositioning; }
            set { SetProperty(ref _startOfPositioning, value); }
        }

        public bool UseReferenzHeight
        {
            get { return _useReferenzHeight; }
            set { SetProperty(ref _useReferenzHeight, value); }
        }

        public double? ReferenceHeight
        {
            get { return _referenceHeight; }
            set { SetProperty(ref _referenceHeight, value); }
        }

        public bool ShowProfileCaption
        {
            get { return _showProfileCaption; }
            set { SetProperty(ref _showProfileCaption, value); }
        }

        public bool ShowComputingCaption
        {
            get { return _showComputingCaption; }
            set { SetProperty(ref _showComputingCaption, value); }
        }

        public bool ConnectHeights
        {
            get { return _connectHeights; }
            set { SetProperty(ref _connectHeights, value); }
        }

        public bool ShowCrossings
        {
            get { return _showCrossings; }
            set { SetProperty(ref _showCrossings, value); }
        }

        public bool ShowConnections
        {
            get { return _showConnections; }
            set { SetProperty(ref _showConnections, value); }
        }

        public bool UseMaximum
        {
            get { return _useMaximum; }
            set { SetProperty(ref _useMaximum, value); }
        }

        public string HintergrundLSDefinition
        {
            get { return _hintergrundLSDefinition; }
            set
            {
                // HasBackgroundLS is derived from this value, so its change is announced only when
                // this value actually changed.
                if (SetProperty(ref _hintergrundLSDefinition, value))
                {
                    OnPropertyChanged("HasBackgroundLS");
                }
            }
        }

        public double? HintergrundLSOffsetLinks
        {
            get { return _hintergrundLSOffsetLinks; }
            set { SetProperty(ref _hintergrundLSOffsetLinks, value); }
        }

        public double? HintergrundLSOffsetRechts
        {
            get { return _hintergrundLSOffsetRechts; }
            set { SetProperty(ref _hintergrundLSOffsetRechts, value); }
        }

        public bool HgLSDrawVollLaenge
        {
            get { return _hgLSDrawVollLaenge; }
            set { SetProperty(ref _hgLSDrawVollLaenge, value); }
        }

        public bool HasBackgroundLS
        {
            get { return !string.IsNullOrEmpty(HintergrundLSDefinition); }
        }

        public DateTime LastModified
        {
            get { return _lastModified; }
            set { SetProperty(ref _lastModified, value); }
        }

        /// <summary>
        /// SetProperty compares references here, so edits inside the current path raise no
        /// PropertyChanged; the path's own Changed event reports those.
        /// </summary>
        public LaengsschnittPfad Pfad
        {
            get { return _pfad; }
            set { SetProperty(ref _pfad, value); }
        }
    }
}
