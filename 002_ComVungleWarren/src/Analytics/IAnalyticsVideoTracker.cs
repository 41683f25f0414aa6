using System;
using Android.Runtime;
using Com.Vungle.Warren.Analytics;

namespace Com.Vungle.Warren.Analytics
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.analytics']/interface[@name='AnalyticsVideoTracker']"
    [Register("com/vungle/warren/analytics/AnalyticsVideoTracker", "", "Com.Vungle.Warren.Analytics.IAnalyticsVideoTrackerInvoker")]
    public partial interface IAnalyticsVideoTracker : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.analytics']/interface[@name='AnalyticsVideoTracker']/method[@name='onProgress' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("onProgress", "(I)V", "GetOnProgress_IHandler:Com.Vungle.Warren.Analytics.IAnalyticsVideoTrackerInvoker, Salad.Advertising.Vungle.Binding")]
        void OnProgress(int p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.analytics']/interface[@name='AnalyticsVideoTracker']/method[@name='start' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("start", "(I)V", "GetStart_IHandler:Com.Vungle.Warren.Analytics.IAnalyticsVideoTrackerInvoker, Salad.Advertising.Vungle.Binding")]
        void Start(int p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.analytics']/interface[@name='AnalyticsVideoTracker']/method[@name='stop' and count(parameter)=0]"
        [Register("stop", "()V", "GetStopHandler:Com.Vungle.Warren.Analytics.IAnalyticsVideoTrackerInvoker, Salad.Advertising.Vungle.Binding")]
        void Stop();

    }
}
