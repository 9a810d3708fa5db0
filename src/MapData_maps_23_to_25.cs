/*
 * Builds the fixed maps 23, 24 and 25 as MapClass objects and appends each one to map_data. Each
 * set_mapNN_data method follows one pattern: refuse if map_data already holds more entries than
 * the map id, fill a new MapClass with text, lights, teleports, door keys, spawners, loot slots
 * and quest-keyed tile changes, then append it. The list position comes from the order of Add
 * calls, so a map ends up at index mapid only if exactly mapid maps were added before it. The
 * three maps link through teleport points whose positions and destinations mirror each other
 * across maps.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MapData : MonoBehaviour {

	
	  //============================================
	 //                 23 
	//============================================
	private void set_map23_data() { 
		int mapid = 23;

		// Rejects only when the list is already longer than mapid. With 23 entries the test is 23
		// > 23, false, so the map is appended at index 23; with 24 entries it logs the error and
		// returns without adding anything. With fewer than 23 entries it still proceeds, and the
		// map lands at a lower index.
		if ( map_data.Count > mapid )  {
			Debug.LogError("map "+mapid+" cannot be set as it already exists"); return;
		}

		// A new MapClass per call, so nothing set here is shared with the other maps.
		MapClass newmap = new MapClass();
		MapClass.mapentry_impact newentry = new MapClass.mapentry_impact();
		
		newmap.mapid = mapid;
		newmap.is_this_a_randomised_map = false;
		newmap.is_this_outdoor_map = false;
		
		//map 23
		newmap.music_id = 22;
		newmap.mapdisplayname = "CASTLE";
		newmap.walkmessage = "CHAPTER 2\nYou instantly recognise the guards.  You have found the remaining people that tried to hold the castle many weeks ago.  The people around you erupt in cheers.";
		newmap.maptimescale = 3;
		
		newmap.lightsources.Add (new LightsourceClass (28,213,155));
		newmap.lightsources.Add (new LightsourceClass (34,217,155));
		newmap.lightsources.Add (new LightsourceClass (35,212,115));
		newmap.lightsources.Add (new LightsourceClass (45,212,155));
		newmap.lightsources.Add (new LightsourceClass (48,205,155));
		newmap.lightsources.Add (new LightsourceClass (52,202,155));
		newmap.lightsources.Add (new LightsourceClass (57,207,115));
		newmap.lightsources.Add (new LightsourceClass (50,197,155));
		newmap.lightsources.Add (new LightsourceClass (53,189,175));
		newmap.lightsources.Add (new LightsourceClass (58,187,175));
		newmap.lightsources.Add (new LightsourceClass (64,181,175));
		newmap.lightsources.Add (new LightsourceClass (66,176,175));
		newmap.lightsources.Add (new LightsourceClass (62,176,175));
		newmap.lightsources.Add (new LightsourceClass (55,176,175));
		newmap.lightsources.Add (new LightsourceClass (58,181,175));
		newmap.lightsources.Add (new LightsourceClass (56,184,175));
		newmap.lightsources.Add (new LightsourceClass (49,175,175));
		newmap.lightsources.Add (new LightsourceClass (46,185,195));
		newmap.lightsources.Add (new LightsourceClass (46,181,195));
		newmap.lightsources.Add (new LightsourceClass (49,161,195));
		newmap.lightsources.Add (new LightsourceClass (51,161,195));
		newmap.lightsources.Add (new LightsourceClass (69,165,145));
		newmap.lightsources.Add (new LightsourceClass (74,162,145));
		newmap.lightsources.Add (new LightsourceClass (77,165,105));
		newmap.lightsources.Add (new LightsourceClass (71,188,175));
		newmap.lightsources.Add (new LightsourceClass (77,187,175));
		newmap.lightsources.Add (new LightsourceClass (76,195,115));
		newmap.lightsources.Add (new LightsourceClass (76,180,90));
		newmap.lightsources.Add (new LightsourceClass (85,185,175));
		newmap.lightsources.Add (new LightsourceClass (86,179,175));
		newmap.lightsources.Add (new LightsourceClass (89,171,145));
		newmap.lightsources.Add (new LightsourceClass (85,194,175));
		newmap.lightsources.Add (new LightsourceClass (91,184,175));
		newmap.lightsources.Add (new LightsourceClass (94,191,175));
		
	
		// Look texts are set from index 1 upward; index 0 is left as the MapClass constructor made
		// it.
		newmap.look_texts[1] = "<A perfect golden statue. You seem to make out markings, but cannot seem to focus on them. You feel uneasy and look away.>";
		newmap.look_texts[2] = "SEALED TUNNELS\n\n    NO ENTRY";
		newmap.look_texts[3] = "IT READS:\nTO THE ICY VALLEY";
		newmap.look_texts[4] = "IT READS:\nTO THE CATACOMBS";
		newmap.look_texts[5] = "IT READS:\nKEEP CLOSED AT ALL TIMES";
		newmap.look_texts[6] = "I have unlocked a passage that leads you to a new tunnel of the type you chose. I will seal it once you pick another. B.";
		newmap.look_texts[7] = "<A beautiful altar, devoted to fallen heroes. There is no engraving, just strong symbolism.>";
		
		// Each teleport gives its own position, a flag, a label, then a destination position and
		// map id. The DOWN at 96,165 leads to 42,211 on map 24, and map 24 has a LEAVE at exactly
		// 42,211 pointing back to 96,165 on map 23, so moving either end means editing both maps.
		newmap.teleportpoints.Add (new TeleportpointClass(30,220,true,"TELEPORT",143,54,27));
		newmap.teleportpoints.Add (new TeleportpointClass(97,172,true,"LEAVE",25,25,21));
		newmap.teleportpoints.Add (new TeleportpointClass(96,165,true,"DOWN",42,211,24));
		newmap.teleportpoints.Add (new TeleportpointClass(97,205,true,"DOWN",-1,-1,33));
		newmap.teleportpoints.Add (new TeleportpointClass(116,194,true,"DOWN",-1,-1,34));
		newmap.teleportpoints.Add (new TeleportpointClass(110,185,true,"DOWN",-1,-1,37));

		// Door keys are looked up by an "XxY" coordinate string with no spaces, so a lookup must
		// format the coordinate the same way to match.
		newmap.keys_for_door8s["94x172"] = 0;
		newmap.keys_for_door8s["93x169"] = 1;
		newmap.keys_for_door8s["94x193"] = 2;
		newmap.keys_for_door8s["90x168"] = 3;
		// Eight doors share the value 4. Three of them (99x200, 108x197, 102x194) reappear in the
		// quest 56, 57 and 58 tile changes below.
		newmap.keys_for_door8s["97x198"] = 4;
		newmap.keys_for_door8s["99x200"] = 4;
		newmap.keys_for_door8s["102x200"] = 4;
		newmap.keys_for_door8s["108x199"] = 4;
		newmap.keys_for_door8s["108x197"] = 4;
		newmap.keys_for_door8s["107x195"] = 4;
		newmap.keys_for_door8s["102x194"] = 4;
		newmap.keys_for_door8s["100x193"] = 4;
		
		newmap.keys_for_door8s["24x212"] = 5;

		// Replaces the list with a fresh empty one, so only the entries added below are on it.
		newmap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		
		// Each entry pairs a quest id list with tile strings. Every tile string here has five
		// fields split by 'x', and the second and third fields are map coordinates; for example
		// "2x48x184x9x42" is at 48,184.
		newentry = new MapClass.mapentry_impact();
		newentry.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{16});
		newentry.changes_tiles = true;
		newentry.tiles_it_sets = create_list (new string[]{"2x48x184x9x42","9x48x184x10x64"});
		newmap.impacts_on_mapentry.Add(newentry);

		// Quests 56, 57 and 58 each set the same first string at 94,193, then a pair of strings at
		// one different door: 99,200, 108,197 or 102,194. Each of those doors has key value 4
		// above, so changing one of these door positions means updating both the key table and
		// these strings.
		newentry = new MapClass.mapentry_impact();
		newentry.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{56});
		newentry.changes_tiles = true;
		newentry.tiles_it_sets = create_list (new string[]{"7x94x193x10x100","1x99x200x1x36","7x99x200x10x100"});
		newmap.impacts_on_mapentry.Add(newentry);

		newentry = new MapClass.mapentry_impact();
		newentry.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{57});
		newentry.changes_tiles = true;
		newentry.tiles_it_sets = create_list (new string[]{"7x94x193x10x100","1x108x197x1x36","7x108x197x10x100"});
		newmap.impacts_on_mapentry.Add(newentry);

		newentry = new MapClass.mapentry_impact();
		newentry.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{58});
		newentry.changes_tiles = true;
		newentry.tiles_it_sets = create_list (new string[]{"7x94x193x10x100","1x102x194x1x36","7x102x194x10x100"});
		newmap.impacts_on_mapentry.Add(newentry);


		// Add appends, so the map's index is the list's Count before this call.
		map_data.Add (newmap);
	} 	
	
	
	  //============================================
	 //                 24 
	//============================================
	private void set_map24_data() { 
		int mapid = 24;

		// Same guard as map 23; with 24 entries the map is appended at index 24.
		if ( map_data.Count > mapid )  {
			Debug.LogError("map "+mapid+" cannot be set as it already exists"); return;
		}
		
		MapClass.loot_specs 		newloot = new MapClass.loot_specs();
		MapClass 					newmap = new MapClass();
		
		newmap.mapid = mapid;
		newmap.is_this_a_randomised_map = false;
		newmap.is_this_outdoor_map = false;
		newmap.fight_obstacle_chances = create_intlist(new int[]{350,90,0,50,10});

		//map 24
		newmap.music_id = 16;
		newmap.mapdisplayname = "CATACOMBS";
		newmap.walkmessage = "The air is thick from dust, decay and mold and the ground seems slippery and cold. You can feel this place is huge. Hopefully you can find Jaimar quickly.";
		newmap.maptimescale = 5;
		
		// The only light on this map sits on the same tile as the ENTER teleport to map 25 below.
		newmap.lightsources.Add (new LightsourceClass(208,172,115));
		
		// Each spawner gives a label, a spawn tile, a monster type name, then a run of numbers.
		// The "3x" and "unl" slime entries differ only in the eleventh argument, 3 versus 9999,
		// matching their labels.
		newmap.monsterspawners.Add (new MonsterSpawnerClass("3x slimes",163,199,"pest slimes", 51,51, 60,45, 1,1, 3, 19,19, 55,55, 45,3, 45,3));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("3x slimes",146,196,"pest slimes", 51,51, 60,45, 1,1, 3, 19,19, 55,55, 45,3, 45,3));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("3x slimes",139,207,"pest slimes", 51,51, 60,45, 1,1, 3, 19,19, 55,55, 45,3, 45,3));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("unl slimes",143,208,"pest slimes", 51,51, 60,45, 1,1, 9999, 19,19, 55,55, 45,3, 45,3));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("3x slimes",146,131,"pest slimes", 51,51, 60,45, 1,1, 3, 19,19, 55,55, 45,3, 45,3));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("3x slimes",151,124,"pest slimes", 51,51, 60,45, 1,1, 3, 19,19, 55,55, 45,3, 45,3));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("unl slimes",131,124,"pest slimes", 51,51, 60,45, 1,1, 9999, 19,19, 55,55, 45,3, 45,3));
		
		// The vampire, the four golems and the two drakes all pass 1 in that eleventh argument.
		// The golems stand in two columns, at x 205 and x 212.
		newmap.monsterspawners.Add (new MonsterSpawnerClass("vampire",68,123,"vampire", 51,51, 100,55, 1,1, 1, 0,0, 4,4 ,1000,0, 1000,0));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("golem",205,124,"stone golem", 51,51, 100,55, 1,1, 1, 2,2, 15,15 ,999,0, 999,0));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("golem",205,118,"stone golem", 51,51, 100,55, 1,1, 1, 2,2, 15,15 ,999,0, 999,0));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("golem",212,122,"stone golem", 51,51, 100,55, 1,1, 1, 2,2, 15,15 ,999,0, 999,0));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("golem",212,114,"stone golem", 51,51, 100,55, 1,1, 1, 2,2, 15,15 ,999,0, 999,0));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("drake",214,168,"fire drake", 51,51, 60,45, 1,1, 1, 2,2, 12,12 ,999,0, 999,0));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("drake",202,168,"fire drake", 51,51, 60,45, 1,1, 1, 2,2, 12,12 ,999,0, 999,0));

		// This exit mirrors map 23's DOWN at 96,165. ENTER at 208,172 pairs with map 25's LEAVE at
		// 125,50, which points back to 208,172 here.
		newmap.teleportpoints.Add (new TeleportpointClass(42,211,true,"LEAVE",96,165,23));
		newmap.teleportpoints.Add (new TeleportpointClass(208,172,true,"ENTER",125,50,25));
		// Stair pairs stay on map 24 (destination id 24) and point at each other: UP at 208,161
		// goes to 204,120, and DOWN at 204,120 returns to 208,161. The row 95 chain moves five
		// tiles west per UP, for example 99,95 to 94,95, then 91,95 to 86,95, ending at 54,95. The
		// flag is false for every stair pair and true for every exit to another map.
		newmap.teleportpoints.Add (new TeleportpointClass(208,161,false,"UP",204,120,24));
		newmap.teleportpoints.Add (new TeleportpointClass(204,120,false,"DOWN",208,161,24));
		newmap.teleportpoints.Add (new TeleportpointClass(102,100,false,"UP",102,95,24));
		newmap.teleportpoints.Add (new TeleportpointClass(102,95,false,"DOWN",102,100,24));
		newmap.teleportpoints.Add (new TeleportpointClass(99,95,false,"UP",94,95,24));
		newmap.teleportpoints.Add (new TeleportpointClass(94,95,false,"DOWN",99,95,24));
		newmap.teleportpoints.Add (new TeleportpointClass(91,95,false,"UP",86,95,24));
		newmap.teleportpoints.Add (new TeleportpointClass(86,95,false,"DOWN",91,95,24));
		newmap.teleportpoints.Add (new TeleportpointClass(83,95,false,"UP",78,95,24));
		newmap.teleportpoints.Add (new TeleportpointClass(78,95,false,"DOWN",83,95,24));
		newmap.teleportpoints.Add (new TeleportpointClass(75,95,false,"UP",70,95,24));
		newmap.teleportpoints.Add (new TeleportpointClass(70,95,false,"DOWN",75,95,24));
		newmap.teleportpoints.Add (new TeleportpointClass(67,95,false,"UP",62,95,24));
		newmap.teleportpoints.Add (new TeleportpointClass(62,95,false,"DOWN",67,95,24));
		newmap.teleportpoints.Add (new TeleportpointClass(59,95,false,"UP",54,95,24));
		newmap.teleportpoints.Add (new TeleportpointClass(54,95,false,"DOWN",59,95,24));
		// A second exit to map 21, reached past the end of the row 95 chain.
		newmap.teleportpoints.Add (new TeleportpointClass(48,95,true,"LEAVE",33,80,21));

		#region random items
		// A new loot_specs is created before each slot, so no two slots share one object and
		// editing one slot leaves the others as they were.
		newloot = new MapClass.loot_specs();
		newloot.difficulty_to_get = 10;
		newloot.min_rdm_items = 1;
		newloot.max_rdm_items = 2;
		newloot.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",250,4140,100));	
		newloot.min_gold = 10; newloot.max_gold = 1200;
		newloot.minorspellbooks_chance = 800; 
		newloot.minorinsignia_chance = 1200;
		newmap.rdmfind_specifics[1]=newloot;
		
		//corpse drops next to stream
		newloot = new MapClass.loot_specs();
		// Random item counts, gold and both chances are all 0, so the single fixed item find is
		// all this slot is set up with.
		newloot.difficulty_to_get = 23;
		newloot.min_rdm_items = 0;
		newloot.max_rdm_items = 0;
		newloot.fixed_itemfinds.Add(new Lootclass(65,"staff","any","<blank>","toxic","<blank>","all",1950,85140,10));
		newloot.min_gold = 0; newloot.max_gold = 0;
		newloot.minorspellbooks_chance = 0; 
		newloot.minorinsignia_chance = 0;
		newmap.rdmfind_specifics[2]=newloot;
		//corpse drops next to stream
		newloot = new MapClass.loot_specs();
		newloot.difficulty_to_get = 3;
		newloot.min_rdm_items = 2;
		newloot.max_rdm_items = 3;
		// Slots 3 and 4 share difficulty 3 and a 2 to 3 item range. They differ in the third
		// Lootclass argument ("wi" versus "mm"), the fixed item, gold (0 versus 600 to 1200) and
		// spellbook chance (10000 versus 0).
		newloot.rdm_itemspecs.Add(new Lootclass(-1,"random","wi","good","random","random","all",550,8140,100));
		newloot.fixed_itemfinds.Add(new Lootclass(278,"belt","any","<blank>","flashing","of energy","all",1950,285140,10));	
		newloot.min_gold = 0; newloot.max_gold = 0;
		newloot.minorspellbooks_chance = 10000; 
		newloot.minorinsignia_chance = 0;
		newmap.rdmfind_specifics[3]=newloot;		
		
		//corpse bow drops next to stream
		newloot = new MapClass.loot_specs();
		newloot.difficulty_to_get = 3;
		newloot.min_rdm_items = 2;
		newloot.max_rdm_items = 3;
		newloot.rdm_itemspecs.Add(new Lootclass(-1,"random","mm","good","random","random","all",550,8140,100));
		newloot.fixed_itemfinds.Add(new Lootclass(142,"ranged","any","<blank>","<blank>","<blank>","all",1950,285140,10));	
		newloot.min_gold = 600; newloot.max_gold = 1200;
		newloot.minorspellbooks_chance = 0; 
		newloot.minorinsignia_chance = 0;
		newmap.rdmfind_specifics[4]=newloot;
		#endregion
		
		#region random chests
		// Same pattern as slot 1, but with 2 to 3 items, 850 instead of 250 in the item spec, and
		// insignia chance 3200 instead of 1200.
		newloot = new MapClass.loot_specs();
		newloot.difficulty_to_get = 10;
		newloot.min_rdm_items = 2;
		newloot.max_rdm_items = 3;
		newloot.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",850,4140,100));	
		newloot.min_gold = 10; newloot.max_gold = 1200;
		newloot.minorspellbooks_chance = 800; 
		newloot.minorinsignia_chance = 3200;
		newmap.rdmfind_specifics[5]=newloot;
		#endregion		
		
		// Both lists are set empty and nothing is added, so this map has no entry impacts and no
		// multispawn sets.
		newmap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		newmap.multispawn_info_sets = new List<MapData.multispawner>();
		
		newmap.look_texts[1] = "Unstable walls, water stream. STAY OUT! ";
		newmap.look_texts[2] = "In case someone needs to come after me, I could not open the door, I am trying further down the stream. signed: JAIMAR";
		newmap.look_texts[3] = "I have ventured through the rubble. There is something there. signed: JAIMAR";

		// Appended last; the index it gets depends on maps 0 to 23 already being in the list.
		map_data.Add (newmap);
	} 


	  //============================================
	 //                 25
	//============================================
	private void set_map25_data() { 
		int mapid = 25;

		if ( map_data.Count > mapid )  {
			Debug.LogError("map "+mapid+" cannot be set as it already exists"); return;
		}
		
		// newloot2 fills the find slot and newloot fills the chest slots; the two are kept apart
		// so the find slot is never overwritten by the chest setup.
		MapClass.loot_specs newloot = new MapClass.loot_specs();
		MapClass.loot_specs newloot2 = new MapClass.loot_specs();
		MapClass newmap = new MapClass();
		MapClass.mapentry_impact newentry = new MapClass.mapentry_impact();
		
		newmap.mapid = mapid;
		newmap.is_this_a_randomised_map = false;
		newmap.is_this_outdoor_map = false;
		newmap.fight_obstacle_chances = create_intlist(new int[]{15,0,0,20,0});

		//map 25
		newmap.music_id = 3;
		newmap.mapdisplayname = "TEMPLE";
		newmap.walkmessage = "This temple looks clean and new, but it feels very ancient, as if time stands still here.  You feel there is a higher power inhabiting this presence, and that there is something disturbing it.";
		newmap.maptimescale = 3;
	
		newmap.lightsources.Add (new LightsourceClass(125,63,225));
		newmap.lightsources.Add (new LightsourceClass(125,61,225));
		newmap.lightsources.Add (new LightsourceClass(121,80,225));
		newmap.lightsources.Add (new LightsourceClass(129,80,225));
		newmap.lightsources.Add (new LightsourceClass(119,85,225));
		newmap.lightsources.Add (new LightsourceClass(131,85,225));
		newmap.lightsources.Add (new LightsourceClass(125,91,75));
		newmap.lightsources.Add (new LightsourceClass(108,98,75));
		newmap.lightsources.Add (new LightsourceClass(116,105,185));
		newmap.lightsources.Add (new LightsourceClass(130,104,185));
		newmap.lightsources.Add (new LightsourceClass(136,99,185));

		// Four drakes and one acolyte. The acolyte differs in its seventh and eighth arguments
		// (90,55 instead of 60,45) and passes 0,0 where the drakes pass 2,2.
		newmap.monsterspawners.Add (new MonsterSpawnerClass("drake",121,87,"fire drake", 51,51, 60,45, 1,1, 1, 2,2, 45,45 ,999,0, 999,0));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("drake",129,87,"fire drake", 51,51, 60,45, 1,1, 1, 2,2, 45,45 ,999,0, 999,0));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("drake",139,95,"fire drake", 51,51, 60,45, 1,1, 1, 2,2, 45,45 ,999,0, 999,0));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("drake",138,94,"fire drake", 51,51, 60,45, 1,1, 1, 2,2, 45,45 ,999,0, 999,0));
		newmap.monsterspawners.Add (new MonsterSpawnerClass("acolyte",124,87,"fire acolyte", 51,51, 90,55, 1,1, 1,  0,0, 45,45 ,999,0, 999,0));		

		// The only exit, back to map 24's ENTER tile, 208,172.
		newmap.teleportpoints.Add (new TeleportpointClass(125,50,true,"LEAVE",208,172,24));
		
		// Key values belong to each map's own table. Map 23 also uses 0, for its door 94x172, and
		// the two entries do not collide.
		newmap.keys_for_door8s["108x99"] = 0;
		
		#region random items
		// No random items, no gold and both chances 0, so the fixed spellbook find is the only
		// thing this slot is set up with.
		newloot2 = new MapClass.loot_specs();
		newloot2.difficulty_to_get = 10;
		newloot2.min_rdm_items = 0;
		newloot2.max_rdm_items = 0;
		newloot2.min_gold = 0; newloot2.max_gold = 0;
		newloot2.minorspellbooks_chance = 0; 
		newloot2.fixed_spellbookfinds.Add(new MapClass.spellbook_find_specs(56,3,5));
		newloot2.minorinsignia_chance = 0;
		newmap.rdmfind_specifics[1]=newloot2;
		#endregion
		
		#region random chests
		// These go to chest_specifics, not rdmfind_specifics. Each chest rolls exactly one item
		// (min and max both 1) from a single spec whose first argument is a fixed number (26, 96)
		// instead of the -1 used on map 24.
		newloot = new MapClass.loot_specs();
		newloot.difficulty_to_get = 27;
		newloot.min_rdm_items = 1;
		newloot.max_rdm_items = 1;
		newloot.rdm_itemspecs.Add(new Lootclass(26,"2h blade","any","<blank>","burning","<blank>","all",1650,31400,100));	
		newloot.min_gold = 0; newloot.max_gold = 0;
		newloot.minorspellbooks_chance = 0; 
		newloot.minorinsignia_chance = 5550;
		newmap.chest_specifics[1]=newloot;	

		newloot = new MapClass.loot_specs();
		newloot.difficulty_to_get = 17;
		newloot.min_rdm_items = 1;
		newloot.max_rdm_items = 1;
		newloot.rdm_itemspecs.Add(new Lootclass(96,"2h blunt","any","<blank>","flaming","<blank>","all",1650,81400,100));	
		newloot.min_gold = 0; newloot.max_gold = 0;
		newloot.minorspellbooks_chance = 0; 
		newloot.minorinsignia_chance = 5550;
		// Chest 2 also carries a fixed spellbook find; chest 1 does not.
		newloot.fixed_spellbookfinds.Add(new MapClass.spellbook_find_specs(16,3,6));
		newmap.chest_specifics[2]=newloot;
		#endregion
	
		newmap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		
			// Removal strings have three fields, with the coordinates in the second and third.
			// Quest 16 also keys the tile sets at 48,184 on map 23, so that one quest changes
			// tiles on both maps.
			newentry = new MapClass.mapentry_impact();
			newentry.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[]{16});
			newentry.changes_tiles = true;
			newentry.tiles_it_removes = create_list (new string[]{"9x138x98","2x138x98"});
			newmap.impacts_on_mapentry.Add(newentry);
		
		// Set empty; map 25 adds no multispawn sets.
		newmap.multispawn_info_sets = new List<MapData.multispawner>();
		
		newmap.look_texts[1] = "<An ancient dragon, portraying harsh natural power, neither hateful nor merciful.>";
		newmap.look_texts[2] = "<The glyph indicates that you cannot pass.  Its power seems to come from a deity rather than a wielder of magic.>";

		// Appended at index 25 only when 25 maps precede it.
		map_data.Add (newmap);
	} 		

	
}
