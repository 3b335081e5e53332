/*
 * Maps one axis between a physical range and a device (pixel) interval. The scale m_deltaX is
 * physical units per pixel and is recomputed whenever the physical range changes. ConvertToDevice
 * and ConvertToPhysical map positions, while the Interval methods map lengths without the offsets.
 * In the Reverse direction the device axis runs the other way, which ViewPort2D uses for the
 * screen Y axis.
 */
using System;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    internal sealed class ViewPort1D : IViewPort1D
    {
        /// <summary>
        /// Public mutable field. Changing it switches the mapping direction at once, and no
        /// recalculation is needed because the scale does not depend on it.
        /// </summary>
        public TypeViewPortDirection TypeViewPort;

        private readonly Interval1D m_deviceInterval;

        private IDomain1D m_physicalInterval;

        /// <summary>
        /// Physical units per device unit: a range of size 100 over 200 pixels gives 0.5.
        /// </summary>
        private double m_deltaX;

        public ViewPort1D()
        {
            TypeViewPort = TypeViewPortDirection.Forward;
            m_physicalInterval = new Domain1D();
            m_deviceInterval = new Interval1D();
            ReCalcDelta();
        }

        public ViewPort1D(
            IDomain1D physicalInterval, Interval1D deviceInterval, TypeViewPortDirection typeViewPort)
        {
            TypeViewPort = typeViewPort;

            m_physicalInterval = physicalInterval;
            m_deviceInterval = deviceInterval;
            ReCalcDelta();
        }

        public ViewPort1D(
            IDomain1D physicalInterval, Interval1D deviceInterval)
            : this(physicalInterval, deviceInterval, TypeViewPortDirection.Forward)
        { }

        public ViewPort1D(double min, double size, int location, int width, TypeViewPortDirection typeViewPort)
        {
            TypeViewPort = typeViewPort;

            m_physicalInterval = new Domain1D(min, size);
            m_deviceInterval = new Interval1D(location, width);
            ReCalcDelta();
        }

        public ViewPort1D(double min, double size, int location, int width)
            : this(min, size, location, width, TypeViewPortDirection.Forward)
        { }

        #region IViewPort1D Members

        public IDomain1D PhysicalInterval
        {
            get => m_physicalInterval;
            set
            {
                m_physicalInterval = value;
                ReCalcDelta();
            }
        }

        private void ReCalcDelta()
        {
            // The device interval is fixed after construction, so only the PhysicalInterval setter
            // needs to call this again.
            m_deltaX = m_physicalInterval.SizeX / m_deviceInterval.Size;
        }

        public bool IsVisibleInPhysical(double point)
        {
            // Both ends of the range are inclusive.
            return m_physicalInterval.MinX <= point && m_physicalInterval.MaxX >= point;
        }

        public bool IsVisibleInDevice(int point)
        {
            // Both ends are inclusive: with location 10 and size 200, points 10 through 210 are
            // visible.
            return m_deviceInterval.Location <= point && !(m_deviceInterval.Location + m_deviceInterval.Size < point);
        }

        public int ConvertToDevice(double point)
        {
            int result = 0;

            switch (TypeViewPort)
            {
                case TypeViewPortDirection.Forward:
                    // With min 0, size 100, location 10 and width 200 (delta 0.5), physical 20
                    // maps to 40 + 10 = 50. The int cast truncates toward zero.
                    result = (int)((point - m_physicalInterval.MinX) / m_deltaX) + m_deviceInterval.Location;
                    break;
                case TypeViewPortDirection.Reverse:
                    // With the same setup in Reverse, physical 20 maps to 200 - 40 + 10 = 170, so
                    // MinX lands at the far end of the device interval.
                    result = m_deviceInterval.Size - (int)((point - m_physicalInterval.MinX) / m_deltaX) + m_deviceInterval.Location;
                    break;
            }

            return result;
        }

        public double ConvertToPhysical(int point)
        {
            double result = m_physicalInterval.MinX;

            try
            {
                switch (TypeViewPort)
                {
                    case TypeViewPortDirection.Forward:
                        // The Forward path subtracts the device Location, like
                        // ConvertToDevice.
                        result = m_physicalInterval.MinX + m_deltaX * (point - m_deviceInterval.Location);
                        break;
                    case TypeViewPortDirection.Reverse:
                        // Inverse of the Reverse branch of ConvertToDevice: with MaxX 100, device
                        // 170 gives 100 - 0.5 * 160 = 20.
                        result = m_physicalInterval.MaxX - m_deltaX * (point - m_deviceInterval.Location);
                        break;
                }
            }
            catch (Exception)
            {
                result = m_physicalInterval.MinX;
            }

            return result;
        }

        public double ConvertToPhysicalInterval(int point)
        {
            double result = 0.0;

            try
            {
                switch (TypeViewPort)
                {
                    case TypeViewPortDirection.Forward:
                        // Lengths ignore both the physical minimum and the device location; the
                        // Reverse direction only negates the sign.
                        result = m_deltaX * point;
                        break;
                    case TypeViewPortDirection.Reverse:
                        result = -m_deltaX * point;
                        break;
                }
            }
            catch (Exception)
            {
                result = 0.0;
            }

            return result;
        }

        public int ConvertToDeviceInterval(double point)
        {
            int result = 0;

            try
            {
                switch (TypeViewPort)
                {
                    case TypeViewPortDirection.Forward:
                        // Truncates toward zero: a length of 0.7 with delta 0.5 gives 1.
                        result = (int)(point / m_deltaX);
                        break;
                    case TypeViewPortDirection.Reverse:
                        result = -(int)(point / m_deltaX);
                        break;
                }
            }
            catch (Exception)
            {
                result = 0;
            }

            return result;
        }
        #endregion
    }
}
