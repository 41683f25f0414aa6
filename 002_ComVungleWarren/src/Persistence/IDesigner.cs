/*
 * Binds a Java interface for file and directory operations into C#. Each member carries a Register
 * attribute naming its Java method, its JNI signature and the invoker type that routes the call
 * into Java. The directories come back as Java file objects, not .NET paths. The string argument
 * to DeleteAssets and GetAssetDirectory selects which asset directory is acted on.
 */
using System;
using Android.Runtime;
using Com.Vungle.Warren.Persistence;
using Java.IO;

namespace Com.Vungle.Warren.Persistence
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.persistence']/interface[@name='Designer']"
    [Register("com/vungle/warren/persistence/Designer", "", "Com.Vungle.Warren.Persistence.IDesignerInvoker")]
    public partial interface IDesigner : IJavaObject, IDisposable
    {

        /// <summary>
        /// File resolves to Java.IO.File through the using Java.IO directive, because System.IO is
        /// not imported. Code that expects System.IO types must convert it, for example through its
        /// path. The getter maps to getCacheDirectory with signature ()Ljava/io/File;, so it takes
        /// nothing and returns a Java file object.
        /// </summary>
        File CacheDirectory
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.persistence']/interface[@name='Designer']/method[@name='getCacheDirectory' and count(parameter)=0]"
            [Register("getCacheDirectory", "()Ljava/io/File;", "GetGetCacheDirectoryHandler:Com.Vungle.Warren.Persistence.IDesignerInvoker, Salad.Advertising.Vungle.Binding")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.persistence']/interface[@name='Designer']/method[@name='clearCache' and count(parameter)=0]"
        [Register("clearCache", "()V", "GetClearCacheHandler:Com.Vungle.Warren.Persistence.IDesignerInvoker, Salad.Advertising.Vungle.Binding")]
        void ClearCache();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.persistence']/interface[@name='Designer']/method[@name='deleteAssets' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("deleteAssets", "(Ljava/lang/String;)V", "GetDeleteAssets_Ljava_lang_String_Handler:Com.Vungle.Warren.Persistence.IDesignerInvoker, Salad.Advertising.Vungle.Binding")]
        void DeleteAssets(string p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.persistence']/interface[@name='Designer']/method[@name='getAssetDirectory' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("getAssetDirectory", "(Ljava/lang/String;)Ljava/io/File;", "GetGetAssetDirectory_Ljava_lang_String_Handler:Com.Vungle.Warren.Persistence.IDesignerInvoker, Salad.Advertising.Vungle.Binding")]
        File GetAssetDirectory(string p0);
    }
}
