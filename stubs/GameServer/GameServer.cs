// The game server stand-in: a small HTTP server on 127.0.0.1 that answers the game's calls
// (settings, login, bind_facebook, spin, the collect bonus), keeps its users in memory by device id, and serves the
// bundles it lists and a blank avatar image.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public class GameServer
    {
        static readonly ulong[] ExpTable = { 1000, 2500, 4500, 7000, 10000, 13500, 17500, 22000, 27000, 32500 };
        static readonly ulong[] LevelUpAwardTable = { 5000, 8000, 12000, 16000, 20000, 25000, 30000, 40000, 50000, 60000 };
        static readonly string[] BundleNames = { "StageRoman" };
        /// <summary>
        /// The one-row symbols a spin's view is made of, and the reels and rows of each board.
        /// </summary>
        static readonly string[] OneRowSymbols = { "b1", "b2", "c1", "c2", "d1", "d2", "d3", "d4", "W" };
        static readonly Dictionary<string, int[]> Boards = new Dictionary<string, int[]> { { "main", new[] { 5, 4 } }, { "extra", new[] { 5, 12 } } };
        const string MachineName = "Colossal";
        /// <summary>
        /// The collect bonus: its coins, and the time from one collect to the next.
        /// </summary>
        const ulong CollectBonusCoins = 1000;
        static readonly TimeSpan CollectBonusPeriod = TimeSpan.FromHours(1);

        int _port;
        HttpListener _listener;
        Thread _thread;
        int _nextPlayerId = 10001;
        Dictionary<string, User> _users = new Dictionary<string, User>();
        Dictionary<string, Func<JsonObject, JsonObject>> _calls = new Dictionary<string, Func<JsonObject, JsonObject>>();
        byte[] _avatar;
        Random _random = new Random();

        public GameServer(int port)
        {
            _port = port;
            _calls["settings"] = Settings;
            _calls["login"] = Login;
            _calls["bind_facebook"] = BindFacebook;
            _calls["spin"] = OfUser(Spin);
            _calls["collect_bonus_time"] = OfUser(CollectBonusTime);
            _calls["collect_bonus"] = OfUser(CollectBonus);
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + _port + "/"; }
        }

        /// <summary>
        /// Starts listening on a background thread; a second Start while running does nothing.
        /// </summary>
        public void Start()
        {
            if (_listener != null)
            {
                return;
            }
            _listener = new HttpListener();
            _listener.Prefixes.Add(Url);
            _listener.Start();
            var listener = _listener;
            _thread = new Thread(() => Serve(listener));
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// Stops listening and waits for the background thread; the users are kept for a later Start.
        /// </summary>
        public void Stop()
        {
            if (_listener == null)
            {
                return;
            }
            _listener.Close();
            _thread.Join();
            _listener = null;
            _thread = null;
        }

        void Serve(HttpListener listener)
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine("GameServer: " + e.Message);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimStart('/');

            if (request.HttpMethod == "GET" && path.StartsWith("bundles/"))
            {
                var name = path.Substring("bundles/".Length);
                if (Array.IndexOf(BundleNames, name) < 0)
                {
                    Answer(context, 404, Error("unknown bundle"));
                    return;
                }
                Answer(context, 200, "application/octet-stream", Encoding.UTF8.GetBytes("bundle " + name));
                return;
            }

            if (request.HttpMethod == "GET" && path.StartsWith("avatar/") && path.EndsWith(".png"))
            {
                if (_avatar == null)
                {
                    _avatar = BlankPng.Encode(64, 64);
                }
                Answer(context, 200, "image/png", _avatar);
                return;
            }

            if (request.HttpMethod != "POST" || !_calls.ContainsKey(path))
            {
                Answer(context, 404, Error("unknown call"));
                return;
            }

            JsonObject body = null;
            try
            {
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    body = JsonNode.Parse(reader.ReadToEnd()) as JsonObject;
                }
            }
            catch (Exception)
            {
                body = null;
            }
            if (body == null)
            {
                Answer(context, 400, Error("body is not a JSON object"));
                return;
            }

            var answer = _calls[path](body);
            // Every answer carries the server's clock, in seconds since 1970 (UTC).
            answer["time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Answer(context, answer.ContainsKey("error") ? 400 : 200, answer);
        }

        JsonObject Settings(JsonObject body)
        {
            var exp = new JsonObject();
            var award = new JsonObject();
            for (var i = 0; i < ExpTable.Length; i++)
            {
                exp[(i + 1).ToString()] = ExpTable[i];
                award[(i + 1).ToString()] = LevelUpAwardTable[i];
            }
            var bundles = new JsonObject();
            foreach (var name in BundleNames)
            {
                bundles[name] = Url + "bundles/" + name;
            }
            var answer = new JsonObject();
            answer["exp"] = exp;
            answer["level_up_award"] = award;
            answer["bundles"] = bundles;
            return answer;
        }

        JsonObject Login(JsonObject body)
        {
            var deviceId = Text(body, "device_id");
            if (deviceId == "")
            {
                return Error("device_id is missing");
            }
            var user = FindOrCreate(deviceId);
            user.Facebook = false;
            return UserAnswer(user);
        }

        JsonObject BindFacebook(JsonObject body)
        {
            var deviceId = Text(body, "device_id");
            var token = Text(body, "token");
            if (deviceId == "")
            {
                return Error("device_id is missing");
            }
            if (token == "")
            {
                return Error("token is missing");
            }
            var user = FindOrCreate(deviceId);
            user.FacebookToken = token;
            user.Facebook = true;
            return UserAnswer(user);
        }

        User FindOrCreate(string deviceId)
        {
            User user;
            if (_users.TryGetValue(deviceId, out user))
            {
                return user;
            }
            user = new User();
            user.PlayerId = _nextPlayerId.ToString();
            _nextPlayerId++;
            user.Name = "Guest" + user.PlayerId;
            user.Coins = 100000;
            user.Gems = 10;
            user.Level = 1;
            user.Exp = 0;
            _users[deviceId] = user;
            return user;
        }

        /// <summary>
        /// A call of a known user: the user of the body's device id, else an error.
        /// </summary>
        Func<JsonObject, JsonObject> OfUser(Func<User, JsonObject, JsonObject> call)
        {
            return body =>
            {
                User user;
                return _users.TryGetValue(Text(body, "device_id"), out user) ? call(user, body) : Error("unknown device_id");
            };
        }

        /// <summary>
        /// A spin of the machine asked: a random view of one-row symbols and no win, with the
        /// client's debug table merged over it. Then the tags follow from the merged answer (free
        /// spins entered, won more or ended; three bonus symbols or more get the bonus) and the
        /// bet, the win, the exp and any level up are booked. A free spin bets nothing, and the
        /// last win of a free spin is the total won in the free spins.
        /// </summary>
        JsonObject Spin(User user, JsonObject body)
        {
            if (Text(body, "machine") != MachineName)
            {
                return Error("unknown machine");
            }
            var bet = body["bet"].GetValue<ulong>();
            var free = user.FreeSpins > 0;
            if (!free && user.Coins < bet)
            {
                return Error("coins not enough");
            }

            var answer = new JsonObject();
            var view = new JsonObject();
            foreach (var board in Boards)
            {
                var reels = new JsonArray();
                for (var i = 0; i < board.Value[0]; i++)
                {
                    var reel = new JsonArray();
                    for (var j = 0; j < board.Value[1]; j++)
                    {
                        reel.Add(OneRowSymbols[_random.Next(OneRowSymbols.Length)]);
                    }
                    reels.Add(reel);
                }
                view[board.Key] = reels;
            }
            answer["view"] = view;
            answer["win_lines"] = new JsonObject { ["main"] = new JsonObject(), ["extra"] = new JsonObject() };
            answer["is_scatter"] = new JsonObject { ["main"] = new JsonArray(), ["extra"] = new JsonArray() };
            answer["tags"] = new JsonArray();
            answer["win_amount"] = 0UL;
            answer["free"] = new JsonObject { ["remain"] = free ? user.FreeSpins - 1 : 0, ["new"] = 0 };
            var debug = body["debug"] as JsonObject ?? new JsonObject();
            foreach (var entry in debug)
            {
                answer[entry.Key] = entry.Value == null ? null : entry.Value.DeepClone();
            }

            var win = answer["win_amount"].GetValue<ulong>();
            var remain = answer["free"]["remain"].GetValue<int>();
            var tags = answer["tags"].AsArray();
            if (!free && remain > 0)
            {
                tags.Add("enter_free");
            }
            if (free && answer["free"]["new"].GetValue<int>() > 0)
            {
                tags.Add("more_free");
            }
            if (free && remain == 0)
            {
                tags.Add("exit_free");
            }
            user.FreeWin = free ? user.FreeWin + win : 0;
            if (!debug.ContainsKey("last_win"))
            {
                answer["last_win"] = free ? user.FreeWin : win;
            }
            answer["win_ratio"] = (double)win / bet;
            answer["free_total_win_ratio"] = (double)user.FreeWin / bet;
            answer["bonus"] = Bonuses(answer["view"].AsObject());
            if (answer["bonus"]["main"].AsArray().Count + answer["bonus"]["extra"].AsArray().Count >= 3)
            {
                tags.Add("get_bonus");
            }

            if (!free)
            {
                user.Coins -= bet;
            }
            user.Coins += win;
            user.FreeSpins = remain;
            user.Exp += bet;
            while (user.Level <= ExpTable.Length && user.Exp >= ExpTable[user.Level - 1])
            {
                user.Coins += LevelUpAwardTable[user.Level - 1];
                user.Level++;
                tags.Add("level_up");
            }
            answer["delta_exp"] = bet;
            answer["user"] = UserData(user);
            return answer;
        }

        /// <summary>
        /// Where each board of a view shows a bonus symbol: its first part, "B_1", as [reel, row].
        /// </summary>
        static JsonObject Bonuses(JsonObject view)
        {
            var bonuses = new JsonObject();
            foreach (var board in view)
            {
                var found = new JsonArray();
                var reels = board.Value.AsArray();
                for (var reel = 0; reel < reels.Count; reel++)
                {
                    var rows = reels[reel].AsArray();
                    for (var row = 0; row < rows.Count; row++)
                    {
                        if (rows[row].GetValue<string>() == "B_1")
                        {
                            found.Add(new JsonArray(reel, row));
                        }
                    }
                }
                bonuses[board.Key] = found;
            }
            return bonuses;
        }

        /// <summary>
        /// The whole seconds left to the user's next collect; a new user may collect at once.
        /// </summary>
        JsonObject CollectBonusTime(User user, JsonObject body)
        {
            var answer = new JsonObject();
            answer["remain"] = RemainSeconds(user);
            return answer;
        }

        /// <summary>
        /// Books the collect bonus once a period, and starts the next period.
        /// </summary>
        JsonObject CollectBonus(User user, JsonObject body)
        {
            if (RemainSeconds(user) > 0)
            {
                return Error("collect bonus not ready");
            }
            user.Coins += CollectBonusCoins;
            user.NextCollect = DateTime.UtcNow + CollectBonusPeriod;
            var answer = new JsonObject();
            answer["coins"] = CollectBonusCoins;
            answer["user"] = UserData(user);
            return answer;
        }

        static int RemainSeconds(User user)
        {
            return Math.Max(0, (int)Math.Ceiling((user.NextCollect - DateTime.UtcNow).TotalSeconds));
        }

        JsonObject UserAnswer(User user)
        {
            var machine = new JsonObject();
            machine["name"] = MachineName;
            machine["unlocked"] = true;
            machine["free_spins"] = user.FreeSpins;

            var answer = new JsonObject();
            answer["user"] = UserData(user);
            answer["machines"] = new JsonArray(machine);
            return answer;
        }

        JsonObject UserData(User user)
        {
            var data = new JsonObject();
            data["player_id"] = user.PlayerId;
            data["name"] = user.Name;
            data["coins"] = user.Coins;
            data["gems"] = user.Gems;
            data["level"] = user.Level;
            data["exp"] = user.Exp;
            data["avatar"] = Url + "avatar/" + user.PlayerId + ".png";
            data["facebook"] = user.Facebook;
            return data;
        }

        /// <summary>
        /// The string value of a key of the body, "" when it is missing, null or not a string.
        /// </summary>
        static string Text(JsonObject body, string key)
        {
            var node = body[key] as JsonValue;
            string value;
            if (node == null || !node.TryGetValue(out value))
            {
                return "";
            }
            return value;
        }

        static JsonObject Error(string reason)
        {
            var answer = new JsonObject();
            answer["error"] = reason;
            return answer;
        }

        static void Answer(HttpListenerContext context, int status, JsonObject answer)
        {
            Answer(context, status, "application/json", Encoding.UTF8.GetBytes(answer.ToJsonString()));
        }

        static void Answer(HttpListenerContext context, int status, string contentType, byte[] bytes)
        {
            var response = context.Response;
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
