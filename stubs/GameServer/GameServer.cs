// Stand-in for the game's own server, which can't be had: a console program on this machine that
// answers the request classes in src (by Messager's CMD_* numbers) from what it was sent, kept in
// memory. `dotnet run --project stubs/GameServer [-- PORT]`, port 8765 by default (the address
// DebugManager.serverURL names in Assets/Scenes/Init.txt); Ctrl-C stops it.
// A request is {"header": {"cmd", "time"}, "body": {the Req's fields}}, the player known by its
// nickname; a reply is {"cmd", "code", "time", "desc", "data"}, code 0 for done, 1 with desc else.
// - UploadPoint: keeps the player's survival best, more waves (counts) first, then more kills (hits).
// - GetRanks: the bests, best first (ties in the order they came), the first TOP_COUNT rows and
//   the caller's own row.
// - GetRewards, the rule: each new best lets the player claim once what their place then earns:
//   1st 50 gems and 3 grenades, 2nd and 3rd 30 gems and 2 grenades, any other 1000 coins and 1
//   grenade; with nothing to claim it answers "No rewards".
// - GetPKRanks: the caller's PK standing (a new player: 0 points, 0 wins, 0 losses).
// - UploadPKResult: the caller's PK totals, as sent.
// - UpdatePKData: keeps the caller's snapshot and answers with another player's, the one nearest
//   in points, with its standing; with no other snapshot yet it answers "No opponent".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class GameServer
{
	public const int PORT = 8765;
	private const int TOP_COUNT = 20;
	private const int CODE_OK = 0;
	private const int CODE_FAIL = 1;
	private const int CMD_GET_RANKS = 1;
	private const int CMD_GET_REWARDS = 2;
	private const int CMD_UPLOAD_POINT = 3;
	private const int CMD_GET_PK_RANKS = 4;
	private const int CMD_UPDATE_PK_DATA = 5;
	private const int CMD_UPLOAD_PK_RESULT = 6;
	// Reward ids that PropManager.GetRewards adds, all of the prop reward type.
	private const int REWARD_TYPE_PROP = 1;
	private const int REWARD_GRENADE = 18;
	private const int REWARD_COIN = 24;
	private const int REWARD_GEM = 25;

	private class Best
	{
		public string nickname;
		public int counts;
		public int hits;
		public bool isRewardDue;
	}

	private class Standing
	{
		public int point;
		public int win;
		public int lost;
	}

	private readonly HttpListener listener = new HttpListener();
	private readonly Dictionary<string, Best> bests = new Dictionary<string, Best>();
	private readonly Dictionary<string, Standing> standings = new Dictionary<string, Standing>();
	private readonly Dictionary<string, JObject> snapshots = new Dictionary<string, JObject>();

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : PORT;
		new GameServer().Start(port);
		Console.WriteLine("Game server stand-in on http://127.0.0.1:" + port + "/ (Ctrl-C stops it)");
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>
	/// Listens on this machine only and answers one request at a time on a thread of its own.
	/// </summary>
	public void Start(int port)
	{
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Prefixes.Add("http://localhost:" + port + "/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		listener.Close();
	}

	private void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			JObject reply;
			int cmd = 0;
			try
			{
				JObject request = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
				cmd = (int)request["header"]["cmd"];
				reply = Answer(cmd, (JObject)request["body"]);
			}
			catch (Exception e)
			{
				reply = Fail(e.Message);
			}
			reply["cmd"] = cmd;
			reply["time"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	private JObject Answer(int cmd, JObject body)
	{
		string nickname = (string)body["nickname"];
		switch (cmd)
		{
		case CMD_GET_RANKS:
			return Ok(Ranks(nickname));
		case CMD_GET_REWARDS:
			return Rewards(nickname);
		case CMD_UPLOAD_POINT:
			UploadPoint(nickname, (int)body["counts"], (int)body["hits"]);
			return Ok(null);
		case CMD_GET_PK_RANKS:
			return Ok(new JArray(JObject.FromObject(GetStanding(nickname))));
		case CMD_UPDATE_PK_DATA:
			return Opponent(nickname, body);
		case CMD_UPLOAD_PK_RESULT:
			Standing standing = GetStanding(nickname);
			standing.win = (int)body["win"];
			standing.lost = (int)body["lost"];
			standing.point = (int)body["point"];
			return Ok(null);
		default:
			return Fail("Unknown command " + cmd);
		}
	}

	private void UploadPoint(string nickname, int counts, int hits)
	{
		Best best;
		if (bests.TryGetValue(nickname, out best) && (counts < best.counts || counts == best.counts && hits <= best.hits))
		{
			return;
		}
		bests[nickname] = new Best { nickname = nickname, counts = counts, hits = hits, isRewardDue = true };
	}

	private List<Best> Order()
	{
		return bests.Values.OrderByDescending(b => b.counts).ThenByDescending(b => b.hits).ToList();
	}

	private JArray Ranks(string nickname)
	{
		List<Best> order = Order();
		JArray rows = new JArray();
		for (int i = 0; i < order.Count; i++)
		{
			if (i < TOP_COUNT || order[i].nickname == nickname)
			{
				rows.Add(new JObject { ["rank"] = i + 1, ["nickname"] = order[i].nickname, ["counts"] = order[i].counts, ["hits"] = order[i].hits });
			}
		}
		return rows;
	}

	private JObject Rewards(string nickname)
	{
		Best best;
		if (!bests.TryGetValue(nickname, out best) || !best.isRewardDue)
		{
			return Fail("No rewards");
		}
		best.isRewardDue = false;
		int place = Order().IndexOf(best) + 1;
		if (place == 1)
		{
			return Ok(new JArray(Reward(REWARD_GEM, 50), Reward(REWARD_GRENADE, 3)));
		}
		if (place <= 3)
		{
			return Ok(new JArray(Reward(REWARD_GEM, 30), Reward(REWARD_GRENADE, 2)));
		}
		return Ok(new JArray(Reward(REWARD_COIN, 1000), Reward(REWARD_GRENADE, 1)));
	}

	private static JObject Reward(int itemid, int num)
	{
		return new JObject { ["types"] = REWARD_TYPE_PROP, ["itemid"] = itemid, ["num"] = num };
	}

	private Standing GetStanding(string nickname)
	{
		Standing standing;
		if (!standings.TryGetValue(nickname, out standing))
		{
			standings[nickname] = standing = new Standing();
		}
		return standing;
	}

	private JObject Opponent(string nickname, JObject snapshot)
	{
		snapshots[nickname] = snapshot;
		int point = GetStanding(nickname).point;
		string other = snapshots.Keys.Where(n => n != nickname).OrderBy(n => Math.Abs(GetStanding(n).point - point)).FirstOrDefault();
		if (other == null)
		{
			return Fail("No opponent");
		}
		JObject opponent = (JObject)snapshots[other].DeepClone();
		Standing standing = GetStanding(other);
		opponent["playerid"] = other;
		opponent["pkData"] = new JObject { ["current"] = new JObject { ["pid"] = other, ["win"] = standing.win, ["lost"] = standing.lost, ["point"] = standing.point } };
		return Ok(new JArray(opponent));
	}

	private static JObject Ok(JToken data)
	{
		return new JObject { ["code"] = CODE_OK, ["desc"] = "", ["data"] = data };
	}

	private static JObject Fail(string desc)
	{
		return new JObject { ["code"] = CODE_FAIL, ["desc"] = desc };
	}
}
