// Stand-in of the Java side of com.vungle.warren.Vungle, AdConfig and com.vungle.warren.error: a plain ad
// service. Init starts it on the SDK's thread; once it is started, an ad loads for any placement but an
// empty one, and a loaded ad plays to its end once; the callbacks come on the UI thread (written from the
// binding's names, signatures and comments).
using System.Collections.Generic;
using Android.Content;
using Android.Emulation;

namespace VungleJava
{
	[JavaClass("com/vungle/warren/Vungle")]
	internal sealed class Sdk : JObject
	{
		static readonly SDKExecutors executors = new SDKExecutors();
		static readonly HashSet<string> loaded = new HashSet<string>();
		static volatile bool initialized;

		static void Background(System.Action job) => Jvm.Invoke(executors.vungle, "execute.(Ljava/lang/Runnable;)V", new JTask(job));

		/// <summary>Calls the callback on the UI thread; a null callback hears nothing.</summary>
		static void Callback(object callback, string member, params object[] args)
		{
			if (callback != null)
				Jvm.Invoke(executors.ui, "execute.(Ljava/lang/Runnable;)V", new JTask(() => Jvm.Invoke(callback, member, args)));
		}

		[JavaMember("init.(Ljava/lang/String;Landroid/content/Context;Lcom/vungle/warren/InitCallback;)V")]
		static void Init(string appId, Context context, object callback) => Background(() =>
		{
			if (string.IsNullOrEmpty(appId) || context == null)
			{
				Callback(callback, "onError.(Ljava/lang/Throwable;)V", new VungleException("Vungle needs an app ID and a context"));
				return;
			}
			initialized = true;
			Callback(callback, "onSuccess.()V");
		});

		[JavaMember("isInitialized.()Z")]
		static bool IsInitialized() => initialized;

		[JavaMember("canPlayAd.(Ljava/lang/String;)Z")]
		static bool CanPlayAd(string placementId)
		{
			lock (loaded)
				return initialized && loaded.Contains(placementId);
		}

		[JavaMember("loadAd.(Ljava/lang/String;Lcom/vungle/warren/LoadAdCallback;)V")]
		static void LoadAd(string placementId, object callback) => Background(() =>
		{
			if (!initialized || string.IsNullOrEmpty(placementId))
			{
				Callback(callback, "onError.(Ljava/lang/String;Ljava/lang/Throwable;)V", placementId, new VungleException(initialized ? "No placement id is given" : "Vungle is not initialized"));
				return;
			}
			lock (loaded)
				loaded.Add(placementId);
			Callback(callback, "onAdLoad.(Ljava/lang/String;)V", placementId);
		});

		[JavaMember("playAd.(Ljava/lang/String;Lcom/vungle/warren/AdConfig;Lcom/vungle/warren/PlayAdCallback;)V")]
		static void PlayAd(string placementId, AdConfig settings, object callback)
		{
			bool playable;
			lock (loaded)
				playable = initialized && loaded.Remove(placementId);
			if (!playable)
			{
				Callback(callback, "onError.(Ljava/lang/String;Ljava/lang/Throwable;)V", placementId, new VungleException("No ad is loaded for " + placementId));
				return;
			}
			Callback(callback, "onAdStart.(Ljava/lang/String;)V", placementId);
			Callback(callback, "onAdEnd.(Ljava/lang/String;ZZ)V", placementId, true, false);
		}
	}

	[JavaClass("com/vungle/warren/AdConfig")]
	internal sealed class AdConfig : JObject
	{
		[JavaMember("<init>.()V")]
		public AdConfig() { }
	}

	[JavaClass("com/vungle/warren/error/VungleException")]
	internal sealed class VungleException : JException
	{
		public VungleException(string message) : base(message) { }
	}
}
