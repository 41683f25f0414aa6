using System;
using Android.Content;
using Android.Runtime;
using Com.Vungle.Warren.Persistence;
using Java.Interop;

namespace Com.Vungle.Warren.Persistence
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.persistence']/interface[@name='DBAdapter']"
    [Register("com/vungle/warren/persistence/DBAdapter", "", "Com.Vungle.Warren.Persistence.IDBAdapterInvoker")]
    [JavaTypeParameters(new string[] { "T" })]
    public partial interface IDBAdapter : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.persistence']/interface[@name='DBAdapter']/method[@name='fromContentValues' and count(parameter)=1 and parameter[1][@type='android.content.ContentValues']]"
        [Register("fromContentValues", "(Landroid/content/ContentValues;)Ljava/lang/Object;", "GetFromContentValues_Landroid_content_ContentValues_Handler:Com.Vungle.Warren.Persistence.IDBAdapterInvoker, Salad.Advertising.Vungle.Binding")]
        Java.Lang.Object FromContentValues(ContentValues p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.persistence']/interface[@name='DBAdapter']/method[@name='tableName' and count(parameter)=0]"
        [Register("tableName", "()Ljava/lang/String;", "GetTableNameHandler:Com.Vungle.Warren.Persistence.IDBAdapterInvoker, Salad.Advertising.Vungle.Binding")]
        string TableName();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.persistence']/interface[@name='DBAdapter']/method[@name='toContentValues' and count(parameter)=1 and parameter[1][@type='T']]"
        [Register("toContentValues", "(Ljava/lang/Object;)Landroid/content/ContentValues;", "GetToContentValues_Ljava_lang_Object_Handler:Com.Vungle.Warren.Persistence.IDBAdapterInvoker, Salad.Advertising.Vungle.Binding")]
        ContentValues ToContentValues(Java.Lang.Object p0);
    }
}
