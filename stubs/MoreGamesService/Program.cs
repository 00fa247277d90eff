// Stand-in for the more-games web service (http://moregames.example/MoreGamesService.aspx), a
// server that can't be had here. A small console server on 127.0.0.1 that answers that path with
// {"Name": ..., "PackageName": ...}, the next game from games.json on each request, and 404 for
// any other path. Clients reach it as an HTTP proxy (http_proxy=http://127.0.0.1:PORT), so the
// request line carries the absolute URL; HttpListener rejects that host, so this is a minimal
// HTTP/1.1 responder on a TcpListener (one request per connection).
// Usage: dotnet run --project stubs/MoreGamesService -- PORT
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

public static class Program
{
	public class Game
	{
		public string Name { get; set; }
		public string PackageName { get; set; }
	}

	static Game[] games;
	static int next = -1;

	public static int Main (string[] args)
	{
		int port;
		if (args.Length < 1 || !int.TryParse (args [0], out port)) {
			Console.Error.WriteLine ("usage: MoreGamesService PORT");
			return 2;
		}
		string gamesPath = Path.Combine (AppContext.BaseDirectory, "games.json");
		games = JsonSerializer.Deserialize<Game[]> (File.ReadAllText (gamesPath));
		if (games == null || games.Length == 0) {
			Console.Error.WriteLine ("no games in " + gamesPath);
			return 1;
		}

		TcpListener listener = new TcpListener (IPAddress.Loopback, port);
		listener.Start ();
		Console.WriteLine ("MoreGamesService listening on 127.0.0.1:" + port + " with " + games.Length + " games");
		while (true) {
			TcpClient client = listener.AcceptTcpClient ();
			Task.Run (() => Serve (client));
		}
	}

	static void Serve (TcpClient client)
	{
		using (client) {
			try {
				client.ReceiveTimeout = 10000;
				NetworkStream stream = client.GetStream ();
				string head = ReadHead (stream);
				if (head == null) {
					return;
				}
				string[] lines = head.Split ("\r\n");
				string[] requestLine = lines [0].Split (' ');
				if (requestLine.Length != 3) {
					Respond (stream, 400, "Bad Request", "text/plain", "Bad Request");
					return;
				}
				int contentLength = 0;
				foreach (string line in lines) {
					if (line.StartsWith ("Content-Length:", StringComparison.OrdinalIgnoreCase)) {
						int.TryParse (line.Substring (15).Trim (), out contentLength);
					}
				}
				Skip (stream, contentLength);

				string target = requestLine [1];
				Uri uri;
				string path = Uri.TryCreate (target, UriKind.Absolute, out uri) && uri.IsAbsoluteUri && (uri.Scheme == "http" || uri.Scheme == "https")
					? uri.AbsolutePath
					: target.Split ('?') [0];
				int status;
				if (string.Equals (path, "/MoreGamesService.aspx", StringComparison.OrdinalIgnoreCase)) {
					Game game = games [(int)((uint)Interlocked.Increment (ref next) % (uint)games.Length)];
					status = 200;
					Respond (stream, 200, "OK", "application/json; charset=utf-8", JsonSerializer.Serialize (game));
				} else {
					status = 404;
					Respond (stream, 404, "Not Found", "text/plain; charset=utf-8", "Not Found");
				}
				Console.WriteLine (requestLine [0] + " " + target + " -> " + status);
			} catch (IOException) {
			} catch (SocketException) {
			}
		}
	}

	// Reads up to the blank line that ends the headers.
	static string ReadHead (NetworkStream stream)
	{
		MemoryStream head = new MemoryStream ();
		int matched = 0;
		while (head.Length < 65536) {
			int b = stream.ReadByte ();
			if (b < 0) {
				return null;
			}
			head.WriteByte ((byte)b);
			matched = (b == (matched % 2 == 0 ? '\r' : '\n')) ? matched + 1 : (b == '\r' ? 1 : 0);
			if (matched == 4) {
				return Encoding.ASCII.GetString (head.ToArray (), 0, (int)head.Length - 4);
			}
		}
		return null;
	}

	static void Skip (NetworkStream stream, int count)
	{
		byte[] buffer = new byte[4096];
		while (count > 0) {
			int read = stream.Read (buffer, 0, Math.Min (count, buffer.Length));
			if (read <= 0) {
				return;
			}
			count -= read;
		}
	}

	static void Respond (NetworkStream stream, int status, string reason, string contentType, string text)
	{
		byte[] body = Encoding.UTF8.GetBytes (text);
		string head = "HTTP/1.1 " + status + " " + reason + "\r\n"
			+ "Content-Type: " + contentType + "\r\n"
			+ "Content-Length: " + body.Length + "\r\n"
			+ "Connection: close\r\n\r\n";
		byte[] headBytes = Encoding.ASCII.GetBytes (head);
		stream.Write (headBytes, 0, headBytes.Length);
		stream.Write (body, 0, body.Length);
		stream.Flush ();
	}
}
