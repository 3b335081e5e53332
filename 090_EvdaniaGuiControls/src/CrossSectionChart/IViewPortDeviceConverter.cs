using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Punctually extracted interface for ease of BufferViewPort implementation.
    /// It has nothing to do with physical. Just constants. Used exclusively to
    /// implement MemoryBuffer.
    /// </summary>
    internal interface IViewPortDeviceConverter
    {
        /// <summary>Convert point from physical space x to device x</summary>
        /// <param name="pointX"></param>
        /// <returns></returns>
        int ConvertToDeviceX(double pointX);

        /// <summary>Convert point from physical space y to device y</summary>
        /// <param name="pointY"></param>
        /// <returns></returns>
        int ConvertToDeviceY(double pointY);

        /// <summary>Convert point 'length' along x direction from from physical space to device</summary>
        /// /// <param name="pointX"></param>
        int ConvertToDeviceIntervalX(double pointX);

        /// <summary>Convert point 'length' along y direction from from physical space to device</summary>
        /// /// <param name="pointY"></param>
        int ConvertToDeviceIntervalY(double pointY);

        /// <summary> Gets or sets device port. Returns rectangle in device coordinates that
        /// takes part in rendering process </summary>
        /// <remarks> DevicePort.x and Size.y are interpreted as integers and
        /// are always treated as rounded to the integer.
        /// </remarks>
        Rectangle DevicePort { get; set; }
    }
}
