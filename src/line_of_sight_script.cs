using UnityEngine;
using System.Collections.Generic;
using SpriteTile;

/// <summary>
/// What the party sees and how lit it is, and the masking of the map view. A tile is visible when
/// it lies in the window around the party and a straight line from the party reaches it without
/// crossing a wall. A wall is a layer-0 tile that TileParameters gives as blocking sight; an empty
/// cell counts as open floor.
/// </summary>
public class line_of_sight_script : MonoBehaviour {

	public WorldInput w_scene;
	public bool light_array_initiated;
	public List<LightsourceClass> lightsources;
	public int visibilityrange_x = 12; //half width of the window, as WorldInput.pathfindboundary_x
	public int visibilityrange_y = 7; //half height, as pathfindboundary_y

	// Light values as WorldInput.update_lighting reads them: below 30 is dark, 90 and more full.
	private const int full_light = 100;
	private const int light_loss_per_tile = 20;

	private Int2 vis_origin;
	private bool[,] visible; //[dx + visibilityrange_x, dy + visibilityrange_y]
	private TileParameters tile_parameters;

	private int[,] light_array; //light of the map's light sources on each tile, walls not counted
	private int lights_in_array;

	// Layer-13 tiles set for the map view; they go again when the party is next seen walking.
	private List<Int2> mapmode_tiles = new List<Int2> ();
	private List<Int2> mapnote_tiles = new List<Int2> ();

	public void initiate_visibility_from_position (int x, int y) {
		remove_mapmode_tiles ();
		compute_visibility (x, y);
	}

	public bool is_this_tile_visible (Int2 pos) {
		int i = pos.x - vis_origin.x + visibilityrange_x;
		int j = pos.y - vis_origin.y + visibilityrange_y;
		return i >= 0 && j >= 0 && i <= 2 * visibilityrange_x && j <= 2 * visibilityrange_y && visible [i, j];
	}

	public List<Int2> all_visible_tiles (int x, int y) {
		compute_visibility (x, y);
		Int2 size = Tile.GetMapSize ();
		List<Int2> result = new List<Int2> ();
		for (int tx = Mathf.Max (0, x - visibilityrange_x); tx <= Mathf.Min (size.x - 1, x + visibilityrange_x); tx++) {
			for (int ty = Mathf.Max (0, y - visibilityrange_y); ty <= Mathf.Min (size.y - 1, y + visibilityrange_y); ty++) {
				if (visible [tx - x + visibilityrange_x, ty - y + visibilityrange_y]) {
					result.Add (new Int2 (tx, ty));
				}
			}
		}
		return result;
	}

	private void compute_visibility (int x, int y) {
		tile_parameters = w_scene.DM.GetComponent<TileParameters> ();
		vis_origin = new Int2 (x, y);
		visible = new bool[2 * visibilityrange_x + 1, 2 * visibilityrange_y + 1];
		for (int i = 0; i <= 2 * visibilityrange_x; i++) {
			for (int j = 0; j <= 2 * visibilityrange_y; j++) {
				visible [i, j] = line_is_clear (x, y, x + i - visibilityrange_x, y + j - visibilityrange_y);
			}
		}
	}

	/// <summary>
	/// Walks the straight line (Bresenham) between the two tiles; only the tiles between them can
	/// block it, so a wall itself is seen.
	/// </summary>
	private bool line_is_clear (int x0, int y0, int x1, int y1) {
		int dx = Mathf.Abs (x1 - x0);
		int dy = Mathf.Abs (y1 - y0);
		int sx = x0 < x1 ? 1 : -1;
		int sy = y0 < y1 ? 1 : -1;
		int err = dx - dy;
		int x = x0;
		int y = y0;
		while (!(x == x1 && y == y1)) {
			if (!(x == x0 && y == y0) && is_wall (x, y)) {
				return false;
			}
			int e2 = 2 * err;
			if (e2 > -dy) {
				err -= dy;
				x += sx;
			}
			if (e2 < dx) {
				err += dx;
				y += sy;
			}
		}
		return true;
	}

	private bool is_wall (int x, int y) {
		TileInfo floor = Tile.GetTile (new Int2 (x, y), 0);
		return floor.tile != -1 && tile_parameters.give_tile_sightblocking (floor.set, floor.tile);
	}

	// LIGHT ----------------------------------------------------------------

	/// <summary>
	/// Spreads each light source over the tiles around it, losing light_loss_per_tile per tile of
	/// distance. Where two lights meet, the stronger one counts.
	/// </summary>
	public void initiate_lightarray () {
		Int2 size = Tile.GetMapSize ();
		light_array = new int[size.x, size.y];
		for (int s = 0; s < lightsources.Count; s++) {
			LightsourceClass ls = lightsources [s];
			int reach = ls.intensity / light_loss_per_tile;
			for (int x = Mathf.Max (0, ls.posx - reach); x <= Mathf.Min (size.x - 1, ls.posx + reach); x++) {
				for (int y = Mathf.Max (0, ls.posy - reach); y <= Mathf.Min (size.y - 1, ls.posy + reach); y++) {
					int light = ls.intensity - light_loss (ls.posx, ls.posy, x, y);
					light_array [x, y] = Mathf.Max (light_array [x, y], light);
				}
			}
		}
		lights_in_array = lightsources.Count;
		light_array_initiated = true;
	}

	private int light_loss (int x0, int y0, int x1, int y1) {
		return (int)(light_loss_per_tile * System.Math.Sqrt ((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0)));
	}

	/// <summary>
	/// Light on each tile of the window from x - spreadleft, y - spreaddown ([i][j] = that tile
	/// plus i, j). A tile the party cannot see stays dark; a visible one gets full light by day,
	/// otherwise the party's light fading with distance or a light source's, whichever is stronger.
	/// </summary>
	public List<List<int>> calculate_lighteffect (int x, int y, int partylight, int spreadleft, int spreadright, int spreadup, int spreaddown, bool daylight) {
		compute_visibility (x, y);
		// Quest changes on map entry can add light sources after the array was made.
		if (!light_array_initiated || lights_in_array != lightsources.Count) {
			initiate_lightarray ();
		}
		List<List<int>> result = new List<List<int>> ();
		for (int i = 0; i < spreadleft + spreadright + 1; i++) {
			List<int> column = new List<int> ();
			for (int j = 0; j < spreaddown + spreadup + 1; j++) {
				int tx = x - spreadleft + i;
				int ty = y - spreaddown + j;
				int light = 0;
				if (is_this_tile_visible (new Int2 (tx, ty))) {
					if (daylight) {
						light = full_light;
					} else {
						light = Mathf.Max (partylight - light_loss (x, y, tx, ty), light_array [tx, ty]);
					}
				}
				column.Add (light);
			}
			result.Add (column);
		}
		return result;
	}

	// MAP VIEW -------------------------------------------------------------

	/// <summary>
	/// Blacks out on layer 13 every tile the party does not know (mapknowledge holds "x,y;"
	/// entries), leaving teleport points in view, and marks the party's tile. Tiles that already
	/// have a layer-13 tile keep it.
	/// </summary>
	public void mask_wholemap_as_minimap_using_knowledge (string mapknowledge, bool full_map_cheat, int partyx, int partyy, List<Int2> teleportpoints) {
		remove_mapmode_tiles ();
		HashSet<string> known = new HashSet<string> (mapknowledge.Split (';'));
		for (int t = 0; t < teleportpoints.Count; t++) {
			known.Add (teleportpoints [t].x + "," + teleportpoints [t].y);
		}
		Int2 size = Tile.GetMapSize ();
		if (!full_map_cheat) {
			for (int x = 0; x < size.x; x++) {
				for (int y = 0; y < size.y; y++) {
					Int2 pos = new Int2 (x, y);
					if (!known.Contains (x + "," + y) && Tile.GetTile (pos, 13).tile == -1) {
						Tile.SetTile (pos, 13, 11, 342); //opaque black
						mapmode_tiles.Add (pos);
					}
				}
			}
		}
		Int2 partypos = new Int2 (partyx, partyy);
		Tile.SetTile (partypos, 13, 11, 189); //party marker, removed by WorldInput on leaving the map view
		mapmode_tiles.Add (partypos);
	}

	/// <summary>
	/// Marks each note's tile on layer 13 in the colour of its type (tiles 11/350..354 in the
	/// order of WorldInput.mapnote_colors_ID), replacing the marks drawn before.
	/// </summary>
	public void add_mapnotes_to_map (List<Partyclass.mapnote> mapnotes) {
		for (int i = 0; i < mapnote_tiles.Count; i++) {
			Tile.DeleteTile (mapnote_tiles [i], 13);
		}
		mapnote_tiles = new List<Int2> ();
		for (int i = 0; i < mapnotes.Count; i++) {
			int colour = 0;
			if (w_scene.mapnote_colors_ID.ContainsKey (mapnotes [i].notetype)) {
				colour = w_scene.mapnote_colors_ID [mapnotes [i].notetype];
			}
			Tile.SetTile (mapnotes [i].pos, 13, 11, 350 + colour);
			mapnote_tiles.Add (mapnotes [i].pos);
		}
	}

	private void remove_mapmode_tiles () {
		for (int i = 0; i < mapmode_tiles.Count; i++) {
			Tile.DeleteTile (mapmode_tiles [i], 13);
		}
		for (int i = 0; i < mapnote_tiles.Count; i++) {
			Tile.DeleteTile (mapnote_tiles [i], 13);
		}
		mapmode_tiles = new List<Int2> ();
		mapnote_tiles = new List<Int2> ();
	}
}
