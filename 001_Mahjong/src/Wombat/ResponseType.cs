/*
 * Internal response kinds, including fallback cases and a hidden-ads case.
 */
namespace Wombat {
    enum ResponseType {
        Unknown,
        Fallback,
        AdsHidden,
        StandardWPBanner,
        FallbackToStandardWPBanner,
    }
}
