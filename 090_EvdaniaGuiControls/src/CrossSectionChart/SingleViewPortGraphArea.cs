/*
 * Gives a graph area one viewport that it shares with its child areas, and implements zooming and
 * panning by replacing that viewport's physical port. Zoom, ZoomIn, ZoomOut and Translate each
 * supply a lambda that derives a new domain from the current port. UpdatePhysicalPorts applies the
 * overridable constraint, stores the result and raises PhysicalExtentChanged with the new port
 * under an empty name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    internal class SingleViewPortGraphArea : GraphArea, ISingleViewPortGraphArea
    {
        protected IViewPort2D m_viewPort;

        /// <summary>
        /// Setting the viewport marks this area for resizing and assigns it to each child
        /// implementing ISingleViewPortGraphArea; a child of this class continues the push
        /// downward.
        /// </summary>
        public IViewPort2D ViewPort
        {
            get => m_viewPort;
            set
            {
                m_viewPort = value;
                IsNeedResize = true;
                TransferViewPortToChildren();
            }
        }

        public virtual void TransferViewPortToChildren()
        {
            foreach (var childGraphArea in ChildAreas)
            {
                if (childGraphArea is ISingleViewPortGraphArea singleViewPortGraphArea)
                {
                    singleViewPortGraphArea.ViewPort = ViewPort;
                }
            }
        }

        /// <summary>
        /// Drawing is skipped until a viewport has been assigned.
        /// </summary>
        internal override bool CanDrawArea()
        {
            return base.CanDrawArea() && m_viewPort != null;
        }

        public void Zoom(double alpha, int deviceX, int deviceY)
        {
            // The middle moves toward the cursor point by (1 - alpha) of their distance, so if
            // Zoom scales the size by alpha about the middle, the cursor point keeps its relative
            // place: middle 0, size 10, cursor at 4 and alpha 0.5 give middle 2 and size 5, a
            // range of -0.5 to 4.5, and 4 stays 90% across.
            UpdatePhysicalPorts((viewPort, portName) =>
            {
                IDomain2D physicalDomain = new Domain2D(viewPort.PhysicalPort);
                double dx = viewPort.ConvertToPhysicalX(deviceX) - physicalDomain.MiddleX;
                double dy = viewPort.ConvertToPhysicalY(deviceY) - physicalDomain.MiddleY;
                physicalDomain.MiddleX += (1 - alpha) * dx;
                physicalDomain.MiddleY += (1 - alpha) * dy;
                physicalDomain.Zoom(alpha);
                return physicalDomain;
            });
        }

        public void ZoomIn(Rectangle deviceRectangle)
        {
            UpdatePhysicalPorts((viewPort, portName) =>
            {
                IDomain2D physicalDomain = new Domain2D(viewPort.PhysicalPort);
                physicalDomain.ZoomIn(viewPort.ConvertToPhysical(deviceRectangle));
                return physicalDomain;
            });
        }

        public void ZoomOut(Rectangle deviceRectangle)
        {
            UpdatePhysicalPorts((viewPort, portName) =>
            {
                IDomain2D physicalDomain = new Domain2D(viewPort.PhysicalPort);
                physicalDomain.ZoomOut(viewPort.ConvertToPhysical(deviceRectangle));
                return physicalDomain;
            });
        }

        public void Translate(Size vector)
        {
            UpdatePhysicalPorts((viewPort, portName) =>
            {
                IDomain2D physicalDomain = new Domain2D(viewPort.PhysicalPort);
                physicalDomain.Translate(viewPort.ConvertToPhysicalIntervalX(vector.Width), viewPort.ConvertToPhysicalIntervalY(vector.Height));
                return physicalDomain;
            });
        }
        
        private void UpdatePhysicalPorts(UpdateDomainAction updateAction)
        {
            IDomain2dCollection currentPhysicalDomains = new Domain2dCollection();
            // Any exception from the update or the constraint is swallowed, and the event still
            // fires with an empty collection; this includes the case where no viewport is set.
            try
            {
                IDomain2D domain2D = updateAction(m_viewPort, "");
                m_viewPort.PhysicalPort = GetPhysicalPortWithConstrains(domain2D);
                currentPhysicalDomains.Add("", m_viewPort.PhysicalPort);
            }
            catch (Exception)
            {
            }


            RaisePhysicalExtentChanged(currentPhysicalDomains);
        }

        /// <summary>
        /// Returns the domain unchanged here; SimpleXyWorkAreaAdvanced overrides it to stretch the
        /// domain to the plot's aspect ratio.
        /// </summary>
        protected virtual IDomain2D GetPhysicalPortWithConstrains(IDomain2D domain) => domain;

        public event OnPhysicalExtentChanged PhysicalExtentChanged;
        private void RaisePhysicalExtentChanged(IDomain2dCollection currentPhysicalDomains)
        {
            PhysicalExtentChanged?.Invoke(currentPhysicalDomains);
        }

        private class Domain2dCollection : Dictionary<string, IDomain2D>, IDomain2dCollection
        {
        }
    }
}
