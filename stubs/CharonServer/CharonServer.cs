// Stand-in of the studio's remote log server (the server CharonLogger posts to). A GET answers the
// server's Unix time; a POST of "token;payload" is kept only when the token is
// Base64(SHA-256(api key + t)) for a time t of the last minute, that is a token made from a time it
// answered. It speaks HTTP/1.1 over a plain TCP listener: .NET's HttpListener on Linux can fail to
// start while a client is connecting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Charon
{
	public sealed class CharonServer : IDisposable
	{
		/// <summary>Where it listens; the game's servers.txt asset points CharonLogger here.</summary>
		public const string Address = "http://127.0.0.1:8765/charon/";

		/// <summary>The key the studio gave the game (CharonLogger's ApiKey).</summary>
		const string ApiKey = "YOUR_API_KEY";
		const int TokenLifetimeSeconds = 60;

		readonly TcpListener listener;
		readonly List<string> lines = new List<string>();

		/// <summary>The payloads kept, in the order they came.</summary>
		public IReadOnlyList<string> Lines { get { lock (lines) return lines.ToArray(); } }

		/// <summary>Binds the address; connections wait until Serve is called.</summary>
		public CharonServer()
		{
			var uri = new Uri(Address);
			listener = new TcpListener(IPAddress.Parse(uri.Host), uri.Port);
			listener.Start();
		}

		public CharonServer Serve()
		{
			new Thread(Loop) { IsBackground = true, Name = "charon" }.Start();
			return this;
		}

		void Loop()
		{
			while (true)
			{
				TcpClient client;
				try { client = listener.AcceptTcpClient(); }
				catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
				try
				{
					using (client)
						Answer(client.GetStream());
				}
				catch (IOException)
				{
				}
			}
		}

		/// <summary>Reads one HTTP request and answers it; the connection then closes.</summary>
		void Answer(NetworkStream stream)
		{
			var reader = new StreamReader(stream, Encoding.ASCII);
			string method = reader.ReadLine()?.Split(' ')[0];
			int length = 0;
			string header;
			while (!string.IsNullOrEmpty(header = reader.ReadLine()))
			{
				int colon = header.IndexOf(':');
				string name = colon > 0 ? header.Substring(0, colon).Trim().ToLowerInvariant() : "";
				string value = colon > 0 ? header.Substring(colon + 1).Trim() : "";
				if (name == "content-length")
					length = int.Parse(value);
				else if (name == "expect" && value.ToLowerInvariant() == "100-continue")
					Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
			}

			int now = UnixTime();
			string status = "200 OK", reply;
			if (method == "GET")
			{
				reply = now.ToString();
			}
			else
			{
				var body = new char[length];
				reader.ReadBlock(body, 0, length);
				string post = new string(body);
				int sep = post.IndexOf(';');
				if (sep > 0 && TokenValid(post.Substring(0, sep), now))
				{
					lock (lines)
						lines.Add(post.Substring(sep + 1));
					Console.WriteLine("[charon] kept: " + post.Substring(sep + 1));
					reply = "OK";
				}
				else
				{
					Console.WriteLine("[charon] refused: " + post);
					status = "403 Forbidden";
					reply = "bad token";
				}
			}
			Write(stream, $"HTTP/1.1 {status}\r\nContent-Type: text/plain\r\nContent-Length: {reply.Length}\r\nConnection: close\r\n\r\n{reply}");
		}

		static void Write(Stream stream, string text)
		{
			var bytes = Encoding.ASCII.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}

		static bool TokenValid(string token, int now)
		{
			for (int t = now; t >= now - TokenLifetimeSeconds; t--)
				if (Convert.ToBase64String(SHA256.HashData(Encoding.ASCII.GetBytes(ApiKey + t))) == token)
					return true;
			return false;
		}

		static int UnixTime() => (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

		public void Dispose() => listener.Stop();
	}
}
