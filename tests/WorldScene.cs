using System.Collections.Generic;
using System.IO;
using Host;
using SpriteTile;
using UnityEngine;
using UnityEngine.UI;

namespace Tests
{
    /// <summary>What the world-screen tests share: a scene started on levels the test writes, the party
    /// entered into the world, and looks at what the screen shows.</summary>
    public static class WorldScene
    {
        public static GameObject ui(Scene s, string name) { return s.objects.Find(o => o.name == name); }
        public static string text(Scene s, string name) { return ui(s, name).GetComponent<Text>().text; }
        public static bool shown(Scene s, string name) { return ui(s, name).activeSelf; }
        public static WorldInput world_of(Scene s) { return s.WorldMgr.GetComponent<WorldInput>(); }
        public static Partyclass party_of(Scene s) { return world_of(s).party; }
        public static (int, int) at(Scene s) { return (party_of(s).posx, party_of(s).posy); }
        public static int tile(int x, int y, int layer) { return Tile.GetTile(new Int2(x, y), layer).tile; }

        /// <summary>A 256x256 level text; rows run from y = top downwards and from x = x0 rightwards.
        /// '#' wall, 'w' water, 'f' a fence on the floor (both stop walking, not sight), anything else open.</summary>
        public static string level(int x0, int top, params string[] rows)
        {
            List<string> lines = new List<string> { "256 256" };
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                {
                    string xy = (x0 + c) + " " + (top - r);
                    if (rows[r][c] == '#') lines.Add("0 " + xy + " 0 100");
                    if (rows[r][c] == 'w') lines.Add("0 " + xy + " 10 200");
                    if (rows[r][c] == 'f') lines.Add("0 " + xy + " 0 1\n1 " + xy + " 0 100");
                }
            return string.Join("\n", lines);
        }

        /// <summary>A started scene whose map mapid has the given level; every other map is the blank placeholder.</summary>
        public static Scene started(int mapid, string level_text)
        {
            string folder = Directory.CreateTempSubdirectory("world_levels_").FullName;
            File.WriteAllText(Path.Combine(folder, "placeholder.txt"), "256 256\n");
            File.WriteAllText(Path.Combine(folder, "map" + mapid + ".txt"), level_text);
            Scene s = new Scene(folder);
            s.DM.GetComponent<SaveLoadScript>().save_folder = Path.Combine(folder, "saves");
            s.start();
            return s;
        }

        /// <summary>Journey onward with the default party, until the loading popup has closed on the map.</summary>
        public static void enter_world(Scene s)
        {
            s.call("CharCreation.create_default_party_and_continue");
            for (int f = 0; f < 600 && (shown(s, "LoadingPopupPanel") || text(s, "MapNameText") == ""); f++) s.frames(1);
        }

        public static Scene world(int mapid, string level_text)
        {
            Scene s = started(mapid, level_text);
            enter_world(s);
            return s;
        }

        /// <summary>A started scene with the party entered into map mapid at x,y.</summary>
        public static Scene on_map(int mapid, string level_text, int x, int y)
        {
            Scene s = world(mapid, level_text);
            party_of(s).currentmap = mapid;
            place(s, x, y);
            return s;
        }

        /// <summary>Puts the party on a tile of its map and enters the map there, as a same-map teleport does.</summary>
        public static void place(Scene s, int x, int y)
        {
            party_of(s).posx = x;
            party_of(s).posy = y;
            world_of(s).enter_tilemap(party_of(s).currentmap, x, y, true, false);
            s.wait(1);
        }

        /// <summary>Makes the spawners of the party's map just these.</summary>
        public static void spawners(Scene s, params MonsterSpawnerClass[] list)
        {
            world_of(s).themap.monsterspawners = new List<MonsterSpawnerClass>(list);
        }

        /// <summary>A spawner whose groups never move or leave; it spawns at every check while the party
        /// is farther than too_close on one axis and less than 10 steps away.</summary>
        public static MonsterSpawnerClass spawner(int x, int y, string group, int max_day, int max_night, int maxever, int too_close, int radius)
        {
            return new MonsterSpawnerClass("test", x, y, group, 0, 0, 0, 0, max_day, max_night, maxever, too_close, too_close, 10, 10, 1000, radius, 1000, radius);
        }
    }
}
