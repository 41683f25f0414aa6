using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;

namespace Salad
{
	/// <summary>
	/// The platform's services on Android, for the activity that hosts the game: the game's strings
	/// and assets from the APK's assets, the UI thread, native dialogs and intents.
	/// </summary>
	public class AndroidPlatformHelper : PlatformHelper
	{
		/// <summary>The game's strings: one JSON object of key and English text in the assets.</summary>
		const string StringsFile = "strings.json";

		readonly Activity activity;
		SaladGame game;
		Dictionary<string, string> strings;

		public AndroidPlatformHelper(Activity activity)
		{
			this.activity = activity;
		}

		public void Initialize(SaladGame game)
		{
			this.game = game;
		}

		/// <summary>Nothing of Android's own is loaded.</summary>
		public void LoadPlatformSpecificAssetsAsync(Action hasFinishedLoading_CalledFromUiThread) => DispatchOnUIThread(hasFinishedLoading_CalledFromUiThread);
		public void LoadPlatformSpecificAssets() { }

		/// <summary>A key the strings file lacks reads as the key itself.</summary>
		public string GetResourceString(string id)
		{
			if (strings == null)
				using (var reader = new StreamReader(OpenResolvedResourceStream(StringsFile)))
					strings = JsonConvert.DeserializeObject<Dictionary<string, string>>(reader.ReadToEnd());
			return strings.TryGetValue(id, out var text) ? text : id;
		}

		public Texture2D LoadTexture(string key)
		{
			using (var stream = OpenResolvedResourceStream(key + ".png"))
				return Texture2D.FromStream(game.GraphicsDevice, stream, DefaultColorProcessors.PremultiplyAlpha);
		}

		public Stream OpenResolvedResourceStream(string originalPath) => activity.Assets.Open(originalPath);

		public void DispatchOnUIThread(Action uiJob) => activity.RunOnUiThread(uiJob);

		public InputDialog CreateInputDialog() => new AndroidInputDialog(activity);

		/// <summary>Android shows no instructions overlay.</summary>
		public void InstructionsVisible(Action<bool> areInstructionsVisible_CalledFromGameThread) => game.DispatchOnGameThread(() => areInstructionsVisible_CalledFromGameThread(false));
		public void ShowInstructions(double marginLeft, double marginTop, double marginRight, double marginBottom) { }
		public void HideInstructions() { }

		public string GetVersionString() => "Version " + GetVersion();
		public string GetVersion() => typeof(AndroidPlatformHelper).Assembly.GetName().Version.ToString(2);

		public void LaunchUri(string uri)
		{
			var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri));
			intent.AddFlags(ActivityFlags.NewTask);
			activity.StartActivity(intent);
		}

		/// <summary>The store's page of this app.</summary>
		public void ShowInStore() => LaunchUri("market://details?id=" + activity.PackageName);

		public void Review() => ShowInStore();

		public string RootDirectory() => activity.FilesDir.AbsolutePath;

		/// <summary>The device holds this app and no other.</summary>
		public bool CheckIfAppIsInstalledAndroid(string packageName) => packageName == activity.PackageName;
	}
}
