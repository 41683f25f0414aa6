/*
 * Ad formats for Salad advertising: video, interstitial and native.
 */
namespace Salad.Advertising {
    public enum AdType {
        Video,
        Interstiatial,
        Native
    }
}
