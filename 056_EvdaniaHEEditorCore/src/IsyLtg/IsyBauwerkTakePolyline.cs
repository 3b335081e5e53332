using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.IsyLtg
{
    /// <summary>
    /// Provides methods to handle geometry selection for ISY structure objects.
    /// </summary>
    internal class IsyBauwerkTakePolyline
    {
        private Form _callingForm;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsyBauwerkTakePolyline"/> class.
        /// </summary>
        /// <param name="callingForm">The form that initiates the geometry editing process.</param>
        /// <remarks>
        /// The <paramref name="callingForm"/> is used to manage UI interactions and synchronization during geometry editing operations.
        /// </remarks>
        public IsyBauwerkTakePolyline(Form callingForm)
        {
            _callingForm = callingForm;
        }

        /// <summary>
        /// Initiates the process to take and update the geometry of an ISY structure object.
        /// </summary>
        /// <param name="bauwerk">The ISY structure object to be updated.</param>
        public void Go(IsyBauwerkDO bauwerk)
        {
            long? _bauwerkId = null;
            object geom = bauwerk.Geometry2;
            double dSumPrKm = 0.0;
            string warning = "";

            HelperClassDialog.GipsCallingFormHelper helper = new HelperClassDialog.GipsCallingFormHelper(_callingForm);
            // Enables the network-map action for the calling form; it is switched back off at the
            // end whether or not a geometry was taken.
            helper.NetzplanAktion(true);

            // The map may return a new geometry, structure id, summed value and warning through
            // the ref arguments; the starting geometry is the structure's current one.
            if (EditorManager.Manager.NetzansichtOwner.GetPolylineArea(ref geom, ref _bauwerkId, ref dSumPrKm, ref warning, bauwerk.GipsNo, bauwerk.Name, true))
            {
                // The result is stored only when it is a MultiPolygon, the summed value exceeds
                // 0.001 and an id came back. Otherwise the structure stays unchanged and nothing
                // is saved.
                if (geom is MultiPolygon multipolygon && dSumPrKm > 0.001 && _bauwerkId.HasValue)
                {
                    bauwerk.Geometry2 = multipolygon;

                    var tosave = new System.Collections.Generic.List<EvdaniaObjektDO> { bauwerk };

                    // Saves only this one structure through the network view right after its
                    // geometry is replaced.
                    EditorManager.Manager.NetzansichtOwner.UpdateEntities(tosave, true);
                }
            }

            // Not reached if GetPolylineArea or UpdateEntities throws, so the map action would
            // then stay enabled.
            helper.NetzplanAktion(false);
        }
    }
}
