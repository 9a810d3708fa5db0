using UnityEngine;
using SpriteTile;

/// <summary>
/// Writes a generated dungeon into the tile map, over the blank random-dungeon level that
/// WorldInput has just loaded.
/// </summary>
public class DgnBuilder : MonoBehaviour {

	// Layer-0 tiles; TileParameters gives the floor as walkable and the wall as not.
	private TileInfo floor_tile = new TileInfo (0, 0);
	private TileInfo wall_tile = new TileInfo (0, 100);
	private TileInfo teleporter_tile = new TileInfo (4, 340); //the shaking entry teleporter

	public void overwrite_Tile_from_dgn_data (RdmDgnData dungeon) {
		Int2 size = Tile.GetMapSize ();
		if (dungeon.width > size.x || dungeon.height > size.y) {
			Debug.LogError ("random dungeon of " + dungeon.width + "x" + dungeon.height + " does not fit the loaded level of " + size.x + "x" + size.y);
		}
		for (int y = 0; y < dungeon.height; y++) {
			for (int x = 0; x < dungeon.width; x++) {
				if (dungeon.layout [y] [x] == '#') {
					Tile.SetTile (new Int2 (x, y), (int)WorldFunctions.TileSet.bg_a, wall_tile);
				} else {
					Tile.SetTile (new Int2 (x, y), (int)WorldFunctions.TileSet.bg_a, floor_tile);
				}
			}
		}
		for (int i = 0; i < dungeon.teleportpoints.Count; i++) {
			Tile.SetTile (new Int2 (dungeon.teleportpoints [i].posx, dungeon.teleportpoints [i].posy), (int)WorldFunctions.TileSet.bg_a, teleporter_tile);
		}
	}
}
