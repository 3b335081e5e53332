/*
 * Maps what is being drawn in a longitudinal section to a WPF color, or to null when no specific
 * color applies. The constructor converts five configured packed colors into fields. GetColor then
 * picks a color by purpose and, for element and calculation-run purposes, by the data object
 * passed along. A set built for the background section answers every request with dark gray, so
 * background geometry is drawn in one uniform color behind the foreground.
 */
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Media = System.Windows.Media;
using Colors = System.Windows.Media.Colors;
using Drawing = System.Drawing;

namespace Evdania.Laengsschnitt
{
    internal class ColorSet
    {
        /// <summary>
        /// Set once at construction. When true it overrides every purpose, including
        /// BezugshoehenVerbindung, which otherwise yields null.
        /// </summary>
        private bool _isHintergrundColorSet;

        /// <summary>
        /// Only these three Kanalart values have entries; the indexer in GetKantenColor finds no
        /// color for any other value.
        /// </summary>
        private readonly Dictionary<EKanalart, Media.Color> KanalartColorLUT = new()
        {
            { EKanalart.Schmutzwasser, Colors.Magenta },
            { EKanalart.Regenwasser, Colors.Blue },
            { EKanalart.Mischwasser,Colors.Brown },
        };

        private Media.Color RechenlaufTrockenColor;

        private Dictionary<int, Media.Color> RechenlaufColorLUT = [];

        internal static ColorSet Create(bool hintergrundLaengsschnitt, EvdaniaLaengsschnittKonfigurationDO konfiguration)
        {
            return new ColorSet(hintergrundLaengsschnitt, konfiguration);
        }

        private ColorSet(bool hintergrundLaengsschnitt, EvdaniaLaengsschnittKonfigurationDO konfiguration)
        {
            _isHintergrundColorSet = hintergrundLaengsschnitt;
            // The configuration stores a packed ARGB integer and FromRgb drops its alpha byte, so
            // every configured color ends up opaque; for example, 0x00FF0000 becomes opaque red.
            var rlTrockenfarbe = Drawing::Color.FromArgb(konfiguration.RLTWFarbe);
            RechenlaufTrockenColor = Media.Color.FromRgb(rlTrockenfarbe.R, rlTrockenfarbe.G, rlTrockenfarbe.B);

            var rl1farbe = Drawing::Color.FromArgb(konfiguration.RL1Farbe);
            // Keys 1 to 4 are the only calculation-run numbers that GetRechenlaufColor can
            // resolve.
            RechenlaufColorLUT.Add(1, Media.Color.FromRgb(rl1farbe.R, rl1farbe.G, rl1farbe.B));
            var rl2farbe = Drawing::Color.FromArgb(konfiguration.RL2Farbe);
            RechenlaufColorLUT.Add(2, Media.Color.FromRgb(rl2farbe.R, rl2farbe.G, rl2farbe.B));
            var rl3farbe = Drawing::Color.FromArgb(konfiguration.RL3Farbe);
            RechenlaufColorLUT.Add(3, Media.Color.FromRgb(rl3farbe.R, rl3farbe.G, rl3farbe.B));
            var rl4farbe = Drawing::Color.FromArgb(konfiguration.RL4Farbe);
            RechenlaufColorLUT.Add(4, Media.Color.FromRgb(rl4farbe.R, rl4farbe.G, rl4farbe.B));
        }

        internal Media.Color? GetColor(EColorPurpose colorPurpose, object? data = null)
        {
            if (_isHintergrundColorSet) return Colors.DarkGray;
            return colorPurpose switch
            {
                EColorPurpose.ElemColor => GetElemColor(data),
                EColorPurpose.GelaendeVerbindung => Colors.LawnGreen,
                EColorPurpose.DeckelhoehenVerbindung => Colors.ForestGreen,
                EColorPurpose.BezugshoehenVerbindung => null,
                EColorPurpose.Rechenlauf => GetRechenlaufColor(data),
                EColorPurpose.RechenlaufTrocken => RechenlaufTrockenColor,
                _ => Colors.DarkGoldenrod
            };
        }

        private Media.Color? GetRechenlaufColor(object? data)
        {
            // data must be a boxed int from 1 to 4. A null fails the unboxing cast, and any other
            // number has no entry.
            return RechenlaufColorLUT[(int)data];
        }

        private Media.Color? GetElemColor(object? data)
        {
            // Nodes and edges use separate tables. Anything that is not a KnotenDO, including
            // null, goes to the edge branch and gets AliceBlue unless a type arm matches.
            return data is KnotenDO
                    ? GetKnotenColor(data)
                    : GetKantenColor(data);
        }

        protected Media.Color? GetKnotenColor(object? data = null)
        {
            // Among nodes only infiltration elements get a color; null leaves the choice of color
            // to the caller.
            return data switch
            {
                VersickerungselementDO versi => Colors.Brown,
                _ => null,
            };
        }

        protected Media.Color? GetKantenColor(object? data = null)
        {
            // The first matching arm wins. Regulators and pipes take the color of their Kanalart,
            // while weirs, pumps, throttles and gates all share red.
            return data switch
            {
                QReglerDO qr => KanalartColorLUT[qr.Kanalart],
                HReglerDO hr => KanalartColorLUT[hr.Kanalart],
                RohrDO r => KanalartColorLUT[r.Kanalart],
                GrundSeitenauslassDO => Colors.Aqua,
                WehrDO => Colors.Red,
                PumpeDO => Colors.Red,
                DrosselDO => Colors.Red,
                SchieberDO => Colors.Red,
                _ => Colors.AliceBlue
            };
        }
    }
}
