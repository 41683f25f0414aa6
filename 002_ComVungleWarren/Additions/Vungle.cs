using System;
using Android.Content;
using Android.Runtime;

namespace Com.Vungle.Warren
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren']/class[@name='Vungle']"
	[Register("com/vungle/warren/Vungle", DoNotGenerateAcw = true)]
	public sealed partial class Vungle : Java.Lang.Object
	{
		// The JNI calls of these members come with the rest of the binding.
		static Exception NotBound() => new NotSupportedException("com.vungle.warren.Vungle is not bound yet");

		[Register("init", "(Ljava/lang/String;Landroid/content/Context;Lcom/vungle/warren/InitCallback;)V", "")]
		public static void Init(string appId, Context context, IInitCallback callback) => throw NotBound();

		public static bool IsInitialized
		{
			[Register("isInitialized", "()Z", "")]
			get => false;
		}

		[Register("canPlayAd", "(Ljava/lang/String;)Z", "")]
		public static bool CanPlayAd(string id) => throw NotBound();

		[Register("loadAd", "(Ljava/lang/String;Lcom/vungle/warren/LoadAdCallback;)V", "")]
		public static void LoadAd(string id, ILoadAdCallback callback) => throw NotBound();

		[Register("playAd", "(Ljava/lang/String;Lcom/vungle/warren/AdConfig;Lcom/vungle/warren/PlayAdCallback;)V", "")]
		public static void PlayAd(string id, AdConfig settings, IPlayAdCallback listener) => throw NotBound();
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren']/class[@name='AdConfig']"
	[Register("com/vungle/warren/AdConfig", DoNotGenerateAcw = true)]
	public partial class AdConfig : Java.Lang.Object
	{
		[Register(".ctor", "()V", "")]
		public AdConfig()
		{
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren']/interface[@name='InitCallback']"
	[Register("com/vungle/warren/InitCallback", "", "Com.Vungle.Warren.IInitCallbackInvoker")]
	public partial interface IInitCallback : IJavaObject, IDisposable
	{
		[Register("onAutoCacheAdAvailable", "(Ljava/lang/String;)V", "GetOnAutoCacheAdAvailable_Ljava_lang_String_Handler:Com.Vungle.Warren.IInitCallbackInvoker, Salad.Advertising.Vungle.Binding")]
		void OnAutoCacheAdAvailable(string p0);

		[Register("onError", "(Ljava/lang/Throwable;)V", "GetOnError_Ljava_lang_Throwable_Handler:Com.Vungle.Warren.IInitCallbackInvoker, Salad.Advertising.Vungle.Binding")]
		void OnError(Java.Lang.Throwable p0);

		[Register("onSuccess", "()V", "GetOnSuccessHandler:Com.Vungle.Warren.IInitCallbackInvoker, Salad.Advertising.Vungle.Binding")]
		void OnSuccess();
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.vungle.warren']/interface[@name='LoadAdCallback']"
	[Register("com/vungle/warren/LoadAdCallback", "", "Com.Vungle.Warren.ILoadAdCallbackInvoker")]
	public partial interface ILoadAdCallback : IJavaObject, IDisposable
	{
		[Register("onAdLoad", "(Ljava/lang/String;)V", "GetOnAdLoad_Ljava_lang_String_Handler:Com.Vungle.Warren.ILoadAdCallbackInvoker, Salad.Advertising.Vungle.Binding")]
		void OnAdLoad(string p0);

		[Register("onError", "(Ljava/lang/String;Ljava/lang/Throwable;)V", "GetOnError_Ljava_lang_String_Ljava_lang_Throwable_Handler:Com.Vungle.Warren.ILoadAdCallbackInvoker, Salad.Advertising.Vungle.Binding")]
		void OnError(string p0, Java.Lang.Throwable p1);
	}
}

namespace Com.Vungle.Warren.Error
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.vungle.warren.error']/class[@name='VungleException']"
	[Register("com/vungle/warren/error/VungleException", DoNotGenerateAcw = true)]
	public partial class VungleException : Java.Lang.Exception
	{
	}
}
