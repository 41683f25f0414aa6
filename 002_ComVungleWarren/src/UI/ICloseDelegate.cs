using System;
using Android.Runtime;
using Com.Vungle.Warren.UI;

namespace Com.Vungle.Warren.UI
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.ui']/interface[@name='CloseDelegate']"
    [Register("com/vungle/warren/ui/CloseDelegate", "", "Com.Vungle.Warren.UI.ICloseDelegateInvoker")]
    public partial interface ICloseDelegate : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui']/interface[@name='CloseDelegate']/method[@name='close' and count(parameter)=0]"
        [Register("close", "()V", "GetCloseHandler:Com.Vungle.Warren.UI.ICloseDelegateInvoker, Salad.Advertising.Vungle.Binding")]
        void Close();
    }
}
