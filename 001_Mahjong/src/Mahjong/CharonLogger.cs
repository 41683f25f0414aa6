/*
 * Sends tagged log lines to a remote HTTP endpoint on a background task. Log builds a
 * semicolon-separated line that includes a persistent six-character device id. Under a lock, it
 * either starts a sender task or queues the line when a sender is already running. The single
 * sender drains the queue and clears its flag once the queue is empty. Each send first GETs the
 * server time, adjusts it by half the round trip, and POSTs the line prefixed with a base64
 * SHA-256 token of the key plus that time.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using System.IO;
using System.Net;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Mahjong
{
	internal class CharonLogger
	{
		// The servers.txt asset shipped with the game sets the address.
		private static readonly string Address = ServerSettings.Get("charon") ?? "http://203.0.113.10:8000/charon";
		private const string ApiKey = "YOUR_API_KEY";
		private const string Sender = "mahjong";

		private static string _id;

		private static readonly object _lock = new object();
		/// <summary>
		/// Lines waiting while a send is in flight; always accessed under _lock together with
		/// _sending.
		/// </summary>
		private static readonly Queue<string> _messages = new Queue<string>();
		/// <summary>
		/// True while a SendMessage loop runs. Log sets it and only that loop clears it, both under
		/// _lock, so two senders never run at once.
		/// </summary>
		private static bool _sending;

		public static void Log(string tag, string message)
		{
			lock (_lock)
			{
				// For example, tag "ui" and message "start" give "mahjong;LOG;AB12CD;ui;start".
				var payload = $"{Sender};LOG;{GetId()};{tag};{message}";
				if (_sending) {
					_messages.Enqueue(payload);
				}
				else {
					_sending = true;
					Task.Run(() => SendMessage(payload));
				}
			}
		}

		private static string GetId()
		{
			// The id is cached after the first read. This method has no lock of its own but is
			// only called from Log, which holds _lock.
			if (_id != null) {
				return _id;
			}
			var prefs = Android.App.Application.Context.GetSharedPreferences("lorvivio_charon_conf", FileCreationMode.Private);
			var prefKey = "lorvivio_charon_id";
			_id = prefs.GetString(prefKey, null);
			if (_id == null) {
				// On the first run on a device a new id is generated and stored, so later runs
				// reuse it.
				_id = RandomString(6);
				prefs.Edit().PutString(prefKey, _id).Commit();
			}
			return _id;
		}

		public static string RandomString(int length)
		{
			Random random = new Random();
			// Each character is drawn independently from these 36 uppercase letters and digits, so
			// repeats are possible.
			const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
			return new string(Enumerable.Repeat(chars, length)
			  .Select(s => s[random.Next(s.Length)]).ToArray());
		}

		private static void SendMessage(string message)
		{
			while (message != null) {
				try {
					SecurePost(Address, ApiKey, message);
				}
				catch (Exception) {
					// A line that fails in any other way is dropped as a network failure drops it, so
					// the sender goes on to the queued ones.
				}
				// Checking the queue and clearing _sending happen in one locked step. A line
				// logged at the same moment is therefore either queued and picked up here, or it
				// starts a new sender after the flag is cleared.
				lock (_lock) {
					if (_messages.Count > 0) {
						message = _messages.Dequeue();
					} else {
						message = null;
						_sending = false;
					}
				}
			}
		}

		private static string SecurePost(string uri, string apiKey, string payload)
		{
			int t0 = UnixTime();
			var serverTime = TryGet(uri);
			// If the time request fails with a WebException, the line is dropped without posting.
			if (serverTime == null) {
				return null;
			}
			int t1 = UnixTime();
			int roundTrip = t1 - t0;
			// Estimates the server time at the moment of posting. For example, a reported 1000
			// with a 4-second GET gives 1002; with integer seconds, a round trip under 2 s adds
			// nothing. A non-numeric reply throws here, and SendMessage catches it.
			int serverNow = Convert.ToInt32(serverTime) + roundTrip / 2;
			var token = EncryptToken(apiKey, serverNow);
			var securedPayload = $"{token};{payload}";
			return TryPost(uri, securedPayload);
		}

		private static string EncryptToken(string apiKey, int time)
		{
			// The token is the base64 SHA-256 of the key string with the decimal time appended,
			// for example the key followed by "1002".
			return Convert.ToBase64String(Hash(apiKey + time));
		}

		private static byte[] Hash(string data)
		{
			using (var hasher = SHA256.Create()) {
				return hasher.ComputeHash(Encoding.ASCII.GetBytes(data));
			}
		}

		private static int UnixTime()
		{
			// Seconds since the Unix epoch in UTC, truncated to an int.
			return (int) DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
		}

		private static string Get(string uri)
		{
			var request = CreateWebRequest(uri, "GET");
			return GetResponse(request);
		}

		private static string Post(string uri, string data)
		{
			var request = CreateWebRequest(uri, "POST");

			// ASCII encoding replaces any non-ASCII character in the line with '?'.
			byte[] postBytes = Encoding.ASCII.GetBytes(data);
			request.ContentLength = postBytes.Length;
			using (Stream postStream = request.GetRequestStream()) {
				postStream.Write(postBytes, 0, postBytes.Length);
			}

			return GetResponse(request);
		}
		
		private static string TryPost(string uri, string data)
		{
			try {
				return Post(uri, data);
			}
			catch (WebException) {
				return null;
			}
		}

		private static string TryGet(string uri)
		{
			try {
				return Get(uri);
			}
			catch (WebException) {
				return null;
			}
		}

		private static HttpWebRequest CreateWebRequest(string uri, string method)
		{
			var request = (HttpWebRequest) WebRequest.Create(uri);
			request.Method = method;
			return request;
		}

		private static string GetResponse(HttpWebRequest request)
		{
			using (HttpWebResponse response = (HttpWebResponse) request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream())) {
				return reader.ReadToEnd();
			}
		}
	}
}
