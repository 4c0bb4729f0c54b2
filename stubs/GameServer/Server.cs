// Stand-in for the game's online server, in process: players (id, nick, win/lose counts), their
// uploaded boat bytes and the votes they got, kept in the file that the host names (Server.file):
// loaded on first use, written on each change. No network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameServer
{
    public class Player
    {
        public string id;
        public string nick;
        public byte[] boat;
        public int fishWinCount, fishLoseCount;
        public int votes;
        public int[] voteSums = new int[3];
    }

    public static class Server
    {
        static string path;
        static Dictionary<string, Player> players;

        // The server's file; naming another one starts from what that one holds.
        public static string file { set { path = value; players = null; } }

        public static IEnumerable<Player> Players { get { return Store().Values.ToArray(); } }

        static Dictionary<string, Player> Store()
        {
            if (players != null) return players;
            players = new Dictionary<string, Player>();
            if (path == null || !File.Exists(path)) return players;
            using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
            {
                for (int n = r.ReadInt32(); n > 0; n--)
                {
                    Player p = new Player { id = r.ReadString(), nick = r.ReadString(), fishWinCount = r.ReadInt32(), fishLoseCount = r.ReadInt32(), votes = r.ReadInt32() };
                    for (int k = 0; k < 3; k++) p.voteSums[k] = r.ReadInt32();
                    int length = r.ReadInt32();
                    if (length >= 0) p.boat = r.ReadBytes(length);
                    players[p.id] = p;
                }
            }
            return players;
        }

        static void Write()
        {
            if (path == null) return;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(players.Count);
                foreach (Player p in players.Values)
                {
                    w.Write(p.id); w.Write(p.nick); w.Write(p.fishWinCount); w.Write(p.fishLoseCount); w.Write(p.votes);
                    foreach (int sum in p.voteSums) w.Write(sum);
                    w.Write(p.boat == null ? -1 : p.boat.Length);
                    if (p.boat != null) w.Write(p.boat);
                }
            }
        }

        public static bool HasNick(string nick)
        {
            return Store().Values.Any(p => string.Equals(p.nick, nick, StringComparison.OrdinalIgnoreCase));
        }

        public static Player Register(string nick)
        {
            if (string.IsNullOrEmpty(nick) || HasNick(nick)) return null;
            Player p = new Player { id = Guid.NewGuid().ToString(), nick = nick };
            Store()[p.id] = p;
            Write();
            return p;
        }

        public static Player Get(string id)
        {
            Player p;
            return id != null && Store().TryGetValue(id, out p) ? p : null;
        }

        public static void Upload(string id, byte[] boat)
        {
            Player p = Get(id);
            if (p == null) return;
            p.boat = boat;
            Write();
        }

        public static byte[] Download(string id)
        {
            Player p = Get(id);
            return p == null ? null : p.boat;
        }

        public static void Vote(string id, int boat, int fish, int map)
        {
            Player p = Get(id);
            if (p == null) return;
            p.votes++;
            p.voteSums[0] += boat;
            p.voteSums[1] += fish;
            p.voteSums[2] += map;
            Write();
        }

        public static float Average(string id, int kind)
        {
            Player p = Get(id);
            return p == null || p.votes == 0 ? 0f : (float)p.voteSums[kind] / p.votes;
        }
    }
}
