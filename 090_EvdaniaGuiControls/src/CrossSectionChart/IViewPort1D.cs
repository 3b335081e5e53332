using System;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// General "1D viewPort" interface.
    /// </summary>
    /// <remarks>
    /// This interface strongly interacts with IScaler.
    /// Nothing in the whole interface tells us about units.
    /// In fact it works with dimensionless numbers only.
    /// Hence ViewPorts are units agnostic. They may be exploited
    /// in pair with <see cref="IScaler" /> implementation that scale values
    /// from one unit to another. But ViewPorts themselves does not know
    /// anything about IScaler. Note that all of this logic is hidden inside
    /// ViewPort1DBase that is abstract implementation of this interface.
    /// </remarks>
    internal interface IViewPort1D
    {
        /// <summary> Physical interval of View Port </summary>
        IDomain1D PhysicalInterval { get; set; }

        /// <summary>Determines whether the specified point (in physical coordinates) is visible </summary>
        /// <param name="point">Yes, 1D point</param>
        /// <returns>Yes or no</returns>
        bool IsVisibleInPhysical(double point);

        /// <summary>
        /// Determines whether the specified point (in device coordinates) is visible
        /// </summary>
        /// <param name="point">Yes, 1D point</param>
        /// <returns>Yes or no</returns>
        bool IsVisibleInDevice(int point);

        /// <summary> Converts value from physical units to device units. Return type is int since device
        /// coordinate space is integral </summary>
        /// <param name="point">The point.</param>
        int ConvertToDevice(double point);

        /// <summary>Converts the device point (1D) into physical point (1D).</summary>
        /// <param name="point">The location in device space</param>
        double ConvertToPhysical(int point);

        /// <summary>Convert a mere integer to physical double value. Does not change ViewPort state.</summary>
        /// <param name="point"></param>
        /// <returns></returns>
        double ConvertToPhysicalInterval(int point);

        /// <summary>Convert a mere physical double to integer device coordinate.
        /// The same as ConvertToDevice, but does not change ViewPort state.</summary>
        /// <param name="point"></param>
        /// <returns></returns>
        int ConvertToDeviceInterval(double point);
    }
}
