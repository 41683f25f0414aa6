using System;
using Android.Runtime;
using Com.Vungle.Warren.UI.State;

namespace Com.Vungle.Warren.UI.State
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.ui.state']/interface[@name='OptionsState']"
    [Register("com/vungle/warren/ui/state/OptionsState", "", "Com.Vungle.Warren.UI.State.IOptionsStateInvoker")]
    public partial interface IOptionsState : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.state']/interface[@name='OptionsState']/method[@name='getBoolean' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
        [Register("getBoolean", "(Ljava/lang/String;Z)Z", "GetGetBoolean_Ljava_lang_String_ZHandler:Com.Vungle.Warren.UI.State.IOptionsStateInvoker, Salad.Advertising.Vungle.Binding")]
        bool GetBoolean(string p0, bool p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.state']/interface[@name='OptionsState']/method[@name='getInt' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
        [Register("getInt", "(Ljava/lang/String;I)Ljava/lang/Integer;", "GetGetInt_Ljava_lang_String_IHandler:Com.Vungle.Warren.UI.State.IOptionsStateInvoker, Salad.Advertising.Vungle.Binding")]
        Java.Lang.Integer GetInt(string p0, int p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.state']/interface[@name='OptionsState']/method[@name='getString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("getString", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetString_Ljava_lang_String_Handler:Com.Vungle.Warren.UI.State.IOptionsStateInvoker, Salad.Advertising.Vungle.Binding")]
        string GetString(string p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.state']/interface[@name='OptionsState']/method[@name='put' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='T']]"
        [Register("put", "(Ljava/lang/String;Z)V", "GetPut_Ljava_lang_String_ZHandler:Com.Vungle.Warren.UI.State.IOptionsStateInvoker, Salad.Advertising.Vungle.Binding")]
        void Put(string p0, bool p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.state']/interface[@name='OptionsState']/method[@name='put' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='T']]"
        [Register("put", "(Ljava/lang/String;I)V", "GetPut_Ljava_lang_String_IHandler:Com.Vungle.Warren.UI.State.IOptionsStateInvoker, Salad.Advertising.Vungle.Binding")]
        void Put(string p0, int p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui.state']/interface[@name='OptionsState']/method[@name='put' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='T']]"
        [Register("put", "(Ljava/lang/String;Ljava/lang/String;)V", "GetPut_Ljava_lang_String_Ljava_lang_String_Handler:Com.Vungle.Warren.UI.State.IOptionsStateInvoker, Salad.Advertising.Vungle.Binding")]
        void Put(string p0, string p1);
    }
}
