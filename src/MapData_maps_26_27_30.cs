/*
 * Builds the fixed, non-randomised maps 26, 27 and 30 and appends each finished MapClass to the
 * shared map_data list. Each setter follows the same path: guard against an occupied slot, fill in
 * the display settings, light sources, monster spawners and teleport points, then fill numbered
 * loot tables, entry impacts and look texts. Map 26 is indoors, map 27 is an indoor map with no
 * loot tables, and map 30 is outdoors with door keys. Nothing is registered until the final
 * map_data.Add, so a setter that returns early or throws leaves the list unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MapData : MonoBehaviour {
	/// <summary>
	/// Builds map 26, an indoor keep with eleven light sources, minotaur-heavy spawners, paired
	/// stair teleports, six search-loot slots, seven chest slots and five look texts.
	/// </summary>
	void set_map26_data () {
		// The same id feeds the slot guard, newmap.mapid and the error text, so all three always
		// agree.
		int mapid = 26;
		// map_data is only ever appended to, so a map lands at index mapid only if exactly
		// mapid maps came before it. These setters must therefore run in ascending id order. A
		// count above mapid means that slot is already filled, so the call logs and leaves the
		// list unchanged.
		if(map_data.Count>mapid){
			Debug.LogError("map "+mapid+" cannot be set as it already exists");
			return;
		}
		// These two names are reused for every slot below. Each slot is assigned a freshly
		// constructed loot_specs, so no two slots share an object.
		MapClass.loot_specs rdmloot;
		MapClass.loot_specs lootstuff = new MapClass.loot_specs ();
		MapClass newmap = new MapClass ();
		MapClass.mapentry_impact impact = new MapClass.mapentry_impact ();
		newmap.mapid = mapid;
		newmap.is_this_a_randomised_map = false;
		newmap.is_this_outdoor_map = false;
		// Five values for this map. Map 27 uses all zeros and map 30 uses 150 in first place.
		newmap.fight_obstacle_chances = create_intlist(new int[]{50,0,0,20,10});
		newmap.music_id = 10;
		newmap.mapdisplayname = "RAIDED KEEP";
		newmap.walkmessage = "The ground is constantly trembling from what you can guess are the steps of lots of minotaurs up ahead. The fact the keep's owner uses minotaur heads as door decorations probably fuelled their renowned temper.";
		newmap.maptimescale = 2;
		// Each light takes two coordinates and a third value. Ten lights here use 145 and the last
		// one uses 85.
		newmap.lightsources.Add (new LightsourceClass(126,59, 145));
		newmap.lightsources.Add (new LightsourceClass(130,56, 145));
		newmap.lightsources.Add (new LightsourceClass(121,58, 145));
		newmap.lightsources.Add (new LightsourceClass(146,53, 145));
		newmap.lightsources.Add (new LightsourceClass(98,60, 145));
		newmap.lightsources.Add (new LightsourceClass(96,71, 145));
		newmap.lightsources.Add (new LightsourceClass(92,79, 145));
		newmap.lightsources.Add (new LightsourceClass(85,80, 145));
		newmap.lightsources.Add (new LightsourceClass(83,87, 145));
		newmap.lightsources.Add (new LightsourceClass(87,87, 145));
		newmap.lightsources.Add (new LightsourceClass(112,89, 85));
		// The count in the label matches the three values after 55. This entry reads "1 vampire"
		// with 1,1,1, the "2 minotaur" entries use 2,2,2, and "4 minotaur" uses 4,4,4.
		newmap.monsterspawners.Add(new MonsterSpawnerClass("1 vampire",126,213,"vampire",51,51,100,55,1,1,1,0,0,8,8,1000,0,1000,0));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("1 bunny",140,213,"cute bunny",51,51,100,55,1,1,1,0,0,8,8,1000,0,1000,0));
		// The overlord and minotaur entries use 28,28 where the vampire and bunny use 8,8. All
		// other trailing values match.
		newmap.monsterspawners.Add(new MonsterSpawnerClass("1 overlord",84,84,"overlord",51,51,100,55,1,1,1,0,0,28,28,1000,0,1000,0));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("2 minotaur",135,54,"minotaurs",51,51,100,55,2,2,2,4,4,28,28,1000,0,1000,0));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("2 minotaur",125,61,"minotaurs",51,51,100,55,2,2,2,4,4,28,28,1000,0,1000,0));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("2 minotaur",116,51,"minotaurs",51,51,100,55,2,2,2,4,4,28,28,1000,0,1000,0));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("2 minotaur",100,53,"minotaurs",51,51,100,55,2,2,2,4,4,28,28,1000,0,1000,0));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("2 minotaur",99,66,"minotaurs",51,51,100,55,2,2,2,4,4,28,28,1000,0,1000,0));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("2 minotaur",91,70,"minotaurs",51,51,100,55,2,2,2,4,4,28,28,1000,0,1000,0));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("2 minotaur",89,80,"minotaurs",51,51,100,55,2,2,2,4,4,28,28,1000,0,1000,0));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("2 minotaur",90,86,"minotaurs",51,51,100,55,2,2,2,4,4,28,28,1000,0,1000,0));
		// This is the only group of four. It keeps the same 4,4 and 28,28 values as the pairs.
		newmap.monsterspawners.Add(new MonsterSpawnerClass("4 minotaur",88,103,"minotaurs",51,51,100,55,4,4,4,4,4,28,28,1000,0,1000,0));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("2 minotaur",104,118,"minotaurs",51,51,100,55,2,2,2,4,4,28,28,1000,0,1000,0));
		// This LEAVE exit is the only one flagged true. Its trailing value is 36, while every
		// stair link below uses 26, this map's own id.
		newmap.teleportpoints.Add (new TeleportpointClass (125, 50, true, "LEAVE", 110,194,36));
		// Stairs come in mirrored pairs. DOWN at (212,120) targets (166,120), and the next UP at
		// (166,120) targets (212,120), so a round trip returns to the start.
		newmap.teleportpoints.Add (new TeleportpointClass (212, 120, false, "DOWN", 166, 120, 26));
		newmap.teleportpoints.Add (new TeleportpointClass (166, 120, false, "UP", 212, 120, 26));
		newmap.teleportpoints.Add (new TeleportpointClass (35, 120, false, "DOWN", 81, 120, 26));
		newmap.teleportpoints.Add (new TeleportpointClass (81, 120, false, "UP", 35, 120, 26));
		newmap.teleportpoints.Add (new TeleportpointClass (212, 53, false, "DOWN", 166, 53, 26));
		newmap.teleportpoints.Add (new TeleportpointClass (166, 53, false, "UP", 212, 53, 26));
		newmap.teleportpoints.Add (new TeleportpointClass (35, 53, false, "DOWN", 81, 53, 26));
		newmap.teleportpoints.Add (new TeleportpointClass (81, 53, false, "UP", 35, 53, 26));
		// This exit at (216,85) targets (125,50), the same coordinates as the LEAVE point above.
		newmap.teleportpoints.Add (new TeleportpointClass (216, 85, false, "BUG.EXIT", 125,50,26));
		// The vertical pair links (131,123) and (131,220), the only pair that changes the second
		// coordinate instead of the first.
		newmap.teleportpoints.Add (new TeleportpointClass (131, 123, false, "DOWN", 131,220,26));
		newmap.teleportpoints.Add (new TeleportpointClass (131, 220, false, "UP", 131,123,26));
		// Search slot 1 allows one to three random items drawn from three specs. The specs' last
		// values are 10, 50 and 20, and gold runs from 10 to 750.
		rdmloot = new MapClass.loot_specs();
		rdmloot.difficulty_to_get = 6;
		rdmloot.min_rdm_items = 1;
		rdmloot.max_rdm_items = 3;
		rdmloot.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",50,700,10));
		rdmloot.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",550,3700,50));
		rdmloot.rdm_itemspecs.Add(new Lootclass(-1,"random","any","random","random","random","all",950,9700,20));
		rdmloot.min_gold = 10;
		rdmloot.max_gold = 750;
		rdmloot.minorspellbooks_chance = 800;
		rdmloot.minorinsignia_chance = 6000;
		// Search slots are keyed by number. This entry fills key 1, and the next five fill keys 2
		// to 6 in order.
		newmap.rdmfind_specifics[1]=rdmloot;
		rdmloot = new MapClass.loot_specs();
		rdmloot.difficulty_to_get = 6;
		rdmloot.min_rdm_items = 3;
		rdmloot.max_rdm_items = 4;
		// Slot 2 restricts its random spec to "kn" and adds a fixed "knight" insignia with three
		// boost wishes, alongside 1000 to 1750 gold.
		rdmloot.rdm_itemspecs.Add(new Lootclass(-1,"random","kn","random","random","random","all",950,19700,20));
		rdmloot.fixed_insigniafinds.Add (new Insignialootclass ("knight",0, new Insignialootclass.boost_wish[]{new Insignialootclass.boost_wish(100,"skill",26,10,12),new Insignialootclass.boost_wish(100,"any_med"),new Insignialootclass.boost_wish(100,"any_small")}));
		rdmloot.min_gold = 1000;
		rdmloot.max_gold = 1750;
		rdmloot.minorspellbooks_chance = 0;
		rdmloot.minorinsignia_chance = 6660;
		newmap.rdmfind_specifics[2]=rdmloot;
		rdmloot = new MapClass.loot_specs();
		rdmloot.difficulty_to_get = 0;
		rdmloot.min_rdm_items = 0;
		rdmloot.max_rdm_items = 0;
		// Slots 3 and 4 each hold exactly one fixed item with a concrete id (338 here, 311 next),
		// set their random counts and gold to zero, and set difficulty 0.
		rdmloot.fixed_itemfinds.Add(new Lootclass(338,"ring","any","<blank>","<blank>","of leeches","all",500,91700,100));
		rdmloot.min_gold = 0;
		rdmloot.max_gold = 0;
		rdmloot.minorspellbooks_chance = 0;
		rdmloot.minorinsignia_chance = 0;
		newmap.rdmfind_specifics[3]=rdmloot;
		rdmloot = new MapClass.loot_specs();
		rdmloot.difficulty_to_get = 0;
		rdmloot.min_rdm_items = 0;
		rdmloot.max_rdm_items = 0;
		rdmloot.fixed_itemfinds.Add(new Lootclass(311,"amulet","any","<blank>","<blank>","of quickness","all",500,91700,100));
		rdmloot.min_gold = 0;
		rdmloot.max_gold = 0;
		rdmloot.minorspellbooks_chance = 0;
		rdmloot.minorinsignia_chance = 0;
		newmap.rdmfind_specifics[4]=rdmloot;
		rdmloot = new MapClass.loot_specs();
		// Slots 5 and 6 hold only a fixed spellbook find at difficulty 10. They differ only in the
		// first spellbook value, 22 here and 21 in slot 6.
		rdmloot.difficulty_to_get = 10;
		rdmloot.min_rdm_items = 0;
		rdmloot.max_rdm_items = 0;
		rdmloot.min_gold = 0;
		rdmloot.max_gold = 0;
		rdmloot.minorspellbooks_chance = 0;
		rdmloot.fixed_spellbookfinds.Add (new MapClass.spellbook_find_specs (22, 3, 5));
		rdmloot.minorinsignia_chance = 0;
		newmap.rdmfind_specifics[5]=rdmloot;		
		rdmloot = new MapClass.loot_specs();
		rdmloot.difficulty_to_get = 10;
		rdmloot.min_rdm_items = 0;
		rdmloot.max_rdm_items = 0;
		rdmloot.min_gold = 0;
		rdmloot.max_gold = 0;
		rdmloot.minorspellbooks_chance = 0;
		rdmloot.fixed_spellbookfinds.Add (new MapClass.spellbook_find_specs (21, 3, 5));
		rdmloot.minorinsignia_chance = 0;
		newmap.rdmfind_specifics[6]=rdmloot;		
		// Chest slots follow the same loot_specs shape as the search slots but are keyed into
		// chest_specifics. Keys 1 to 7 are filled in order.
		lootstuff = new MapClass.loot_specs();
		lootstuff.difficulty_to_get = 27;
		lootstuff.min_rdm_items = 1;
		lootstuff.max_rdm_items = 1;
		// Fixed finds carry a concrete item id and named parts, while random specs use -1 and
		// "random" fields. Chest 1 has one of each.
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",1650,21400,100));
		lootstuff.fixed_itemfinds.Add(new Lootclass(261,"gloves","any","mithril","<blank>","<blank>","all",500,91700,100));
		lootstuff.min_gold = 0;
		lootstuff.max_gold = 0;
		lootstuff.minorspellbooks_chance = 0;
		lootstuff.minorinsignia_chance = 0;
		newmap.chest_specifics[1]=lootstuff;
		lootstuff = new MapClass.loot_specs();
		lootstuff.difficulty_to_get = 27;
		lootstuff.min_rdm_items = 0;
		lootstuff.max_rdm_items = 0;
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",1650,21400,100));
		// Chest 2 sets both random item counts to zero and gives 35000 to 39990 gold.
		lootstuff.min_gold = 35000;
		lootstuff.max_gold = 39990;
		lootstuff.minorspellbooks_chance = 0;
		lootstuff.minorinsignia_chance = 0;
		newmap.chest_specifics[2]=lootstuff;
		lootstuff = new MapClass.loot_specs();
		lootstuff.difficulty_to_get = 27;
		lootstuff.min_rdm_items = 2;
		lootstuff.max_rdm_items = 2;
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",1650,21400,100));
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",11650,121400,20));
		// Chest 3 draws exactly two random items from two specs (weights 100 and 20) and also adds
		// a fixed spellbook find.
		lootstuff.fixed_spellbookfinds.Add (new MapClass.spellbook_find_specs (10, 5, 6));
		lootstuff.min_gold = 0;
		lootstuff.max_gold = 0;
		lootstuff.minorspellbooks_chance = 0;
		lootstuff.minorinsignia_chance = 0;
		newmap.chest_specifics[3]=lootstuff;
		lootstuff = new MapClass.loot_specs();
		lootstuff.difficulty_to_get = 27;
		lootstuff.min_rdm_items = 0;
		lootstuff.max_rdm_items = 0;
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",1650,21400,100));
		// Chest 4's fixed two-handed item is the only fixed find in this map with 991700 as its
		// second-to-last value. The others use 91700.
		lootstuff.fixed_itemfinds.Add(new Lootclass(91,"2h blunt","any","<blank>","<blank>","of the EARTH","all",500,991700,100));
		lootstuff.min_gold = 0;
		lootstuff.max_gold = 0;
		lootstuff.minorspellbooks_chance = 0;
		lootstuff.minorinsignia_chance = 0;
		newmap.chest_specifics[4]=lootstuff;
		lootstuff = new MapClass.loot_specs();
		// Chests 5 and 7 use difficulty 24 and chest 6 uses 34. All three set minorinsignia_chance
		// to 6660 and give no gold.
		lootstuff.difficulty_to_get = 24;
		lootstuff.min_rdm_items = 2;
		lootstuff.max_rdm_items = 3;
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",3650,21400,100));
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",13650,81400,10));
		lootstuff.min_gold = 0;
		lootstuff.max_gold = 0;
		lootstuff.minorspellbooks_chance = 0;
		lootstuff.minorinsignia_chance = 6660;
		newmap.chest_specifics[5]=lootstuff;
		lootstuff = new MapClass.loot_specs();
		lootstuff.difficulty_to_get = 34;
		lootstuff.min_rdm_items = 2;
		lootstuff.max_rdm_items = 2;
		// Chest 6 stacks three specs with rising value ranges and falling last values of 100, 40
		// and 10.
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",8650,41400,100));
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",18650,81400,40));
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",28650,181400,10));
		lootstuff.min_gold = 0;
		lootstuff.max_gold = 0;
		lootstuff.minorspellbooks_chance = 0;
		lootstuff.minorinsignia_chance = 6660;
		newmap.chest_specifics[6]=lootstuff;
		lootstuff = new MapClass.loot_specs();
		lootstuff.difficulty_to_get = 24;
		lootstuff.min_rdm_items = 1;
		lootstuff.max_rdm_items = 3;
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",3650,21400,100));
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",8650,41400,25));
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","any","good","random","random","all",18650,81400,8));
		lootstuff.min_gold = 0;
		lootstuff.max_gold = 0;
		lootstuff.minorspellbooks_chance = 0;
		lootstuff.minorinsignia_chance = 6660;
		newmap.chest_specifics[7]=lootstuff;
		// The impact list is replaced with a fresh empty list, so this map's entry impacts are
		// exactly the ones added after it.
		newmap.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();
		impact = new MapClass.mapentry_impact ();
		// This impact is tied to quest 26 and removes two tile entries. Each entry has three
		// x-separated numbers and both share 122x213.
		impact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[]{ 26 });
		impact.changes_tiles = true;
		impact.tiles_it_removes = create_list (new string[]{"9x122x213","2x122x213"});
		newmap.impacts_on_mapentry.Add (impact);
		// Multispawn sets start as an empty list, so no multispawn data is defined for this map.
		newmap.multispawn_info_sets = new List<multispawner> ();
		// Look texts are keyed 1 to 5. The embedded \n sequences break each text into lines, and
		// slot 1 ends with an empty value after "Crime:".
		newmap.look_texts[1]="Current occupant:\n free\nCrime:\n ";
		newmap.look_texts[2]="Current occupant:\n vampire\nCrime:\n He sucks.";
		newmap.look_texts[3]="Current occupant:\n Hawkeye\nCrime:\n overbooked";
		newmap.look_texts[4]="Current occupant:\n cute bunny\nCrime:\n Mass Genocide!";
		newmap.look_texts[5]="<two words written in blood>\n\n\n  the ring";
		// Registration happens last, so map_data only ever receives a fully populated map.
		map_data.Add (newmap);
	}
	/// <summary>
	/// Builds map 27, an indoor map with no loot tables, two light sources, 23 chaos spawners and
	/// two exits.
	/// </summary>
	void set_map27_data () {
		int mapid = 27;
		if(map_data.Count>mapid){
			Debug.LogError("map "+mapid+" cannot be set as it already exists");
			return;
		}
		MapClass newmap = new MapClass ();
		newmap.mapid = mapid;
		newmap.is_this_a_randomised_map = false;
		newmap.is_this_outdoor_map = false;
		// All five values are zero here, unlike maps 26 and 30.
		newmap.fight_obstacle_chances = create_intlist(new int[]{0,0,0,0,0});
		newmap.music_id = 12;
		newmap.mapdisplayname = "A CHAOTIC PLACE";
		// Of the three maps in this file, only map 27 sets this flag. Maps 26 and 30 keep whatever
		// MapClass starts it as.
		newmap.map_allows_for_sp_regen = false;
		newmap.walkmessage = "Similar to the first one you had entered, this place seems to challenge your sanity. You remember Parnosz' instructions (and map) to reach the exit portal, avoiding any fights.";
		newmap.maptimescale = 2;
		newmap.lightsources.Add (new LightsourceClass(200,50, 135));
		newmap.lightsources.Add (new LightsourceClass(143,54, 135));
		// The single "sin" spawner differs from the "unl" entries in two values: 1 instead of
		// 9999, and 3,3 instead of 14,14.
		newmap.monsterspawners.Add(new MonsterSpawnerClass("sin chaos worm", 191,51, "single chaos worm",1,1,50,30,1,1,1,3,3,45,45,999,1,999,1));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos worm", 211,46, "single chaos worm",1,1,50,30,1,1,9999,14,14,45,45,999,1,999,1));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos kempa", 210,60, "single chaos kempa",1,1,50,30,1,1,9999,14,14,45,45,999,1,999,1));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos appari", 221,63, "single apparition",1,1,50,30,1,1,9999,14,14,45,45,999,1,999,1));
		// The "unl" spawners fall into three groups by their last two values: three entries use
		// 1,1, six use 2,2, and thirteen use 5,5.
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos worm", 178,54, "single chaos worm",1,1,50,30,1,1,9999,14,14,45,45,999,2,999,2));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos kempa", 185,42, "single chaos kempa",1,1,50,30,1,1,9999,14,14,45,45,999,2,999,2));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos appari", 187,65, "single apparition",1,1,50,30,1,1,9999,14,14,45,45,999,2,999,2));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos worm", 182,31, "single chaos worm",1,1,50,30,1,1,9999,14,14,45,45,999,2,999,2));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos kempa", 168,34, "single chaos kempa",1,1,50,30,1,1,9999,14,14,45,45,999,2,999,2));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos appari", 157,52, "single apparition",1,1,50,30,1,1,9999,14,14,45,45,999,2,999,2));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos worm", 133,43, "single chaos worm",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos kempa", 156,64, "single chaos kempa",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos appari", 149,76, "single apparition",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos worm", 176,73, "single chaos worm",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos kempa", 195,78, "single chaos kempa",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos appari", 210,91, "single apparition",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos worm", 195,95, "single chaos worm",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos kempa", 176,97, "single chaos kempa",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos appari", 162,83, "single apparition",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos worm", 148,94, "single chaos worm",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos kempa", 133,100, "single chaos kempa",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos appari", 131,101, "single apparition",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
		newmap.monsterspawners.Add(new MonsterSpawnerClass("unl chaos worm", 135,107, "single chaos worm",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
		// Both LEAVE points sit at the same coordinates as the two light sources above. They
		// target different destinations, with trailing values 2 and 23.
		newmap.teleportpoints.Add(new TeleportpointClass( 200,50, true, "LEAVE", 86,112,2));
		newmap.teleportpoints.Add(new TeleportpointClass( 143,54, true, "LEAVE", 30,220,23));
		// The impact list is set to a fresh empty list and nothing is added, so entering map 27
		// triggers no impacts. Unlike maps 26 and 30, multispawn_info_sets is not assigned here.
		newmap.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();
		// Map 27 has a single look text, keyed 1.
		newmap.look_texts[1]="Wow, you were never meant to make it this far.  Are you cheating??";
		// As in the other setters, the map is appended only after all fields are set.
		map_data.Add (newmap);
	}
	/// <summary>
	/// Builds map 30, an outdoor camp with many light sources, two exits, sixteen keyed doors, one
	/// search slot, two chest slots, three quest-gated entry impacts and three look texts.
	/// </summary>
	void set_map30_data () {
		int mapid = 30;
		if(map_data.Count>mapid){
			Debug.LogError("map "+mapid+" cannot be set as it already exists");
			return;
		}
		MapClass.loot_specs rdmloot;
		MapClass.loot_specs lootstuff = new MapClass.loot_specs ();
		MapClass newmap = new MapClass ();
		MapClass.mapentry_impact impact = new MapClass.mapentry_impact ();
		newmap.mapid = mapid;
		newmap.is_this_a_randomised_map = false;
		// This is the only map in this file flagged as outdoor.
		newmap.is_this_outdoor_map = true;
		// The first of the five values is 150, higher than map 26's 50, while the others match map
		// 26 except that the last is 0 instead of 10.
		newmap.fight_obstacle_chances = create_intlist(new int[]{150,0,0,20,0});
		newmap.music_id = 22;
		newmap.mapdisplayname = "outlaw camp";
		newmap.walkmessage = "As you venture through the tunnel under the barricades, you are greeted by hooded men.  They act like guards, if guards were rogues or assassins.  They don't seem surprised by your arrival.";
		newmap.maptimescale = 2;
		// The lights fall into three runs by third value: 23 entries with 145, then 23 with 105,
		// then 6 with 75.
		newmap.lightsources.Add (new LightsourceClass(103,155, 145));
		newmap.lightsources.Add (new LightsourceClass(131,150, 145));
		newmap.lightsources.Add (new LightsourceClass(126,147, 145));
		newmap.lightsources.Add (new LightsourceClass(143,150, 145));
		newmap.lightsources.Add (new LightsourceClass(151,146, 145));
		newmap.lightsources.Add (new LightsourceClass(155,135, 145));
		newmap.lightsources.Add (new LightsourceClass(163,139, 145));
		newmap.lightsources.Add (new LightsourceClass(170,135, 145));
		newmap.lightsources.Add (new LightsourceClass(178,139, 145));
		newmap.lightsources.Add (new LightsourceClass(185,135, 145));
		newmap.lightsources.Add (new LightsourceClass(194,139, 145));
		newmap.lightsources.Add (new LightsourceClass(195,119, 145));
		newmap.lightsources.Add (new LightsourceClass(213,117, 145));
		newmap.lightsources.Add (new LightsourceClass(155,122, 145));
		newmap.lightsources.Add (new LightsourceClass(155,114, 145));
		newmap.lightsources.Add (new LightsourceClass(151,105, 145));
		newmap.lightsources.Add (new LightsourceClass(139,105, 145));
		newmap.lightsources.Add (new LightsourceClass(135,96, 145));
		newmap.lightsources.Add (new LightsourceClass(133,86, 145));
		newmap.lightsources.Add (new LightsourceClass(135,110, 145));
		newmap.lightsources.Add (new LightsourceClass(131,114, 145));
		newmap.lightsources.Add (new LightsourceClass(131,121, 145));
		newmap.lightsources.Add (new LightsourceClass(127,133, 145));
		newmap.lightsources.Add (new LightsourceClass(123,71, 105));
		newmap.lightsources.Add (new LightsourceClass(125,77, 105));
		newmap.lightsources.Add (new LightsourceClass(131,73, 105));
		newmap.lightsources.Add (new LightsourceClass(134,68, 105));
		newmap.lightsources.Add (new LightsourceClass(136,75, 105));
		newmap.lightsources.Add (new LightsourceClass(128,166, 105));
		newmap.lightsources.Add (new LightsourceClass(134,166, 105));
		newmap.lightsources.Add (new LightsourceClass(132,161, 105));
		newmap.lightsources.Add (new LightsourceClass(185,144, 105));
		newmap.lightsources.Add (new LightsourceClass(192,156, 105));
		newmap.lightsources.Add (new LightsourceClass(193,151, 105));
		newmap.lightsources.Add (new LightsourceClass(198,156, 105));
		newmap.lightsources.Add (new LightsourceClass(198,145, 105));
		newmap.lightsources.Add (new LightsourceClass(205,152, 105));
		newmap.lightsources.Add (new LightsourceClass(195,128, 105));
		newmap.lightsources.Add (new LightsourceClass(162,105, 105));
		newmap.lightsources.Add (new LightsourceClass(173,112, 105));
		newmap.lightsources.Add (new LightsourceClass(175,112, 105));
		newmap.lightsources.Add (new LightsourceClass(186,112, 105));
		newmap.lightsources.Add (new LightsourceClass(175,95, 105));
		newmap.lightsources.Add (new LightsourceClass(180,95, 105));
		newmap.lightsources.Add (new LightsourceClass(176,90, 105));
		newmap.lightsources.Add (new LightsourceClass(178,90, 105));
		newmap.lightsources.Add (new LightsourceClass(169,106, 75));
		newmap.lightsources.Add (new LightsourceClass(185,105, 75));
		newmap.lightsources.Add (new LightsourceClass(176,102, 75));
		newmap.lightsources.Add (new LightsourceClass(174,99, 75));
		newmap.lightsources.Add (new LightsourceClass(169,97, 75));
		newmap.lightsources.Add (new LightsourceClass(186,97, 75));
		// Both points are LEAVE exits flagged true. They target different maps, with trailing
		// values 21 and 36.
		newmap.teleportpoints.Add(new TeleportpointClass( 100,150, true, "LEAVE", 216,43,21));
		newmap.teleportpoints.Add(new TeleportpointClass( 216,119, true, "LEAVE", 22,228,36));
		// Door keys are keyed by "XxY" coordinate strings. Fifteen doors map to 0.
		newmap.keys_for_door8s["125x163"]=0;
		newmap.keys_for_door8s["122x164"]=0;
		newmap.keys_for_door8s["121x167"]=0;
		newmap.keys_for_door8s["122x169"]=0;
		newmap.keys_for_door8s["125x169"]=0;
		newmap.keys_for_door8s["129x169"]=0;
		newmap.keys_for_door8s["133x169"]=0;
		newmap.keys_for_door8s["137x169"]=0;
		newmap.keys_for_door8s["139x168"]=0;
		newmap.keys_for_door8s["139x165"]=0;
		newmap.keys_for_door8s["135x161"]=0;
		newmap.keys_for_door8s["201x149"]=0;
		newmap.keys_for_door8s["201x158"]=0;
		newmap.keys_for_door8s["195x124"]=0;
		// This is the only door mapped to 1. It sits at (214,119), two steps from the LEAVE point
		// at (216,119) on the same row.
		newmap.keys_for_door8s["214x119"]=1;
		newmap.keys_for_door8s["179x110"]=0;
		// The single search slot has difficulty 0 and gives 10 to 25 gold. Its random item counts
		// are both zero even though one spec is listed.
		rdmloot = new MapClass.loot_specs();
		rdmloot.difficulty_to_get = 0;
		rdmloot.min_rdm_items = 0;
		rdmloot.max_rdm_items = 0;
		rdmloot.rdm_itemspecs.Add (new Lootclass (-1, "random", "any", "random", "random", "random", "all", 50, 700, 100));
		rdmloot.min_gold = 10;
		rdmloot.max_gold = 25;
		rdmloot.minorspellbooks_chance = 0;
		rdmloot.minorinsignia_chance = 0;
		newmap.rdmfind_specifics[1]=rdmloot;
		// Both chests restrict random items to "as". Chest 1 gives exactly three items and 2300 to
		// 3525 gold at difficulty 14.
		lootstuff = new MapClass.loot_specs();
		lootstuff.difficulty_to_get = 14;
		lootstuff.min_rdm_items = 3;
		lootstuff.max_rdm_items = 3;
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","as","random","random","random","all",1650,11400,100));
		lootstuff.min_gold = 2300;
		lootstuff.max_gold = 3525;
		lootstuff.minorspellbooks_chance = 0;
		// Chest 1 uses 10000 here, against 4000 for chest 2 and 6660 in map 26's chests.
		lootstuff.minorinsignia_chance = 10000;
		newmap.chest_specifics[1]=lootstuff;
		// Chest 2 is harder (difficulty 34) yet gives one or two items from a lower value range
		// and 1000 to 1525 gold.
		lootstuff = new MapClass.loot_specs();
		lootstuff.difficulty_to_get = 34;
		lootstuff.min_rdm_items = 1;
		lootstuff.max_rdm_items = 2;
		lootstuff.rdm_itemspecs.Add(new Lootclass(-1,"random","as","random","random","random","all",650,4400,100));
		lootstuff.min_gold = 1000;
		lootstuff.max_gold = 1525;
		lootstuff.minorspellbooks_chance = 0;
		lootstuff.minorinsignia_chance = 4000;
		newmap.chest_specifics[2]=lootstuff;
		newmap.impacts_on_mapentry = new List<MapClass.mapentry_impact> ();
		// The first impact is tied to quest 26, the same quest id map 26 uses for its own tile
		// removal.
		impact = new MapClass.mapentry_impact ();
		impact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[]{ 26 });
		impact.changes_tiles = true;
		// Set entries have five x-separated numbers, while remove entries have three. Both entries
		// here share 119x69.
		impact.tiles_it_sets = create_list (new string[]{"2x119x69x9x14","9x119x69x10x73"});
		newmap.impacts_on_mapentry.Add (impact);
		impact = new MapClass.mapentry_impact ();
		// The second impact is tied to quest 53 and removes three tile entries around 201 to 202 x
		// 158, next to the keyed door at "201x158".
		impact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[]{ 53 });
		impact.changes_tiles = true;
		impact.tiles_it_removes = create_list (new string[]{"2x202x158","9x202x158","9x201x158"});
		newmap.impacts_on_mapentry.Add (impact);
		impact = new MapClass.mapentry_impact ();
		// The third impact is tied to quest 232 and sets a single five-part tile entry. Each
		// impact keeps its own quest list, so the three are gated independently.
		impact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (new int[]{ 232 });
		impact.changes_tiles = true;
		impact.tiles_it_sets = create_list (new string[]{"9x113x185x10x77"});
		newmap.impacts_on_mapentry.Add (impact);
		newmap.multispawn_info_sets = new List<multispawner> ();
		// Look texts are keyed 1 to 3, with \n splitting the rules list and the name line.
		newmap.look_texts[1]="Odd. The note talks about some sort of store and how leaving reviews brings good karma.";
		newmap.look_texts[2]="HOUSE RULES:\n1. You clear jug, you make more!\n2. No 'determination' during food fights.";
		newmap.look_texts[3]="JAKE\nHe didn't believe computer games could turn you into a zombie";
		// The map is appended last, so it lands at index 30 only if exactly thirty maps precede
		// it.
		map_data.Add (newmap);
	}

}
