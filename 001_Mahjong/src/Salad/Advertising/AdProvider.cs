using System;

namespace Salad.Advertising
{
	/// <summary>
	/// One ad network's placement: it loads an ad and shows it, finishing the task it is handed.
	/// </summary>
	public abstract class AdProvider
	{
		protected AdProvider(string backendName)
		{
			BackendName = backendName;
		}

		/// <summary>The network's name as the analytics back end knows it.</summary>
		public string BackendName { get; }

		public abstract void LoadAd(SaladTask loadAdTask);
		public abstract void ShowAd(ShowAdTask showAdTask);
	}

	/// <summary>
	/// A placement of an ad SDK that loads and shows through the SDK's two calls, each of which
	/// answers with success.
	/// </summary>
	class SdkAdProvider : AdProvider
	{
		readonly string placement;
		readonly Action<string, Action<bool>> load, show;

		public SdkAdProvider(string backendName, string placement, Action<string, Action<bool>> load, Action<string, Action<bool>> show) : base(backendName)
		{
			this.placement = placement;
			this.load = load;
			this.show = show;
		}

		public override string ToString() => BackendName + " " + placement;

		public override void LoadAd(SaladTask loadAdTask) => load(placement, loadAdTask.Finish);
		public override void ShowAd(ShowAdTask showAdTask) => show(placement, showAdTask.Finish);
	}

	/// <summary>
	/// An asynchronous job that a provider finishes once, from any thread.
	/// </summary>
	public class SaladTask
	{
		readonly Action<bool> onFinished;
		int finished;

		public SaladTask(Action<bool> onFinished = null)
		{
			this.onFinished = onFinished;
		}

		public bool IsFinished => finished != 0;
		public bool Success { get; private set; }

		public void Finish(bool success)
		{
			if (System.Threading.Interlocked.Exchange(ref finished, 1) != 0)
				return;
			Success = success;
			onFinished?.Invoke(success);
		}
	}

	/// <summary>
	/// Showing an ad; success means the ad was watched to the end.
	/// </summary>
	public class ShowAdTask : SaladTask
	{
		public ShowAdTask(Action<bool> onFinished = null) : base(onFinished)
		{
		}
	}

	/// <summary>
	/// The ad networks' names as the analytics back end knows them.
	/// </summary>
	public static class BackendVideoAdProvidersList
	{
		public static class AndroidGoogle
		{
			public const string IronSource = "IronSource";
			public const string Vungle = "Vungle";
			public const string Leadbolt = "Leadbolt";
			public const string AppLovin = "AppLovin";
		}
	}
}
