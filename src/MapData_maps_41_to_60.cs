/*
 * Builds fixed definitions for maps 41, 42, 43, 58, 59 and 60 and appends each one to the shared
 * map_data list. Each set_mapNN_data method follows the same steps. It refuses to run when the
 * list already holds more entries than its id. It then fills a new MapClass with text, music,
 * spawners, lights, teleport points and loot tables, attaches map-entry impacts that depend on
 * quest state, and finally calls Add. Because Add appends, a map sits at list index equal to its
 * id only when exactly that many maps precede it, so these methods must run in ascending id order
 * with every lower id already added.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MapData : MonoBehaviour {

	void set_map41_data() {
		int mapid = 41;
		// Guard against a second definition. For map 41 with Count 42, it logs and returns without
		// adding anything. With Count 41 it passes and the map lands at index 41. With Count below
		// 41 it also passes, so ordering is left to the caller.
		if(map_data.Count > mapid) { Debug.LogError("map " + mapid + " cannot be set as it already exists"); return; }
		MapClass.loot_specs rdmloot = new MapClass.loot_specs();
		MapClass m = new MapClass();
		// One local is reused for both entry impacts below. Each reuse is preceded by a fresh new,
		// because adding one object twice would make both list entries share the same fields.
		MapClass.mapentry_impact eroboard_quest_is_given = new MapClass.mapentry_impact();
		{ 
		m.mapid = mapid;
		m.is_this_a_randomised_map = false;
		m.is_this_outdoor_map = false;
		m.fight_obstacle_chances = create_intlist (100,10,0,120,20);
		m.music_id = 19;
		m.mapdisplayname = "AN ABYSS";
		m.walkmessage = "You have heard stories about this place. Floaters are said to live deep inside the earth and in places where there are deep holes leading down there, they emerge and even build nests.  A very dangerous place to be.";
		m.maptimescale = 4;
		// Every spawner in this map uses the same long argument tail except where noted below, so
		// a copied line changes only its label, position and display name.
		m.monsterspawners.Add (new MonsterSpawnerClass ("floater_unl", 203, 223, "floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("floater_unl", 199, 211, "floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("floater_unl", 199, 174, "floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("mas fl_unl", 204, 119, "master floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("mas fl_unl", 208, 98, "master floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("floater_unl", 200, 107, "floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("mas fl_unl", 212, 77, "master floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("mas fl_unl", 216, 61, "master floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("anc fl_unl", 214, 64, "ancient floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("anc fl_unl", 197, 51, "ancient floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("anc fl_unl", 188, 60, "ancient floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("floater_unl", 42, 121, "floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("floater_unl", 141, 212, "floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("floater_unl", 129, 168, "floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("floater_unl", 48, 151, "floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("floater_unl", 52, 97, "floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 75, 1, 75, 1));
		// This master floater differs from its siblings only in the two 75s, which are 15 here.
		m.monsterspawners.Add (new MonsterSpawnerClass ("mas fl_unl", 36, 96, "master floater", 300, 300, 60, 40, 1, 1, 9999, 16, 16, 45, 45, 15, 1, 15, 1));
		// The three baby floater spawners differ from the others only in the eleventh argument, 1
		// instead of 9999.
		m.monsterspawners.Add (new MonsterSpawnerClass ("baby_fl_unl", 40, 116, "baby floaters", 300, 300, 60, 40, 1, 1, 1, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("baby_fl_unl", 48, 105, "baby floaters", 300, 300, 60, 40, 1, 1, 1, 16, 16, 45, 45, 75, 1, 75, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("baby_fl_unl", 38, 96, "baby floaters", 300, 300, 60, 40, 1, 1, 1, 16, 16, 45, 45, 75, 1, 75, 1));
		// This LEAVE point to map 38 is the default. The entry impacts below remove it by its
		// first two numbers and re-add it with a different last number depending on quest 60.
		m.teleportpoints.Add (new TeleportpointClass (40,215, true, "LEAVE", 229, 132, 38));
		// DOWN/UP entries come in mirrored pairs. The first two numbers of each DOWN entry
		// reappear as the fifth and sixth numbers of its UP partner, and the reverse, with 41 as
		// the last number of both, so each pair links two spots of this same map.
		m.teleportpoints.Add (new TeleportpointClass (110,213, false, "DOWN", 120, 213, 41));
		m.teleportpoints.Add (new TeleportpointClass (120,213, false, "UP", 110, 213, 41));
		m.teleportpoints.Add (new TeleportpointClass (156,219, false, "DOWN", 164, 220, 41));
		m.teleportpoints.Add (new TeleportpointClass (164,220, false, "UP", 156,219, 41));
		m.teleportpoints.Add (new TeleportpointClass (192,208, false, "DOWN", 185, 191, 41));
		m.teleportpoints.Add (new TeleportpointClass (185,191, false, "UP", 192,208, 41));
		m.teleportpoints.Add (new TeleportpointClass (163,176, false, "DOWN", 153, 175, 41));
		m.teleportpoints.Add (new TeleportpointClass (153,175, false, "UP", 163,176, 41));
		m.teleportpoints.Add (new TeleportpointClass (91,168, false, "DOWN", 86, 164, 41));
		m.teleportpoints.Add (new TeleportpointClass (86,164, false, "UP", 91,168, 41));
		m.teleportpoints.Add (new TeleportpointClass (70,136, false, "DOWN", 73, 129, 41));
		m.teleportpoints.Add (new TeleportpointClass (73,129, false, "UP", 70,136, 41));
		m.teleportpoints.Add (new TeleportpointClass (156,104, false, "DOWN", 163, 104, 41));
		m.teleportpoints.Add (new TeleportpointClass (163,104, false, "UP", 156,104, 41));
		// Random-find loot table. The object created at the declaration is replaced here, so each
		// table starts from a clean instance.
		rdmloot = new MapClass.loot_specs ();
		rdmloot.difficulty_to_get = 0;
		rdmloot.min_rdm_items = 1;
		rdmloot.max_rdm_items = 2;
		// Three item specs share their first seven arguments and differ only in the trailing three
		// numbers.
		rdmloot.rdm_itemspecs.Add(new Lootclass (-1, "random", "any", "random", "random", "random","all", 150,1700, 400));
		rdmloot.rdm_itemspecs.Add(new Lootclass (-1, "random", "any", "random", "random", "random","all", 150,4700, 100));
		rdmloot.rdm_itemspecs.Add(new Lootclass (-1, "random", "any", "random", "random", "random","all", 2050,14700, 10));
		rdmloot.min_gold = 10;
		rdmloot.max_gold = 825;
		rdmloot.minorspellbooks_chance = 2000;
		rdmloot.minorinsignia_chance = 500;
		// Stored under key 1. Other maps in this file also use key 1, except map 59, which uses
		// 12.
		m.rdmfind_specifics[1] = rdmloot;
		m.impacts_on_mapentry = new List <MapClass.mapentry_impact>();
		// First impact, applied when quest 60 is completed or rewarded. It swaps the LEAVE point
		// so its last number becomes 81 instead of 38.
		eroboard_quest_is_given = new MapClass.mapentry_impact();
		eroboard_quest_is_given.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (60);
		eroboard_quest_is_given.removes_teleportpoints = true;
		eroboard_quest_is_given.teleports_it_removes = create_list ("40@215");
		eroboard_quest_is_given.adds_teleportpoints = true;
		// The '@'-separated fields follow the same order as the TeleportpointClass arguments on
		// the LEAVE line above, and the removal key "40@215" matches its first two fields.
		eroboard_quest_is_given.teleports_it_adds = create_list ("40@215@true@LEAVE@229@132@81");
		m.impacts_on_mapentry.Add (eroboard_quest_is_given);
		// Second impact, for quest 60 ungiven. It restores the LEAVE point with 38 as its last
		// number, matching the default so the two quest states give two distinct exits.
		eroboard_quest_is_given = new MapClass.mapentry_impact();
		eroboard_quest_is_given.quests_that_are_requirements_to_be_ungiven = create_intlist (60);
		eroboard_quest_is_given.removes_teleportpoints = true;
		eroboard_quest_is_given.teleports_it_removes = create_list ("40@215");
		eroboard_quest_is_given.adds_teleportpoints = true;
		eroboard_quest_is_given.teleports_it_adds = create_list ("40@215@true@LEAVE@229@132@38");
		m.impacts_on_mapentry.Add (eroboard_quest_is_given);
		// No multispawn sets for this map; the list is still created empty rather than left unset.
		m.multispawn_info_sets = new List <multispawner>();

		// Appended last, after every field is filled, so the map is only added once it is
		// complete.
		map_data.Add (m);
		} 
	} //set_map41_data

	void set_map42_data() {
		int mapid = 42;
		if(map_data.Count > mapid) { Debug.LogError("map " + mapid + " cannot be set as it already exists"); return; }
		MapClass.loot_specs rdmloot = new MapClass.loot_specs();
		MapClass m = new MapClass();
		{ 
		m.mapid = mapid;
		m.is_this_a_randomised_map = false;
		m.is_this_outdoor_map = true;
		m.music_id = 15;
		m.mapdisplayname = "AN OUTPOST";
		m.walkmessage = "A small outpost, spared from any fighting it seems. Nevertheless a lot of injured people seem to have gathered here, you can see and hear them in what used to be a tavern. The tavern and the church were the main reason for people dropping by when travelling between the valley and the mountains.";
		m.maptimescale = 5;
		// Light sources with three numbers each. The first group repeats 125 as the third value
		// and the later group 85.
		m.lightsources.Add (new LightsourceClass (118, 105, 125));
		m.lightsources.Add (new LightsourceClass (125, 112, 125));
		m.lightsources.Add (new LightsourceClass (124, 105, 125));
		m.lightsources.Add (new LightsourceClass (110, 131, 125));
		m.lightsources.Add (new LightsourceClass (77, 130, 85));
		m.lightsources.Add (new LightsourceClass (83, 130, 85));
		m.lightsources.Add (new LightsourceClass (74, 175, 85));
		m.lightsources.Add (new LightsourceClass (74, 190, 85));
		m.lightsources.Add (new LightsourceClass (74, 204, 85));
		m.lightsources.Add (new LightsourceClass (74, 216, 85));
		m.lightsources.Add (new LightsourceClass (72, 231, 85));
		m.lightsources.Add (new LightsourceClass (75, 231, 85));
		m.lightsources.Add (new LightsourceClass (72, 225, 85));
		m.lightsources.Add (new LightsourceClass (75, 225, 85));
		m.lightsources.Add (new LightsourceClass (79, 228, 85));
		// LEAVE sends the player to map 38, and the four ENTER points each lead to a different
		// map, 54 to 57, all arriving at 100,100.
		m.teleportpoints.Add (new TeleportpointClass (100,100, true, "LEAVE", 219, 200, 38));
		m.teleportpoints.Add (new TeleportpointClass (79,230, true, "ENTER", 100, 100, 54));
		m.teleportpoints.Add (new TeleportpointClass (79,226, true, "ENTER", 100, 100, 55));
		m.teleportpoints.Add (new TeleportpointClass (81,229, true, "ENTER", 100, 100, 56));
		m.teleportpoints.Add (new TeleportpointClass (81,227, true, "ENTER", 100, 100, 57));
		// Five mirrored DOWN/UP pairs within map 42. Each DOWN's first two numbers are its UP
		// partner's fifth and sixth, and vice versa.
		m.teleportpoints.Add (new TeleportpointClass (74,131, false, "DOWN", 74, 174, 42));
		m.teleportpoints.Add (new TeleportpointClass (74,174, false, "UP", 74, 131, 42));
		m.teleportpoints.Add (new TeleportpointClass (74,176, false, "DOWN", 74, 188, 42));
		m.teleportpoints.Add (new TeleportpointClass (74,188, false, "UP", 74, 176, 42));
		m.teleportpoints.Add (new TeleportpointClass (74,192, false, "DOWN", 74, 202, 42));
		m.teleportpoints.Add (new TeleportpointClass (74,202, false, "UP", 74, 192, 42));
		m.teleportpoints.Add (new TeleportpointClass (74,206, false, "DOWN", 74, 214, 42));
		m.teleportpoints.Add (new TeleportpointClass (74,214, false, "UP", 74, 206, 42));
		m.teleportpoints.Add (new TeleportpointClass (72,217, false, "DOWN", 72, 220, 42));
		m.teleportpoints.Add (new TeleportpointClass (72,220, false, "UP", 72, 217, 42));
		// Door keys use "XxY" string keys. The three adjacent entries 77x229, 77x228 and 77x227
		// all get 0, next to the ENTER points at 79 and 81.
		m.keys_for_door8s["77x229"] = 0;m.keys_for_door8s["77x228"] = 0;m.keys_for_door8s["77x227"] = 0;
		rdmloot = new MapClass.loot_specs ();
		rdmloot.difficulty_to_get = 0;
		rdmloot.min_rdm_items = 1;
		rdmloot.max_rdm_items = 1;
		// A single amulet spec with min and max items both 1, and both book and insignia chances
		// set to 0.
		rdmloot.rdm_itemspecs.Add(new Lootclass (-1, "amulet", "ra", "random", "random", "random","all", 1150,5700, 400));
		rdmloot.min_gold = 10;
		rdmloot.max_gold = 825;
		rdmloot.minorspellbooks_chance = 0;
		rdmloot.minorinsignia_chance = 0;
		m.rdmfind_specifics[1] = rdmloot;
		// Look texts use "\n" for line breaks, laying out sign lines.
		m.look_texts [1] = "PROVISIONAL\nHOSPITAL\n\nQUIET!";
		m.look_texts [2] = "SUNDAY\nSERVICE\n\n9am - 10am";
		// Impacts list is created empty; this method does not assign multispawn_info_sets.
		m.impacts_on_mapentry = new List <MapClass.mapentry_impact>();
		map_data.Add (m);
		} 
	} //set_map42_data

	void set_map43_data() {
		int mapid = 43;
		if(map_data.Count > mapid) { Debug.LogError("map " + mapid + " cannot be set as it already exists"); return; }
		MapClass.loot_specs pon_chest = new MapClass.loot_specs();
		MapClass.loot_specs rdmloot = new MapClass.loot_specs();
		MapClass m = new MapClass();
		// Two separate impacts are built through this local, each as a new instance before being
		// added.
		MapClass.mapentry_impact pubrace_preparations_completed = new MapClass.mapentry_impact();
		{
		m.mapid = mapid;
		m.is_this_a_randomised_map = false;
		m.is_this_outdoor_map = true;
		m.fight_obstacle_chances = create_intlist (200,0,0,20,0);
		m.music_id = 17;
		m.mapdisplayname = "A RAIDED CITY";
		m.walkmessage = "You can see signs of battle everywhere, and if you are not mistaken the sounds indicate that there is trouble around still.  You also note that everything looks looted and disturbed.";
		m.maptimescale = 6;
		m.lightsources.Add (new LightsourceClass (142, 63, 125));
		m.lightsources.Add (new LightsourceClass (162, 62, 65));
		m.lightsources.Add (new LightsourceClass (148, 101, 125));
		// The Ryld spawner differs from the mercenary ones: it has 3 instead of 35, 1 instead of
		// 13, and 975 with 0 in the tail where mercenaries have 875 with 1.
		m.monsterspawners.Add (new MonsterSpawnerClass ("Ryld_once", 146,97, "Ryld", 3, 3, 60, 50, 1, 1, 1, 1, 1, 45, 45, 975, 0, 975, 0));
		// Eight mercenary spawners are identical apart from position.
		m.monsterspawners.Add (new MonsterSpawnerClass ("merc_once", 119, 55, "mercenaries", 35, 35, 60, 50, 1, 1, 1, 13, 13, 45, 45, 875, 1, 875, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("merc_once", 143, 62, "mercenaries", 35, 35, 60, 50, 1, 1, 1, 13, 13, 45, 45, 875, 1, 875, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("merc_once", 143, 59, "mercenaries", 35, 35, 60, 50, 1, 1, 1, 13, 13, 45, 45, 875, 1, 875, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("merc_once", 161, 77, "mercenaries", 35, 35, 60, 50, 1, 1, 1, 13, 13, 45, 45, 875, 1, 875, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("merc_once", 140, 91, "mercenaries", 35, 35, 60, 50, 1, 1, 1, 13, 13, 45, 45, 875, 1, 875, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("merc_once", 142, 97, "mercenaries", 35, 35, 60, 50, 1, 1, 1, 13, 13, 45, 45, 875, 1, 875, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("merc_once", 150, 96, "mercenaries", 35, 35, 60, 50, 1, 1, 1, 13, 13, 45, 45, 875, 1, 875, 1));
		m.monsterspawners.Add (new MonsterSpawnerClass ("merc_once", 139, 95, "mercenaries", 35, 35, 60, 50, 1, 1, 1, 13, 13, 45, 45, 875, 1, 875, 1));
		// One LEAVE to map 38 and one mirrored UP/DOWN pair inside map 43, linking 102,66 and
		// 53,66.
		m.teleportpoints.Add (new TeleportpointClass (130,50, true, "LEAVE", 110, 63, 38));
		m.teleportpoints.Add (new TeleportpointClass (102,66, false, "UP", 53, 66, 43));
		m.teleportpoints.Add (new TeleportpointClass (53,66, false, "DOWN", 102, 66, 43));
		// Same "XxY" key format as map 42, for a single door.
		m.keys_for_door8s["172x70"] = 0;
		// Slot 1 table: one or two items drawn from two specs, gold 310 to 1825, difficulty 20.
		rdmloot = new MapClass.loot_specs ();
		rdmloot.difficulty_to_get = 20;
		rdmloot.min_rdm_items = 1;
		rdmloot.max_rdm_items = 2;
		rdmloot.rdm_itemspecs.Add(new Lootclass (-1, "random", "any", "random", "random", "random","all", 1150,5700, 400));
		rdmloot.rdm_itemspecs.Add(new Lootclass (-1, "random", "any", "random", "random", "random","all", 3150,15700, 100));
		rdmloot.min_gold = 310;
		rdmloot.max_gold = 1825;
		rdmloot.minorspellbooks_chance = 0;
		rdmloot.minorinsignia_chance = 0;
		m.rdmfind_specifics[1] = rdmloot;
		// Slot 2 table: one jewelry item, difficulty 23, and both gold bounds 0.
		rdmloot = new MapClass.loot_specs ();
		rdmloot.difficulty_to_get = 23;
		rdmloot.min_rdm_items = 1;
		rdmloot.max_rdm_items = 1;
		rdmloot.rdm_itemspecs.Add(new Lootclass (-1, "jewelry", "any", "random", "random", "random","all", 2150,8700, 400));
		rdmloot.min_gold = 0;
		rdmloot.max_gold = 0;
		rdmloot.minorspellbooks_chance = 0;
		rdmloot.minorinsignia_chance = 0;
		m.rdmfind_specifics[2] = rdmloot;
		// Chest 1 table: three to four items, gold 3000 to 5250, difficulty 44, with a non-zero
		// insignia chance of 8875 unlike the random-find tables here.
		pon_chest = new MapClass.loot_specs ();
		pon_chest.difficulty_to_get = 44;
		pon_chest.min_rdm_items = 3;
		pon_chest.max_rdm_items = 4;
		pon_chest.rdm_itemspecs.Add(new Lootclass (-1, "random", "any", "random", "random", "random","all", 2250,22900, 100));
		pon_chest.min_gold = 3000;
		pon_chest.max_gold = 5250;
		pon_chest.minorspellbooks_chance = 0;
		pon_chest.minorinsignia_chance = 8875;
		m.chest_specifics[1] = pon_chest;
		// Five look texts keyed 1 to 5. Their keys match the sign numbers placed on the map.
		m.look_texts [1] = "<SIGN READS:>\nall the way\nINN\n\n";
		m.look_texts [2] = "Alcohol is not the answer, but it makes you forget the question.";
		m.look_texts [3] = "Camels cannot be trusted, like anyone else claiming to go a week without a drink.";
		m.look_texts [4] = "\nShared room\n20gp\n\n";
		m.look_texts [5] = "FIGHT ARENA\nClosed, until pub is back in action.";
		m.impacts_on_mapentry = new List <MapClass.mapentry_impact>();
		// When quest 31 is completed or rewarded, this impact deactivates the spawners numbered 1
		// to 8 in the list given.
		pubrace_preparations_completed = new MapClass.mapentry_impact();
		pubrace_preparations_completed.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (31);
		pubrace_preparations_completed.deactivate_spawners = true;
		pubrace_preparations_completed.deactivate_what_spawners = create_intlist (1,2,3,4,5,6,7,8);
		m.impacts_on_mapentry.Add (pubrace_preparations_completed);
		// Second impact, gated on the quest list 54, 53.
		pubrace_preparations_completed = new MapClass.mapentry_impact();
		pubrace_preparations_completed.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist (54, 53);
		pubrace_preparations_completed.changes_tiles = true;
		// Tile set strings carry five 'x'-separated numbers and removal strings three. The shared
		// middle pair, such as 145x61 or 172x69, ties entries for the same spot across different
		// leading numbers.
		pubrace_preparations_completed.tiles_it_sets = create_list ("2x145x61x9x37", "9x145x61x10x61", "9x144x61x10x61", "2x171x69x9x169", "9x171x69x10x62");
		pubrace_preparations_completed.tiles_it_removes = create_list ("1x172x69", "10x172x69");
		m.impacts_on_mapentry.Add (pubrace_preparations_completed);
		m.multispawn_info_sets = new List <multispawner>();

		map_data.Add (m);
		} 
	} //set_map43_data

	void set_map58_data() {
		int mapid = 58;
		if(map_data.Count > mapid) { Debug.LogError("map " + mapid + " cannot be set as it already exists"); return; }
		MapClass.loot_specs evenant_chest = new MapClass.loot_specs();
		MapClass m = new MapClass();
		MapClass.mapentry_impact ev_quest_stuff = new MapClass.mapentry_impact();
		{ 
		m.mapid = mapid;
		m.is_this_a_randomised_map = false;
		m.is_this_outdoor_map = true;
		m.fight_obstacle_chances = create_intlist (10,0,0,120,160);
		m.music_id = 20;
		m.mapdisplayname = "A CHASM";
		m.walkmessage = "As you walk into this cave, you have the strange feeling that far away people are watching you.  Friendly people as well as unfriendly.  And you can't help but feel that they are holding their breath.";
		m.maptimescale = 2;
		m.lightsources.Add (new LightsourceClass (148, 146, 185));
		// One spawner whose numeric arguments differ from every other map here, including zeros
		// where others use counts and 200s and 175s in place of the usual values.
		m.monsterspawners.Add (new MonsterSpawnerClass ("pair of winged evil", 141, 160, "pair of winged evil", 0, 0, 200, 200, 1, 1, 1, 0, 0, 175, 175, 999, 0, 999, 0));
		m.teleportpoints.Add (new TeleportpointClass (200,100, true, "LEAVE", 20, 76, 38));
		// Three adjacent DESCEND points at 139, 140 and 141 on row 111 all land on the same spot,
		// 140,160, in map 58, next to the spawner at 141,160.
		m.teleportpoints.Add (new TeleportpointClass (139,111, false, "DESCEND", 140, 160, 58));
		m.teleportpoints.Add (new TeleportpointClass (140,111, false, "DESCEND", 140, 160, 58));
		m.teleportpoints.Add (new TeleportpointClass (141,111, false, "DESCEND", 140, 160, 58));
		// ESCAPE leads out to map 2, unlike the LEAVE point, which leads to map 38.
		m.teleportpoints.Add (new TeleportpointClass (162,174, true, "ESCAPE", 98, 100, 2));
		// Chest 1: items 200 to 220, gold 3000 to 5250, and insignia chance 10000, the highest
		// value in this file.
		evenant_chest = new MapClass.loot_specs();
		evenant_chest.difficulty_to_get = 4;
		evenant_chest.min_rdm_items = 200;
		evenant_chest.max_rdm_items = 220;
		evenant_chest.rdm_itemspecs.Add(new Lootclass (-1, "random", "any", "random", "random", "random","all", 2250,22900, 100));
		evenant_chest.min_gold = 3000;
		evenant_chest.max_gold = 5250;
		evenant_chest.minorspellbooks_chance = 0;
		evenant_chest.minorinsignia_chance = 10000;
		m.chest_specifics[1] = evenant_chest;
		m.impacts_on_mapentry = new List <MapClass.mapentry_impact>();
		// With quest 22 ungiven, this impact removes tiles at 139x109.
		ev_quest_stuff = new MapClass.mapentry_impact();
		ev_quest_stuff.quests_that_are_requirements_to_be_ungiven = create_intlist(22);
		ev_quest_stuff.changes_tiles = true;
		ev_quest_stuff.tiles_it_removes = create_list ("9x139x109", "2x139x109");
		m.impacts_on_mapentry.Add (ev_quest_stuff);
		// With quest 22 open, it removes tiles at 140x107 instead, so the two quest states clear
		// different spots.
		ev_quest_stuff = new MapClass.mapentry_impact();
		ev_quest_stuff.quests_that_are_requirements_to_be_open = create_intlist(22);
		ev_quest_stuff.changes_tiles = true;
		ev_quest_stuff.tiles_it_removes = create_list ("9x140x107", "2x140x107");
		m.impacts_on_mapentry.Add (ev_quest_stuff);
		m.multispawn_info_sets = new List <multispawner>();
		// Fallback look text; its wording says reaching it means the player got somewhere not
		// intended.
		m.look_texts [1] = "you were meant to die, or enter the Epilogue after-game scene. please report this to the developer.";
		map_data.Add (m);
		} 
	} //set_map58_data

	void set_map59_data() {
		int mapid = 59;
		if(map_data.Count > mapid) { Debug.LogError("map " + mapid + " cannot be set as it already exists"); return; }
		MapClass.loot_specs rdmloot = new MapClass.loot_specs();
		MapClass m = new MapClass();
		MapClass.mapentry_impact quest_is_given = new MapClass.mapentry_impact();
		{
		m.mapid = mapid;
		m.is_this_a_randomised_map = false;
		m.is_this_outdoor_map = true;
		m.fight_obstacle_chances = create_intlist (100,40,0,20,0);
		m.music_id = 3;
		m.mapdisplayname =  "BERSERKER MINE";
		m.walkmessage = "You can see the group of berserkers in the distance, they look tired, which is really an odd sight given they are one of the strongest folks you have ever encountered.";
		m.maptimescale = 2;
		m.lightsources.Add (new LightsourceClass (148, 146, 185));
		m.lightsources.Add (new LightsourceClass (154, 143, 185));
		m.lightsources.Add (new LightsourceClass (146, 141, 185));
		m.lightsources.Add (new LightsourceClass (153, 138, 185));
		// Kratos spawner at 60,84. The completed-quest impact below sets tiles at that same 60x84
		// spot.
		m.monsterspawners.Add (new MonsterSpawnerClass ("Kratos", 60, 84, "Kratos", 1, 1, 100, 55, 1, 1, 1, 0, 0, 75, 75, 925, 0, 925, 0));
		// LEAVE to map 36, one mirrored DOWN/UP pair within map 59, and a one-way point to map 23
		// that the look text refers to.
		m.teleportpoints.Add (new TeleportpointClass (150,150, true, "LEAVE", 183, 141, 36));
		m.teleportpoints.Add (new TeleportpointClass (144,116, false, "DOWN", 149, 111, 59));
		m.teleportpoints.Add (new TeleportpointClass (149,111, false, "UP", 144, 116, 59));
		m.teleportpoints.Add (new TeleportpointClass (46,99, false, "DOWN THE RABBIT HOLE", 30, 220, 23));
		// Stored under key 12 rather than 1. Both the item bounds and the gold bounds are 0.
		rdmloot = new MapClass.loot_specs ();
		rdmloot.difficulty_to_get = 0;
		rdmloot.min_rdm_items = 0;
		rdmloot.max_rdm_items = 0;
		rdmloot.rdm_itemspecs.Add(new Lootclass (-1, "random", "any", "random", "random", "random","all", 50,700, 100));
		rdmloot.min_gold = 0;
		rdmloot.max_gold = 0;
		rdmloot.minorspellbooks_chance = 0;
		rdmloot.minorinsignia_chance = 0;
		m.rdmfind_specifics[12] = rdmloot;
		m.impacts_on_mapentry = new List <MapClass.mapentry_impact>();
		// With quest 30 ungiven, this impact sets three tiles near 137 to 139 on rows 140 and 141,
		// using the five-number format.
		quest_is_given = new MapClass.mapentry_impact();
		quest_is_given.quests_that_are_requirements_to_be_ungiven = create_intlist(30);
		quest_is_given.changes_tiles = true;
		quest_is_given.tiles_it_sets = create_list ("1x137x141x5x37",
		                                            "1x139x141x5x37",
		                                            "1x137x140x5x37");
		m.impacts_on_mapentry.Add (quest_is_given);
		// With quest 30 completed or rewarded, this impact sets two tiles at 60x84, the Kratos
		// spawner's position.
		quest_is_given = new MapClass.mapentry_impact();
		quest_is_given.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(30);
		quest_is_given.changes_tiles = true;
		quest_is_given.tiles_it_sets = create_list ("1x60x84x6x195", "4x60x84x10x11");
		m.impacts_on_mapentry.Add (quest_is_given);
		m.multispawn_info_sets = new List <multispawner>();
		// Look text 1 points at the rabbit-hole exit defined above.
		m.look_texts [1] = "Well, well. A creative one, aren't we? Get down the rabbit hole when you get bored of this cave.";

		map_data.Add (m);
		} 
	} //set_map59_data

	void set_map60_data() {
		int mapid = 60;
		if(map_data.Count > mapid) { Debug.LogError("map " + mapid + " cannot be set as it already exists"); return; }
		MapClass.loot_specs rdmloot = new MapClass.loot_specs();
		MapClass m = new MapClass();
		{
		m.mapid = mapid;
		m.is_this_a_randomised_map = false;
		m.is_this_outdoor_map = true;
		m.fight_obstacle_chances = create_intlist (100,10,0,20,0);
		m.music_id = 0;
		m.mapdisplayname = "Bracya north";
		m.walkmessage = "You emerge out of a straight tunnel that takes you to the northern tip of this island, beyond the mountain range.  You can hear muttering and swearing to the north.  Apart from that it feels very peaceful here.";
		m.maptimescale = 8;
		m.lightsources.Add (new LightsourceClass (189, 48, 135));
		// Single LEAVE point to map 0 at 144,234.
		m.teleportpoints.Add (new TeleportpointClass (192,35, true, "LEAVE", 144, 234, 0));
		// Items are bounded 0 to 0 while gold runs 10 to 25.
		rdmloot = new MapClass.loot_specs ();
		rdmloot.difficulty_to_get = 0;
		rdmloot.min_rdm_items = 0;
		rdmloot.max_rdm_items = 0;
		rdmloot.rdm_itemspecs.Add(new Lootclass (-1, "random", "any", "random", "random", "random","all", 50,700, 100));
		rdmloot.min_gold = 10;
		rdmloot.max_gold = 25;
		rdmloot.minorspellbooks_chance = 0;
		rdmloot.minorinsignia_chance = 0;
		m.rdmfind_specifics[1] = rdmloot;
		m.impacts_on_mapentry = new List <MapClass.mapentry_impact>();
		m.multispawn_info_sets = new List <multispawner>();
		// Multispawn set for map 61. The three time fields are 120, 120 and 2200, and the entrance
		// tile image is picked by Int2(0,18).
		multispawner m1 = new multispawner();
			m1.destination_mapid = 61;
			m1.entrance_tile_image = new SpriteTile.Int2(0,18);
			m1.time_required_till_visited_map_disappears = 120;
			m1.time_required_till_disappeared_map_spawns_new = 120;
			m1.time_required_till_unvisited_map_disappears = 2200;
			// Flat x,y pairs: 36 numbers give 18 candidate positions, from 173,69 to 159,51.
			m1.possible_positions = create_Int2list(
			173,69, 171,68, 175,68, 162,66, 168,65, 166,64, 176,64, 177,64, 178,64,
			175,62, 176,62, 171,61, 156,57, 159,57, 160,56, 161,56, 158,51, 159,51);
			// Added to the list created above before the map itself is appended.
			m.multispawn_info_sets.Add(m1);
		map_data.Add (m);
		} 
	} //set_map60_data
} //class
