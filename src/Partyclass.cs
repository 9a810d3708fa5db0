using UnityEngine;
using System.Collections.Generic;
using SpriteTile;

/// <summary>
/// The whole party and game state: position, time, quests, monster groups on the map, items and
/// what the party knows of each map. Kept in Gamedata.party_data. Per-tile records use the key
/// "map@x@y".
/// </summary>
public class Partyclass {

	public List<Playerclass> players; //the six heroes, = Gamedata.player_data, set on journey onward

	//position and time
	public int posx;
	public int posy;
	public int currentmap;
	public string placename;
	public int partygold;
	public int totalgametime; //game ticks, a day is 280
	public int smalltimecount; //6 units make one tick
	public int last_used_rest_option_id;
	public bool dungeon_run_active;
	public List<int> teleportpointset; //warp mark: map, x, y; map -1 = none

	//map spells
	public int lightspellduration;
	public int lightspellduration_initial;
	public int lightspellstrength;
	public int wizardeyespellduration;
	public int wizardeyespellduration_initial;
	public int wizardeyespellstrength;
	public int invisibilityspellduration;
	public int invisibilityspellduration_initial;
	public int invisibilityspellstrength;

	//monster groups on the map, parallel lists
	public List<int> mgrposx;
	public List<int> mgrposy;
	public List<int> mgrspawneroriginID;
	public List<int> mgrspawnermapID;
	public List<bool> mgrspottedparty;
	public List<bool> mgrspotted_by_party;
	public List<string> mgrTypename;
	public List<List<int>> monsterspawnerdata; //[map][spawner] = groups killed

	//items
	public List<Itemclass> partyinvitems;
	public List<Itemclass> partystashitems;
	public List<string> itemstorage; //items taken from the party, as SaveLoadScript strings
	public int itemstorage_counter; //how many items were ever taken

	//quests
	public Dictionary<int, string> queststatus; //"open", "fulfilled", "rewarded"; missing = "unknown"
	public Dictionary<int, int> quest_timestamps; //totalgametime when opened

	//discoveries
	public List<int> spells_discovered;
	public List<int> skills_discovered;
	public List<Int2> spellbooks_owned; //x = spell id, y = book level
	public HashSet<string> known_NPCs; //"map@npc"
	public HashSet<string> keys_held; //"map@key"

	//per-tile records
	public HashSet<string> chests_looted;
	public HashSet<string> rdmfinds_looted;
	public HashSet<string> secrets_revealed;
	public HashSet<string> doors_unlocked;
	public Dictionary<string, int> usable_tiles_used; //totalgametime of the last use

	//maps
	public List<string> mapknowledge; //per map id: explored tiles as "x,y;" entries, e.g. "3,4;3,5;"
	public List<RdmDgnData> randommaps_saved; //per map id, null until generated
	public Dictionary<int, int> map_entries; //map id -> times entered
	public Dictionary<int, int> multientry_last_visit; //map id -> totalgametime when last left
	public HashSet<int> random_maps_visited;
	public Dictionary<int, List<mapnote>> mapnotes;

	private int numofmaps = 103;

	/// <summary>
	/// A player note pinned to a map tile; notetype is a colour name of WorldInput.mapnote_colors.
	/// </summary>
	public class mapnote {
		public Int2 pos;
		public string notetype;
		public string note;
	}

	/// <summary>
	/// A new party stands in map 0 at 137,73, outside map 2, with every list empty.
	/// </summary>
	public Partyclass () {
		players = new List<Playerclass> ();
		posx = 137;
		posy = 73;
		currentmap = 0;
		placename = "";
		teleportpointset = new List<int> {-1, -1, -1};
		mgrposx = new List<int> ();
		mgrposy = new List<int> ();
		mgrspawneroriginID = new List<int> ();
		mgrspawnermapID = new List<int> ();
		mgrspottedparty = new List<bool> ();
		mgrspotted_by_party = new List<bool> ();
		mgrTypename = new List<string> ();
		monsterspawnerdata = new List<List<int>> ();
		partyinvitems = new List<Itemclass> ();
		partystashitems = new List<Itemclass> ();
		itemstorage = new List<string> ();
		queststatus = new Dictionary<int, string> ();
		quest_timestamps = new Dictionary<int, int> ();
		spells_discovered = new List<int> ();
		skills_discovered = new List<int> ();
		spellbooks_owned = new List<Int2> ();
		known_NPCs = new HashSet<string> ();
		keys_held = new HashSet<string> ();
		chests_looted = new HashSet<string> ();
		rdmfinds_looted = new HashSet<string> ();
		secrets_revealed = new HashSet<string> ();
		doors_unlocked = new HashSet<string> ();
		usable_tiles_used = new Dictionary<string, int> ();
		mapknowledge = new List<string> ();
		randommaps_saved = new List<RdmDgnData> ();
		for (int i = 0; i < numofmaps; i++) {
			mapknowledge.Add ("");
			randommaps_saved.Add (null);
		}
		map_entries = new Dictionary<int, int> ();
		multientry_last_visit = new Dictionary<int, int> ();
		random_maps_visited = new HashSet<int> ();
		mapnotes = new Dictionary<int, List<mapnote>> ();
	}

	//quests
	public string what_is_queststatus (int questid) {
		if (queststatus.ContainsKey (questid)) {
			return queststatus [questid];
		}
		return "unknown";
	}

	public void register_new_quest_and_timestamp (int questid) {
		queststatus [questid] = "open";
		quest_timestamps [questid] = totalgametime;
	}

	public void reset_quest_status_to_unknown (int questid) {
		queststatus.Remove (questid);
		quest_timestamps.Remove (questid);
	}

	/// <summary>
	/// The flag is false at every call; the code does not show what true would change.
	/// </summary>
	public void update_quest_as_fulfilled (int questid, bool flag) {
		queststatus [questid] = "fulfilled";
	}

	/// <summary>
	/// Pays the gold to the party and the full exp to every living hero, once per quest.
	/// </summary>
	public void update_partyquest_as_rewarded (int questid, int gold, int exp, int difficulty) {
		if (what_is_queststatus (questid).Equals ("rewarded")) {
			return;
		}
		queststatus [questid] = "rewarded";
		partygold += gold;
		for (int i = 0; i < players.Count; i++) {
			if (players [i].plhp > 0) {
				players [i].gain_exp (exp, difficulty, false);
			}
		}
	}

	public void check_common_questtrackers (int difficulty) {
		//no quest trackers exist in this code, so there is nothing to refresh
	}

	//party skills
	/// <summary>
	/// x = index of the living hero with the highest proficiency (-1 if none lives), y = party
	/// rating: that proficiency plus a third of the other living heroes' proficiencies.
	/// </summary>
	public Int2 partyskill_highestpl_and_aggregate_rating (int skillid) {
		Int2 result = new Int2 (-1, 0);
		int best = 0;
		int total = 0;
		for (int i = 0; i < players.Count; i++) {
			if (players [i].plhp > 0) {
				int prof = players [i].what_is_skill_prof (skillid, true);
				total += prof;
				if (result.x == -1 || prof > best) {
					best = prof;
					result.x = i;
				}
			}
		}
		result.y = best + (total - best) / 3;
		return result;
	}

	/// <summary>
	/// Counts one use of the skill for the best hero; enough uses raise the skill by 1.
	/// </summary>
	public void check_for_skillgain_in_combined_skilluse (int skillid, int difficulty) {
		int best = partyskill_highestpl_and_aggregate_rating (skillid).x;
		if (best > -1) {
			//uses needed for a level and the class cap are not in this code: 10 uses, no cap below 99
			if (players [best].record_skilluse_without_the_gain (skillid, 10, difficulty, 99)) {
				players [best].increase_skilllevel (skillid, 1);
			}
		}
	}

	public bool am_I_soloing () {
		int alive = 0;
		for (int i = 0; i < players.Count; i++) {
			if (players [i].plhp > 0) {
				alive++;
			}
		}
		return alive == 1;
	}

	public int how_many_players_are_alive_and_obsessed_dwarves () {
		int count = 0;
		for (int i = 0; i < players.Count; i++) {
			if (players [i].plhp > 0 && players [i].playerfeats.Contains ("OBSESSED DWARF")) {
				count++;
			}
		}
		return count;
	}

	public void resetalldailyskills () {
		for (int i = 0; i < players.Count; i++) {
			for (int k = 0; k < players [i].plskillcooldailytracker.Count; k++) {
				players [i].plskillcooldailytracker [k] = 0;
			}
		}
	}

	//spells, skills, spellbooks
	public void record_new_spell_discovered (int spellid) {
		if (!spells_discovered.Contains (spellid)) {
			spells_discovered.Add (spellid);
		}
	}

	public void record_new_skill_discovered (int skillid) {
		if (!skills_discovered.Contains (skillid)) {
			skills_discovered.Add (skillid);
		}
	}

	public bool is_spellbook_owned (int spellid, int level) {
		return spellbooks_owned.Contains (new Int2 (spellid, level));
	}

	public void record_new_spellbook (int spellid, int level) {
		if (!is_spellbook_owned (spellid, level)) {
			spellbooks_owned.Add (new Int2 (spellid, level));
		}
	}

	//items
	/// <summary>
	/// Keeps the item string for the chaos chest. Where the item came from does not change how it
	/// is kept.
	/// </summary>
	public void store_itemstorage_string_and_increment_storagecounter (string item_as_string, bool from_equipment, bool confine_to_itemspare) {
		itemstorage.Add (item_as_string);
		itemstorage_counter++;
	}

	/// <summary>
	/// Each stored item comes back with a chance of one in two. With take_them_out true the
	/// returned items leave the storage.
	/// </summary>
	public List<string> trigger_chaoschest_and_give_some_former_items (bool take_them_out) {
		List<string> given = new List<string> ();
		for (int i = itemstorage.Count - 1; i > -1; i--) {
			if (Random.Range (0, 2) == 0) {
				given.Add (itemstorage [i]);
				if (take_them_out) {
					itemstorage.RemoveAt (i);
				}
			}
		}
		return given;
	}

	/// <summary>
	/// The chance in percent is the party's perception rating (skill 10, the loot-finding skill of
	/// give_loot) scaled down by the difficulty factor 79 + 7 * difficulty. The item itself does
	/// not change the roll.
	/// </summary>
	public bool try_to_identify_itemfind (Itemclass item, int difficulty) {
		int chance = partyskill_highestpl_and_aggregate_rating (10).y * 100 / (79 + 7 * difficulty);
		return Random.Range (0, 100) < chance;
	}

	//per-tile records
	string tilekey (int mapid, int x, int y) {
		return mapid + "@" + x + "@" + y;
	}

	public bool have_I_looted_a_chest_here (int mapid, int x, int y) {
		return chests_looted.Contains (tilekey (mapid, x, y));
	}

	public bool have_I_looted_a_rdmfind_here (int mapid, int x, int y) {
		return rdmfinds_looted.Contains (tilekey (mapid, x, y));
	}

	public bool have_I_revealed_a_secret_here (int mapid, int x, int y) {
		return secrets_revealed.Contains (tilekey (mapid, x, y));
	}

	public bool have_I_unlocked_a_door_here (int mapid, int x, int y) {
		return doors_unlocked.Contains (tilekey (mapid, x, y));
	}

	public void record_a_chest_being_looted (int mapid, int x, int y) {
		chests_looted.Add (tilekey (mapid, x, y));
	}

	public void record_a_rdmfind_being_looted (int mapid, int x, int y) {
		rdmfinds_looted.Add (tilekey (mapid, x, y));
	}

	public void record_a_secret_being_revealed (int mapid, int x, int y) {
		secrets_revealed.Add (tilekey (mapid, x, y));
	}

	public void record_a_door_being_unlocked (int mapid, int x, int y) {
		doors_unlocked.Add (tilekey (mapid, x, y));
	}

	public void record_usable_tile_use (int mapid, int x, int y) {
		usable_tiles_used [tilekey (mapid, x, y)] = totalgametime;
	}

	/// <summary>
	/// The game time of the last use, -1 if never used.
	/// </summary>
	public int when_was_usable_tile_used_before (int mapid, int x, int y) {
		string key = tilekey (mapid, x, y);
		if (usable_tiles_used.ContainsKey (key)) {
			return usable_tiles_used [key];
		}
		return -1;
	}

	public bool do_I_have_the_key (int mapid, int keyid) {
		return keys_held.Contains (mapid + "@" + keyid);
	}

	public bool is_NPC_known (int mapid, int npcid) {
		return known_NPCs.Contains (mapid + "@" + npcid);
	}

	//map knowledge
	public bool maptile_known (int mapid, int x, int y) {
		return is_tile_in (mapknowledge [mapid], x, y);
	}

	bool is_tile_in (string known, int x, int y) {
		string entry = x + "," + y + ";";
		return known.StartsWith (entry, System.StringComparison.Ordinal) || known.Contains (";" + entry, System.StringComparison.Ordinal);
	}

	/// <summary>
	/// Adds the tiles now in sight to the knowledge of the current map.
	/// </summary>
	public void consider_new_maptiles (List<Int2> visible_tiles) {
		string known = mapknowledge [currentmap];
		for (int i = 0; i < visible_tiles.Count; i++) {
			if (!is_tile_in (known, visible_tiles [i].x, visible_tiles [i].y)) {
				known = known + visible_tiles [i].x + "," + visible_tiles [i].y + ";";
			}
		}
		mapknowledge [currentmap] = known;
	}

	public void clear_just_visual_mapknowledge (int mapid) {
		mapknowledge [mapid] = "";
	}

	/// <summary>
	/// Forgets the map's tiles, per-tile records, spawner kills and notes, as for a newly generated
	/// dungeon. The flag is false at the one call; the code does not show what true would change.
	/// </summary>
	public void clear_any_map_knowledge_or_traces (int mapid, bool flag) {
		mapknowledge [mapid] = "";
		string prefix = mapid + "@";
		chests_looted.RemoveWhere (k => k.StartsWith (prefix, System.StringComparison.Ordinal));
		rdmfinds_looted.RemoveWhere (k => k.StartsWith (prefix, System.StringComparison.Ordinal));
		secrets_revealed.RemoveWhere (k => k.StartsWith (prefix, System.StringComparison.Ordinal));
		doors_unlocked.RemoveWhere (k => k.StartsWith (prefix, System.StringComparison.Ordinal));
		List<string> usedkeys = new List<string> (usable_tiles_used.Keys);
		foreach (string k in usedkeys) {
			if (k.StartsWith (prefix, System.StringComparison.Ordinal)) {
				usable_tiles_used.Remove (k);
			}
		}
		if (monsterspawnerdata.Count > mapid) {
			monsterspawnerdata [mapid] = new List<int> ();
		}
		mapnotes.Remove (mapid);
	}

	/// <summary>
	/// Counts the entries of each map. Difficulty and flag (always true) are not kept.
	/// </summary>
	public void record_a_map_entry (int mapid, int difficulty, bool flag) {
		if (map_entries.ContainsKey (mapid)) {
			map_entries [mapid]++;
		} else {
			map_entries [mapid] = 1;
		}
	}

	public void record_multientry_leaving_as_last_visit (int mapid) {
		multientry_last_visit [mapid] = totalgametime;
	}

	public bool was_random_map_ever_visited_and_then_flip_to_TRUE (int mapid) {
		bool visited = random_maps_visited.Contains (mapid);
		random_maps_visited.Add (mapid);
		return visited;
	}

	/// <summary>
	/// Sets the kill count of a spawner of the current map, growing the lists as needed.
	/// </summary>
	public void override_spawnergroupkill (int spawnerindex, int killcount) {
		while (monsterspawnerdata.Count <= currentmap) {
			monsterspawnerdata.Add (new List<int> ());
		}
		List<int> thismap = monsterspawnerdata [currentmap];
		while (thismap.Count <= spawnerindex) {
			thismap.Add (0);
		}
		thismap [spawnerindex] = killcount;
	}

	//map notes
	public List<mapnote> what_mapnotes_are_in_this_map (int mapid) {
		if (mapnotes.ContainsKey (mapid)) {
			return mapnotes [mapid];
		}
		return new List<mapnote> ();
	}

	public void add_mapnote_to_this_map (int mapid, int x, int y, string notetype, string note) {
		if (!mapnotes.ContainsKey (mapid)) {
			mapnotes [mapid] = new List<mapnote> ();
		}
		mapnote mn = new mapnote ();
		mn.pos = new Int2 (x, y);
		mn.notetype = notetype;
		mn.note = note;
		mapnotes [mapid].Add (mn);
	}

	/// <summary>
	/// Deletes the first note of the map that matches position, type and text.
	/// </summary>
	public void delete_mapnote (int mapid, int x, int y, string notetype, string note) {
		List<mapnote> notes = what_mapnotes_are_in_this_map (mapid);
		for (int i = 0; i < notes.Count; i++) {
			if (notes [i].pos.x == x && notes [i].pos.y == y && notes [i].notetype.Equals (notetype) && notes [i].note.Equals (note)) {
				notes.RemoveAt (i);
				return;
			}
		}
	}
}
