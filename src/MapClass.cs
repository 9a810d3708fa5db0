using UnityEngine;
using System.Collections.Generic;
using SpriteTile;

/// <summary>
/// One map definition, built by MapData's set_ methods and MapAddonData and kept in
/// MapData.map_data at the index of its mapid. The constructor creates every collection, because
/// the map builders add to them right after new MapClass().
/// </summary>
public class MapClass {

	public int mapid;
	public string mapdisplayname = "";
	public string walkmessage = "";
	public string randommap_exitbuttontext = "LEAVE";
	public string teleport_message = "";
	public int music_id;
	public int maptimescale; //time units added to party.smalltimecount per step, 6 = one game tick
	public int randommap_dgn_type;
	public int randommap_min_rooms;
	public int randommap_max_rooms;
	public int randommap_vastness;
	public int extra_light_added;
	public bool is_this_a_randomised_map;
	public bool is_this_outdoor_map;
	public bool am_I_a_multispawned_map;
	public bool map_allows_for_sp_regen = true; //only the placeholders switch it off
	public bool randommap_can_contain_bossroom;
	public bool randommap_must_contain_bossroom;
	public bool do_encounters_just_teleport;
	public Int2 where_to_teleport;

	public List<int> fight_obstacle_chances;
	public List<LightsourceClass> lightsources;
	public List<MonsterSpawnerClass> monsterspawners; //index is the spawner id
	public List<TeleportpointClass> teleportpoints; //[0] is the entry point of random dungeons
	public List<mapentry_impact> impacts_on_mapentry;
	public List<MapData.multispawner> multispawn_info_sets;
	public Dictionary<int, loot_specs> chest_specifics; //chest id = layer-7 trigger minus 100
	public Dictionary<int, loot_specs> rdmfind_specifics; //random find id = layer-4 trigger
	public Dictionary<int, string> look_texts; //look id = layer-10 trigger
	public Dictionary<int, int> look_quest_to_be_opened;
	public Dictionary<int, int> door_difficulties; //door id = layer-7 trigger up to 100
	public List<int> secretpassage_difficulties; //secret id 1..4 = layer-6 trigger
	public Dictionary<string, int> keys_for_door8s; //"XxY" of a door 8 -> key id
	public Dictionary<int, trigger_spec> trigger_specs; //lever id -> lever
	public List<object> tiledangers;

	public MapClass () {
		fight_obstacle_chances = new List<int> {0, 0, 0, 0, 0};
		lightsources = new List<LightsourceClass> ();
		monsterspawners = new List<MonsterSpawnerClass> ();
		teleportpoints = new List<TeleportpointClass> ();
		impacts_on_mapentry = new List<mapentry_impact> ();
		multispawn_info_sets = new List<MapData.multispawner> ();
		chest_specifics = new Dictionary<int, loot_specs> ();
		rdmfind_specifics = new Dictionary<int, loot_specs> ();
		look_texts = new Dictionary<int, string> ();
		look_quest_to_be_opened = new Dictionary<int, int> ();
		// The real lock difficulties are not in this project: plain ones for door ids 2 to 8. Door 8
		// opens only with its key (keys_for_door8s); door 9, the magic barrier, stays unlisted.
		door_difficulties = new Dictionary<int, int> {{2, 10}, {3, 20}, {4, 30}, {5, 40}, {6, 50}, {7, 60}, {8, 0}};
		secretpassage_difficulties = new List<int> {0, 10, 20, 30, 40};
		keys_for_door8s = new Dictionary<string, int> ();
		trigger_specs = new Dictionary<int, trigger_spec> ();
		tiledangers = new List<object> ();
	}

	/// <summary>The key id for the door 8 at x,y; -1 when the map names no key for it.</summary>
	public int what_key_needed_for_door8 (int x, int y) {
		int keyid;
		if (keys_for_door8s.TryGetValue (x + "x" + y, out keyid)) {
			return keyid;
		}
		Debug.LogError ("no key defined for door at " + x + "x" + y + " in map " + mapid);
		return -1;
	}

	/// <summary>
	/// Loot table of a chest or random find.
	/// </summary>
	public class loot_specs {
		public int difficulty_to_get;
		public int min_gold;
		public int max_gold;
		public int min_rdm_items;
		public int max_rdm_items;
		public int min_rdm_spellbooks;
		public int max_rdm_spellbooks;
		public int minorinsignia_chance; //out of 10000
		public int minorspellbooks_chance; //out of 10000
		public int spellbooks_chancebyitem; //out of 10000
		public bool should_this_give_out_former_equipment;
		public List<Lootclass> rdm_itemspecs = new List<Lootclass> ();
		public List<Lootclass> fixed_itemfinds = new List<Lootclass> ();
		public List<Insignialootclass> fixed_insigniafinds = new List<Insignialootclass> ();
		public List<spellbook_find_specs> rdm_spellbookspecs = new List<spellbook_find_specs> ();
		public List<spellbook_find_specs> fixed_spellbookfinds = new List<spellbook_find_specs> ();
	}

	/// <summary>
	/// A quest-gated change applied on map entry by WorldInput.execute_questtriggered_mapchanges.
	/// </summary>
	public class mapentry_impact {
		public List<int> quests_that_are_requirements_to_be_ungiven = new List<int> ();
		public List<int> quests_that_are_requirements_to_be_open = new List<int> ();
		public List<int> quests_that_are_requirements_to_be_completed_but_unrewarded = new List<int> ();
		public List<int> quests_that_are_requirements_to_be_rewarded = new List<int> ();
		public List<int> quests_that_are_requirements_to_be_UNrewarded = new List<int> ();
		public List<int> quests_that_are_requirements_to_be_completed_or_rewarded = new List<int> ();
		public List<int> quests_that_are_requirements_to_be_NOT_completed_or_rewarded = new List<int> ();
		public List<int> quests_this_rewards = new List<int> ();
		public List<int> quests_this_completes = new List<int> ();
		public List<int> quests_this_starts = new List<int> ();
		public List<int> deactivate_what_spawners = new List<int> ();
		public bool deactivate_spawners;
		public bool changes_tiles;
		public bool removes_teleportpoints;
		public bool adds_teleportpoints;
		public bool adds_lightsources;
		public List<string> tiles_it_removes = new List<string> (); //"layerxXxY"
		public List<string> tiles_it_sets = new List<string> (); //"layerxXxYxsetxtile"
		public List<string> teleports_it_removes = new List<string> (); //"x@y"
		public List<string> teleports_it_adds = new List<string> (); //"x@y@TRUE|FALSE@text@tx@ty@tmap"
		public List<string> lightsources_it_adds = new List<string> (); //"XxYxIntensity"
	}

	/// <summary>
	/// A spellbook that can be found: the spell and the range of book levels rolled.
	/// </summary>
	public class spellbook_find_specs {
		public int spellid;
		public int min_spellbook_level;
		public int max_spellbook_level;

		public spellbook_find_specs (int spellid, int min_level, int max_level) {
			this.spellid = spellid;
			min_spellbook_level = min_level;
			max_spellbook_level = max_level;
		}
	}

	/// <summary>
	/// A lever: its state is the status of questid ("open" = on), with the same requirement lists
	/// as mapentry_impact, its texts, sound and quest side effects.
	/// </summary>
	public class trigger_spec {
		public int questid;
		public int picid_before;
		public int picid_after;
		public bool reversable;
		public string refusal_text = "";
		public string working_text = "";
		public string already_used_text = "";
		public string soundname = "";
		public List<int> quests_that_are_requirements_to_be_ungiven = new List<int> ();
		public List<int> quests_that_are_requirements_to_be_open = new List<int> ();
		public List<int> quests_that_are_requirements_to_be_completed_but_unrewarded = new List<int> ();
		public List<int> quests_that_are_requirements_to_be_rewarded = new List<int> ();
		public List<int> quests_that_are_requirements_to_be_UNrewarded = new List<int> ();
		public List<int> quests_that_are_requirements_to_be_completed_or_rewarded = new List<int> ();
		public List<int> quests_this_toggles = new List<int> ();
		public List<int> quests_this_rewards = new List<int> ();
		public List<int> quests_this_resets_to_ungiven = new List<int> ();
		public List<int> quests_this_completes = new List<int> ();
		public List<int> quests_this_starts = new List<int> ();
	}
}
