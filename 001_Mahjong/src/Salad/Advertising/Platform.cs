/*
 * Store platforms: UWP plus two Android storefront targets.
 */
namespace Salad.Advertising {
    public enum Platform {
        UWP,

        AndroidGooglePlay,
        AndroidAmazonUnderground,
    }
}
