/*
 * Names the steps of a pickup flow, from en route to order complete.
 */
namespace DrariNo.ViewModels.Flybuy.Models
{
    public enum FlowStates
    {
        EnRoute,
        CarSaved,
        CarEdit,
        CarParked,
        OrderComplete
    }
}
