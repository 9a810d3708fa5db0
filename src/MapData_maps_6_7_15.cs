/*
 * Defines maps 6, 7 and 15 as part of MapData. Each set_ method fills one MapClass with encounter
 * chances, music, texts, lights, spawners, teleport points, loot for random finds and chests,
 * quest-gated entry changes and look texts, then appends it to map_data. The map's index comes
 * from that append, so each method must run when exactly as many maps as its id are already
 * stored. The guard at the top of each method only refuses a map whose slot is already taken. Maps
 * 6 and 7 both reroute their LEAVE point by the state of quest 60, to map 67 or to map 0.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MapData : MonoBehaviour
{


	void set_map6_data()
	{
		// map_data.Add puts the map at index Count. With 6 maps stored, map 6 lands at index 6.
		// With 7 or more, slot 6 is already taken, so the method logs and adds nothing.
		int r_map_id = 6;
		if (map_data.Count > r_map_id)
		{
			Debug.LogError("map " + r_map_id + " cannot be set as it already exists");
			return;
		}

		MapClass.loot_specs map6_loot_specs_rdmfind1 = new MapClass.loot_specs();
		MapClass.loot_specs map6_loot_specs_rdmfind2 = new MapClass.loot_specs();
		MapClass.mapentry_impact map6_mapentryimpact = new MapClass.mapentry_impact();

		MapClass map6_data = new MapClass();
		map6_data.mapid = r_map_id;
		// Not randomised and indoors, like every map in this file.
		map6_data.is_this_a_randomised_map = false;
		map6_data.is_this_outdoor_map = false;
		map6_data.fight_obstacle_chances = create_intlist(new int[] { 50, 100, 0, 30, 0 });
		map6_data.music_id = 7;
		map6_data.mapdisplayname = "A DAMP CAVE";
		map6_data.walkmessage = "Your intrepid group bravely enter the dimly lit, squalid damp cave, the constant dripping of water is heard in the distance as is the squeaking of nervous, disturbed bats!";
		map6_data.maptimescale = 4;


		// Spawner ids are list positions: these twelve take ids 0 to 11, the lizardmen 12 to 17
		// and the poison drake 18. A spawner inserted earlier in the list shifts every later id,
		// including any id that a deactivate_what_spawners list names.
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 92, 98, "vampire bats", 400, 220, 50, 30, 1, 2, 999999, 19, 19, 45, 45, 20, 3, 35, 3));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 128, 137, "vampire bats", 400, 220, 50, 30, 1, 2, 999999, 19, 19, 45, 45, 20, 3, 35, 3));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 152, 167, "vampire bats", 400, 220, 50, 30, 1, 2, 999999, 19, 19, 45, 45, 20, 3, 35, 3));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 134, 166, "vampire bats", 400, 220, 50, 30, 1, 2, 999999, 19, 19, 45, 45, 20, 3, 35, 3));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 108, 62, "vampire bats", 400, 220, 50, 30, 1, 2, 999999, 19, 19, 45, 45, 20, 3, 35, 3));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 41, 25, "vampire bats", 400, 220, 50, 30, 1, 2, 999999, 19, 19, 45, 45, 20, 3, 35, 3));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ_unl", 35, 34, "bloated zombies", 999, 100, 60, 40, 0, 1, 999999, 25, 25, 45, 45, 40, 1, 45, 1));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ_unl", 35, 35, "bloated zombies", 999, 100, 60, 40, 0, 1, 1, 25, 25, 45, 45, 920, 1, 925, 1));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ_unl", 129, 82, "bloated zombies", 999, 100, 60, 40, 0, 1, 999999, 25, 25, 45, 45, 40, 1, 45, 1));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ_unl", 187, 146, "bloated zombies", 999, 100, 60, 40, 0, 1, 999999, 25, 25, 45, 45, 40, 1, 45, 1));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ_unl", 187, 147, "bloated zombies", 999, 100, 60, 40, 0, 1, 1, 25, 25, 45, 45, 920, 1, 925, 1));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("unl wyrm", 84, 172, "wyrm", 1, 1, 60, 30, 1, 1, 99999, 15, 15, 45, 45, 44, 1, 44, 1));
		// This is the map's LEAVE point, at 60,110 and leading to 158,77 on map 0. The entry
		// impacts below replace it with a point at the same position aimed at map 67 or at map 0.
		map6_data.teleportpoints.Add(new TeleportpointClass(60, 110, true, "LEAVE", 158, 77, 0));

		map6_data.monsterspawners.Add(new MonsterSpawnerClass("lizard_1", 196, 63, "lizardmen", 400, 220, 40, 40, 1, 1, 1, 14, 14, 45, 45, 900, 1, 900, 1));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("lizards_unl", 203, 100, "lizardmen", 400, 220, 50, 30, 2, 2, 999999, 19, 19, 45, 45, 45, 3, 45, 3));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("lizards_unl", 186, 143, "lizardmen", 400, 220, 50, 30, 2, 2, 999999, 19, 19, 45, 45, 45, 3, 45, 3));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("lizards_unl", 191, 188, "lizardmen", 400, 220, 50, 30, 2, 2, 999999, 19, 19, 45, 45, 45, 3, 45, 3));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("lizards_unl", 199, 203, "lizardmen", 400, 220, 50, 30, 2, 2, 999999, 19, 19, 45, 45, 45, 3, 45, 3));
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("lizards_unl", 208, 193, "lizardmen", 400, 220, 50, 30, 2, 2, 999999, 19, 19, 45, 45, 45, 3, 45, 3));
		
		map6_data.monsterspawners.Add(new MonsterSpawnerClass("poison_dr_1", 222, 196, "poison drake", 400, 220, 40, 40, 1, 1, 1, 14, 14, 45, 45, 990, 1, 990, 1));

		// Random find 1, on the tile whose layer-4 trigger is 1, is built by set_SIMPLE_lootspec
		// from nine numbers in its parameter order. The other finds of this map set their
		// loot_specs fields one by one.
		map6_data.rdmfind_specifics[1] = set_SIMPLE_lootspec(
			0,
			1,
			1,
			30,
			140,
			12,
			110,
			10,
			25
			);

		// Find 2 draws exactly two random items and adds sword id 5. ItemCreator's 1h blade range
		// is 1 to 25, so make_item keeps that id; with blank affixes the name trims to sword. Both
		// minor chances are 10000 of 10000, so both are certain.
		map6_loot_specs_rdmfind1 = new MapClass.loot_specs();
		map6_loot_specs_rdmfind1.difficulty_to_get = 0;
		map6_loot_specs_rdmfind1.min_rdm_items = 2;
		map6_loot_specs_rdmfind1.max_rdm_items = 2;
		map6_loot_specs_rdmfind1.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 350, 1140, 100));
		map6_loot_specs_rdmfind1.fixed_itemfinds.Add(new Lootclass(5, "1h blade", "any", "<blank>", "<blank>", "<blank>", "all", 250, 9700, 100));
		map6_loot_specs_rdmfind1.min_gold = 210;
		map6_loot_specs_rdmfind1.max_gold = 445;
		map6_loot_specs_rdmfind1.minorspellbooks_chance = 10000;
		map6_loot_specs_rdmfind1.minorinsignia_chance = 10000;
		map6_data.rdmfind_specifics[2] = map6_loot_specs_rdmfind1;

		// Find 3 rolls 0 to 0 random items and 0 to 0 gold, with both minor chances at 0. Its one
		// fixed item is ring id 346, inside ItemCreator's ring range 330 to 379.
		map6_loot_specs_rdmfind2 = new MapClass.loot_specs();
		map6_loot_specs_rdmfind2.difficulty_to_get = 0;
		map6_loot_specs_rdmfind2.min_rdm_items = 0;
		map6_loot_specs_rdmfind2.max_rdm_items = 0;
		map6_loot_specs_rdmfind2.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 350, 1140, 100));
		map6_loot_specs_rdmfind2.fixed_itemfinds.Add(new Lootclass(346, "ring", "any", "<blank>", "<blank>", "<blank>", "all", 250, 9700, 100));
		map6_loot_specs_rdmfind2.min_gold = 0;
		map6_loot_specs_rdmfind2.max_gold = 0;
		map6_loot_specs_rdmfind2.minorspellbooks_chance = 0;
		map6_loot_specs_rdmfind2.minorinsignia_chance = 0;
		map6_data.rdmfind_specifics[3] = map6_loot_specs_rdmfind2;


		// A new loot_specs is made before the variable is reused. The dictionary holds the object
		// itself, so refilling the object stored as find 3 would change that find as well.
		map6_loot_specs_rdmfind2 = new MapClass.loot_specs();
		map6_loot_specs_rdmfind2.difficulty_to_get = 0;
		map6_loot_specs_rdmfind2.min_rdm_items = 2;
		map6_loot_specs_rdmfind2.max_rdm_items = 2;
		map6_loot_specs_rdmfind2.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 650, 1840, 100));
		// Fixed finds with id -1 get an id inside their class range from make_item: the shield
		// from 150 to 179 and the helm from 230 to 254, each named with random affixes.
		map6_loot_specs_rdmfind2.fixed_itemfinds.Add(new Lootclass(-1, "shield", "kn", "random", "random", "random", "all", 450, 3700, 100));
		map6_loot_specs_rdmfind2.fixed_itemfinds.Add(new Lootclass(-1, "helm", "kn", "random", "random", "random", "all", 450, 2700, 100));
		map6_loot_specs_rdmfind2.min_gold = 410;
		map6_loot_specs_rdmfind2.max_gold = 645;
		map6_loot_specs_rdmfind2.minorspellbooks_chance = 10000;
		map6_loot_specs_rdmfind2.minorinsignia_chance = 10000;
		map6_data.rdmfind_specifics[4] = map6_loot_specs_rdmfind2;


		map6_loot_specs_rdmfind2 = new MapClass.loot_specs();
		map6_loot_specs_rdmfind2.difficulty_to_get = 0;
		map6_loot_specs_rdmfind2.min_rdm_items = 2;
		map6_loot_specs_rdmfind2.max_rdm_items = 2;
		// Find 5 is valued far above the others on this map: 2650 to 11840 per random item, the
		// prefix fixed to good, and gold from 91410 to 160045.
		map6_loot_specs_rdmfind2.rdm_itemspecs.Add(new Lootclass(-1, "random", "pr", "good", "random", "random", "all", 2650, 11840, 100));
		// obsidian and very good are not in ItemCreator's random lists but are used as given.
		// Sword id 10 is named obsidian sword, because name_part adds a trailing space and
		// make_item trims the end.
		map6_loot_specs_rdmfind2.fixed_itemfinds.Add(new Lootclass(10, "1h blade", "pr", "obsidian", "<blank>", "<blank>", "all", 4450, 283700, 100));
		map6_loot_specs_rdmfind2.fixed_itemfinds.Add(new Lootclass(230, "helm", "pr", "very good", "random", "random", "all", 10450, 211700, 100));
		map6_loot_specs_rdmfind2.min_gold = 91410;
		map6_loot_specs_rdmfind2.max_gold = 160045;
		map6_loot_specs_rdmfind2.minorspellbooks_chance = 10000;
		map6_loot_specs_rdmfind2.minorinsignia_chance = 10000;
		map6_data.rdmfind_specifics[5] = map6_loot_specs_rdmfind2;
		

		// Chest 1, on layer-7 trigger 101, needs difficulty 18 and draws two or three items. With
		// weights 100 and 30, each draw takes the cheaper spec 100 times in 130, about 77 percent.
		// The minor insignia chance of 4000 in 10000 is 40 percent.
		map6_loot_specs_rdmfind1 = new MapClass.loot_specs();
		map6_loot_specs_rdmfind1.difficulty_to_get = 18;
		map6_loot_specs_rdmfind1.min_rdm_items = 2;
		map6_loot_specs_rdmfind1.max_rdm_items = 3;
		map6_loot_specs_rdmfind1.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 650, 1400, 100));
		map6_loot_specs_rdmfind1.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 1650, 3400, 30));
		map6_loot_specs_rdmfind1.min_gold = 300;
		map6_loot_specs_rdmfind1.max_gold = 525;
		map6_loot_specs_rdmfind1.minorspellbooks_chance = 10000;
		map6_loot_specs_rdmfind1.minorinsignia_chance = 4000;
		map6_data.chest_specifics[1] = map6_loot_specs_rdmfind1;


		// Assigning a new list drops any impact added before this line. The three impacts below
		// are added in order.
		map6_data.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		// When quest 60 is completed or rewarded, the layer-1 tiles at 81,122, 81,123, 81,124 and
		// 82,124 are removed. Each string reads as layer x X x Y.
		map6_mapentryimpact = new MapClass.mapentry_impact();
		map6_mapentryimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 60 });
		map6_mapentryimpact.changes_tiles = true;
		map6_mapentryimpact.tiles_it_removes = create_list(new string[] { "1x81x122", "1x81x123", "1x81x124", "1x82x124" });
		map6_data.impacts_on_mapentry.Add(map6_mapentryimpact);

		// Under the same requirement, the LEAVE point at 60,110 is removed and re-added with
		// target map 67, one of the CHAOS PLANE maps built by MapAddonData.
		map6_mapentryimpact = new MapClass.mapentry_impact();
		map6_mapentryimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 60 });
		map6_mapentryimpact.removes_teleportpoints = true;
		map6_mapentryimpact.teleports_it_removes = create_list(new string[] { "60@110" });
		map6_mapentryimpact.adds_teleportpoints = true;
		map6_mapentryimpact.teleports_it_adds = create_list(new string[] { "60@110@true@LEAVE@158@77@67" });
		map6_data.impacts_on_mapentry.Add(map6_mapentryimpact);


		// While quest 60 is ungiven, the point is set back to map 0. A status that is neither
		// ungiven nor completed or rewarded, such as open, matches none of the three impacts, so
		// the point built above, also aimed at map 0, stays.
		map6_mapentryimpact = new MapClass.mapentry_impact();
		map6_mapentryimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 60 });
		map6_mapentryimpact.removes_teleportpoints = true;
		map6_mapentryimpact.teleports_it_removes = create_list(new string[] { "60@110" });
		map6_mapentryimpact.adds_teleportpoints = true;
		map6_mapentryimpact.teleports_it_adds = create_list(new string[] { "60@110@true@LEAVE@158@77@0" });
		map6_data.impacts_on_mapentry.Add(map6_mapentryimpact);

		// Keys 1 and 2 must match the layer-10 triggers placed on this map's tiles.
		map6_data.look_texts[1] = "SOMEONE LIVED HERE YEARS AGO. BUT WHERE IS THE BEDROOM?";
		map6_data.look_texts[2] = "IT READS: SO CAREFULLY PLANNED, THEN ONE MISTAKE. <THE REST IS BLOOD SMEARED>";

		// This append gives the map its index; an early return above leaves map_data unchanged.
		map_data.Add(map6_data);
	}

	void set_map7_data()
	{
		// Same guard as map 6: with 7 maps stored, this map lands at index 7.
		int r_map_id = 7;
		if (map_data.Count > r_map_id)
		{
			Debug.LogError("map " + r_map_id + " cannot be set as it already exists");
			return;
		}

		MapClass.loot_specs map7_loot_specs_rdmfind1 = new MapClass.loot_specs();
		MapClass map7_data = new MapClass();
		MapClass.mapentry_impact map7_mapentryimpact = new MapClass.mapentry_impact();
		map7_data.mapid = r_map_id;
		map7_data.is_this_a_randomised_map = false;
		map7_data.is_this_outdoor_map = false;
		map7_data.fight_obstacle_chances = create_intlist(new int[] { 150, 0, 0, 90, 0 });
		map7_data.music_id = 1;
		map7_data.mapdisplayname = "DRY HOT CAVE";
		map7_data.walkmessage = "The mountain itself seems alive and young here. You don't feel the hostility and danger like in the other places you saw so far, but you also feel tiny and vulnerable at the same time.";
		map7_data.maptimescale = 4;

		// Twenty-nine fixed lights, each given as x, y and intensity, from 75 to 195. The five of
		// intensity 75 sit in a cluster around 40,189, next to the shadow pixie spawners at
		// 44,184, 46,192, 38,192 and 38,186.
		map7_data.lightsources.Add(new LightsourceClass(100, 189 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(70 , 121 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(87 , 122 , 175  ) );
		map7_data.lightsources.Add(new LightsourceClass(84 , 117 , 135  ) );
		map7_data.lightsources.Add(new LightsourceClass(150, 142 , 155  ) );
		map7_data.lightsources.Add(new LightsourceClass(147, 139 , 155  ) );
		map7_data.lightsources.Add(new LightsourceClass(153, 134 , 155  ) );
		map7_data.lightsources.Add(new LightsourceClass(150, 123 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(157, 127 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(163, 126 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(168, 127 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(174, 125 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(184, 126 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(178, 133 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(185, 138 , 155  ) );
		map7_data.lightsources.Add(new LightsourceClass(184, 144 , 155  ) );
		map7_data.lightsources.Add(new LightsourceClass(191, 138 , 155  ) );
		map7_data.lightsources.Add(new LightsourceClass(200, 146 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(195, 142 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(193, 145 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(188, 119 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(185, 115 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(182, 107 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(175, 110 , 195  ) );
		map7_data.lightsources.Add(new LightsourceClass(40 , 191 , 75   ) );
		map7_data.lightsources.Add(new LightsourceClass(38 , 189 , 75   ) );
		map7_data.lightsources.Add(new LightsourceClass(42 , 189 , 75   ) );
		map7_data.lightsources.Add(new LightsourceClass(39 , 187 , 75   ) );
		map7_data.lightsources.Add(new LightsourceClass(41 , 187 , 75   ) );

		// The seven spawners take ids 0 to 6 in this order.
		map7_data.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited"  ,145,216,"vampire bats" ,400,220,50 ,30 ,1 ,2 ,999999 ,19 ,19 ,45 ,45 ,20  ,3 ,35 ,3));
		map7_data.monsterspawners.Add(new MonsterSpawnerClass("crushers"        ,117,153,"crushers"     ,500,500,50 ,20 ,2 ,3 ,999999 ,18 ,18 ,45 ,45 ,35  ,2 ,75 ,2));
		map7_data.monsterspawners.Add(new MonsterSpawnerClass("crushers"        ,180,162,"crushers"     ,500,500,50 ,20 ,2 ,3 ,999999 ,18 ,18 ,45 ,45 ,35  ,2 ,75 ,2));
		map7_data.monsterspawners.Add(new MonsterSpawnerClass("pixies_unlimited",44 ,184,"shadow pixies",400,220,60 ,50 ,1 ,1 ,999999 ,19 ,19 ,45 ,45 ,40  ,3 ,55 ,3));
		map7_data.monsterspawners.Add(new MonsterSpawnerClass("pixies_once"     ,46 ,192,"shadow pixies",400,220,60 ,50 ,1 ,1 ,1 ,19 ,19 ,45 ,45 ,520 ,3 ,535,3));
		map7_data.monsterspawners.Add(new MonsterSpawnerClass("pixies_once"     ,38 ,192,"shadow pixies",400,220,60 ,50 ,1 ,1 ,1 ,19 ,19 ,45 ,45 ,520 ,3 ,535,3));
		map7_data.monsterspawners.Add(new MonsterSpawnerClass("pixies_once"     ,38 ,186,"shadow pixies",400,220,60 ,50 ,1 ,1 ,1 ,19 ,19 ,45 ,45 ,520 ,3 ,535,3));

		// Index 0 is the LEAVE point at 215,231, leading to 59,39 on map 0. The rest come in pairs
		// that point at each other within map 7. For example, DOWN at 181,212 goes to 161,210,
		// whose UP leads back to 181,212. The same holds for 136,200 with 115,194 and for 80,167
		// with 80,158.
		map7_data.teleportpoints.Add(new TeleportpointClass(215,231,true ,"LEAVE" ,59 ,39  ,0));
		map7_data.teleportpoints.Add(new TeleportpointClass(181,212,false, "DOWN" ,161 ,210 ,7));
		map7_data.teleportpoints.Add(new TeleportpointClass(161,210,false, "UP"   ,181 ,212 ,7));
		map7_data.teleportpoints.Add(new TeleportpointClass(136,200,false, "DOWN" ,115 ,194 ,7));
		map7_data.teleportpoints.Add(new TeleportpointClass(115,194,false, "UP"   ,136 ,200 ,7));
		map7_data.teleportpoints.Add(new TeleportpointClass( 80,167,false, "DOWN" ,80  ,158 ,7));
		map7_data.teleportpoints.Add(new TeleportpointClass( 80,158,false, "UP"   ,80  ,167 ,7));

		// Find 1 gives two or three random items from one spec and gold from 210 to 445. A minor
		// spellbook is certain, and a minor insignia comes at 300 of 10000, which is 3 percent.
		map7_loot_specs_rdmfind1 = new MapClass.loot_specs();
		map7_loot_specs_rdmfind1.difficulty_to_get = 0;
		map7_loot_specs_rdmfind1.min_rdm_items = 2;
		map7_loot_specs_rdmfind1.max_rdm_items = 3;
		map7_loot_specs_rdmfind1.rdm_itemspecs.Add(new Lootclass(-1, "random", "wi", "random", "random", "random", "all", 350, 1140, 100));
		map7_loot_specs_rdmfind1.min_gold = 210;
		map7_loot_specs_rdmfind1.max_gold = 445;
		map7_loot_specs_rdmfind1.minorspellbooks_chance = 10000;
		map7_loot_specs_rdmfind1.minorinsignia_chance = 300;
		map7_data.rdmfind_specifics[1] = map7_loot_specs_rdmfind1;

		map7_loot_specs_rdmfind1 = new MapClass.loot_specs();
		map7_loot_specs_rdmfind1.difficulty_to_get = 0;
		map7_loot_specs_rdmfind1.min_rdm_items = 1;
		map7_loot_specs_rdmfind1.max_rdm_items = 1;
		map7_loot_specs_rdmfind1.rdm_itemspecs.Add(new Lootclass(-1, "random", "wi", "random", "random", "random", "all", 650, 3140, 100));
		// Staff id 66 lies in ItemCreator's staff range 60 to 90, so make_item keeps it. Only its
		// suffix is rolled, from random_suffixes.
		map7_loot_specs_rdmfind1.fixed_itemfinds.Add(new Lootclass(66, "staff", "any", "<blank>", "<blank>", "random", "all", 1550, 4700, 100));
		map7_loot_specs_rdmfind1.min_gold = 210;
		map7_loot_specs_rdmfind1.max_gold = 445;
		map7_loot_specs_rdmfind1.minorspellbooks_chance = 10000;
		map7_loot_specs_rdmfind1.minorinsignia_chance = 10000;
		map7_data.rdmfind_specifics[2] = map7_loot_specs_rdmfind1;

		map7_loot_specs_rdmfind1 = new MapClass.loot_specs();
		map7_loot_specs_rdmfind1.difficulty_to_get = 0;
		map7_loot_specs_rdmfind1.min_rdm_items = 1;
		map7_loot_specs_rdmfind1.max_rdm_items = 1;
		map7_loot_specs_rdmfind1.rdm_itemspecs.Add(new Lootclass(-1, "random", "ex", "random", "random", "random", "all", 650, 3140, 100));
		// of blood is one of the random suffixes, fixed here, so helm id 243 is named helm of
		// blood.
		map7_loot_specs_rdmfind1.fixed_itemfinds.Add(new Lootclass(243, "helm", "any", "<blank>", "<blank>", "of blood", "all", 1550, 24700, 100));
		map7_loot_specs_rdmfind1.min_gold = 210;
		map7_loot_specs_rdmfind1.max_gold = 445;
		map7_loot_specs_rdmfind1.minorspellbooks_chance = 10000;
		map7_loot_specs_rdmfind1.minorinsignia_chance = 10000;
		map7_data.rdmfind_specifics[3] = map7_loot_specs_rdmfind1;

		// The same quest-60 switch as map 6, here for the LEAVE point at 215,231: completed or
		// rewarded sends it to map 67, and ungiven sends it to map 0.
		map7_data.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		map7_mapentryimpact = new MapClass.mapentry_impact();
		map7_mapentryimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist(new int[] { 60 });
		map7_mapentryimpact.removes_teleportpoints = true;
		map7_mapentryimpact.teleports_it_removes = create_list(new string[] { "215@231" });
		map7_mapentryimpact.adds_teleportpoints = true;
		map7_mapentryimpact.teleports_it_adds = create_list(new string[] { "215@231@true@LEAVE@59@39@67" });
		map7_data.impacts_on_mapentry.Add(map7_mapentryimpact);


		map7_mapentryimpact = new MapClass.mapentry_impact();
		map7_mapentryimpact.quests_that_are_requirements_to_be_ungiven = create_intlist(new int[] { 60 });
		map7_mapentryimpact.removes_teleportpoints = true;
		map7_mapentryimpact.teleports_it_removes = create_list(new string[] { "215@231" });
		map7_mapentryimpact.adds_teleportpoints = true;
		map7_mapentryimpact.teleports_it_adds = create_list(new string[] { "215@231@true@LEAVE@59@39@0" });
		map7_data.impacts_on_mapentry.Add(map7_mapentryimpact);

		// The newline splits the sign text into two lines.
		map7_data.look_texts[1] = "IT READS:\nBEWARE, VAST CAVE SYSTEM";

		map_data.Add(map7_data);
	}

	void set_map15_data()
	{
		// Same guard as above: map 15 needs exactly 15 maps stored before it runs.
		int r_map_id = 15;
		if (map_data.Count > r_map_id)
		{
			Debug.LogError("map " + r_map_id + " cannot be set as it already exists");
			return;
		}


		MapClass.loot_specs map15_loot_specs_rdmfind1 = new MapClass.loot_specs();
		MapClass.loot_specs map15_chest_specifics = new MapClass.loot_specs();

		MapClass map15_data = new MapClass();
		map15_data.mapid = r_map_id;
		map15_data.is_this_a_randomised_map = false;
		map15_data.is_this_outdoor_map = false;
		map15_data.fight_obstacle_chances = create_intlist(new int[] { 110, 0, 0, 120, 50 });
		map15_data.music_id = 3;
		map15_data.mapdisplayname = "A CURSED TOWER";
		map15_data.walkmessage = "Your brave party enters a dark tower, clearly overrun and engulfed by something terrible. The air tingles with ancient evil magic and the putrid smell of death and rotting flesh.";
		// Timescale 2 is half that of maps 6 and 7. With 6 units to a game tick, a tick passes
		// every three steps here instead of every one and a half.
		map15_data.maptimescale = 2;

		// Ten lights, with intensities of 125 and 135.
		map15_data.lightsources.Add(new LightsourceClass( 23, 221, 135 ) );
		map15_data.lightsources.Add(new LightsourceClass( 35, 218, 135 ) );
		map15_data.lightsources.Add(new LightsourceClass( 28, 190, 135 ) );
		map15_data.lightsources.Add(new LightsourceClass( 40, 190, 135 ) );
		map15_data.lightsources.Add(new LightsourceClass( 47, 136, 125 ) );
		map15_data.lightsources.Add(new LightsourceClass( 51, 136, 125 ) );
		map15_data.lightsources.Add(new LightsourceClass( 45, 130, 135 ) );
		map15_data.lightsources.Add(new LightsourceClass( 130,140, 135 ) );
		map15_data.lightsources.Add(new LightsourceClass( 162,44 , 135 ) );
		map15_data.lightsources.Add(new LightsourceClass( 162,35 , 135 ) );

		// Spawner 0 is the boss. It is followed by five spectre spawners, ids 1 to 5, and four
		// zombie spawners, ids 6 to 9.
		map15_data.monsterspawners.Add(new MonsterSpawnerClass("lich boss"  ,38 ,187,"Xerxe"    ,999,999,70 ,70 ,1 ,1 ,1 ,0  ,0  ,55 ,55 ,999  ,1 ,999  ,1));
		map15_data.monsterspawners.Add(new MonsterSpawnerClass("spectres_2" ,216,32 ,"spectres" ,100,100,50 ,40 ,2 ,2 ,2 ,1 ,1 ,45 ,45 ,999  ,1 ,999  ,1));
		map15_data.monsterspawners.Add(new MonsterSpawnerClass("spectres_2" ,190,30 ,"spectres" ,100,100,50 ,40 ,2 ,2 ,2 ,1 ,1 ,45 ,45 ,999  ,1 ,999  ,1));
		map15_data.monsterspawners.Add(new MonsterSpawnerClass("spectres_2" ,133,45 ,"spectres" ,100,100,50 ,40 ,2 ,2 ,2 ,1 ,1 ,45 ,45 ,999  ,1 ,999  ,1));
		map15_data.monsterspawners.Add(new MonsterSpawnerClass("spectres_2" ,75 ,72 ,"spectres" ,100,100,50 ,40 ,2 ,2 ,2 ,1 ,1 ,45 ,45 ,999  ,1 ,999  ,1));
		map15_data.monsterspawners.Add(new MonsterSpawnerClass("spectres_2" ,49 ,130,"spectres" ,100,100,50 ,40 ,2 ,2 ,2 ,1 ,1 ,45 ,45 ,999  ,1 ,999  ,1));
		map15_data.monsterspawners.Add(new MonsterSpawnerClass("zombies_04" ,39 ,160,"zombies"  ,100,100,50 ,40 ,4 ,4 ,4 ,1 ,1 ,45 ,45 ,999  ,3 ,999  ,3));
		map15_data.monsterspawners.Add(new MonsterSpawnerClass("zombies_04" ,54 ,100,"zombies"  ,100,100,50 ,40 ,4 ,4 ,4 ,1 ,1 ,45 ,45 ,999  ,3 ,999  ,3));
		map15_data.monsterspawners.Add(new MonsterSpawnerClass("zombies_04" ,162,41 ,"zombies"  ,100,100,50 ,40 ,4 ,4 ,4 ,1 ,1 ,45 ,45 ,999  ,3 ,999  ,3));
		map15_data.monsterspawners.Add(new MonsterSpawnerClass("zombies_04" ,100,48 ,"zombies"  ,100,100,50 ,40 ,4 ,4 ,4 ,1 ,1 ,45 ,45 ,999  ,3 ,999  ,3));

		// Index 0 is the LEAVE point at 225,26, leading to 28,196 on map 0. No entry impact
		// changes it, as this map has none, and every stair stays on map 15.
		map15_data.teleportpoints.Add(new TeleportpointClass(225,26 ,true ,"LEAVE",28 ,196 ,0 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(214,33 ,false,"UP"   ,185 ,38  ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(185,38 ,false,"DOWN" ,214 ,33  ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(195,30 ,false,"UP"   ,165 ,35  ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(165,35 ,false,"DOWN" ,195 ,30  ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(155,43 ,false,"UP"   ,125 ,47  ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(125,47 ,false,"DOWN" ,155 ,43  ,15 ));
		// Not every link here is two-way. UP at 135,39 leads to 105,44, whose DOWN goes on to
		// 80,68, and DOWN at 24,223 returns to 214,33. Each point is separate, so changing one end
		// of a pair does not change the other.
		map15_data.teleportpoints.Add(new TeleportpointClass(135,39 ,false,"UP"   ,105 ,44  ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(105,44 ,false,"DOWN" ,80  ,68  ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(95 ,52 ,false,"UP"   ,165 ,35  ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(70 ,76 ,false,"DOWN" ,95  ,52  ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(80 ,68 ,false,"UP"   ,59  ,96  ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(59 ,96 ,false,"DOWN" ,80  ,68  ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(49 ,104,false,"UP"   ,44  ,134 ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(44 ,134,false,"DOWN" ,34  ,164 ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(54 ,126,false,"UP"   ,59  ,96  ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(44 ,156,false,"DOWN" ,54  ,126 ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(34 ,164,false,"UP"   ,29  ,194 ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(29 ,194,false,"DOWN" ,34  ,164 ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(39 ,186,false,"UP"   ,34  ,215 ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(34 ,215,false,"DOWN" ,39  ,186 ,15 ));
		map15_data.teleportpoints.Add(new TeleportpointClass(24 ,223,false,"DOWN" ,214 ,33  ,15 ));

		// Finds 1 to 3 each come from set_SIMPLE_lootspec with nine numbers, in the order of its
		// parameters.
		map15_data.rdmfind_specifics[1] = set_SIMPLE_lootspec(
			8,
			1,
			2,
			130,
			840,
			12,
			110,
			500,
			1025
			);

		map15_data.rdmfind_specifics[2] = set_SIMPLE_lootspec(
			8,
			1,
			2,
			330,
			1440,
			12,
			110,
			500,
			2025
			);

		map15_data.rdmfind_specifics[3] = set_SIMPLE_lootspec(
			12,
			2,
			3,
			330,
			2640,
			162,
			410,
			580,
			2225
			);

		// Find 4 gives three or four items from one spec and gold from 210 to 445. The minor
		// spellbook chance is 1000 of 10000 (10 percent) and the minor insignia chance 2300 (23
		// percent).
		map15_loot_specs_rdmfind1 = new MapClass.loot_specs();
		map15_loot_specs_rdmfind1.difficulty_to_get = 0;
		map15_loot_specs_rdmfind1.min_rdm_items = 3;
		map15_loot_specs_rdmfind1.max_rdm_items = 4;
		map15_loot_specs_rdmfind1.rdm_itemspecs.Add(new Lootclass(-1, "random", "wl", "random", "random", "random", "all", 350, 4140, 100));
		map15_loot_specs_rdmfind1.min_gold = 210;
		map15_loot_specs_rdmfind1.max_gold = 445;
		map15_loot_specs_rdmfind1.minorspellbooks_chance = 1000;
		map15_loot_specs_rdmfind1.minorinsignia_chance = 2300;
		map15_data.rdmfind_specifics[4] = map15_loot_specs_rdmfind1;

		map15_loot_specs_rdmfind1 = new MapClass.loot_specs();
		// Finds 5 to 8 need difficulty 12, 15, 13 and 15 and roll no random items or gold. Each
		// holds one fixed spellbook of levels 1 to 2, for spells 8, 16, 19 and 34 in turn. Find 5
		// also holds a ring of id -1, which make_item places between 330 and 379.
		map15_loot_specs_rdmfind1.difficulty_to_get = 12;
		map15_loot_specs_rdmfind1.min_rdm_items = 0;
		map15_loot_specs_rdmfind1.max_rdm_items = 0;
		map15_loot_specs_rdmfind1.rdm_itemspecs.Add(new Lootclass(-1, "random","wi","random", "random", "random", "all", 650,3140,100));
		map15_loot_specs_rdmfind1.fixed_itemfinds.Add(new Lootclass(-1, "ring", "any", "random", "random", "random", "all", 650, 5140, 100));
		map15_loot_specs_rdmfind1.fixed_spellbookfinds.Add(new MapClass.spellbook_find_specs(8, 1, 2));
		map15_loot_specs_rdmfind1.min_gold = 0;
		map15_loot_specs_rdmfind1.max_gold = 0;
		map15_loot_specs_rdmfind1.minorspellbooks_chance = 0;
		map15_loot_specs_rdmfind1.minorinsignia_chance = 0;
		map15_data.rdmfind_specifics[5] = map15_loot_specs_rdmfind1;


		map15_loot_specs_rdmfind1 = new MapClass.loot_specs();
		map15_loot_specs_rdmfind1.difficulty_to_get = 15;
		map15_loot_specs_rdmfind1.min_rdm_items = 0;
		map15_loot_specs_rdmfind1.max_rdm_items = 0;
		map15_loot_specs_rdmfind1.rdm_itemspecs.Add(new Lootclass(-1, "random", "wi", "random", "random", "random", "all", 650, 3140, 100));
		map15_loot_specs_rdmfind1.fixed_spellbookfinds.Add(new MapClass.spellbook_find_specs(16, 1, 2));
		map15_loot_specs_rdmfind1.min_gold = 0;
		map15_loot_specs_rdmfind1.max_gold = 0;
		map15_loot_specs_rdmfind1.minorspellbooks_chance = 0;
		map15_loot_specs_rdmfind1.minorinsignia_chance = 0;
		map15_data.rdmfind_specifics[6] = map15_loot_specs_rdmfind1;


		map15_loot_specs_rdmfind1 = new MapClass.loot_specs();
		map15_loot_specs_rdmfind1.difficulty_to_get = 13;
		map15_loot_specs_rdmfind1.min_rdm_items = 0;
		map15_loot_specs_rdmfind1.max_rdm_items = 0;
		map15_loot_specs_rdmfind1.rdm_itemspecs.Add(new Lootclass(-1, "random", "wi", "random", "random", "random", "all", 650, 3140, 100));
		map15_loot_specs_rdmfind1.fixed_spellbookfinds.Add(new MapClass.spellbook_find_specs(19, 1, 2));
		map15_loot_specs_rdmfind1.min_gold = 0;
		map15_loot_specs_rdmfind1.max_gold = 0;
		map15_loot_specs_rdmfind1.minorspellbooks_chance = 0;
		map15_loot_specs_rdmfind1.minorinsignia_chance = 0;
		map15_data.rdmfind_specifics[7] = map15_loot_specs_rdmfind1;


		map15_loot_specs_rdmfind1 = new MapClass.loot_specs();
		map15_loot_specs_rdmfind1.difficulty_to_get = 15;
		map15_loot_specs_rdmfind1.min_rdm_items = 0;
		map15_loot_specs_rdmfind1.max_rdm_items = 0;
		map15_loot_specs_rdmfind1.rdm_itemspecs.Add(new Lootclass(-1, "random", "wi", "random", "random", "random", "all", 650, 3140, 100));
		map15_loot_specs_rdmfind1.fixed_spellbookfinds.Add(new MapClass.spellbook_find_specs(34, 1, 2));
		map15_loot_specs_rdmfind1.min_gold = 0;
		map15_loot_specs_rdmfind1.max_gold = 0;
		map15_loot_specs_rdmfind1.minorspellbooks_chance = 0;
		map15_loot_specs_rdmfind1.minorinsignia_chance = 0;
		map15_data.rdmfind_specifics[8] = map15_loot_specs_rdmfind1;

		//chests
		map15_chest_specifics = new MapClass.loot_specs();
		// Chests 1 to 5 sit on layer-7 triggers 101 to 105. All open at difficulty 0 and give two
		// or three items, with gold from 200 to 625 for chest 2 and from 800 to 1225 for the rest.
		map15_chest_specifics.difficulty_to_get = 0;
		map15_chest_specifics.min_rdm_items = 2;
		map15_chest_specifics.max_rdm_items = 3;
		map15_chest_specifics.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 1250, 6500, 100));
		map15_chest_specifics.min_gold = 800;
		map15_chest_specifics.max_gold = 1225;
		map15_chest_specifics.minorspellbooks_chance = 2500;
		map15_chest_specifics.minorinsignia_chance = 1500;
		map15_data.chest_specifics[1] = map15_chest_specifics;


		map15_chest_specifics = new MapClass.loot_specs();
		map15_chest_specifics.difficulty_to_get = 0;
		map15_chest_specifics.min_rdm_items = 2;
		map15_chest_specifics.max_rdm_items = 3;
		map15_chest_specifics.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 550, 3500, 100));
		map15_chest_specifics.min_gold = 200;
		map15_chest_specifics.max_gold = 625;
		map15_chest_specifics.minorspellbooks_chance = 500;
		map15_chest_specifics.minorinsignia_chance = 1500;
		map15_data.chest_specifics[2] = map15_chest_specifics;


		map15_chest_specifics = new MapClass.loot_specs();
		map15_chest_specifics.difficulty_to_get = 0;
		map15_chest_specifics.min_rdm_items = 2;
		map15_chest_specifics.max_rdm_items = 3;
		// Chest 3 weights its two specs 100 and 20, so a draw takes the cheaper one 100 times in
		// 120, about 83 percent.
		map15_chest_specifics.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 1050, 3500, 100));
		map15_chest_specifics.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 2050, 13500, 20));
		map15_chest_specifics.min_gold = 800;
		map15_chest_specifics.max_gold = 1225;
		map15_chest_specifics.minorspellbooks_chance = 2500;
		map15_chest_specifics.minorinsignia_chance = 1500;
		map15_data.chest_specifics[3] = map15_chest_specifics;


		map15_chest_specifics = new MapClass.loot_specs();
		map15_chest_specifics.difficulty_to_get = 0;
		map15_chest_specifics.min_rdm_items = 2;
		map15_chest_specifics.max_rdm_items = 3;
		// Chests 4 and 5 weight three specs 40, 20 and 10, out of 70 in all. A draw takes the 1050
		// to 3500 spec about 57 percent of the time, the next about 29 percent, and the one
		// topping at 33500 about 14 percent.
		map15_chest_specifics.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 1050, 3500, 40));
		map15_chest_specifics.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 2050, 13500, 20));
		map15_chest_specifics.rdm_itemspecs.Add(new Lootclass(-1, "random", "kn", "random", "random", "random", "all", 4050, 33500, 10));
		map15_chest_specifics.min_gold = 800;
		map15_chest_specifics.max_gold = 1225;
		map15_chest_specifics.minorspellbooks_chance = 2500;
		map15_chest_specifics.minorinsignia_chance = 1500;
		map15_data.chest_specifics[4] = map15_chest_specifics;


		map15_chest_specifics = new MapClass.loot_specs();
		map15_chest_specifics.difficulty_to_get = 0;
		map15_chest_specifics.min_rdm_items = 2;
		map15_chest_specifics.max_rdm_items = 3;
		map15_chest_specifics.rdm_itemspecs.Add(new Lootclass(-1, "random", "wl", "random", "random", "random", "all", 1050, 3500, 40));
		map15_chest_specifics.rdm_itemspecs.Add(new Lootclass(-1, "random", "wl", "random", "random", "random", "all", 2050, 13500, 20));
		map15_chest_specifics.rdm_itemspecs.Add(new Lootclass(-1, "random", "wl", "random", "random", "random", "all", 4050, 33500, 10));
		map15_chest_specifics.min_gold = 800;
		map15_chest_specifics.max_gold = 1225;
		map15_chest_specifics.minorspellbooks_chance = 2500;
		map15_chest_specifics.minorinsignia_chance = 1500;
		map15_data.chest_specifics[5] = map15_chest_specifics;

		// A fresh empty list: map 15 has no quest-gated changes on entry.
		map15_data.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
		map15_data.look_texts[1] = "THE STAIRS ARE CURSED. SOME LEAD DOWN BUT TAKE YOU UP.";
		map15_data.look_texts[2] = "GOOD KARMA COMES TO THOSE WHO LEAVE GAME REVIEWS";

		map_data.Add(map15_data);
	}
}
