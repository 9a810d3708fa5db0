// A small working replacement of the SpriteTile tile-map library, which cannot be had here. It keeps
// 15 layers of tiles (set, tile) and their triggers for the loaded map, and reads levels in a plain
// text format of its own: a first line "width height", then one line per tile
// "layer x y set tile [trigger]". Nothing is drawn; layer visibility is only recorded.
using System;
using UnityEngine;

namespace SpriteTile
{
    public struct Int2
    {
        public int x;
        public int y;

        public Int2(int x, int y) { this.x = x; this.y = y; }

        public override string ToString() { return x + "," + y; }
    }

    public struct TileInfo
    {
        public int set;
        public int tile;

        public TileInfo(int set, int tile) { this.set = set; this.tile = tile; }
    }

    public enum AnimType { Loop }

    public static class Tile
    {
        public const int layercount = 15;
        /// <summary>World units from one tile's centre to the next.</summary>
        public const float tilesize = 0.972f;

        private static int width, height;
        private static TileInfo[,,] tiles = new TileInfo[layercount, 0, 0];
        private static int[,,] triggers = new int[layercount, 0, 0];
        private static readonly bool[] layer_active = new bool[layercount];
        private static Camera camera;

        static Tile()
        {
            for (int l = 0; l < layercount; l++) layer_active[l] = true;
        }

        private static bool on_map(Int2 pos, int layer)
        {
            return layer >= 0 && layer < layercount && pos.x >= 0 && pos.y >= 0 && pos.x < width && pos.y < height;
        }

        /// <summary>Starts an empty map of the given size: every cell holds tile -1 and trigger 0.</summary>
        public static void NewLevel(int w, int h)
        {
            width = w;
            height = h;
            tiles = new TileInfo[layercount, w, h];
            triggers = new int[layercount, w, h];
            for (int l = 0; l < layercount; l++)
                for (int x = 0; x < w; x++)
                    for (int y = 0; y < h; y++)
                        tiles[l, x, y] = new TileInfo(-1, -1);
        }

        /// <summary>Reads a level: "width height", then "layer x y set tile [trigger]" a line.</summary>
        public static void LoadLevel(TextAsset level)
        {
            string[] lines = level.text.Split('\n');
            string[] size = lines[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            NewLevel(int.Parse(size[0]), int.Parse(size[1]));
            for (int i = 1; i < lines.Length; i++)
            {
                string[] f = lines[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 5 || f[0].StartsWith("#")) continue;
                Int2 pos = new Int2(int.Parse(f[1]), int.Parse(f[2]));
                int layer = int.Parse(f[0]);
                SetTile(pos, layer, int.Parse(f[3]), int.Parse(f[4]));
                if (f.Length > 5) SetTrigger(pos, layer, int.Parse(f[5]));
            }
        }

        public static Int2 GetMapSize() { return new Int2(width, height); }

        /// <summary>Tile -1 for an empty cell and for a position off the map.</summary>
        public static TileInfo GetTile(Int2 pos, int layer)
        {
            return on_map(pos, layer) ? tiles[layer, pos.x, pos.y] : new TileInfo(-1, -1);
        }

        public static void SetTile(Int2 pos, int layer, int set, int tile)
        {
            if (on_map(pos, layer)) tiles[layer, pos.x, pos.y] = new TileInfo(set, tile);
        }

        public static void SetTile(Int2 pos, int layer, TileInfo info)
        {
            SetTile(pos, layer, info.set, info.tile);
        }

        public static void DeleteTile(Int2 pos, int layer)
        {
            SetTile(pos, layer, -1, -1);
        }

        /// <summary>0 where no trigger is set and off the map.</summary>
        public static int GetTrigger(Int2 pos, int layer)
        {
            return on_map(pos, layer) ? triggers[layer, pos.x, pos.y] : 0;
        }

        public static void SetTrigger(Int2 pos, int layer, int trigger)
        {
            if (on_map(pos, layer)) triggers[layer, pos.x, pos.y] = trigger;
        }

        public static void SetLayerActive(int layer, bool active)
        {
            if (layer >= 0 && layer < layercount) layer_active[layer] = active;
        }

        public static bool GetLayerActive(int layer)
        {
            return layer >= 0 && layer < layercount && layer_active[layer];
        }

        /// <summary>Animation is drawing, which this replacement does not do.</summary>
        public static void AnimateTile(TileInfo tile, int numberOfFrames, float speed, AnimType type) { }

        public static void AnimateTile(TileInfo tile, TileInfo[] frames, float speed, AnimType type) { }

        /// <summary>The map is seen through the main camera from now on.</summary>
        public static void SetCamera()
        {
            camera = Camera.main;
        }

        /// <summary>The tile under a screen point, seen through the camera that SetCamera took.</summary>
        public static bool ScreenToMapPosition(Vector2 screenPos, out Int2 mapPos)
        {
            mapPos = new Int2(-1, -1);
            if (camera == null) return false;
            Vector3 centre = camera.transform.position;
            float unit = camera.orthographicSize / (Screen.height / 2f);
            float wx = centre.x + (screenPos.x - Screen.width / 2f) * unit;
            float wy = centre.y + (screenPos.y - Screen.height / 2f) * unit;
            mapPos = new Int2((int)Math.Floor(wx / tilesize + 0.5f), (int)Math.Floor(wy / tilesize + 0.5f));
            return on_map(mapPos, 0);
        }

        /// <summary>The screen point over a tile's centre: the inverse of ScreenToMapPosition.</summary>
        public static Vector2 MapToScreenPosition(Int2 mapPos)
        {
            Vector3 centre = camera.transform.position;
            float unit = camera.orthographicSize / (Screen.height / 2f);
            return new Vector2((mapPos.x * tilesize - centre.x) / unit + Screen.width / 2f,
                               (mapPos.y * tilesize - centre.y) / unit + Screen.height / 2f);
        }
    }
}
