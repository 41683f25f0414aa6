/*
 * Ad formats used in mediation: banner, video, interstitial and native.
 */
namespace Wombat.Mediation {
    public enum AdType {        
        BannerAd,        
        VideoAd,        
        InterstitialAd,        
        NativeAd
    }
}
