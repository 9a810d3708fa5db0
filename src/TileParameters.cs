using UnityEngine;

/// <summary>
/// Properties of tiles by (set, tile). The tile art is not in this project, so the table is plain:
/// set 0 holds floors and walls, and the special tiles are those WorldInput animates.
/// </summary>
public class TileParameters : MonoBehaviour {

	// Not walkable: walls (set 0, tiles 100 and up) and water (set 10, tiles 200..319). Everything else is walkable.
	public bool give_tile_walkproperty (int set, int tile) {
		if (set == 0 && tile >= 100) {
			return false;
		}
		if (set == 10 && tile >= 200 && tile < 320) {
			return false;
		}
		return true;
	}

	// Only walls block sight; the party sees across water.
	public bool give_tile_sightblocking (int set, int tile) {
		return set == 0 && tile >= 100;
	}

	// Bridges (set 4, tiles 348..355) let the party cross ground that is not walkable.
	public bool give_tile_bridgeproperty (int set, int tile) {
		return set == 4 && tile >= 348 && tile < 356;
	}

	/// <summary>
	/// What LOOK tells of a tile; "" for ordinary tiles.
	/// </summary>
	public string give_tile_description (int set, int tile) {
		if (set == 10 && tile >= 200 && tile < 240) {
			return "water";
		}
		if (set == 10 && tile >= 240 && tile < 280) {
			return "rushing water";
		}
		if (set == 10 && tile >= 280 && tile < 320) {
			return "deep water";
		}
		if (set == 4 && tile >= 340 && tile < 348) {
			return "a teleporter";
		}
		if (give_tile_bridgeproperty (set, tile)) {
			return "a bridge";
		}
		if (set == 4 && tile >= 360 && tile < 364) {
			return "a key";
		}
		if (set == 4 && tile >= 364 && tile < 368) {
			return "stacks of coins";
		}
		if (set == 2 && tile >= 66 && tile < 69) {
			return "a torch";
		}
		if (set == 9 && tile >= 92 && tile < 100) {
			return "fireflies";
		}
		return "";
	}
}
