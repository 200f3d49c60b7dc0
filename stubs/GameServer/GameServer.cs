// Stand-in for the game's web server (leaderboard, registration, score submission) and for the
// two ad networks' install tracking servers. It listens on loopback at the port given on its
// command line, serves each request by its path whatever host the URL names, starts from the ten
// players in players.txt, keeps what it learns while it runs, and prints each request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class GameServer
{
	class Player
	{
		public string id;
		public string name;
		public string email;
		public string nric;
		public string mobile;
		public int point;
	}

	public static void Main(string[] args)
	{
		Start(int.Parse(args[0])).WaitForShutdown();
	}

	public static WebApplication Start(int port)
	{
		List<Player> players = new List<Player>();
		foreach (string line in new StreamReader(typeof(GameServer).Assembly.GetManifestResourceStream("players")).ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] fields = line.Split('\t');
			players.Add(new Player { id = fields[0], name = fields[1], point = int.Parse(fields[2]) });
		}
		WebApplicationBuilder builder = WebApplication.CreateBuilder();
		builder.Logging.ClearProviders();
		WebApplication app = builder.Build();
		app.Urls.Add("http://127.0.0.1:" + port);
		app.Run(async context =>
		{
			IFormCollection form = context.Request.HasFormContentType ? await context.Request.ReadFormAsync() : new FormCollection(null);
			Console.WriteLine("GameServer: " + context.Request.Method + " " + context.Request.Path + context.Request.QueryString + " " + string.Join("&", form.Select(field => field.Key + "=" + field.Value)));
			Dictionary<string, object> answer = new Dictionary<string, object> { ["Status"] = "OK" };
			lock (players)
			{
				switch (context.Request.Path.Value)
				{
				case "/GameAR/WebServices/Leaderboard.ashx":
					Player user = players.Find(player => player.id == form["Userid"]);
					answer["userRank"] = user == null ? "0" : Rank(players, user).ToString();
					answer["LeaderBoard"] = players.OrderByDescending(player => player.point).Take(10)
						.Select(player => new Dictionary<string, object> { ["Rank"] = Rank(players, player), ["UserName"] = player.name, ["Point"] = player.point });
					break;
				case "/GameAR/WebServices/RegUser.ashx":
					Player added = new Player { id = (players.Max(player => int.Parse(player.id)) + 1).ToString(), name = form["Name"], email = form["Email"], nric = form["NRIC"], mobile = form["Mobile"], point = int.Parse(form["Point"]) };
					players.Add(added);
					answer["UserID"] = added.id;
					break;
				case "/GameAR/WebServices/SubmitPoint.ashx":
					Player submitter = players.Find(player => player.id == form["UserID"]);
					if (submitter == null)
						answer["Status"] = "Unknown user";
					else
						submitter.point = Math.Max(submitter.point, int.Parse(form["Point"]));
					break;
				case "/oapi/dl.jsp":
				case "/downloads/trackerV1":
					break;
				default:
					context.Response.StatusCode = 404;
					return;
				}
			}
			await context.Response.WriteAsJsonAsync(answer, new JsonSerializerOptions());
		});
		app.Start();
		return app;
	}

	// A player's place by best point among all players; equal points share a place.
	static int Rank(List<Player> players, Player player)
	{
		return 1 + players.Count(other => other.point > player.point);
	}
}
