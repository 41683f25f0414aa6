/*
 * Exposes a Java interface to C# as a read-only view of two values. The Register attributes tie
 * the interface and each getter to their Java names and JNI signatures, so property reads cross
 * into Java through the invoker type they name.
 */
using Android.Runtime;
using Com.Vungle.Warren.Persistence;
using System;
using System.Collections.Generic;

namespace Com.Vungle.Warren
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren']/interface[@name='VungleStaticApi']"
    [Register("com/vungle/warren/VungleStaticApi", "", "Com.Vungle.Warren.IVungleStaticApiInvoker")]
    public partial interface IVungleStaticApi : IJavaObject, IDisposable
    {

        /// <summary>
        /// Maps to isInitialized with signature ()Z, which takes no arguments and returns a Java
        /// boolean.
        /// </summary>
        bool IsInitialized
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren']/interface[@name='VungleStaticApi']/method[@name='isInitialized' and count(parameter)=0]"
            [Register("isInitialized", "()Z", "GetIsInitializedHandler:Com.Vungle.Warren.IVungleStaticApiInvoker, Salad.Advertising.Vungle.Binding")]
            get;
        }

        /// <summary>
        /// The JNI signature returns java.util.Collection, which the C# side exposes as
        /// ICollection&lt;string&gt;.
        /// </summary>
        ICollection<string> ValidPlacements
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren']/interface[@name='VungleStaticApi']/method[@name='getValidPlacements' and count(parameter)=0]"
            [Register("getValidPlacements", "()Ljava/util/Collection;", "GetGetValidPlacementsHandler:Com.Vungle.Warren.IVungleStaticApiInvoker, Salad.Advertising.Vungle.Binding")]
            get;
        }

    }
}
