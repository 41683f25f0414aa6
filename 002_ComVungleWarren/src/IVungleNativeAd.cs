using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Com.Vungle.Warren
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren']/interface[@name='VungleNativeAd']"
    [Register("com/vungle/warren/VungleNativeAd", "", "Com.Vungle.Warren.IVungleNativeAdInvoker")]
    public partial interface IVungleNativeAd : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren']/interface[@name='VungleNativeAd']/method[@name='finishDisplayingAd' and count(parameter)=0]"
        [Register("finishDisplayingAd", "()V", "GetFinishDisplayingAdHandler:Com.Vungle.Warren.IVungleNativeAdInvoker, Salad.Advertising.Vungle.Binding")]
        void FinishDisplayingAd();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren']/interface[@name='VungleNativeAd']/method[@name='renderNativeView' and count(parameter)=0]"
        [Register("renderNativeView", "()Landroid/view/View;", "GetRenderNativeViewHandler:Com.Vungle.Warren.IVungleNativeAdInvoker, Salad.Advertising.Vungle.Binding")]
        global::Android.Views.View RenderNativeView();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren']/interface[@name='VungleNativeAd']/method[@name='setAdVisibility' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register("setAdVisibility", "(Z)V", "GetSetAdVisibility_ZHandler:Com.Vungle.Warren.IVungleNativeAdInvoker, Salad.Advertising.Vungle.Binding")]
        void SetAdVisibility(bool p0);

    }
}
