using System;
using Android.Runtime;
using Com.Vungle.Warren.Network;
using Java.IO;

namespace Com.Vungle.Warren.Network
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren.network']/interface[@name='DownloadListener']"
    [Register("com/vungle/warren/network/DownloadListener", "", "Com.Vungle.Warren.Network.IDownloadListenerInvoker")]
    public partial interface IDownloadListener : IJavaObject, IDisposable
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.network']/interface[@name='DownloadListener']/method[@name='onComplete' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='java.io.File']]"
        [Register("onComplete", "(JLjava/io/File;)V", "GetOnComplete_JLjava_io_File_Handler:Com.Vungle.Warren.Network.IDownloadListenerInvoker, Salad.Advertising.Vungle.Binding")]
        void OnComplete(long p0, global::Java.IO.File p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.network']/interface[@name='DownloadListener']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='java.lang.Throwable']]"
        [Register("onError", "(JLjava/lang/Throwable;)V", "GetOnError_JLjava_lang_Throwable_Handler:Com.Vungle.Warren.Network.IDownloadListenerInvoker, Salad.Advertising.Vungle.Binding")]
        void OnError(long p0, global::Java.Lang.Throwable p1);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.vungle.warren.network']/interface[@name='DownloadListener']/method[@name='onProgress' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [Register("onProgress", "(II)V", "GetOnProgress_IIHandler:Com.Vungle.Warren.Network.IDownloadListenerInvoker, Salad.Advertising.Vungle.Binding")]
        void OnProgress(int p0, int p1);
    }
}
