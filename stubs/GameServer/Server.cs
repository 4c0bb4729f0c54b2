// Stand-in for the game's online server, in process: players (id, nick, win/lose counts), their
// uploaded boat bytes and the votes they got. A static in-memory store; no network.
using System;
using System.Collections.Generic;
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
        static readonly object sync = new object();
        static readonly Dictionary<string, Player> players = new Dictionary<string, Player>();

        public static IEnumerable<Player> Players { get { lock (sync) return players.Values.ToArray(); } }

        public static bool HasNick(string nick)
        {
            lock (sync) return nick != null && players.Values.Any(p => string.Equals(p.nick, nick, StringComparison.OrdinalIgnoreCase));
        }

        public static Player Register(string nick)
        {
            lock (sync)
            {
                if (string.IsNullOrEmpty(nick) || HasNick(nick)) return null;
                Player p = new Player { id = Guid.NewGuid().ToString(), nick = nick };
                players[p.id] = p;
                return p;
            }
        }

        public static Player Get(string id)
        {
            Player p;
            lock (sync) return id != null && players.TryGetValue(id, out p) ? p : null;
        }

        public static void Upload(string id, byte[] boat)
        {
            lock (sync) { Player p = Get(id); if (p != null) p.boat = boat == null ? null : (byte[])boat.Clone(); }
        }

        public static byte[] Download(string id)
        {
            lock (sync) { Player p = Get(id); return p == null || p.boat == null ? null : (byte[])p.boat.Clone(); }
        }

        public static void Vote(string id, int boat, int fish, int map)
        {
            lock (sync)
            {
                Player p = Get(id);
                if (p == null) return;
                p.votes++;
                p.voteSums[0] += boat;
                p.voteSums[1] += fish;
                p.voteSums[2] += map;
            }
        }

        public static float Average(string id, int kind)
        {
            lock (sync)
            {
                Player p = Get(id);
                if (p == null || p.votes == 0 || kind < 0 || kind > 2) return 0f;
                return (float)p.voteSums[kind] / p.votes;
            }
        }

        public static void Reset() { lock (sync) players.Clear(); }
    }
}
