// Uses the ad SDK binding as an app would: it starts the SDK, loads an ad for a placement, plays it and
// prints each callback. Run: dotnet run --project 002_ComVungleWarren/Example [placement]
using System;
using System.Threading;
using Android.Emulation;
using Com.Vungle.Warren;

var example = new Example(args.Length > 0 ? args[0] : "DEFAULT");
Vungle.Init("example-app", Android.App.Application.Context, example);
// The app's main thread, where the SDK posts its callbacks.
while (!example.Finished)
	if (Device.RunPending() == 0)
		Thread.Sleep(10);

class Example : Java.Lang.Object, IInitCallback, ILoadAdCallback, IPlayAdCallback
{
	readonly string placement;
	public bool Finished;

	public Example(string placement) { this.placement = placement; }

	public void OnSuccess()
	{
		Console.WriteLine("initialized; loading an ad for " + placement);
		Vungle.LoadAd(placement, this);
	}

	public void OnError(Java.Lang.Throwable p0)
	{
		Console.WriteLine("init failed: " + p0.Message);
		Finished = true;
	}

	public void OnAutoCacheAdAvailable(string p0) => Console.WriteLine("an ad was cached for " + p0);

	public void OnAdLoad(string p0)
	{
		Console.WriteLine($"ad loaded for {p0}; can play: {Vungle.CanPlayAd(p0)}");
		Vungle.PlayAd(p0, new AdConfig(), this);
	}

	public void OnAdStart(string p0) => Console.WriteLine("ad started for " + p0);

	public void OnAdEnd(string p0, bool p1, bool p2)
	{
		Console.WriteLine($"ad ended for {p0}: completed {p1}, clicked {p2}; can play again: {Vungle.CanPlayAd(p0)}");
		Finished = true;
	}

	public void OnError(string p0, Java.Lang.Throwable p1)
	{
		Console.WriteLine($"{p0} failed: {p1.GetType().Name}: {p1.Message}");
		Finished = true;
	}
}
