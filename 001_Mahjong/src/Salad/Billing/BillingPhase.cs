/*
 * Billing stages: initialize, CheckUnfulfiled, purchase and consume.
 */
namespace Salad.Billing {
    public enum BillingPhase {
        Initialize,
        CheckUnfulfiled,
        Purchase,
        Consume
    }
}
