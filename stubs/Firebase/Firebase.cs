// Stand-in of Firebase Cloud Messaging (Xamarin.Firebase.Messaging and Xamarin.Firebase.Iid): the
// app's messaging and instance-id services, the install's token kept in the app's data, and the
// cloud side (Fcm) that sends a message or a new token to the app's service, found by its intent
// filter as Android finds it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Emulation;

namespace Firebase.Messaging
{
	public class RemoteMessage : Java.Lang.Object
	{
		public RemoteMessage(IDictionary<string, string> data) { Data = data; }
		public IDictionary<string, string> Data { get; }
	}

	public class FirebaseMessagingService : Service
	{
		public virtual void OnMessageReceived(RemoteMessage message) { }
	}
}

namespace Firebase.Iid
{
	public class FirebaseInstanceIdService : Service
	{
		public virtual void OnTokenRefresh() { }
	}

	/// <summary>The install's token, kept in the app's preferences as Firebase keeps it.</summary>
	public class FirebaseInstanceId : Java.Lang.Object
	{
		const string Prefs = "com.google.android.gms.appid", TokenKey = "token";

		public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

		static ISharedPreferences Store => Application.Context.GetSharedPreferences(Prefs, FileCreationMode.Private);

		public string Token => Store.GetString(TokenKey, null);

		internal void SetToken(string token) => Store.Edit().PutString(TokenKey, token).Commit();
	}
}

namespace Firebase.Emulation
{
	/// <summary>The cloud side of Firebase Cloud Messaging, as the host or a test drives it.</summary>
	public static class Fcm
	{
		public const string MessagingEvent = "com.google.firebase.MESSAGING_EVENT";
		public const string InstanceIdEvent = "com.google.firebase.INSTANCE_ID_EVENT";

		/// <summary>Delivers a message with this data to the app's messaging service.</summary>
		public static void Send(IDictionary<string, string> data)
		{
			Console.WriteLine("[fcm] message: " + string.Join(", ", data.Select(d => d.Key + "=" + d.Value)));
			StartService<Messaging.FirebaseMessagingService>(MessagingEvent).OnMessageReceived(new Messaging.RemoteMessage(data));
		}

		/// <summary>Gives the install a new token and tells the app's instance-id service.</summary>
		public static string RefreshToken()
		{
			var token = Guid.NewGuid().ToString("N");
			Iid.FirebaseInstanceId.Instance.SetToken(token);
			Console.WriteLine("[fcm] new token " + token);
			StartService<Iid.FirebaseInstanceIdService>(InstanceIdEvent).OnTokenRefresh();
			return token;
		}

		/// <summary>Creates the app's [Service] that derives from T and has an intent filter for the action.</summary>
		static T StartService<T>(string action) where T : Service
		{
			var type = AppManifest.Types.FirstOrDefault(t => !t.IsAbstract && typeof(T).IsAssignableFrom(t) && t.GetCustomAttribute<ServiceAttribute>() != null
				&& t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(action)));
			if (type != null)
				return (T)Activator.CreateInstance(type);
			throw new InvalidOperationException("the app has no service for " + action);
		}
	}
}
