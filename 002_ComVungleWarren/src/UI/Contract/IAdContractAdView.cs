/*
 * Binds a generic Java view interface, nested inside AdContract, into C#. JNI names write the
 * nesting with a dollar sign, as in AdContract$AdView. The Java type parameter, bounded by
 * AdvertisementPresenter, is kept only in JavaTypeParameters; C# has no generic here, so
 * SetPresenter takes Java.Lang.Object, while its JNI signature names the erased bound.
 * IAdContractAdvertisementPresenter mirrors this: its Attach takes the view as Java.Lang.Object.
 * Each call goes through the invoker type named in its Register attribute. IWebAdContractWebAdView
 * extends this interface, so any implementer of it must also supply every member declared here.
 */
using System;
using Android.Content;
using Android.Runtime;
using Com.Vungle.Warren.UI.Contract;
using Java.Interop;

namespace Com.Vungle.Warren.UI.Contract
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdView']"
    [JavaTypeParameters(new string[] { "T extends com.vungle.warren.ui.contract.AdContract.AdvertisementPresenter" })]
    [Register("com/vungle/warren/ui/contract/AdContract$AdView", "", "Com.Vungle.Warren.UI.Contract.IAdContractAdViewInvoker")]
    public partial interface IAdContractAdView : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='close' and count(parameter)=0]"
        [Register("close", "()V", "GetCloseHandler:Com.Vungle.Warren.UI.Contract.IAdContractAdViewInvoker, Salad.Advertising.Vungle.Binding")]
        void Close();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='destroyAdView' and count(parameter)=0]"
        [Register("destroyAdView", "()V", "GetDestroyAdViewHandler:Com.Vungle.Warren.UI.Contract.IAdContractAdViewInvoker, Salad.Advertising.Vungle.Binding")]
        void DestroyAdView();

        // The getter maps to getWebsiteUrl with signature ()Ljava/lang/String;, returning a Java
        // string that the binding surfaces as a C# string. The property is read-only. Open and
        // ShowWebsite each take a string but are separate calls, and nothing shown here ties their
        // arguments to this value.
        string WebsiteUrl
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='getWebsiteUrl' and count(parameter)=0]"
            [Register("getWebsiteUrl", "()Ljava/lang/String;", "GetGetWebsiteUrlHandler:Com.Vungle.Warren.UI.Contract.IAdContractAdViewInvoker, Salad.Advertising.Vungle.Binding")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='open' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("open", "(Ljava/lang/String;)V", "GetOpen_Ljava_lang_String_Handler:Com.Vungle.Warren.UI.Contract.IAdContractAdViewInvoker, Salad.Advertising.Vungle.Binding")]
        void Open(string p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='pauseWeb' and count(parameter)=0]"
        [Register("pauseWeb", "()V", "GetPauseWebHandler:Com.Vungle.Warren.UI.Contract.IAdContractAdViewInvoker, Salad.Advertising.Vungle.Binding")]
        void PauseWeb();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='resumeWeb' and count(parameter)=0]"
        [Register("resumeWeb", "()V", "GetResumeWebHandler:Com.Vungle.Warren.UI.Contract.IAdContractAdViewInvoker, Salad.Advertising.Vungle.Binding")]
        void ResumeWeb();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='setImmersiveMode' and count(parameter)=0]"
        [Register("setImmersiveMode", "()V", "GetSetImmersiveModeHandler:Com.Vungle.Warren.UI.Contract.IAdContractAdViewInvoker, Salad.Advertising.Vungle.Binding")]
        void SetImmersiveMode();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='setOrientation' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("setOrientation", "(I)V", "GetSetOrientation_IHandler:Com.Vungle.Warren.UI.Contract.IAdContractAdViewInvoker, Salad.Advertising.Vungle.Binding")]
        void SetOrientation(int p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='setPresenter' and count(parameter)=1 and parameter[1][@type='T']]"
        [Register("setPresenter", "(Lcom/vungle/warren/ui/contract/AdContract$AdvertisementPresenter;)V", "GetSetPresenter_Lcom_vungle_warren_ui_contract_AdContract_AdvertisementPresenter_Handler:Com.Vungle.Warren.UI.Contract.IAdContractAdViewInvoker, Salad.Advertising.Vungle.Binding")]
        void SetPresenter(Java.Lang.Object p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='showCloseButton' and count(parameter)=0]"
        [Register("showCloseButton", "()V", "GetShowCloseButtonHandler:Com.Vungle.Warren.UI.Contract.IAdContractAdViewInvoker, Salad.Advertising.Vungle.Binding")]
        void ShowCloseButton();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='showDialog' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='android.content.DialogInterface.OnClickListener']]"
        [Register("showDialog", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Landroid/content/DialogInterface$OnClickListener;)V", "GetShowDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Landroid_content_DialogInterface_OnClickListener_Handler:Com.Vungle.Warren.UI.Contract.IAdContractAdViewInvoker, Salad.Advertising.Vungle.Binding")]
        void ShowDialog(string p0, string p1, string p2, string p3, IDialogInterfaceOnClickListener p4);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdView']/method[@name='showWebsite' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("showWebsite", "(Ljava/lang/String;)V", "GetShowWebsite_Ljava_lang_String_Handler:Com.Vungle.Warren.UI.Contract.IAdContractAdViewInvoker, Salad.Advertising.Vungle.Binding")]
        void ShowWebsite(string p0);

    }
}
