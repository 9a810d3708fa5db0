/*
 * Defines three randomised, multi-spawned dungeon maps (gnome labyrinth, troll cave, orc hideout).
 * Each one is built as a MapClass and appended to the shared map_data list. Each setter checks the
 * requested id against the list size, then sets layout, music, entry text and time scale. It then
 * builds four tiers of random-find and chest loot through set_SIMPLE_lootspec. Start creates
 * map_data empty, so the setters rely on it having run, and multispawner carries default spawn
 * settings for an entrance.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MapData : MonoBehaviour {
	
	/// <summary>
	/// When force_boss is true, a boss room is required and the loot maximums are tripled through
	/// forcedboss_donations.
	/// </summary>
	private void set_mapM_multi_gnomes_data(int mapid,bool force_boss){
		// Rejects the call only when the list already holds more than mapid entries, for example
		// Count 6 with mapid 5. Otherwise the map is appended, so it lands at position Count.
		if(map_data.Count>mapid){Debug.LogError("map "+mapid+" cannot be set as it already exists");return;}
		
		MapClass m =new MapClass ();
		m.mapid = mapid;
		m.is_this_a_randomised_map = true;
		m.fight_obstacle_chances=create_intlist(200,10,0,60,3);
		m.am_I_a_multispawned_map = true;
		
		m.randommap_exitbuttontext = "LEAVE";
		m.randommap_dgn_type = 3; 
		m.randommap_can_contain_bossroom = true; 
		m.randommap_must_contain_bossroom = force_boss; 
		m.randommap_min_rooms = 20; 
		m.randommap_max_rooms = 42; 
		m.randommap_vastness = 12;
		m.is_this_outdoor_map = false;
		// This later assignment replaces the list set a few lines above.
		m.fight_obstacle_chances=create_intlist(110,10,0,30,5);
		
		m.music_id=8; 
		m.mapdisplayname = "GNOME LABYRINTH";
		m.walkmessage = "You squeeze into the gnome entrance and find a delicate system of tunnels.  Everything looks carefully laid out and crafted, although you find the patterns and design confusing. You feel like every wall could actually be a hidden door.  And you feel being watched." ;
		m.maptimescale = 2;
		// This multiplier is 1 normally and 3 when a boss is forced. For example, tier 1 max value
		// 0240 becomes 720; a leading zero is still a decimal literal in C#.
		int forcedboss_donations = 1;
		if(force_boss)forcedboss_donations=3;
		
		// Arguments in order are difficulty, min and max item count, min and max item value, min
		// and max gold, then the two per-ten-thousand chances.
		m.rdmfind_specifics[1]=set_SIMPLE_lootspec(0,1,1,30  ,0240*forcedboss_donations, 12 ,110  , 10 ,125);
		m.rdmfind_specifics[2]=set_SIMPLE_lootspec(0,1,2,90  ,0340*forcedboss_donations, 12 ,210  , 30 ,355);
		m.rdmfind_specifics[3]=set_SIMPLE_lootspec(12,1,2,230 ,0640*forcedboss_donations, 62 ,410  , 80 ,825);
		m.rdmfind_specifics[4]=set_SIMPLE_lootspec(20,2,2,530 ,2440*forcedboss_donations, 112,510  , 90 ,1435);
		
		m.chest_specifics[1]=set_SIMPLE_lootspec(0,1,2,30 ,0240*forcedboss_donations, 32 ,340  , 10 , 315 );
		// For chests, the multiplier also scales the two chances from tier 2 upward. Tier 2 goes
		// from 30 and 125 to 90 and 375 with a forced boss, while tier 4's second chance stays at
		// 2700.
		m.chest_specifics[2]=set_SIMPLE_lootspec(10,1,2,80,0340 *forcedboss_donations, 62 ,540  , 30*forcedboss_donations , 125*forcedboss_donations );
		m.chest_specifics[3]=set_SIMPLE_lootspec(14,1,3,230,0640 *forcedboss_donations, 212 ,840  , 250*forcedboss_donations , 400*forcedboss_donations );
		m.chest_specifics[4]=set_SIMPLE_lootspec(18,2,3,430,1640 *forcedboss_donations, 412 ,1340 , 500*forcedboss_donations , 2700);
		
		// Each map starts with an empty entry-impact list.
		m.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		
		map_data.Add (m);
	}
	
	
	/// <summary>
	/// Same layout as the gnome map but with no boss option, and the loot values are not scaled.
	/// </summary>
	private void set_mapM_multi_trolls_data(int mapid){
		if(map_data.Count>mapid){Debug.LogError("map "+mapid+" cannot be set as it already exists");return;}
		
		MapClass m =new MapClass ();
		m.mapid = mapid;
		m.is_this_a_randomised_map = true;
		m.fight_obstacle_chances=create_intlist(200,10,0,120,10);
		m.am_I_a_multispawned_map = true;
		
		m.randommap_exitbuttontext = "LEAVE";
		m.randommap_dgn_type = 4; 
		m.randommap_can_contain_bossroom = true; 
		m.randommap_must_contain_bossroom = false; 
		m.randommap_min_rooms = 10; 
		m.randommap_max_rooms = 16; 
		m.randommap_vastness = 12;
		m.is_this_outdoor_map = false;
		m.fight_obstacle_chances=create_intlist(150,0,0,120,25);
		
		m.music_id=7; 
		m.mapdisplayname = "TROLL CAVE";
		m.walkmessage = "You venture into a huge cave entrance, noticing that it seems artifically carved out by the trolls.  You can only wonder how much effort is involved to forge a cave into the mountain.  But you can already hear the bearers of such physical power reacting to your presence, as loud stomping footsteps are approaching." ;
		m.maptimescale = 4;
		
		m.rdmfind_specifics[1]=set_SIMPLE_lootspec(0,1,1,30  ,0140, 12 ,110 , 10 ,25);
		m.rdmfind_specifics[2]=set_SIMPLE_lootspec(0,1,2,90  ,0340, 12 ,210 , 30 ,55);
		m.rdmfind_specifics[3]=set_SIMPLE_lootspec(12,1,2,230 ,0640, 62 ,410 , 80 ,225);
		m.rdmfind_specifics[4]=set_SIMPLE_lootspec(20,2,2,530 ,2440, 112,510 , 90 ,435);
		
		
		
		m.chest_specifics[1]=set_SIMPLE_lootspec(0,1,2,30,0140, 12 ,140 , 10 ,25);
		m.chest_specifics[2]=set_SIMPLE_lootspec(10,1,2,80,0340, 62 ,440 , 30 ,125);
		m.chest_specifics[3]=set_SIMPLE_lootspec(14,1,3,230,0640, 212,740 , 250 ,400);
		m.chest_specifics[4]=set_SIMPLE_lootspec(18,2,3,430,1640, 412,1340 , 500 ,700);
		
		m.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		
		map_data.Add (m);
	}
	
	/// <summary>
	/// The id is fixed at 99, so the guard only fires once map_data already holds 100 or more
	/// entries.
	/// </summary>
	private void set_mapM_orc_data(){
		int mapid = 99;
		if(map_data.Count>mapid){Debug.LogError("map "+mapid+" cannot be set as it already exists");return;}
		
		MapClass m =new MapClass ();
		m.mapid = mapid;
		m.is_this_a_randomised_map = true;
		m.fight_obstacle_chances=create_intlist(200,10,0,120,10);
		m.am_I_a_multispawned_map = true;
		
		m.randommap_exitbuttontext = "LEAVE";
		m.randommap_dgn_type = 0; 
		// Both boss flags are false, so this map never offers a boss room.
		m.randommap_can_contain_bossroom = false; 
		m.randommap_must_contain_bossroom = false; 
		m.randommap_min_rooms = 40; 
		m.randommap_max_rooms = 50; 
		m.randommap_vastness = 12;
		m.is_this_outdoor_map = false;
		m.fight_obstacle_chances=create_intlist(150,0,0,30,5);
		
		m.music_id=3; 
		m.mapdisplayname = "ORC HIDEOUT";
		m.walkmessage = "You hear distant noises." ;
		m.maptimescale = 3;
		
		m.rdmfind_specifics[1]=set_SIMPLE_lootspec(0,1,1,30  ,0140, 12 ,110 , 10 ,25);
		m.rdmfind_specifics[2]=set_SIMPLE_lootspec(0,1,2,90  ,0340, 12 ,210 , 30 ,55);
		m.rdmfind_specifics[3]=set_SIMPLE_lootspec(12,1,3,230 ,0640, 62 ,410 , 80 ,225);
		m.rdmfind_specifics[4]=set_SIMPLE_lootspec(20,2,3,530 ,2440, 112,1110 , 150 ,425);
		
		
		
		m.chest_specifics[1]=set_SIMPLE_lootspec(0,1,3,30,0140, 12 ,140 , 10 ,25);
		m.chest_specifics[2]=set_SIMPLE_lootspec(10,2,3,80,0340, 62 ,440 , 30 ,125);
		m.chest_specifics[3]=set_SIMPLE_lootspec(14,2,3,230,0640, 212,740 , 250 ,400);
		m.chest_specifics[4]=set_SIMPLE_lootspec(18,3,4,430,1640, 412,1340 , 500 ,700);
		
		m.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		
		map_data.Add (m);
	}
	
	
	/// <summary>
	/// Packs the arguments into one loot_specs. Items come from a single "random" Lootclass
	/// template limited to the minvalue..maxvalue range, and the two chance values are stored
	/// unchanged.
	/// </summary>
	public MapClass.loot_specs set_SIMPLE_lootspec(int difficulty, int minitems, int maxitems , int minvalue, int maxvalue , 
	                                     int mingold, int maxgold 
	                                     			,int chance_in_tenthousand_for_minor_spellbook, int chance_in_tenthousand_for_minor_insignia){
		
		MapClass.loot_specs new_specs = new MapClass.loot_specs();
		new_specs.difficulty_to_get = difficulty;
		new_specs.min_rdm_items = minitems;
		new_specs.max_rdm_items = maxitems;
		
		// Only one template is added, so every random item for this spec draws from the same value
		// range.
		new_specs.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", minvalue, maxvalue ,100) );
		
		new_specs.min_gold = mingold;
		new_specs.max_gold = maxgold;
		
		new_specs.minorspellbooks_chance = chance_in_tenthousand_for_minor_spellbook;
		new_specs.minorinsignia_chance = chance_in_tenthousand_for_minor_insignia;
		
		return new_specs;
	}
	
	/// <summary>
	/// Copies the params arguments into a new list in order, so an empty call gives an empty list.
	/// </summary>
	List<string> create_list(params string[] stringlist){
		List<string> new_list = new List<string>();
		foreach(string s in stringlist){ new_list.Add(s);
		}
		return new_list;
	}
	
	/// <summary>
	/// Reads the arguments as x,y pairs. For example, 3,4,7,8 gives (3,4) and (7,8). An odd
	/// trailing value, as in 1,2,3, only sets x and is never added.
	/// </summary>
	List<SpriteTile.Int2> create_Int2list(params int[] intlist){
		List<SpriteTile.Int2> new_list = new List<SpriteTile.Int2>();
		bool is_first=true;
		SpriteTile.Int2 new_i2 = new SpriteTile.Int2(-1,-1);
		foreach(int i in intlist){
			// is_first alternates so that each even position fills x and the following odd
			// position fills y and completes the pair.
			if(is_first){is_first=false;new_i2.x=i;}
			else{is_first=true;new_i2.y=i;
				new_list.Add(new_i2);
			}
		}
		return new_list;
	}
	
	/// <summary>
	/// Copies the params ints into a new list, which is how fight_obstacle_chances and similar
	/// fields are filled.
	/// </summary>
	List<int> create_intlist(params int[] intlist){
		List<int> new_list = new List<int>();
		foreach(int i in intlist){ new_list.Add(i);
		}
		return new_list;
	}
	
	// Use this for initialization
	void Start () {
		// Replaces any previous list. The map setters call Count and Add on map_data, so they need
		// this to have run first.
		map_data = new List<MapClass>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Holds per-entrance spawn settings: the target map, three timer values, candidate positions
	/// and the tile image used for the entrance.
	/// </summary>
	public class multispawner{
		public int destination_mapid;
		public int time_required_till_visited_map_disappears;
		public int time_required_till_disappeared_map_spawns_new;
		public int time_required_till_unvisited_map_disappears;
		public List<SpriteTile.Int2> possible_positions;
		public SpriteTile.Int2 entrance_tile_image;
		
		public multispawner(){
			destination_mapid=35;
			entrance_tile_image = new SpriteTile.Int2(2,54);
			time_required_till_visited_map_disappears=2120;
			time_required_till_disappeared_map_spawns_new=2220;
			// These three timers are independent defaults; nothing here links or checks them
			// against each other.
			time_required_till_unvisited_map_disappears=9999;
			possible_positions = new List<SpriteTile.Int2>();
			// The list starts with a single candidate position at (1,1), which callers can extend
			// or replace.
			possible_positions.Add(new SpriteTile.Int2(1,1));
		}
	}
}
