/*
 * Handles Firebase push messaging for the game. One service turns incoming data messages into a
 * local notification whose tap reopens the main activity with the message data as intent extras.
 * Another service forwards refreshed registration tokens to the game's backend. At startup,
 * PushNotificationController checks Google Play services and shows a dialog when they are
 * unavailable. Only when they are available does it inspect the launch intent: a promo flag in the
 * extras logs the click with its promotion id and, when the flag is "true", opens the store link
 * carried in the message.
 */
using Firebase.Messaging;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.App;
using Android.Media;
using Android.Net;

using System.Collections.Generic;
using System;
using Salad;

namespace Salad.PushNotifications
{
	/// <summary>
	/// The concrete receiver registered for Firebase message events; it only supplies the activity
	/// a tap opens and the notification icon.
	/// </summary>
	[Service]
	[IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
	public class SaladFirebaseMessageReciever : SaladFirebaseMessagingReceiverBase 
	{
		protected override System.Type MainActivityType
		{
			get
			{
				return typeof(Mahjong.MainActivity);
			}
		}

		protected override int Icon
		{
			get
			{
				return Resource.Drawable.icon;
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Registered for token refresh events; each new token is passed on so the backend can reach
	/// this device.
	/// </summary>
	[Service]
	[IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
	public class SaladFirebaseIIDService : Firebase.Iid.FirebaseInstanceIdService
	{
		public override void OnTokenRefresh ()
		{
			Wombat.WombatLib.LogPlatform("Push lib version: " + PushNotificationController.GetPushLibVersion());
			// The token can be null here; SendRegistrationToServer ignores a null token.
			var refreshedToken = Firebase.Iid.FirebaseInstanceId.Instance.Token;
			Log.Info(Wombat.WombatLib.GetLogTagPushNotifications(), "OnTokenRefresh: " + refreshedToken);

			SendRegistrationToServer(refreshedToken);
			
			Log.Info(Wombat.WombatLib.GetLogTagPushNotifications(), "OnTokenRefresh done");
		}
		
		void SendRegistrationToServer (string token)
		{
			if(token == null)
			{
				return;
			}
			
			Wombat.WombatLib.OnRegisterPushToken_AndroidService(this, token); // do not use current activity, this is offline service.
		}
	}

	
	
	
	public class PushNotificationController
	{
		/// <summary>
		/// Request code for the Play services resolution dialog; the dialog's result comes back to
		/// the activity with this code.
		/// </summary>
		public const int ACTIVITY_REQUEST_GOOGLE_PLAY_SERVICES = 275;
		
		/// <summary>
		/// Written to the platform log on every token refresh.
		/// </summary>
		public static int GetPushLibVersion()
		{
			return 1;
		}
	
		
		
		
		/// <summary>
		/// Call this from the activity with its current intent. The Play services check runs first
		/// so its dialog can appear even when the intent is skipped. Any failure while handling the
		/// intent is logged rather than thrown.
		/// </summary>
		public static void Initialize(Android.App.Activity activity, Android.Content.Intent intent)
		{
			bool playServicesAvailableYet = IsPlayServicesAvailableYet(); // reshow dialog message if needed

			try
			{
				if(playServicesAvailableYet)
				{
					CheckIfGameWasStartedByPushNotification(intent);
				}
			}
			catch(System.Exception ex)
			{
				SaladEventLogger.LogAsync("PushNotificationController", "PushNotificationController::Initialize failed: " + ex.ToString() + " ## ", true);
			}
		}
		
		
		
		/// <summary>
		/// Any external activity (like confirmation page) will restart app with Activity.Intent == notification, but previous ReceiveData() is not being called. Add special handling for this case
		/// this is being called in both cases - app has been started from push notification OR resumed from history
		/// </summary>
		public static void CheckIfGameWasStartedByPushNotification(Android.Content.Intent intent)
		{
			LogPushClickAndOpenStoreIfNeeded(intent);
		}
		
		
		
		static void LogPushClickAndOpenStoreIfNeeded(Android.Content.Intent intent)
		{
			if(intent == null)
			{
				Log.Verbose(Wombat.WombatLib.GetLogTagPushNotifications(), "LogPushClickAndOpenStoreIfNeeded: null intent");
				return;
			}
			
			// A missing extra comes back as an empty string, so the length checks below cover both
			// absent and empty values.
			string isPromoUpdateStr = GetStringSafeFromIntent(intent, "lorvivioPromoEnbl");

			// Any non-empty flag logs the click, but only "true" also opens the store.
			if(isPromoUpdateStr != null && isPromoUpdateStr.Length > 0)
			{
				Log.Verbose(Wombat.WombatLib.GetLogTagPushNotifications(), "Cross promo?: " + isPromoUpdateStr);

				// cross promo found
				string promotionId = GetStringSafeFromIntent(intent, "lorvivioPromoId");
					
				// The promotion id is reported only when present; otherwise the problem is logged.
				if(promotionId != null && promotionId.Length > 0)
				{
					Wombat.WombatLib.OnPushClickAction_AndroidService(Microsoft.Xna.Framework.Game.Activity, promotionId);
				}
				else
				{
					SaladEventLogger.LogAsync("PushNotificationController", "OnDataRecievedFromPushNotification: bad reEngegamentId", true);
				}
					
				
				// Launch desired store
				if( isPromoUpdateStr != null && isPromoUpdateStr.ToLower().CompareTo("true") == 0)
				{
					Log.Verbose(Wombat.WombatLib.GetLogTagPushNotifications(), "Opening store");
					// The store URL comes from the message data; nothing opens if it is missing.
					string clickAction = GetStringSafeFromIntent(intent, "lorvivioClickAction");
					if(clickAction != null && clickAction.Length > 0)
					{
						Wombat.WombatLib.DetectAndLaunchStoreUsingFullMarketURL(clickAction);
					}
				}
			}
		}
		
		/// <summary>
		/// Turns a missing extra into an empty string, so callers never get null.
		/// </summary>
		static string GetStringSafeFromIntent(Android.Content.Intent intent, string key)
		{
			string result = intent.GetStringExtra(key);
			if(result == null)
			{
				result = "";
			}
			return result;
		}
		
		
		
		
		

		static bool IsPlayServicesAvailableYet()
		{
			Android.Gms.Common.GoogleApiAvailability googleApi = Android.Gms.Common.GoogleApiAvailability.Instance;
			int resultEnum = googleApi.IsGooglePlayServicesAvailable(Android.App.Application.Context);

			// If the check fails, a user-resolvable error shows Google's own fix dialog; otherwise
			// a non-cancelable notice warns that the game may misbehave. Both paths return false,
			// so the launch intent is not inspected on this start.
			if(resultEnum != Android.Gms.Common.ConnectionResult.Success)
			{
				if (googleApi.IsUserResolvableError(resultEnum) &&
					googleApi.ShowErrorDialogFragment(Microsoft.Xna.Framework.Game.Activity, resultEnum, ACTIVITY_REQUEST_GOOGLE_PLAY_SERVICES))
				{
					// When the dialog is closed, activity will return ActivityResult
					return false;
				}
				else
				{
					AlertDialog.Builder alert = new AlertDialog.Builder(Microsoft.Xna.Framework.Game.Activity);
					alert.SetCancelable(false);

					alert.SetTitle("Google play services not supported, game may not work as expected: " + googleApi.GetErrorString(resultEnum));
					alert.SetPositiveButton("OK", delegate 
					                        	{
					});
					alert.Show();
					return false;
				}
			}


			{
				// Runs only after the first check succeeded; if this second check fails, a notice
				// appears with an empty vertical layout as its body.
				int resultEnumB = Android.Gms.Common.GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(Android.App.Application.Context);
				if(resultEnumB == Android.Gms.Common.ConnectionResult.Success)
				{
					return true;
				}
				else
				{
					AlertDialog.Builder alert = new AlertDialog.Builder(Microsoft.Xna.Framework.Game.Activity);
					alert.SetCancelable(false);

					alert.SetTitle("Google play games not supported, game may not work as expected!");
					alert.SetPositiveButton("OK", delegate 
					                        	{
					});

					Android.Widget.LinearLayout rowLayout = new Android.Widget.LinearLayout(Microsoft.Xna.Framework.Game.Activity);
					rowLayout.Orientation = Android.Widget.Orientation.Vertical;
					alert.SetView(rowLayout);

					alert.Show();

					return false;
				}
			}
		}

	}



	/// <summary>
	/// Base for the game's message service; subclasses choose the activity a tap opens and the
	/// small icon.
	/// </summary>
	abstract public class SaladFirebaseMessagingReceiverBase : Firebase.Messaging.FirebaseMessagingService
	{
		/// <summary>
		/// This id differs from the reminder channel id, so push messages get their own
		/// notification channel.
		/// </summary>
		public const string ChannelId = "lorvivio-notifications";

		abstract protected System.Type MainActivityType
		{
			get;
		}
		
		abstract protected int Icon
		{
			get;
		}
		
		private string Tag
		{
			get
			{
				return Wombat.WombatLib.GetLogTagPushNotifications();
			}
		}

		public override void OnMessageReceived(RemoteMessage message)
		{
			Log.Verbose(Tag, "LORVIVIOFirebaseMessageReciever::OnMessageReceived");

			
			try
			{
				// Any exception here, for example from malformed data, is swallowed so the service
				// keeps running. SendNotification also catches and logs its own errors.
				SendNotification(message.Data);
			}
			catch(System.Exception)
			{
				// if wrong format (from server) user will not get notification
			}
			
		}

		void SendNotification(IDictionary<string, string> data)
		{
			Log.Verbose(Tag, "LORVIVIOFirebaseMessageReciever::SendNotification start");
			try
			{
				Intent intent = new Intent(this, MainActivityType);
				intent.AddFlags(ActivityFlags.ClearTop); // do not start new instance
				
				
				
				foreach (var key in data.Keys)
				{
					Log.Verbose(Tag, "SendNotification: Data: " + key + " -> " + data[key]);
					// Every data pair is copied into the intent extras. This is how
					// lorvivioPromoEnbl, lorvivioPromoId and lorvivioClickAction reach
					// PushNotificationController when the user taps.
					intent.PutExtra(key, data[key]);
				}
				
				Log.Verbose(Tag, "LORVIVIOFirebaseMessageReciever::SendNotification 1");
				
				
				
				const int pendingIntentId = 0;
				
				// A fixed request code with UpdateCurrent means a newer message's extras replace
				// those of an older pending tap; OneShot lets the intent fire only once.
				var pendingIntent = PendingIntent.GetActivity(this, pendingIntentId, intent, PendingIntentFlags.OneShot | PendingIntentFlags.UpdateCurrent);
				
				// The title and body come from fixed data keys set by the sender; the title also
				// becomes the channel name.
				string title = data["lorvivioTitle"];
				string message = data["lorvivioBody"];
				
				
				NotificationManager notificationManager = NotificationManager.FromContext(this);
				NotificationChannel channel = new NotificationChannel(ChannelId, title, NotificationImportance.Default);
				notificationManager.CreateNotificationChannel(channel);
				
				var notificationBuilder = new Notification.Builder(this, ChannelId)
					.SetSmallIcon(Icon)
					.SetContentTitle(title)
					.SetContentText(message)
					.SetAutoCancel(true)
					.SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
					.SetContentIntent(pendingIntent);
				
				// Every push uses id 0, so a new message replaces the one still showing.
				notificationManager.Notify(0, notificationBuilder.Build());
				
				Log.Verbose(Tag, "LORVIVIOFirebaseMessageReciever::SendNotification 2");
			}
			catch(System.Exception ex)
			{
				// The error is logged with a blocking call, so the write completes before this
				// method returns.
				SaladEventLogger.LogBlocking("LORVIVIOFirebaseMessageReciever", "Expcetion in LORVIVIOFirebaseMessageReciever::SendNotification: " + ex.ToString() + " #### ", true);
			}
		}
	}

}
