/*
 * Names the four ways a background picture can be drawn: centered, stretched, tiled or filled.
 */
using System.Windows.Forms;

namespace C1.Win.Themes.Shared
{
	internal enum BackgroundPictureDrawModeEnum { Center, Stretch, Tile, Fill }
}
