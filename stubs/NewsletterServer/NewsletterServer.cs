// Stand-in of the studio's newsletter sign-up endpoint (where the shop's newsletter offer posts the
// player's e-mail). A POST of the form fields game, email and platform signs the address up for that
// game and answers "okay"; a post without an address answers "missing email".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace Newsletter
{
	public sealed class NewsletterServer : IDisposable
	{
		/// <summary>Where it listens; the game's servers.txt asset points the shop here.</summary>
		public const string Address = "http://127.0.0.1:8766/newslettersignup/";

		readonly HttpListener listener = new HttpListener();
		readonly List<(string Game, string Email, string Platform)> signUps = new List<(string, string, string)>();

		public IReadOnlyList<(string Game, string Email, string Platform)> SignUps { get { lock (signUps) return signUps.ToArray(); } }

		public NewsletterServer()
		{
			listener.Prefixes.Add(Address);
			listener.Start();
			new Thread(Loop) { IsBackground = true, Name = "newsletter" }.Start();
		}

		void Loop()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) { return; }

				var form = new Dictionary<string, string>();
				foreach (var field in new StreamReader(context.Request.InputStream).ReadToEnd().Split('&'))
				{
					var pair = field.Split('=', 2);
					form[WebUtility.UrlDecode(pair[0])] = pair.Length > 1 ? WebUtility.UrlDecode(pair[1]) : "";
				}

				string reply = "missing email";
				if (form.TryGetValue("email", out var email) && email.Length > 0)
				{
					lock (signUps)
						signUps.Add((form.GetValueOrDefault("game"), email, form.GetValueOrDefault("platform")));
					Console.WriteLine($"[newsletter] signed up {email}");
					reply = "okay";
				}
				using (var writer = new StreamWriter(context.Response.OutputStream))
					writer.Write(reply);
			}
		}

		public void Dispose() => listener.Close();
	}
}
