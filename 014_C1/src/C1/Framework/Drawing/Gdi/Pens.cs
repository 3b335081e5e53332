using System.Drawing;

namespace C1.Framework.Drawing.Gdi
{
    /// <summary>
    /// Provides the standard color pen.
    /// </summary>
    public static class Pens
    {
        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a transparent <see cref="Pen.Color"/>.
        /// </summary>
        public static Pen Transparent
        {
            get { return new ColorPen(Color.Transparent); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.AliceBlue"/> member.
        /// </summary>
        public static Pen AliceBlue
        {
            get { return new ColorPen(Color.AliceBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.AntiqueWhite"/> member.
        /// </summary>
        public static Pen AntiqueWhite
        {
            get { return new ColorPen(Color.AntiqueWhite); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Aqua"/> member.
        /// </summary>
        public static Pen Aqua
        {
            get { return new ColorPen(Color.Aqua); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Aquamarine"/> member.
        /// </summary>
        public static Pen Aquamarine
        {
            get { return new ColorPen(Color.Aquamarine); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Azure"/> member.
        /// </summary>
        public static Pen Azure
        {
            get { return new ColorPen(Color.Azure); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Beige"/> member.
        /// </summary>
        public static Pen Beige
        {
            get { return new ColorPen(Color.Beige); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Bisque"/> member.
        /// </summary>
        public static Pen Bisque
        {
            get { return new ColorPen(Color.Bisque); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Black"/> member.
        /// </summary>
        public static Pen Black
        {
            get { return new ColorPen(Color.Black); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.BlanchedAlmond"/> member.
        /// </summary>
        public static Pen BlanchedAlmond
        {
            get { return new ColorPen(Color.BlanchedAlmond); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Blue"/> member.
        /// </summary>
        public static Pen Blue
        {
            get { return new ColorPen(Color.Blue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.BlueViolet"/> member.
        /// </summary>
        public static Pen BlueViolet
        {
            get { return new ColorPen(Color.BlueViolet); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Brown"/> member.
        /// </summary>
        public static Pen Brown
        {
            get { return new ColorPen(Color.Brown); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.BurlyWood"/> member.
        /// </summary>
        public static Pen BurlyWood
        {
            get { return new ColorPen(Color.BurlyWood); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.CadetBlue"/> member.
        /// </summary>
        public static Pen CadetBlue
        {
            get { return new ColorPen(Color.CadetBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Chartreuse"/> member.
        /// </summary>
        public static Pen Chartreuse
        {
            get { return new ColorPen(Color.Chartreuse); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Chocolate"/> member.
        /// </summary>
        public static Pen Chocolate
        {
            get { return new ColorPen(Color.Chocolate); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Coral"/> member.
        /// </summary>
        public static Pen Coral
        {
            get { return new ColorPen(Color.Coral); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.CornflowerBlue"/> member.
        /// </summary>
        public static Pen CornflowerBlue
        {
            get { return new ColorPen(Color.CornflowerBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Cornsilk"/> member.
        /// </summary>
        public static Pen Cornsilk
        {
            get { return new ColorPen(Color.Cornsilk); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Crimson"/> member.
        /// </summary>
        public static Pen Crimson
        {
            get { return new ColorPen(Color.Crimson); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Cyan"/> member.
        /// </summary>
        public static Pen Cyan
        {
            get { return new ColorPen(Color.Cyan); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkBlue"/> member.
        /// </summary>
        public static Pen DarkBlue
        {
            get { return new ColorPen(Color.DarkBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkCyan"/> member.
        /// </summary>
        public static Pen DarkCyan
        {
            get { return new ColorPen(Color.DarkCyan); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkGoldenrod"/> member.
        /// </summary>
        public static Pen DarkGoldenrod
        {
            get { return new ColorPen(Color.DarkGoldenrod); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkGray"/> member.
        /// </summary>
        public static Pen DarkGray
        {
            get { return new ColorPen(Color.DarkGray); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkGreen"/> member.
        /// </summary>
        public static Pen DarkGreen
        {
            get { return new ColorPen(Color.DarkGreen); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkKhaki"/> member.
        /// </summary>
        public static Pen DarkKhaki
        {
            get { return new ColorPen(Color.DarkKhaki); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkMagenta"/> member.
        /// </summary>
        public static Pen DarkMagenta
        {
            get { return new ColorPen(Color.DarkMagenta); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkOliveGreen"/> member.
        /// </summary>
        public static Pen DarkOliveGreen
        {
            get { return new ColorPen(Color.DarkOliveGreen); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkOrange"/> member.
        /// </summary>
        public static Pen DarkOrange
        {
            get { return new ColorPen(Color.DarkOrange); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkOrchid"/> member.
        /// </summary>
        public static Pen DarkOrchid
        {
            get { return new ColorPen(Color.DarkOrchid); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkRed"/> member.
        /// </summary>
        public static Pen DarkRed
        {
            get { return new ColorPen(Color.DarkRed); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkSalmon"/> member.
        /// </summary>
        public static Pen DarkSalmon
        {
            get { return new ColorPen(Color.DarkSalmon); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkSeaGreen"/> member.
        /// </summary>
        public static Pen DarkSeaGreen
        {
            get { return new ColorPen(Color.DarkSeaGreen); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkSlateBlue"/> member.
        /// </summary>
        public static Pen DarkSlateBlue
        {
            get { return new ColorPen(Color.DarkSlateBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkSlateGray"/> member.
        /// </summary>
        public static Pen DarkSlateGray
        {
            get { return new ColorPen(Color.DarkSlateGray); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkTurquoise"/> member.
        /// </summary>
        public static Pen DarkTurquoise
        {
            get { return new ColorPen(Color.DarkTurquoise); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DarkViolet"/> member.
        /// </summary>
        public static Pen DarkViolet
        {
            get { return new ColorPen(Color.DarkViolet); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DeepPink"/> member.
        /// </summary>
        public static Pen DeepPink
        {
            get { return new ColorPen(Color.DeepPink); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DeepSkyBlue"/> member.
        /// </summary>
        public static Pen DeepSkyBlue
        {
            get { return new ColorPen(Color.DeepSkyBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DimGray"/> member.
        /// </summary>
        public static Pen DimGray
        {
            get { return new ColorPen(Color.DimGray); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.DodgerBlue"/> member.
        /// </summary>
        public static Pen DodgerBlue
        {
            get { return new ColorPen(Color.DodgerBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Firebrick"/> member.
        /// </summary>
        public static Pen Firebrick
        {
            get { return new ColorPen(Color.Firebrick); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.FloralWhite"/> member.
        /// </summary>
        public static Pen FloralWhite
        {
            get { return new ColorPen(Color.FloralWhite); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.ForestGreen"/> member.
        /// </summary>
        public static Pen ForestGreen
        {
            get { return new ColorPen(Color.ForestGreen); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Fuchsia"/> member.
        /// </summary>
        public static Pen Fuchsia
        {
            get { return new ColorPen(Color.Fuchsia); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Gainsboro"/> member.
        /// </summary>
        public static Pen Gainsboro
        {
            get { return new ColorPen(Color.Gainsboro); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.GhostWhite"/> member.
        /// </summary>
        public static Pen GhostWhite
        {
            get { return new ColorPen(Color.GhostWhite); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Gold"/> member.
        /// </summary>
        public static Pen Gold
        {
            get { return new ColorPen(Color.Gold); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Goldenrod"/> member.
        /// </summary>
        public static Pen Goldenrod
        {
            get { return new ColorPen(Color.Goldenrod); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Gray"/> member.
        /// </summary>
        public static Pen Gray
        {
            get { return new ColorPen(Color.Gray); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Green"/> member.
        /// </summary>
        public static Pen Green
        {
            get { return new ColorPen(Color.Green); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.GreenYellow"/> member.
        /// </summary>
        public static Pen GreenYellow
        {
            get { return new ColorPen(Color.GreenYellow); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Honeydew"/> member.
        /// </summary>
        public static Pen Honeydew
        {
            get { return new ColorPen(Color.Honeydew); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.HotPink"/> member.
        /// </summary>
        public static Pen HotPink
        {
            get { return new ColorPen(Color.HotPink); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.IndianRed"/> member.
        /// </summary>
        public static Pen IndianRed
        {
            get { return new ColorPen(Color.IndianRed); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Indigo"/> member.
        /// </summary>
        public static Pen Indigo
        {
            get { return new ColorPen(Color.Indigo); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Ivory"/> member.
        /// </summary>
        public static Pen Ivory
        {
            get { return new ColorPen(Color.Ivory); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Khaki"/> member.
        /// </summary>
        public static Pen Khaki
        {
            get { return new ColorPen(Color.Khaki); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Lavender"/> member.
        /// </summary>
        public static Pen Lavender
        {
            get { return new ColorPen(Color.Lavender); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LavenderBlush"/> member.
        /// </summary>
        public static Pen LavenderBlush
        {
            get { return new ColorPen(Color.LavenderBlush); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LawnGreen"/> member.
        /// </summary>
        public static Pen LawnGreen
        {
            get { return new ColorPen(Color.LawnGreen); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LemonChiffon"/> member.
        /// </summary>
        public static Pen LemonChiffon
        {
            get { return new ColorPen(Color.LemonChiffon); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LightBlue"/> member.
        /// </summary>
        public static Pen LightBlue
        {
            get { return new ColorPen(Color.LightBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LightCoral"/> member.
        /// </summary>
        public static Pen LightCoral
        {
            get { return new ColorPen(Color.LightCoral); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LightCyan"/> member.
        /// </summary>
        public static Pen LightCyan
        {
            get { return new ColorPen(Color.LightCyan); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LightGoldenrodYellow"/> member.
        /// </summary>
        public static Pen LightGoldenrodYellow
        {
            get { return new ColorPen(Color.LightGoldenrodYellow); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LightGreen"/> member.
        /// </summary>
        public static Pen LightGreen
        {
            get { return new ColorPen(Color.LightGreen); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LightGray"/> member.
        /// </summary>
        public static Pen LightGray
        {
            get { return new ColorPen(Color.LightGray); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LightPink"/> member.
        /// </summary>
        public static Pen LightPink
        {
            get { return new ColorPen(Color.LightPink); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LightSalmon"/> member.
        /// </summary>
        public static Pen LightSalmon
        {
            get { return new ColorPen(Color.LightSalmon); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LightSeaGreen"/> member.
        /// </summary>
        public static Pen LightSeaGreen
        {
            get { return new ColorPen(Color.LightSeaGreen); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LightSkyBlue"/> member.
        /// </summary>
        public static Pen LightSkyBlue
        {
            get { return new ColorPen(Color.LightSkyBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LightSlateGray"/> member.
        /// </summary>
        public static Pen LightSlateGray
        {
            get { return new ColorPen(Color.LightSlateGray); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LightSteelBlue"/> member.
        /// </summary>
        public static Pen LightSteelBlue
        {
            get { return new ColorPen(Color.LightSteelBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LightYellow"/> member.
        /// </summary>
        public static Pen LightYellow
        {
            get { return new ColorPen(Color.LightYellow); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Lime"/> member.
        /// </summary>
        public static Pen Lime
        {
            get { return new ColorPen(Color.Lime); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.LimeGreen"/> member.
        /// </summary>
        public static Pen LimeGreen
        {
            get { return new ColorPen(Color.LimeGreen); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Linen"/> member.
        /// </summary>
        public static Pen Linen
        {
            get { return new ColorPen(Color.Linen); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Magenta"/> member.
        /// </summary>
        public static Pen Magenta
        {
            get { return new ColorPen(Color.Magenta); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Maroon"/> member.
        /// </summary>
        public static Pen Maroon
        {
            get { return new ColorPen(Color.Maroon); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.MediumAquamarine"/> member.
        /// </summary>
        public static Pen MediumAquamarine
        {
            get { return new ColorPen(Color.MediumAquamarine); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.MediumBlue"/> member.
        /// </summary>
        public static Pen MediumBlue
        {
            get { return new ColorPen(Color.MediumBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.MediumOrchid"/> member.
        /// </summary>
        public static Pen MediumOrchid
        {
            get { return new ColorPen(Color.MediumOrchid); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.MediumPurple"/> member.
        /// </summary>
        public static Pen MediumPurple
        {
            get { return new ColorPen(Color.MediumPurple); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.MediumSeaGreen"/> member.
        /// </summary>
        public static Pen MediumSeaGreen
        {
            get { return new ColorPen(Color.MediumSeaGreen); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.MediumSlateBlue"/> member.
        /// </summary>
        public static Pen MediumSlateBlue
        {
            get { return new ColorPen(Color.MediumSlateBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.MediumSpringGreen"/> member.
        /// </summary>
        public static Pen MediumSpringGreen
        {
            get { return new ColorPen(Color.MediumSpringGreen); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.MediumTurquoise"/> member.
        /// </summary>
        public static Pen MediumTurquoise
        {
            get { return new ColorPen(Color.MediumTurquoise); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.MediumVioletRed"/> member.
        /// </summary>
        public static Pen MediumVioletRed
        {
            get { return new ColorPen(Color.MediumVioletRed); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.MidnightBlue"/> member.
        /// </summary>
        public static Pen MidnightBlue
        {
            get { return new ColorPen(Color.MidnightBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.MintCream"/> member.
        /// </summary>
        public static Pen MintCream
        {
            get { return new ColorPen(Color.MintCream); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.MistyRose"/> member.
        /// </summary>
        public static Pen MistyRose
        {
            get { return new ColorPen(Color.MistyRose); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Moccasin"/> member.
        /// </summary>
        public static Pen Moccasin
        {
            get { return new ColorPen(Color.Moccasin); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.NavajoWhite"/> member.
        /// </summary>
        public static Pen NavajoWhite
        {
            get { return new ColorPen(Color.NavajoWhite); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Navy"/> member.
        /// </summary>
        public static Pen Navy
        {
            get { return new ColorPen(Color.Navy); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.OldLace"/> member.
        /// </summary>
        public static Pen OldLace
        {
            get { return new ColorPen(Color.OldLace); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Olive"/> member.
        /// </summary>
        public static Pen Olive
        {
            get { return new ColorPen(Color.Olive); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.OliveDrab"/> member.
        /// </summary>
        public static Pen OliveDrab
        {
            get { return new ColorPen(Color.OliveDrab); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Orange"/> member.
        /// </summary>
        public static Pen Orange
        {
            get { return new ColorPen(Color.Orange); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.OrangeRed"/> member.
        /// </summary>
        public static Pen OrangeRed
        {
            get { return new ColorPen(Color.OrangeRed); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Orchid"/> member.
        /// </summary>
        public static Pen Orchid
        {
            get { return new ColorPen(Color.Orchid); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.PaleGoldenrod"/> member.
        /// </summary>
        public static Pen PaleGoldenrod
        {
            get { return new ColorPen(Color.PaleGoldenrod); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.PaleGreen"/> member.
        /// </summary>
        public static Pen PaleGreen
        {
            get { return new ColorPen(Color.PaleGreen); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.PaleTurquoise"/> member.
        /// </summary>
        public static Pen PaleTurquoise
        {
            get { return new ColorPen(Color.PaleTurquoise); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.PaleVioletRed"/> member.
        /// </summary>
        public static Pen PaleVioletRed
        {
            get { return new ColorPen(Color.PaleVioletRed); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.PapayaWhip"/> member.
        /// </summary>
        public static Pen PapayaWhip
        {
            get { return new ColorPen(Color.PapayaWhip); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.PeachPuff"/> member.
        /// </summary>
        public static Pen PeachPuff
        {
            get { return new ColorPen(Color.PeachPuff); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Peru"/> member.
        /// </summary>
        public static Pen Peru
        {
            get { return new ColorPen(Color.Peru); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Pink"/> member.
        /// </summary>
        public static Pen Pink
        {
            get { return new ColorPen(Color.Pink); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Plum"/> member.
        /// </summary>
        public static Pen Plum
        {
            get { return new ColorPen(Color.Plum); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.PowderBlue"/> member.
        /// </summary>
        public static Pen PowderBlue
        {
            get { return new ColorPen(Color.PowderBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Purple"/> member.
        /// </summary>
        public static Pen Purple
        {
            get { return new ColorPen(Color.Purple); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Red"/> member.
        /// </summary>
        public static Pen Red
        {
            get { return new ColorPen(Color.Red); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.RosyBrown"/> member.
        /// </summary>
        public static Pen RosyBrown
        {
            get { return new ColorPen(Color.RosyBrown); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.RoyalBlue"/> member.
        /// </summary>
        public static Pen RoyalBlue
        {
            get { return new ColorPen(Color.RoyalBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.SaddleBrown"/> member.
        /// </summary>
        public static Pen SaddleBrown
        {
            get { return new ColorPen(Color.SaddleBrown); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Salmon"/> member.
        /// </summary>
        public static Pen Salmon
        {
            get { return new ColorPen(Color.Salmon); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.SandyBrown"/> member.
        /// </summary>
        public static Pen SandyBrown
        {
            get { return new ColorPen(Color.SandyBrown); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.SeaGreen"/> member.
        /// </summary>
        public static Pen SeaGreen
        {
            get { return new ColorPen(Color.SeaGreen); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.SeaShell"/> member.
        /// </summary>
        public static Pen SeaShell
        {
            get { return new ColorPen(Color.SeaShell); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Sienna"/> member.
        /// </summary>
        public static Pen Sienna
        {
            get { return new ColorPen(Color.Sienna); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Silver"/> member.
        /// </summary>
        public static Pen Silver
        {
            get { return new ColorPen(Color.Silver); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.SkyBlue"/> member.
        /// </summary>
        public static Pen SkyBlue
        {
            get { return new ColorPen(Color.SkyBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.SlateBlue"/> member.
        /// </summary>
        public static Pen SlateBlue
        {
            get { return new ColorPen(Color.SlateBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.SlateGray"/> member.
        /// </summary>
        public static Pen SlateGray
        {
            get { return new ColorPen(Color.SlateGray); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Snow"/> member.
        /// </summary>
        public static Pen Snow
        {
            get { return new ColorPen(Color.Snow); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.SpringGreen"/> member.
        /// </summary>
        public static Pen SpringGreen
        {
            get { return new ColorPen(Color.SpringGreen); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.SteelBlue"/> member.
        /// </summary>
        public static Pen SteelBlue
        {
            get { return new ColorPen(Color.SteelBlue); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Tan"/> member.
        /// </summary>
        public static Pen Tan
        {
            get { return new ColorPen(Color.Tan); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Teal"/> member.
        /// </summary>
        public static Pen Teal
        {
            get { return new ColorPen(Color.Teal); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Thistle"/> member.
        /// </summary>
        public static Pen Thistle
        {
            get { return new ColorPen(Color.Thistle); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Tomato"/> member.
        /// </summary>
        public static Pen Tomato
        {
            get { return new ColorPen(Color.Tomato); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Turquoise"/> member.
        /// </summary>
        public static Pen Turquoise
        {
            get { return new ColorPen(Color.Turquoise); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Violet"/> member.
        /// </summary>
        public static Pen Violet
        {
            get { return new ColorPen(Color.Violet); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Wheat"/> member.
        /// </summary>
        public static Pen Wheat
        {
            get { return new ColorPen(Color.Wheat); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.White"/> member.
        /// </summary>
        public static Pen White
        {
            get { return new ColorPen(Color.White); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.WhiteSmoke"/> member.
        /// </summary>
        public static Pen WhiteSmoke
        {
            get { return new ColorPen(Color.WhiteSmoke); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.Yellow"/> member.
        /// </summary>
        public static Pen Yellow
        {
            get { return new ColorPen(Color.Yellow); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the <see cref="Color.YellowGreen"/> member.
        /// </summary>
        public static Pen YellowGreen
        {
            get { return new ColorPen(Color.YellowGreen); }
        }
    }
}
