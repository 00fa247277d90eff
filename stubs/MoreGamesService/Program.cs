// Stand-in for the more-games web service (http://moregames.example/MoreGamesService.aspx), a
// server that can't be had here. A minimal ASP.NET Core app on 127.0.0.1 that answers GET on that
// path with {"Name": ..., "PackageName": ...}, the next game from games.json on each request, and
// 404 for any other path. Clients reach it as an HTTP proxy (http_proxy=http://127.0.0.1:PORT);
// Kestrel routes such a request (the absolute URL in the request line) by its path.
// Usage: dotnet run --project stubs/MoreGamesService -- PORT
using System;
using System.IO;
using System.Text.Json;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

public static class Program
{
	public class Game
	{
		public string Name { get; set; }
		public string PackageName { get; set; }
	}

	static Game[] games;
	static int next = -1;

	public static void Main (string[] args)
	{
		games = JsonSerializer.Deserialize<Game[]> (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "games.json")));
		WebApplication app = WebApplication.Create ();
		app.Urls.Add ("http://127.0.0.1:" + int.Parse (args [0]));
		// Plain serializer options, so the names keep their case ("Name", not "name").
		app.MapGet ("/MoreGamesService.aspx", () => Results.Json (games [(int)((uint)Interlocked.Increment (ref next) % (uint)games.Length)], new JsonSerializerOptions ()));
		app.Run ();
	}
}
