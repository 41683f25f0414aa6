using Android.Runtime;
using Com.Vungle.Warren.UI.Contract;
using Java.Interop;

namespace Com.Vungle.Warren.UI.Contract
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='WebAdContract.WebAdView']"
    [Register("com/vungle/warren/ui/contract/WebAdContract$WebAdView", "", "Com.Vungle.Warren.UI.Contract.IWebAdContractWebAdViewInvoker")]
    public partial interface IWebAdContractWebAdView : IAdContractAdView
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='WebAdContract.WebAdView']/method[@name='setVisibility' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register("setVisibility", "(Z)V", "GetSetVisibility_ZHandler:Com.Vungle.Warren.UI.Contract.IWebAdContractWebAdViewInvoker, Salad.Advertising.Vungle.Binding")]
        void SetVisibility(bool p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='WebAdContract.WebAdView']/method[@name='updateWindow' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register("updateWindow", "(Z)V", "GetUpdateWindow_ZHandler:Com.Vungle.Warren.UI.Contract.IWebAdContractWebAdViewInvoker, Salad.Advertising.Vungle.Binding")]
        void UpdateWindow(bool p0);
    }
}
