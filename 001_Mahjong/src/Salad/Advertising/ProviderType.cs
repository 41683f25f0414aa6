/*
 * Ad provider categories: video, interstitial, banner and native.
 */
namespace Salad.Advertising {
    public enum ProviderType {
        Video,
        Interstitial,
        Banner,
        Native,
    }
}
