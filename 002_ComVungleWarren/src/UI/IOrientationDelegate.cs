using System;
using Android.Runtime;
using Com.Vungle.Warren.UI;

namespace Com.Vungle.Warren.UI
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.ui']/interface[@name='OrientationDelegate']"
    [Register("com/vungle/warren/ui/OrientationDelegate", "", "Com.Vungle.Warren.UI.IOrientationDelegateInvoker")]
    public partial interface IOrientationDelegate : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.ui']/interface[@name='OrientationDelegate']/method[@name='setOrientation' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("setOrientation", "(I)V", "GetSetOrientation_IHandler:Com.Vungle.Warren.UI.IOrientationDelegateInvoker, Salad.Advertising.Vungle.Binding")]
        void SetOrientation(int p0);
    }
}
