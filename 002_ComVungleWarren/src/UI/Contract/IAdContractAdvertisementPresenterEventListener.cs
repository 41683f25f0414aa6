using System;
using Android.Runtime;
using Com.Vungle.Warren.UI.Contract;
using Java.Interop;

namespace Com.Vungle.Warren.UI.Contract
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter.EventListener']"
    [Register("com/vungle/warren/ui/contract/AdContract$AdvertisementPresenter$EventListener", "", "Com.Vungle.Warren.UI.Contract.IAdContractAdvertisementPresenterEventListenerInvoker")]
    public partial interface IAdContractAdvertisementPresenterEventListener : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter.EventListener']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='java.lang.Throwable'] and parameter[2][@type='java.lang.String']]"
        [Register("onError", "(Ljava/lang/Throwable;Ljava/lang/String;)V", "GetOnError_Ljava_lang_Throwable_Ljava_lang_String_Handler:Com.Vungle.Warren.UI.Contract.IAdContractAdvertisementPresenterEventListenerInvoker, Salad.Advertising.Vungle.Binding")]
        void OnError(Java.Lang.Throwable p0, string p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter.EventListener']/method[@name='onNext' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
        [Register("onNext", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetOnNext_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Vungle.Warren.UI.Contract.IAdContractAdvertisementPresenterEventListenerInvoker, Salad.Advertising.Vungle.Binding")]
        void OnNext(string p0, string p1, string p2);

    }
}
