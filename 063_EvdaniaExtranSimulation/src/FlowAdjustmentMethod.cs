/*
 * Two flow-adjustment methods; OnlineAdjustmentOptions defaults to LateralInflowPI.
 */
namespace Evdania.Extran.Simulation
{
    public enum FlowAdjustmentMethod
    {
        LateralInflowPI,
        MeasuredFlowConstraint
    }
}
