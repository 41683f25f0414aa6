using Android.Runtime;
using Com.Vungle.Warren.UI.Contract;
using Java.Interop;

namespace Com.Vungle.Warren.UI.Contract
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='WebAdContract.WebAdPresenter']"
    [Register("com/vungle/warren/ui/contract/WebAdContract$WebAdPresenter", "", "Com.Vungle.Warren.UI.Contract.IWebAdContractWebAdPresenterInvoker")]
    public partial interface IWebAdContractWebAdPresenter : IAdContractAdvertisementPresenter
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='WebAdContract.WebAdPresenter']/method[@name='setAdVisibility' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register("setAdVisibility", "(Z)V", "GetSetAdVisibility_ZHandler:Com.Vungle.Warren.UI.Contract.IWebAdContractWebAdPresenterInvoker, Salad.Advertising.Vungle.Binding")]
        void SetAdVisibility(bool p0);
    }
}
