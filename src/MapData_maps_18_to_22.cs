/*
 * Defines the fixed maps 18 to 22 as part of the MapData component, with one method per map. Each
 * method first refuses to run when map_data already holds more entries than its map number. It
 * then fills a new MapClass with text, music, time scale, light sources, monster spawners,
 * teleport points, loot specs, entry impacts and look texts, and appends it to map_data as its
 * last step. Since the map is only appended, its list index equals its mapid only when map_data
 * holds exactly that many entries at the call, so these methods rely on being called in ascending
 * order after maps 0 to 17.
 */
using System.Collections.Generic;
using UnityEngine;
using SpriteTile;

public partial class MapData : MonoBehaviour
{

/// <summary>
/// Builds map 18, an indoor map with eleven light sources, two spawners, one exit, three find
/// specs, two chest specs, two entry impacts keyed on quest 60 and three look texts.
/// </summary>
void set_map18_data() {
    
    int thismapno = 18;

    // Worked case: with 18 maps loaded, Count is 18, the check fails and the map lands at index
    // 18; with 19 loaded, it logs the error and returns before building anything.
    if (map_data.Count > thismapno)
    { Debug.LogError("map "+thismapno+" cannot be set as it already exists"); return; }

    MapClass.loot_specs chestspecs = new MapClass.loot_specs();
    MapClass.loot_specs newspecs = new MapClass.loot_specs();
    MapClass map = new MapClass();
    MapClass.mapentry_impact newimpact =  new MapClass.mapentry_impact();

    map.mapid = thismapno;
    map.is_this_a_randomised_map = false;
    map.is_this_outdoor_map = false;
    // Five values passed through create_intlist; maps 19 to 21 use the same five-slot layout, and
    // map 22 leaves this field unset.
    map.fight_obstacle_chances = create_intlist( new int[5] {    450, 170, 0, 70, 10} );
    map.music_id = 7;
    map.mapdisplayname = "A DEEP MINE"	; 
    map.walkmessage = "This mine feels empty and lonely but somehow also dangerous... you see signs set up like a warning to those who enter."	; 
    map.maptimescale = 4;

    map.lightsources.Add( new LightsourceClass(148,166,45));
    map.lightsources.Add( new LightsourceClass(144,165,45));
    map.lightsources.Add( new LightsourceClass(143,164,45));
    map.lightsources.Add( new LightsourceClass(146,164,45));
    map.lightsources.Add( new LightsourceClass(145,162,45));
    map.lightsources.Add( new LightsourceClass(144,161,45));

    map.lightsources.Add( new LightsourceClass(148,166,45));
    map.lightsources.Add( new LightsourceClass(145,159,45));
    map.lightsources.Add( new LightsourceClass(147,159,45));
    map.lightsources.Add( new LightsourceClass(226,71,165));
    map.lightsources.Add( new LightsourceClass(221,68,165));


    // Each spawner takes a label, two numbers, a monster group name and then fifteen more numbers;
    // the two spawners here differ in nearly every numeric value.
    map.monsterspawners.Add( new MonsterSpawnerClass("crushers",124,187,"crushers",500,500,50,20,3,4,999999,28,28,45,45,235,8,275,8) );
    map.monsterspawners.Add( new MonsterSpawnerClass("one young dragon",217,82,"young dragon",1,1,60,30,1,1,1,0,0,45,45,999,1,999,1) );

    // The map's only exit. Its fields reappear in the same order in the @-separated strings of the
    // entry impacts below.
    map.teleportpoints.Add( new TeleportpointClass(28,24, true,"LEAVE",37,27,0));
                            
    // Find slots start at 1. Slots 1 and 2 are built in one call each through set_SIMPLE_lootspec,
    // while slot 3 is filled field by field so it can also hold a fixed item.
    map.rdmfind_specifics[1] = set_SIMPLE_lootspec( 0, 3,4,  430,2140,112,510,1000,4025);

    map.rdmfind_specifics[2] = set_SIMPLE_lootspec( 0,1,2,  430,1440,12,510,100,1025);

    newspecs = new MapClass.loot_specs();
    newspecs.difficulty_to_get = 0;
    newspecs.min_rdm_items = 2;
    newspecs.max_rdm_items = 2;
    // Random item specs pass -1 as the first argument, while fixed finds such as the next line
    // pass a concrete number, here 47.
    newspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","fi","random","random","random","all",350,1140,100));
    newspecs.fixed_itemfinds.Add(    new Lootclass( 47, "1h blunt", "any",   "good",  "random", "random", "all",850,3700,100) );
    newspecs.min_gold = 80;
    newspecs.max_gold = 320;
    newspecs.minorspellbooks_chance = 0;
    newspecs.minorinsignia_chance = 1000;
    map.rdmfind_specifics[3] = newspecs;
    
    // A new loot_specs is created before each chest, so the items added below stay apart from
    // those of the find spec in slot 3.
    chestspecs = new MapClass.loot_specs();
    // Chest 1 asks for difficulty 24 and gives 7 to 8 items from three weighted specs. Chest 2
    // below asks for 14 and gives 2 to 3 items from one spec.
    chestspecs.difficulty_to_get = 24;
    chestspecs.min_rdm_items = 7;
    chestspecs.max_rdm_items = 8;
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","any","random","random","random","all",3650,11400,100));
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","any","random","random","random","all",7650,23400,30));
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","any","random","random","random","all",12650,33400,20));
    chestspecs.min_gold = 2300;
    chestspecs.max_gold = 3525;
    chestspecs.minorspellbooks_chance = 10000;
    chestspecs.minorinsignia_chance = 10000;
    map.chest_specifics[1] = chestspecs; 

    chestspecs = new MapClass.loot_specs();
    chestspecs.difficulty_to_get = 14;
    chestspecs.min_rdm_items = 2;
    chestspecs.max_rdm_items = 3;
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","any","random","random","random","all",3650,11400,100));
    chestspecs.min_gold = 600;
    chestspecs.max_gold = 925;
    chestspecs.minorspellbooks_chance = 2000;
    chestspecs.minorinsignia_chance = 10000;
    map.chest_specifics[2] = chestspecs; 


    // Replaces the impacts list with a new one before the two quest-dependent entries are added,
    // so only those two are present.
    map.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

    newimpact = new MapClass.mapentry_impact();
    // The first impact is tied to quest 60 through its completed-or-rewarded requirement list.
    newimpact.quests_that_are_requirements_to_be_completed_or_rewarded = create_intlist( new int[1] {     60   });
    newimpact.removes_teleportpoints = true;
    // "28@24" is the first two constructor values of the exit added above, identifying that point
    // for removal.
    newimpact.teleports_it_removes = create_list( new string[1] {   "28@24"  });
    newimpact.adds_teleportpoints = true;
    // The replacement string repeats the exit's constructor values and differs only in the last
    // field, 67 instead of 0.
    newimpact.teleports_it_adds = create_list( new string[1] { "28@24@true@LEAVE@37@27@67"});
    map.impacts_on_mapentry.Add(newimpact);

    newimpact = new MapClass.mapentry_impact();
    // The second impact is tied to the same quest 60, but through the ungiven list. It removes the
    // same point and re-adds it with the last field at 0, matching the exit defined above.
    newimpact.quests_that_are_requirements_to_be_ungiven = create_intlist( new int[1] {     60   });
    newimpact.removes_teleportpoints = true;
    newimpact.teleports_it_removes = create_list( new string[1] {   "28@24"  });
    newimpact.adds_teleportpoints = true;
    newimpact.teleports_it_adds = create_list( new string[1] { "28@24@true@LEAVE@37@27@0"});
    map.impacts_on_mapentry.Add(newimpact);

    // Look texts are keyed from 1, like the find and chest slots.
    map.look_texts[1] = "<an old sign>\nBEWARE! Many went in, few came out.";
    map.look_texts[2] = "<a newer sign, nothing but a crude drawing of a dragon>";       
    map.look_texts[3] = "NEXT RUN:\n12 rations, 4 pickaxes, tell boss about strange egg";       

    // The append comes last, so an exception anywhere above leaves map_data unchanged, and a later
    // call sees the same count in its guard.
    map_data.Add(map);
}




/// <summary>
/// Builds map 19, an indoor map with three one-off frost zombie spawners, four exits and a single
/// find spec, with no light sources or chest specs.
/// </summary>
void set_map19_data() {
    
    int thismapno = 19;

    if (map_data.Count > thismapno)
    { Debug.LogError("map "+thismapno+" cannot be set as it already exists"); return; }

    MapClass.loot_specs chestspecs = new MapClass.loot_specs();
    MapClass map = new MapClass();

    map.mapid = thismapno;
    map.is_this_a_randomised_map = false;
    map.is_this_outdoor_map = false;
    map.fight_obstacle_chances = create_intlist( new int[5] {    20, 0, 0, 50, 0} );
    map.music_id = 8;
    map.mapdisplayname = "AN ICY CRAVASSE"	; 
    map.walkmessage = "Everything seems old and frozen, you are deep under layers of ice, and the sun does not reach you here. It feels as if time stands still."	; 
    map.maptimescale = 6;

    // The three spawners share one label and one argument list and differ only in position. Map 21
    // reuses this exact list once more.
    map.monsterspawners.Add( new MonsterSpawnerClass("frostZ_once",157,139,"frost zombies",999,100,60,40,1,1,1,25,25,45,45,920,1,925,1));
    map.monsterspawners.Add( new MonsterSpawnerClass("frostZ_once",102,91,"frost zombies",999,100,60,40,1,1,1,25,25,45,45,920,1,925,1));
    map.monsterspawners.Add( new MonsterSpawnerClass("frostZ_once",78,204,"frost zombies",999,100,60,40,1,1,1,25,25,45,45,920,1,925,1));

    // All four exits are labelled LEAVE and end in 0, and each one differs from the others in its
    // coordinates and its two following values.
    map.teleportpoints.Add( new TeleportpointClass(208,149, true,"LEAVE",49,35,0));
    map.teleportpoints.Add( new TeleportpointClass(180,212, true,"LEAVE",47,38,0));
    map.teleportpoints.Add( new TeleportpointClass(35,49, true,"LEAVE",42,30,0));
    map.teleportpoints.Add( new TeleportpointClass(33,223, true,"LEAVE",40,34,0));
                            
    // This spec goes into find slot 1 even though the variable is named for chests, and this map
    // defines no chest_specifics.
    chestspecs = new MapClass.loot_specs();
    chestspecs.difficulty_to_get = 0;
    chestspecs.min_rdm_items = 2;
    chestspecs.max_rdm_items = 2;
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","mm","good","random","random","all",950,5140,100));
    // This fixed find uses item number 133 with "<blank>" in two of its text fields.
    chestspecs.fixed_itemfinds.Add(    new Lootclass( 133, "ranged", "any",   "<blank>",  "snowy", "<blank>", "all",150,93700,100) );
    chestspecs.min_gold = 80;
    chestspecs.max_gold = 320;
    chestspecs.minorspellbooks_chance = 0;
    chestspecs.minorinsignia_chance = 10000;
    map.rdmfind_specifics[1] = chestspecs;   
    map.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

    map_data.Add(map);
}




/// <summary>
/// Builds map 20, with no fight obstacle chances, no spell point regeneration, one light source,
/// fifteen spawners in five groups and one exit.
/// </summary>
void set_map20_data() {
    
    int thismapno = 20;

    if (map_data.Count > thismapno)
    { Debug.LogError("map "+thismapno+" cannot be set as it already exists"); return; }

    MapClass map = new MapClass();

    map.mapid = thismapno;
    map.is_this_a_randomised_map = false;
    map.is_this_outdoor_map = false;
    map.fight_obstacle_chances = create_intlist( new int[5] {    0,0,0,0,0} );
    map.music_id = 12;
    map.mapdisplayname = "A CHAOTIC PLACE"	; 
    // This is the only map in this group that sets map_allows_for_sp_regen, which fits its walk
    // message about missing mana.
    map.map_allows_for_sp_regen = false;
    map.walkmessage = "Everything about this place feels wrong. It seems to fight your very presence, and your spellcasters say they can't feel any mana in this realm.  You should heed Parnosz' words and leave immediately."	; 
    map.maptimescale = 2;

    map.lightsources.Add( new LightsourceClass(28,231,135));

    // Spawners come in triples of worm, kempa and apparition. The first triple uses three nearby
    // positions, the second shares one x value, and the last three triples put all three monsters
    // on a single tile.
    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos worm",40,222, "single chaos worm",1,1,50,30,1,1,9999,14,14,45,45,999,1,999,1));
    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos kempa",46,226, "single chaos kempa",1,1,50,30,1,1,9999,14,14,45,45,999,1,999,1));
    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos appari",49,220, "single apparition",1,1,50,30,1,1,9999,14,14,45,45,999,1,999,1));

    // From this triple on, the seventeenth and nineteenth numbers go from 1 to 3, and from the
    // third triple on they become 5. All other values stay the same across groups.
    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos worm",60,222, "single chaos worm",1,1,50,30,1,1,9999,14,14,45,45,999,3,999,3));
    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos kempa",60,224, "single chaos kempa",1,1,50,30,1,1,9999,14,14,45,45,999,3,999,3));
    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos appari",60,220, "single apparition",1,1,50,30,1,1,9999,14,14,45,45,999,3,999,3));

    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos worm",87,218, "single chaos worm",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos kempa",87,218, "single chaos kempa",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos appari",87,218, "single apparition",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));

    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos worm",55,208, "single chaos worm",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos kempa",55,208, "single chaos kempa",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos appari",55,208, "single apparition",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));

    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos worm",80,196, "single chaos worm",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos kempa",80,196, "single chaos kempa",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));
    map.monsterspawners.Add( new MonsterSpawnerClass("unl chaos appari",80,196, "single apparition",1,1,50,30,1,1,9999,14,14,45,45,999,5,999,5));

    // The exit sits on the same coordinates as the light source above, 28,231.
    map.teleportpoints.Add( new TeleportpointClass(28,231, true,"LEAVE",86,114,2));
                            
    map.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

    // The single look text is stored in slot 1.
    map.look_texts[1] = "Wow, you were never meant to make it this far.  Are you cheating??";       

    map_data.Add(map);
}




/// <summary>
/// Builds map 21, an outdoor hub with four exits, many spawners, four loot finds and two temporary
/// entrance sets, and appends it to map_data.
/// </summary>
void set_map21_data() {
    
    int thismapno = 21;

    if (map_data.Count > thismapno)
    { Debug.LogError("map "+thismapno+" cannot be set as it already exists"); return; }

    MapClass.loot_specs chestspecs = new MapClass.loot_specs();
    MapClass map = new MapClass();

    map.mapid = thismapno;
    map.is_this_a_randomised_map = false;
    map.is_this_outdoor_map = true;
    // Of these five values, only the first and fourth are nonzero here, 130 and 20, the same
    // pattern map 19 uses with 20 and 50.
    map.fight_obstacle_chances = create_intlist( new int[5] {    130, 0, 0, 20, 0} );
    map.music_id = 0;
    map.mapdisplayname = "ICY VALLEY"	; 
    map.walkmessage = "You emerge from a long journey through the mountain, from the castle cellars up a long set of tunnels, out into a snowy mountain pass which you know leads both to a vast icy valley on the northern side, as well as a path in the east that will lead down the mountain."	; 
    map.maptimescale = 10;

    // The light source is at 25,25, the same coordinates as the first ENTER point below.
    map.lightsources.Add( new LightsourceClass(25,25,85));

	map.monsterspawners.Add( new MonsterSpawnerClass("unl trolls",62,53,"pair of trolls",51,51,70,55,2,2,9999,19,19,55,55,75,2,75,2));
	// The single ice demon and the "spare ice demons" spawner share tile 126,178 but differ in
	// several numbers, including the eleventh, 1 against 91.
	map.monsterspawners.Add( new MonsterSpawnerClass("one ice demon",126,178,"ice demon",1,1,60,40,1,1,1,10,10,45,45,999,2,999,2));
	map.monsterspawners.Add( new MonsterSpawnerClass("spare ice demons",126,178,"ice demon",1,1,60,40,1,1,91,20,20,45,45,5,4,5,4));
	
	// These five ice beast spawners are identical apart from position. The three below differ from
	// them only in the last four numbers, 20,3 instead of 50,4.
	map.monsterspawners.Add( new MonsterSpawnerClass("unl ice beasts",100,170,"ice beast",51,51,60,40,1,1,9999,15,15,45,45,50,4,50,4));
	map.monsterspawners.Add( new MonsterSpawnerClass("unl ice beasts",80,156,"ice beast",51,51,60,40,1,1,9999,15,15,45,45,50,4,50,4));
	map.monsterspawners.Add( new MonsterSpawnerClass("unl ice beasts",95,136,"ice beast",51,51,60,40,1,1,9999,15,15,45,45,50,4,50,4));
	map.monsterspawners.Add( new MonsterSpawnerClass("unl ice beasts",151,170,"ice beast",51,51,60,40,1,1,9999,15,15,45,45,50,4,50,4));
	map.monsterspawners.Add( new MonsterSpawnerClass("unl ice beasts",142,192,"ice beast",51,51,60,40,1,1,9999,15,15,45,45,50,4,50,4));
	
	map.monsterspawners.Add( new MonsterSpawnerClass("unl ice beasts",99,78,"ice beast",51,51,60,40,1,1,9999,15,15,45,45,20,3,20,3));
	map.monsterspawners.Add( new MonsterSpawnerClass("unl ice beasts",141,92,"ice beast",51,51,60,40,1,1,9999,15,15,45,45,20,3,20,3));
	map.monsterspawners.Add( new MonsterSpawnerClass("unl ice beasts",170,125,"ice beast",51,51,60,40,1,1,9999,15,15,45,45,20,3,20,3));

    // This is the same frostZ_once argument list as map 19. The frostZ2_unl spawner on the next
    // line uses 0 and 2 where it uses 1 and 1, plus a different final group of numbers.
    map.monsterspawners.Add( new MonsterSpawnerClass("frostZ_once",54,95,"frost zombies",999,100,60,40,1,1,1,25,25,45,45,920,1,925,1));                             
	map.monsterspawners.Add( new MonsterSpawnerClass("frostZ2_unl",52,203,"frost zombies",999,100,60,40,0,2,999,25,25,45,45,30,1,65,1));

	map.monsterspawners.Add( new MonsterSpawnerClass("unl griffins",203,165,"griffins",1,1,50,30,1,1,9999,27,27,45,45,39,4,39,4));
	map.monsterspawners.Add( new MonsterSpawnerClass("unl griffins",223,223,"griffins",1,1,50,30,1,1,9999,27,27,45,45,39,4,39,4));
	map.monsterspawners.Add( new MonsterSpawnerClass("unl griffins",229,223,"griffins",1,1,50,30,1,1,9999,27,27,45,45,39,4,39,4));
	map.monsterspawners.Add( new MonsterSpawnerClass("unl griffins",42,191,"griffins",1,1,50,30,1,1,9999,27,27,45,45,39,4,39,4));
	map.monsterspawners.Add( new MonsterSpawnerClass("ONE griffin ",41,192,"griffins",1,1,50,30,1,1,1,27,27,45,45,999,4,999,4));	
	map.monsterspawners.Add( new MonsterSpawnerClass("ONE griffin ",55,84,"griffins",1,1,50,30,1,1,1,27,27,45,45,999,4,999,4));	


    // There are four exits: three labelled ENTER and one labelled DOWN, each with its own last
    // value, 23, 30, 31 and 24.
    map.teleportpoints.Add( new TeleportpointClass(25,25, true,"ENTER",97,172,23));
    map.teleportpoints.Add( new TeleportpointClass(216,43, true,"ENTER",100,150,30));
    map.teleportpoints.Add( new TeleportpointClass(225,107, true,"ENTER",195,73,31));
    map.teleportpoints.Add( new TeleportpointClass(33,80, true,"DOWN",48,95,24));
                            
    // Find slot 1 holds six item specs covering three categories, "mo", "ex" and "ge", each twice.
    // One copy has value ranges 950 to 5140 with last argument 100, and the other has 2950 to
    // 25140 with last argument 10.
    chestspecs = new MapClass.loot_specs();
    chestspecs.difficulty_to_get = 20;
    chestspecs.min_rdm_items = 6;
    chestspecs.max_rdm_items = 8;
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","mo","good","random","random","all",950,5140,100));
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","ex","good","random","random","all",950,5140,100));
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","ge","good","random","random","all",950,5140,100));
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","mo","good","random","random","all",2950,25140,10));
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","ex","good","random","random","all",2950,25140,10));
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","ge","good","random","random","all",2950,25140,10));
    // Both gold bounds are 0 in all four find specs of this map, so the gold range holds only
    // zero.
    chestspecs.min_gold = 0;
    chestspecs.max_gold = 0;
    chestspecs.minorspellbooks_chance = 0;
    chestspecs.minorinsignia_chance = 10000;
    map.rdmfind_specifics[1] = chestspecs; 

    chestspecs = new MapClass.loot_specs();
    chestspecs.difficulty_to_get = 2;
    chestspecs.min_rdm_items = 2;
    chestspecs.max_rdm_items = 2;
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","mo","good","random","random","all",950,5140,100));
    // Slots 2 to 4 each add one fixed find, with item numbers 73, 191 and 357. Slot 4 also has the
    // highest difficulty here, 23, and a single random item.
    chestspecs.fixed_itemfinds.Add(    new Lootclass( 73, "staff", "any",   "<blank>",  "snowy", "<blank>", "all",950,995140,100) );
    chestspecs.min_gold = 0;
    chestspecs.max_gold = 0;
    chestspecs.minorspellbooks_chance = 10000;
    chestspecs.minorinsignia_chance = 0;
    map.rdmfind_specifics[2] = chestspecs; 

    chestspecs = new MapClass.loot_specs();
    chestspecs.difficulty_to_get = 2;
    chestspecs.min_rdm_items = 2;
    chestspecs.max_rdm_items = 2;
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","any","good","random","random","all",950,5140,100));
    chestspecs.fixed_itemfinds.Add(    new Lootclass( 191, "armor", "any",   "<blank>",  "<blank>", "<blank>", "all",950,95140,100) );
    chestspecs.min_gold = 0;
    chestspecs.max_gold = 0;
    chestspecs.minorspellbooks_chance = 0;
    chestspecs.minorinsignia_chance = 10000;
    map.rdmfind_specifics[3] = chestspecs; 

    chestspecs = new MapClass.loot_specs();
    chestspecs.difficulty_to_get = 23;
    chestspecs.min_rdm_items = 1;
    chestspecs.max_rdm_items = 1;
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"random","any","good","random","random","all",1950,15140,100));
    chestspecs.fixed_itemfinds.Add(    new Lootclass( 357, "ring", "any",   "<blank>",  "<blank>", "<blank>", "all",50000,9991700,100) );
    chestspecs.min_gold = 0;
    chestspecs.max_gold = 0;
    chestspecs.minorspellbooks_chance = 0;
    chestspecs.minorinsignia_chance = 10000;
    map.rdmfind_specifics[4] = chestspecs; 

    map.impacts_on_mapentry = new List<MapClass.mapentry_impact>();


	// Each multispawner set ties a destination mapid to an entrance tile image, three timing
	// values and a list of possible positions.
	map.multispawn_info_sets = new List<multispawner>();

	multispawner mspinfo = new multispawner();
	mspinfo.destination_mapid = 35;
	mspinfo.entrance_tile_image = new Int2(2,54);
	// In both sets the visited-map value, 2120, is 100 below the respawn value, 2220, and the
	// unvisited-map value is 3360.
	mspinfo.time_required_till_visited_map_disappears = 2120;
	mspinfo.time_required_till_disappeared_map_spawns_new = 2220;
	mspinfo.time_required_till_unvisited_map_disappears = 3360;
	// Six ints are passed through create_Int2list to give the possible positions.
	mspinfo.possible_positions = create_Int2list( new int[6] {  35,58, 42,65, 48,67    });
	map.multispawn_info_sets.Add(mspinfo);

	// The second set copies the tile image and timings of the first and differs only in
	// destination mapid, 62, and positions.
	mspinfo = new multispawner();
	mspinfo.destination_mapid = 62;
	mspinfo.entrance_tile_image = new Int2(2,54);
	mspinfo.time_required_till_visited_map_disappears = 2120;
	mspinfo.time_required_till_disappeared_map_spawns_new = 2220;
	mspinfo.time_required_till_unvisited_map_disappears = 3360;
	mspinfo.possible_positions = create_Int2list( new int[6] {  68,68, 45,47, 41,51    });
	map.multispawn_info_sets.Add(mspinfo);

    // Look text 1 reads as a signpost for the three directions.
    map.look_texts[1] = "N - icy valley\nE - green valley\nW - castle";
    map.look_texts[2] = "<The glyph indicates that you cannot pass.  Its power seems to come from a deity rather than a wielder of magic.>";       
    map.look_texts[3] = "Reunite me with TROLLOLOL and I will be an ally.\n-Keith";       

    map_data.Add(map);
	
}




/// <summary>
/// Builds map 22, an outdoor map with no spawners and no fight obstacle chances set. It has one
/// exit, nine door key entries, one find spec and one chest spec.
/// </summary>
void set_map22_data() {
    
    int thismapno = 22;

    if (map_data.Count > thismapno)
    { Debug.LogError("map "+thismapno+" cannot be set as it already exists"); return; }

    MapClass.loot_specs chestspecs = new MapClass.loot_specs();
    MapClass map = new MapClass();

    map.mapid = thismapno;
    map.is_this_a_randomised_map = false;
    map.is_this_outdoor_map = true;
    map.music_id = 21;
    map.mapdisplayname = "ELF CITY"	; 
    map.walkmessage = "You have heard many tales about the elven city in the sky.  As you climb halfway up the tree, you reach the platforms and walking bridges which span like the strings of a spider web far above the forest floor."	; 
    map.maptimescale = 3;

    map.lightsources.Add( new LightsourceClass(137,28,65));

    map.teleportpoints.Add( new TeleportpointClass(136,25, true,"DOWN",121,134,38));

    // Door entries are keyed by "XxY" coordinate strings, using an x separator rather than the @
    // of teleport strings. The values 0 to 3 repeat across doors, such as 2 for both 188x42 and
    // 195x39.
    map.keys_for_door8s["56x85"] =     0;
    map.keys_for_door8s["125x124"] =   1;
    map.keys_for_door8s["117x72"] =    0;
    map.keys_for_door8s["153x114"] =   0;
    map.keys_for_door8s["188x42"] =    2;
    map.keys_for_door8s["195x39"] =    2;
    map.keys_for_door8s["203x57"] =    0;
    map.keys_for_door8s["187x111"] =   3;
    map.keys_for_door8s["97x127"] =    3;

    // Find slot 1 is built in one call through set_SIMPLE_lootspec. The chest below is set field
    // by field with difficulty 27.
    map.rdmfind_specifics[1] = set_SIMPLE_lootspec( 0, 1,2,  230,1140,112,310,10,25);

    chestspecs = new MapClass.loot_specs();
    chestspecs.difficulty_to_get = 27;
    chestspecs.min_rdm_items = 1;
    chestspecs.max_rdm_items = 1;
    // This is the only random spec in this group that names a "jewelry" category instead of
    // "random".
    chestspecs.rdm_itemspecs.Add( new Lootclass(-1,"jewelry","mm","random","random","random","all",12250,52900,20));
    // The fixed find uses item number 139 with "conflicted" in the same position where maps 19 and
    // 21 use "snowy".
    chestspecs.fixed_itemfinds.Add(    new Lootclass( 139, "ranged", "any",   "<blank>",  "conflicted", "<blank>", "all",2500,191700,100) );
    chestspecs.min_gold = 3300;
    chestspecs.max_gold = 5525;
    chestspecs.minorspellbooks_chance = 0;
    // Both minor chances are 0 for this chest, unlike the other chests in this group.
    chestspecs.minorinsignia_chance = 0;
    map.chest_specifics[1] = chestspecs; 

    // The multispawner list is set but stays empty, because this map adds no entrance sets.
    map.multispawn_info_sets = new List<multispawner>();

    map.look_texts[1] = "To the living we earn respect. To the dead... the truth.";       

    map_data.Add(map);
	
}




}
