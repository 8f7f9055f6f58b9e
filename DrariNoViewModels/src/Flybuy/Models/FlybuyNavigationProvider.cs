using DrariNo.Models.Flybuy;

namespace DrariNo.ViewModels.Flybuy.Models
{
    /// <summary>
    /// The parameter passed between the curbside pickup pages: where the flow stands and the order.
    /// </summary>
    public class FlybuyNavigationProvider
    {
        public FlybuyNavigationProvider(FlowStates flowState, Order order)
        {
            FlowState = flowState;
            Order = order;
        }

        public FlowStates FlowState { get; }

        public Order Order { get; }
    }
}
