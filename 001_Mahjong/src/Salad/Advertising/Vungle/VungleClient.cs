/*
 * Wraps the Vungle ads SDK for the game's ad layer. The client starts SDK initialization when
 * created and hands out one provider per placement. Providers turn LoadAd and ShowAd into SDK
 * calls, finishing the game's task at once when the SDK cannot act and otherwise parking it on the
 * client. SDK callbacks later find the parked task, finish it and clear it. All access to parked
 * tasks is guarded by locking the client object.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Runtime;

using Com.Vungle.Warren;
using Com.Vungle.Warren.Error;

namespace Salad.Advertising.Vungle
{
	public class VungleClient
	{
		/// <summary>
		/// Holds at most one pending load task per placement; a later load for the same placement
		/// overwrites the entry.
		/// </summary>
		readonly Dictionary<string, SaladTask> _loadTasks = new Dictionary<string, SaladTask>();
		/// <summary>
		/// Only one ad may play at a time across all placements; null when nothing is showing.
		/// </summary>
		SaladTask _showTask;

		public VungleClient(Context context, string appId)
		{
			// Initialization reports back through the callback. Until the SDK reports it is
			// initialized, LoadAd and ShowAd finish their tasks with false.
			Com.Vungle.Warren.Vungle.Init(appId, context.ApplicationContext, new VungleInitCallback(this));
		}

		public AdProvider CreateVideoAdProvider(string placement)
		{
			return new VungleVideoAdProvider(this, placement);
		}

		private class VungleVideoAdProvider : AdProvider
		{
			readonly VungleClient _client;
			readonly string _placement;

			public VungleVideoAdProvider(VungleClient client, string placement) : base(BackendVideoAdProvidersList.AndroidGoogle.Vungle)
			{
				_client = client;
				_placement = placement;
			}
			
			public override string ToString()
			{
				return "Vungle " + _placement;
			}

			public override void LoadAd(SaladTask loadAdTask)
			{
				if (!Com.Vungle.Warren.Vungle.IsInitialized)
				{
					loadAdTask.Finish(false);
					return;
				}
								
				// An ad already cached for this placement counts as loaded, with no further SDK
				// request.
				if (Com.Vungle.Warren.Vungle.CanPlayAd(_placement))
				{
					loadAdTask.Finish(true);
					return;
				}
				

				// The task is registered and the load started under one lock, so even a callback
				// that fires quickly waits and then finds the task.
				lock (_client)
				{
					_client._loadTasks[_placement] = loadAdTask;
					Com.Vungle.Warren.Vungle.LoadAd(_placement, new VungleLoadCallback(_client));
				}
			}

			public override void ShowAd(ShowAdTask showAdTask)
			{				
				if (!Com.Vungle.Warren.Vungle.IsInitialized)
				{
					showAdTask.Finish(false);
					return;
				}
								
				if (!Com.Vungle.Warren.Vungle.CanPlayAd(_placement))
				{
					showAdTask.Finish(false);
					return;
				}

				lock (_client)
				{
					// A second show request is rejected while another ad is in progress.
					if (_client._showTask != null)
					{
						showAdTask.Finish(false);
						return;
					}

					_client._showTask = showAdTask;
					Com.Vungle.Warren.Vungle.PlayAd(_placement, new AdConfig(), new VunglePlayAdCallback(_client)); // https://support.vungle.com/hc/en-us/articles/360002793252-Configure-AdConfig-AndroidX-#Orientation
				}
			}
		}

		private class VungleCallbackBase : Java.Lang.Object
		{
			protected readonly VungleClient _client;

			public VungleCallbackBase(VungleClient client)
			{
				_client = client;
			}

			protected void Log(string message, Java.Lang.Throwable throwable = null)
			{
				string errorMessage = null;

				if (throwable != null)
				{
					// Reports the innermost cause's message, falling back to Message when
					// LocalizedMessage is null.
					while (throwable.Cause != null)
					{
						throwable = throwable.Cause;
					}

					if (throwable.LocalizedMessage != null)
					{
						errorMessage = throwable.LocalizedMessage;
					}
					else
					{
						errorMessage = throwable.Message;
					}
				}

				Wombat.WombatAuxLogger.Log("Vungle", GetType().Name + " " + message + " " + errorMessage);
			}
		}

		private class VungleInitCallback : VungleCallbackBase, IInitCallback
		{
			public VungleInitCallback(VungleClient client) : base(client)
			{
			}

			public void OnAutoCacheAdAvailable(string p0)
			{
				Log("OnAutoCacheAdAvailable " + p0);
			}

			public void OnError(Java.Lang.Throwable p0)
			{
				Log("OnError", p0);
			}

			public void OnSuccess()
			{
				Log("OnSuccess");
			}
		}

		private class VungleLoadCallback : VungleCallbackBase, ILoadAdCallback
		{
			public VungleLoadCallback(VungleClient client) : base(client)
			{
			}

			public void OnAdLoad(string p0)
			{
                Log("OnAdLoaded " + p0);
                Finish(p0, true);
			}

			public void OnError(string p0, Java.Lang.Throwable p1)
			{
                Log("OnError " + p0, p1);
                Finish(p0, false);
			}

            /// <summary>
            /// A callback for a placement with no registered task is ignored. The entry is removed
            /// after finishing, so each task is finished only once.
            /// </summary>
            private void Finish(string placement, bool success)
            {
                lock (_client)
                {
                    if (_client._loadTasks.ContainsKey(placement))
                    {
                        _client._loadTasks[placement].Finish(success);
                        _client._loadTasks.Remove(placement);
                    }
                }
            }
		}

		private class VunglePlayAdCallback : VungleCallbackBase, IPlayAdCallback
		{
			public VunglePlayAdCallback(VungleClient client) : base(client)
			{
			}

			public void OnAdEnd(string p0, bool p1, bool p2)
			{
				Log($"OnAdEnd {p0} {p1} {p2}");
				lock (_client)
				{
					// p1 is passed through as the show result, and clearing the task allows the
					// next ShowAd.
					_client._showTask?.Finish(p1);
					_client._showTask = null;
				}
			}

			public void OnAdStart(string p0)
			{
				Log("OnAdStart " + p0);
			}

			public void OnError(string p0, Java.Lang.Throwable p1)
			{
				Log("OnError " + p0, p1);
				lock (_client)
				{
					// An error also finishes and clears the show task, so a failed play does not
					// block later shows.
					_client._showTask?.Finish(false);
					_client._showTask = null;
				}
			}
		}
	}
}
