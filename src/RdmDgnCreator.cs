using UnityEngine;
using System.Collections.Generic;
using SpriteTile;

/// <summary>
/// Generates a random dungeon from the randommap_ parameters of its map: rooms in the cells of a
/// square grid, each joined to a neighbour by a corridor, so that every room can be reached.
/// </summary>
public class RdmDgnCreator : MonoBehaviour {

	public GameObject WorldMgr; //set in the inspector; told when a dungeon is ready

	private RdmDgnData dungeon;

	private const int margin = 2; //rock between the map edge and the grid

	/// <summary>
	/// Builds the dungeon of mapid, with its entry point leading back to from_x,from_y on map
	/// from_mapid, and hands on to WorldInput.proceed_with_processing_created_map.
	/// </summary>
	public void create_dungeon (int mapid, int from_mapid, int from_x, int from_y) {
		MapClass m = this.GetComponent<MapData> ().map_data [mapid];
		int rooms = Random.Range (Mathf.Max (1, m.randommap_min_rooms), Mathf.Max (m.randommap_min_rooms, m.randommap_max_rooms) + 1);
		int cell = Mathf.Max (7, m.randommap_vastness); //a cell holds one room and its walls
		// The grid has about twice as many cells as rooms, so a free neighbour is always found.
		int grid = 1;
		while (grid * grid < rooms * 2) {
			grid++;
		}

		// Grow a connected set of cells; each new cell is linked to the cell it grew from.
		int[,] cellindex = new int[grid, grid];
		for (int x = 0; x < grid; x++) {
			for (int y = 0; y < grid; y++) {
				cellindex [x, y] = -1;
			}
		}
		List<Int2> cells = new List<Int2> ();
		List<Int2> links = new List<Int2> (); //x, y = indices of the two linked rooms
		Int2 first = new Int2 (Random.Range (0, grid), Random.Range (0, grid));
		cells.Add (first);
		cellindex [first.x, first.y] = 0;
		Int2[] dirs = {new Int2 (0, 1), new Int2 (0, -1), new Int2 (1, 0), new Int2 (-1, 0)};
		while (cells.Count < rooms) {
			int from = Random.Range (0, cells.Count);
			Int2 dir = dirs [Random.Range (0, 4)];
			Int2 c = new Int2 (cells [from].x + dir.x, cells [from].y + dir.y);
			if (c.x >= 0 && c.y >= 0 && c.x < grid && c.y < grid && cellindex [c.x, c.y] == -1) {
				cellindex [c.x, c.y] = cells.Count;
				links.Add (new Int2 (from, cells.Count));
				cells.Add (c);
			}
		}
		// A few extra links between neighbouring rooms make loops.
		for (int t = 0; t < rooms / 4; t++) {
			int a = Random.Range (0, cells.Count);
			Int2 dir = dirs [Random.Range (0, 4)];
			Int2 c = new Int2 (cells [a].x + dir.x, cells [a].y + dir.y);
			if (c.x >= 0 && c.y >= 0 && c.x < grid && c.y < grid && cellindex [c.x, c.y] != -1) {
				links.Add (new Int2 (a, cellindex [c.x, c.y]));
			}
		}

		// The boss room is the room the most links away from the entry room 0.
		int bossroom = -1;
		if (rooms > 1 && (m.randommap_must_contain_bossroom || (m.randommap_can_contain_bossroom && Random.Range (0, 2) == 0))) {
			bossroom = farthest_room (rooms, links);
		}

		dungeon = new RdmDgnData ();
		dungeon.width = grid * cell + 2 * margin;
		dungeon.height = grid * cell + 2 * margin;
		char[,] map = new char[dungeon.width, dungeon.height];
		for (int x = 0; x < dungeon.width; x++) {
			for (int y = 0; y < dungeon.height; y++) {
				map [x, y] = '#';
			}
		}

		// Each room lies inside its cell with at least one wall tile around it; the boss room
		// takes the whole cell.
		List<Int2> centres = new List<Int2> ();
		for (int r = 0; r < cells.Count; r++) {
			int w = Random.Range (3, cell - 1);
			int h = Random.Range (3, cell - 1);
			if (r == bossroom) {
				w = cell - 2;
				h = cell - 2;
			}
			int x0 = margin + cells [r].x * cell + 1 + Random.Range (0, cell - 1 - w);
			int y0 = margin + cells [r].y * cell + 1 + Random.Range (0, cell - 1 - h);
			for (int x = x0; x < x0 + w; x++) {
				for (int y = y0; y < y0 + h; y++) {
					map [x, y] = '.';
				}
			}
			centres.Add (new Int2 (x0 + w / 2, y0 + h / 2));
		}

		// Corridors run from centre to centre, first along x, then along y.
		for (int l = 0; l < links.Count; l++) {
			Int2 a = centres [links [l].x];
			Int2 b = centres [links [l].y];
			for (int x = Mathf.Min (a.x, b.x); x <= Mathf.Max (a.x, b.x); x++) {
				map [x, a.y] = '.';
			}
			for (int y = Mathf.Min (a.y, b.y); y <= Mathf.Max (a.y, b.y); y++) {
				map [b.x, y] = '.';
			}
		}

		for (int y = 0; y < dungeon.height; y++) {
			char[] row = new char[dungeon.width];
			for (int x = 0; x < dungeon.width; x++) {
				row [x] = map [x, y];
			}
			dungeon.layout.Add (new string (row));
		}

		dungeon.teleportpoints.Add (new TeleportpointClass (centres [0].x, centres [0].y, true, m.randommap_exitbuttontext, from_x, from_y, from_mapid));

		// About one room in four is lit, and the boss room always is.
		for (int r = 1; r < centres.Count; r++) {
			if (r == bossroom) {
				dungeon.lightsources.Add (new LightsourceClass (centres [r].x, centres [r].y, 180));
			} else if (Random.Range (0, 4) == 0) {
				dungeon.lightsources.Add (new LightsourceClass (centres [r].x, centres [r].y, Random.Range (80, 151)));
			}
		}

		// The map's own spawners, if it has any, each go to the centre of a room other than the
		// entry; the last one to the boss room.
		for (int s = 0; s < m.monsterspawners.Count; s++) {
			int r = 0;
			if (centres.Count > 1) {
				r = Random.Range (1, centres.Count);
			}
			if (bossroom != -1 && s == m.monsterspawners.Count - 1) {
				r = bossroom;
			}
			dungeon.monsterspawners.Add (spawner_at (m.monsterspawners [s], centres [r].x, centres [r].y));
		}

		Debug.Log ("random dungeon for map " + mapid + ": " + rooms + " rooms, " + dungeon.width + "x" + dungeon.height + ", boss room " + bossroom);
		WorldMgr.GetComponent<WorldInput> ().proceed_with_processing_created_map ();
	}

	public RdmDgnData retrieve_dungeon () {
		return dungeon;
	}

	/// <summary>
	/// The room with the most links between it and room 0 (breadth-first search).
	/// </summary>
	private int farthest_room (int rooms, List<Int2> links) {
		int[] dist = new int[rooms];
		for (int r = 0; r < rooms; r++) {
			dist [r] = -1;
		}
		dist [0] = 0;
		List<int> queue = new List<int> ();
		queue.Add (0);
		int last = 0;
		for (int q = 0; q < queue.Count; q++) {
			last = queue [q];
			for (int l = 0; l < links.Count; l++) {
				int other = -1;
				if (links [l].x == last) {
					other = links [l].y;
				} else if (links [l].y == last) {
					other = links [l].x;
				}
				if (other != -1 && dist [other] == -1) {
					dist [other] = dist [last] + 1;
					queue.Add (other);
				}
			}
		}
		return last;
	}

	private MonsterSpawnerClass spawner_at (MonsterSpawnerClass s, int x, int y) {
		return new MonsterSpawnerClass (s.spawnername, x, y, s.monstergroupname,
		                                s.despawn_chance_DAY, s.despawn_chance_NIGHT, s.move_chance_DAY, s.move_chance_NIGHT,
		                                s.max_around_at_one_time_DAY, s.max_around_at_one_time_NIGHT, s.maxever_spawnedgroups,
		                                s.spawn_too_close_to_spawn_DAY, s.spawn_too_close_to_spawn_NIGHT,
		                                s.spawn_too_far_to_spawn_DAY, s.spawn_too_far_to_spawn_NIGHT,
		                                s.spawn_change_DAY, s.spawn_radius_DAY, s.spawn_change_NIGHT, s.spawn_radius_NIGHT);
	}
}
