using System;
using Android.Runtime;
using Com.Vungle.Warren.UI.Contract;
using Com.Vungle.Warren.UI.State;
using JavascriptBridge;
using Java.Interop;

namespace Com.Vungle.Warren.UI.Contract
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']"
    [JavaTypeParameters(new string[] { "T extends com.vungle.warren.ui.contract.AdContract.AdView" })]
    [Register("com/vungle/warren/ui/contract/AdContract$AdvertisementPresenter", "", "Com.Vungle.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker")]
    public partial interface IAdContractAdvertisementPresenter : IMraidHandler, IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='attach' and count(parameter)=2 and parameter[1][@type='T'] and parameter[2][@type='com.vungle.warren.ui.state.OptionsState']]"
        [Register("attach", "(Lcom/vungle/warren/ui/contract/AdContract$AdView;Lcom/vungle/warren/ui/state/OptionsState;)V", "GetAttach_Lcom_vungle_warren_ui_contract_AdContract_AdView_Lcom_vungle_warren_ui_state_OptionsState_Handler:Com.Vungle.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, Salad.Advertising.Vungle.Binding")]
        void Attach(Java.Lang.Object p0, IOptionsState p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='detach' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register("detach", "(Z)V", "GetDetach_ZHandler:Com.Vungle.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, Salad.Advertising.Vungle.Binding")]
        void Detach(bool p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='generateSaveState' and count(parameter)=1 and parameter[1][@type='com.vungle.warren.ui.state.OptionsState']]"
        [Register("generateSaveState", "(Lcom/vungle/warren/ui/state/OptionsState;)V", "GetGenerateSaveState_Lcom_vungle_warren_ui_state_OptionsState_Handler:Com.Vungle.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, Salad.Advertising.Vungle.Binding")]
        void GenerateSaveState(IOptionsState p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='handleExit' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("handleExit", "(Ljava/lang/String;)Z", "GetHandleExit_Ljava_lang_String_Handler:Com.Vungle.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, Salad.Advertising.Vungle.Binding")]
        bool HandleExit(string p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='onViewConfigurationChanged' and count(parameter)=0]"
        [Register("onViewConfigurationChanged", "()V", "GetOnViewConfigurationChangedHandler:Com.Vungle.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, Salad.Advertising.Vungle.Binding")]
        void OnViewConfigurationChanged();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='restoreFromSave' and count(parameter)=1 and parameter[1][@type='com.vungle.warren.ui.state.OptionsState']]"
        [Register("restoreFromSave", "(Lcom/vungle/warren/ui/state/OptionsState;)V", "GetRestoreFromSave_Lcom_vungle_warren_ui_state_OptionsState_Handler:Com.Vungle.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, Salad.Advertising.Vungle.Binding")]
        void RestoreFromSave(IOptionsState p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='setEventListener' and count(parameter)=1 and parameter[1][@type='com.vungle.warren.ui.contract.AdContract.AdvertisementPresenter.EventListener']]"
        [Register("setEventListener", "(Lcom/vungle/warren/ui/contract/AdContract$AdvertisementPresenter$EventListener;)V", "GetSetEventListener_Lcom_vungle_warren_ui_contract_AdContract_AdvertisementPresenter_EventListener_Handler:Com.Vungle.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, Salad.Advertising.Vungle.Binding")]
        void SetEventListener(IAdContractAdvertisementPresenterEventListener p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='start' and count(parameter)=0]"
        [Register("start", "()V", "GetStartHandler:Com.Vungle.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, Salad.Advertising.Vungle.Binding")]
        void Start();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.contract']/interface[@name='AdContract.AdvertisementPresenter']/method[@name='stop' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='boolean']]"
        [Register("stop", "(ZZ)V", "GetStop_ZZHandler:Com.Vungle.Warren.UI.Contract.IAdContractAdvertisementPresenterInvoker, Salad.Advertising.Vungle.Binding")]
        void Stop(bool p0, bool p1);

    }
}
