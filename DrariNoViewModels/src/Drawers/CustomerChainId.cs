/*
 * Chain ids carry explicit numbers 1 and 4; wallet views have two states.
 */
namespace DrariNo.ViewModels.Drawers
{
    public enum CustomerChainId
    {
        MelleVio = 1,
        Fresco = 4
    }

    public enum WalletDisplayStates
    {
        Summary,
        MoneyBackOffers
    }
}
