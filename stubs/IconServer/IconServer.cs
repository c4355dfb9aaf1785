// Stand-in for the game's icon server, which can't be had here: on a loopback address, answers
// GET .../icons/NAME with the file NAME from the folder it is given, and 404 when there is none.
// The game's http URL reaches it through the http_proxy setting.
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class IconServer
{
	/// <summary>IconServer FOLDER URL, e.g. IconServer stubs/icons http://127.0.0.1:8765</summary>
	public static void Main(string[] args)
	{
		WebApplication app = Start(args[0], args[1]);
		System.Console.WriteLine("Icon server: serving " + args[0] + " on " + args[1]);
		app.WaitForShutdown();
	}

	public static WebApplication Start(string folder, string url)
	{
		WebApplicationBuilder builder = WebApplication.CreateBuilder();
		builder.Logging.SetMinimumLevel(LogLevel.Warning);
		WebApplication app = builder.Build();
		app.MapGet("/icons/{name}", (string name) => File.Exists(Path.Combine(folder, name))
			? Results.File(Path.GetFullPath(Path.Combine(folder, name))) : Results.NotFound());
		app.Urls.Add(url);
		app.StartAsync().Wait();
		return app;
	}
}
