/*
 * Game services status: working, signed in, or signed out.
 */
namespace Salad {
    public enum GameServicesState {
        Working,
        SignedIn,
        SignedOut,
    }
}
