/*
 * Builds the game's table of map definitions at start-up and answers lookups against it.
 * initiate_my_stuff fills map_data by calling one builder per map id in ascending order. Builders
 * in this class check that the id is not yet taken and append a fully configured MapClass: name,
 * walk message, lights, monster spawners, teleport points and loot slots. Ids from 66 upward come
 * ready-made from a MapAddonData instance. The getters read map_data[mapid] directly, so a map's
 * list position must equal its id. Drawn maps live in parallel lists that share one index.
 */
using UnityEngine;
using System.Collections.Generic;
using SpriteTile;


public partial class MapData : MonoBehaviour
{
    /// <summary>
    /// Source of the ready-made MapClass objects appended from id 66 onward; it is created inside
    /// initiate_my_stuff, before its first use.
    /// </summary>
    MapAddonData MAPcontent;

    /// <summary>
    /// Indexed by map id: entry i must be the map whose id is i, since every getter and builder
    /// guard compares the id against Count.
    /// </summary>
    public List<MapClass> map_data = new List<MapClass>(); //main map data class

    /// <summary>
    /// Public and not filled by any code here, so the sprites must be assigned elsewhere, in the
    /// same order as the drawn-map lists below.
    /// </summary>
    public List<Sprite> drawn_map_sprites = new List<Sprite>();
    /// <summary>
    /// Kept in lockstep with drawn_map_purposetext: index i in both lists describes the same drawn
    /// map.
    /// </summary>
    private List<Int2> drawn_map_origin_mapid_npcid = new List<Int2>();
    private List<string> drawn_map_purposetext = new List<string>();



    /// <summary>
    /// Must run before any getter, because the getters read map_data and the drawn-map lists. It
    /// rebuilds both from scratch, so a second call does not keep entries from an earlier call.
    /// </summary>
    public void initiate_my_stuff()
    {


        //initial map stuff:
        init_drawn_maps();

        // Recreated on every call; each of the calls from map 66 onward depends on this instance
        // existing.
        MAPcontent = new MapAddonData();

        // Clearing the list here matters on a repeat call. Without it, every local builder would
        // find its id already taken, log an error and skip. The MAPcontent results would then be
        // appended after the old entries, at the wrong indices.
        map_data = new List<MapClass>();


        //now set out each of the maps, in numerical order and more maps to be added readily:

        set_map0_data();
        set_map1_data();
        set_map2_data();
        set_map3_data();
        set_map4_data();
        set_map5_data();
        set_map6_data();
        set_map7_data();
        // Shared builders take the map id first, so one routine yields several ids (8 to 14 here)
        // that differ only in the remaining arguments.
        set_Orc_map_data( 8,  7,  9, false);
        set_Orc_map_data( 9,  7,  9, false);
        set_Orc_map_data(10, 14, 18, true);
        set_Orc_map_data(11,  6,  8, false);
        set_Orc_map_data(12,  6,  8, false);
        set_Orc_map_data(13,  6, 10, false);
        set_Orc_map_data(14, 14, 18, true);
        set_map15_data();
        set_ABANDONED_MINE_map_data(16,  8, 12, true);
        set_ABANDONED_MINE_map_data(17, 12, 14, true);
        set_map18_data();
        set_map19_data();
        set_map20_data();
        set_map21_data();
        set_map22_data();
        set_map23_data();
        set_map24_data();
        set_map25_data();
        set_map26_data();
        set_map27_data();

        // Placeholder entries fill ids 28 and 29 so that later maps keep their index. Deleting one
        // of these calls would shift map 30 and every map after it down by one.
        set_placeholder_map(28);
        set_placeholder_map(29);
        set_map30_data();
        set_map31_data();
        set_map32_data();
        // The same tunnel builder is used for ids 33, 34 and 37, with a second argument of 1, 2
        // and 3. The ids between them come from other builders.
        set_castletunnels_map(33, 1);

        set_castletunnels_map(34, 2);
        set_mapM_multi_trolls_data(35);
        set_map36_data();

        set_castletunnels_map(37, 3);

        set_map38_data();
        set_placeholder_map(39);

        set_placeholder_map(40);
        set_map41_data();

        set_map42_data();
        set_map43_data();

        set_mapEmberOrcs_data(44, false);
        set_mapEmberOrcs_data(45, true);
        set_mapEmberOrcs_data(46, false);
        set_mapEmberOrcs_data(47, false);
        set_mapEmberOrcs_data(48, false);
        set_mapEmberOrcs_data(49, false);
        set_mapEmberOrcs_data(50, false);
        set_mapEmberOrcs_data(51, false);
        set_mapEmberOrcs_data(52, false);

        set_mapEmberOrcs_data(53, true);

        set_BATTLEFIELD_map_data(54, 18, 24);
        set_BATTLEFIELD_map_data(55, 18, 24);

        set_BATTLEFIELD_map_data(56, 18, 24);
        set_BATTLEFIELD_map_data(57, 18, 24);

        set_map58_data();

        set_map59_data();

        set_map60_data();

        set_mapM_multi_gnomes_data(61, false);
        set_mapM_multi_trolls_data(62);
        set_mapM_multi_gnomes_data(63, true);

        set_map64_data();
        set_map65_data();

        // These are appended exactly as MapAddonData returns them, with no duplicate-id check, so
        // only their position decides their index: the first one lands at index 66 only if maps 0
        // to 65 all succeeded.
        map_data.Add(MAPcontent.set_map66_data());
        map_data.Add(MAPcontent.set_map67_data());
        map_data.Add(MAPcontent.set_map68_data());
        map_data.Add(MAPcontent.set_map69_data());
        map_data.Add(MAPcontent.set_map70_data());
        map_data.Add(MAPcontent.set_map71_data());
        map_data.Add(MAPcontent.set_map72_data());
        map_data.Add(MAPcontent.set_map73_data());
        map_data.Add(MAPcontent.set_map74_data());
        map_data.Add(MAPcontent.set_map75_data());
        map_data.Add(MAPcontent.set_map76_data());
        map_data.Add(MAPcontent.set_map77_data());
        map_data.Add(MAPcontent.set_map78_data());
        map_data.Add(MAPcontent.set_map79_data());
        map_data.Add(MAPcontent.set_map80_data());
        map_data.Add(MAPcontent.set_map81_data());
        map_data.Add(MAPcontent.set_map82_data());
        map_data.Add(MAPcontent.set_map83_data());
        map_data.Add(MAPcontent.set_map84_data());
        map_data.Add(MAPcontent.set_map85_data());
        map_data.Add(MAPcontent.set_map86_data());
        map_data.Add(MAPcontent.set_map87_data());
        map_data.Add(MAPcontent.set_map88_data());
        map_data.Add(MAPcontent.set_map89_data());
        map_data.Add(MAPcontent.set_map90_data());
        map_data.Add(MAPcontent.set_map91_data());
        map_data.Add(MAPcontent.set_map92_data());
        map_data.Add(MAPcontent.set_map93_data());
        map_data.Add(MAPcontent.set_map94_data());
        map_data.Add(MAPcontent.set_map95_data());
        // Local builders resume at 96, which assumes the thirty MAPcontent calls above each added
        // exactly one map (ids 66 to 95). If all builders succeed, map_data ends with 103 entries,
        // ids 0 to 102.
        set_mapM_multi_deepmine_data(96, true);
        set_mapM_multi_deepmine_data(97, true);
        set_mapM_multi_deepmine_data(98, true);

        set_mapM_multi_deepmine_data(99, true);
        map_data.Add(MAPcontent.set_map100_data());

        map_data.Add(MAPcontent.set_map101_data());

        map_data.Add(MAPcontent.set_map102_data());
    }

    /// <summary>
    /// Adds entries to the two drawn-map lists in pairs, so that each owner pair and its purpose
    /// text share an index. Adding to only one list would misalign every later entry.
    /// </summary>
    void init_drawn_maps()
    {

        drawn_map_origin_mapid_npcid = new List<Int2>();
        drawn_map_purposetext = new List<string>();

        // Index 0, the pair (2, 1) with its purpose text, also serves as the fallback that the two
        // drawn-map getters return for an out-of-range index.
        drawn_map_origin_mapid_npcid.Add(new Int2(2, 1));   /// CHAOS RIFT EXIT
        drawn_map_purposetext.Add("TO STEALTHILY REACH THE CHAOS RIFT EXIT.");

        drawn_map_origin_mapid_npcid.Add(new Int2(23, 3));   /// ICE DEMON
        drawn_map_purposetext.Add("TO FIND AND DEFEAT AN ICE DEMON.");

        drawn_map_origin_mapid_npcid.Add(new Int2(23, 5));   /// MASTER FLOATERS
        drawn_map_purposetext.Add("TO FIND AND DEFEAT 3 MASTER FLOATERS.");

        drawn_map_origin_mapid_npcid.Add(new Int2(23, 6));   /// MATURE DRAGON
        drawn_map_purposetext.Add("TO FIND AND DEFEAT A MATURE DRAGON.");

        drawn_map_origin_mapid_npcid.Add(new Int2(23, 7));   //EMBER ORC KING
        drawn_map_purposetext.Add("TO RETRIEVE THE SPELLBOOK FROM THE EMBER ORC KING.");


    }

    /// <summary>
    /// Returns the message shown on entering a map. Ids beyond the table do not throw: they log an
    /// error and return a fixed default cave message.
    /// </summary>
    public string give_mapwalkmessage(int mapid)
    {

        // With all 103 maps built, Count is 103, so ids 0 to 102 pass and 103 falls through to the
        // default.
        if (map_data.Count > mapid)
        {

            return map_data[mapid].walkmessage;
        }

        Debug.LogError("invalid mapid for walkmessage: " + mapid);
        return "Your intrepid group bravely enter the dimly lit, squalid damp cave, the constant dripping of water is heard in the distance as is the squeaking of nervous disturbed bats!";//default WALK MAP message

    }

    /// <summary>
    /// Looks up which map id and npc id a drawn map belongs to, by its index in the drawn-map
    /// lists.
    /// </summary>
    public Int2 give_drawnmap_owner_mapid_npcid(int mapindex)
    {

        if (drawn_map_origin_mapid_npcid.Count > mapindex)
        {

            return drawn_map_origin_mapid_npcid[mapindex];
        }

        Debug.LogError("drawnmap owner array not big enough for mapindex: " + mapindex);
        // Out-of-range indices get entry 0. For example, index 7 against the five entries added by
        // init_drawn_maps logs an error and returns (2, 1). This relies on init_drawn_maps having
        // run.
        return drawn_map_origin_mapid_npcid[0];

    }

    /// <summary>
    /// Same check and fallback as the owner lookup, on the parallel text list, so the same index
    /// gives the matching text.
    /// </summary>
    public string give_drawnmap_purposetext(int mapindex)
    {

        if (drawn_map_purposetext.Count > mapindex)
        {

            return drawn_map_purposetext[mapindex];
        }

        Debug.LogError("drawnmap purpose text not present for index: " + mapindex);
        return drawn_map_purposetext[0];

    }

    /// <summary>
    /// Same pattern for the image: a valid index returns the sprite at that position in
    /// drawn_map_sprites.
    /// </summary>
    public Sprite give_drawnmap_sprite(int mapindex)
    {

        if (drawn_map_sprites.Count > mapindex)
        {

            return drawn_map_sprites[mapindex];
        }

        Debug.LogError("drawnmap image not present: " + mapindex);
        // The fallback relies on drawn_map_sprites holding at least one sprite. With an empty
        // list, reading index 0 throws ArgumentOutOfRangeException.
        return drawn_map_sprites[0];

    }


    /// <summary>
    /// Reports whether a map is flagged as randomised. It is called with ids taken from teleport
    /// points, per the error text.
    /// </summary>
    public bool is_this_map_a_random_one(int mapid)
    {

        if (map_data.Count > mapid)
        {
            return map_data[mapid].is_this_a_randomised_map;
        }

        Debug.LogError("invalid mapid from teleportpoint for random check: " + mapid);
        // Unknown ids are treated as not randomised.
        return false;
    }


    /// <summary>
    /// Builds id 0, the outdoor map BRACYA. Its teleport points lead to most of ids 2 to 19, and to
    /// 60 and 64, and many of its spawners and lights sit on those same coordinates.
    /// </summary>
    void set_map0_data()
    {
        int map_to_use;

        map_to_use = 0;

        // The guard only rejects an id that is already filled. The new map is appended at index
        // Count, not at its id, so every lower id must have been built first.
        if (map_data.Count > map_to_use)
        {
            Debug.LogError("map " + map_to_use + " cannot be set as it already exists");
        }
        else
        {

            MapClass.loot_specs this_rdm_spec_help = new MapClass.loot_specs();
            MapClass.loot_specs this_chest_spec_help = new MapClass.loot_specs();


            // mapid is stored on the object as well as implied by its list position; the two agree
            // only while the build order holds.
            MapClass this_map = new MapClass();
            this_map.mapid = map_to_use;

            this_map.is_this_a_randomised_map = false;
            this_map.is_this_outdoor_map = true;
            this_map.fight_obstacle_chances = create_intlist(150, 0, 0, 20, 0);
            this_map.music_id = 0;


            this_map.mapdisplayname = "BRACYA";


            this_map.walkmessage = "You walk outside, for the first time as a party of adventurers with a role to play, not just peasants that need to be protected.";
            this_map.maptimescale = 10;


            // Two of these lights share coordinates with teleport points below: 135,73 (to id 2)
            // and 201,150 (to id 5).
            this_map.lightsources.Add(new LightsourceClass(60, 38, 85));
            this_map.lightsources.Add(new LightsourceClass(135, 73, 60));
            this_map.lightsources.Add(new LightsourceClass(201, 150, 85));

            // Spawners are positioned by the second and third arguments. For example, the spiders
            // at 125,41 and the skeletons at 198,48 stand on the teleports to ids 3 and 4.
            this_map.monsterspawners.Add(new MonsterSpawnerClass("angry tree", 159, 137, "angry tree", 1, 1, 50, 30, 1, 1, 1, 0, 0, 45, 45, 199, 0, 199, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 155, 80, "vampire bats", 400, 220, 50, 30, 0, 1, 999999, 16, 16, 45, 45, 0, 1, 15, 1));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("bats_unlimited", 170, 207, "vampire bats", 400, 220, 50, 30, 0, 1, 999999, 16, 16, 45, 45, 0, 1, 15, 1));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("spiders", 125, 41, "spiders", 99, 99, 50, 30, 2, 3, 999999, 16, 16, 45, 45, 200, 3, 355, 3));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("skeletons_unlimited", 198, 48, "skeletons", 999, 100, 60, 40, 0, 4, 999999, 16, 16, 45, 45, 0, 1, 255, 2));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("scorpions_unlimited", 46, 205, "scorpions", 900, 900, 50, 30, 3, 3, 999999, 19, 19, 55, 55, 259, 4, 259, 4));
            // Seven orc spawners, one on each teleport into ids 8 to 14, plus one more at 65,112.
            // The eleventh argument follows the label: 2 for "orcs_2 groups", 999999 for the
            // unlimited ones.
            this_map.monsterspawners.Add(new MonsterSpawnerClass("orcs_2 groups", 56, 131, "orcs", 100, 100, 70, 40, 2, 2, 2, 1, 1, 12, 7, 50, 0, 50, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("orcs_2 groups", 67, 126, "orcs", 100, 100, 70, 40, 2, 2, 2, 1, 1, 12, 7, 50, 0, 50, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("orcs_2 groups", 51, 118, "orcs", 100, 100, 70, 40, 2, 2, 2, 1, 1, 12, 7, 50, 0, 50, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("orcs_2 groups", 75, 115, "orcs", 100, 100, 70, 40, 2, 2, 2, 1, 1, 12, 7, 50, 0, 50, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("orcs_2 groups", 66, 107, "orcs", 100, 100, 70, 40, 2, 2, 2, 1, 1, 12, 7, 50, 0, 50, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("orcs_2 groups", 77, 106, "orcs", 100, 100, 70, 40, 2, 2, 2, 1, 1, 12, 7, 50, 0, 50, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("orcs_2 groups", 54, 104, "orcs", 100, 100, 70, 40, 2, 2, 2, 1, 1, 12, 7, 50, 0, 50, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("orcs_unlimited", 65, 112, "orcs", 100, 100, 70, 40, 2, 2, 999999, 16, 16, 50, 40, 50, 3, 50, 3));

            this_map.monsterspawners.Add(new MonsterSpawnerClass("wolves", 185, 138, "wolves", 500, 500, 50, 20, 2, 3, 999999, 18, 18, 45, 45, 75, 2, 175, 2));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("crushers", 116, 170, "crushers", 500, 500, 50, 20, 2, 3, 999999, 18, 18, 45, 45, 15, 2, 75, 2));

            //ants spawners
            this_map.monsterspawners.Add(new MonsterSpawnerClass("ants", 75, 165, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("ants", 95, 168, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("ants", 82, 169, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("ants", 78, 175, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 39, 0, 39, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("ants", 98, 175, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("ants", 105, 176, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("ants", 85, 178, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("ants", 69, 179, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("ants", 101, 182, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("ants", 76, 183, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("ants", 83, 185, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("ants", 96, 186, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("ants", 100, 189, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("ants", 80, 192, "ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            //warrior ants spawners
            this_map.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 75, 165, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 95, 168, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 82, 169, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 78, 175, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 399, 0, 399, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 98, 175, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 105, 176, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 85, 178, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 69, 179, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 101, 182, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 76, 183, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 83, 185, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 96, 186, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 100, 189, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("warrior ants", 80, 192, "warrior ants", 300, 300, 30, 22, 3, 3, 999999, 0, 0, 5, 5, 199, 0, 199, 0));

            // Further wolf and spider spawners at new positions. They repeat the argument pattern
            // of the earlier wolves (185,138) and spiders (125,41) except for position and, for
            // the spiders, a few counts.
            this_map.monsterspawners.Add(new MonsterSpawnerClass("wolves", 137, 133, "wolves", 500, 500, 50, 20, 2, 3, 999999, 18, 18, 45, 45, 75, 2, 175, 2));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("wolves", 118, 208, "wolves", 500, 500, 50, 20, 2, 3, 999999, 18, 18, 45, 45, 75, 2, 175, 2));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("spiders", 145, 46, "spiders", 99, 99, 50, 30, 1, 2, 999999, 16, 16, 45, 45, 80, 2, 125, 2));


            this_map.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ1_unl", 184, 102, "bloated zombie", 999, 100, 60, 40, 0, 1, 999999, 19, 19, 45, 45, 0, 1, 25, 5));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("bloatedZ1_unl", 108, 135, "bloated zombie", 999, 100, 60, 40, 0, 1, 999999, 19, 19, 45, 45, 0, 1, 15, 3));

            // look_texts is filled at keys 1 and 2 only, and each text holds a newline, so it
            // shows on two lines.
            this_map.look_texts[1] = "IT READS:\nTHIEVES WILL BE HANGED!";
            this_map.look_texts[2] = "IT READS:\nSTAY CLEAR OF ANTS!";

            // The first two arguments match spawner and light coordinates on this map. The last
            // one matches ids built in initiate_my_stuff: 8 to 14 are the orc maps, 16 and 17 the
            // abandoned mines.
            this_map.teleportpoints.Add(new TeleportpointClass(135, 73, true, "ENTER", 100, 100, 2));
            this_map.teleportpoints.Add(new TeleportpointClass(125, 41, true, "ENTER", 100, 100, 3));
            this_map.teleportpoints.Add(new TeleportpointClass(198, 48, true, "ENTER", 100, 100, 4));
            this_map.teleportpoints.Add(new TeleportpointClass(201, 150, true, "ENTER", 100, 100, 5));
            this_map.teleportpoints.Add(new TeleportpointClass(158, 77, true, "ENTER", 60, 110, 6));
            this_map.teleportpoints.Add(new TeleportpointClass(59, 39, true, "ENTER", 215, 231, 7));
            this_map.teleportpoints.Add(new TeleportpointClass(56, 131, true, "ENTER", 100, 100, 8));
            this_map.teleportpoints.Add(new TeleportpointClass(67, 126, true, "ENTER", 100, 100, 9));
            this_map.teleportpoints.Add(new TeleportpointClass(51, 118, true, "ENTER", 100, 100, 10));
            this_map.teleportpoints.Add(new TeleportpointClass(75, 115, true, "ENTER", 100, 100, 11));
            this_map.teleportpoints.Add(new TeleportpointClass(66, 107, true, "ENTER", 100, 100, 12));
            this_map.teleportpoints.Add(new TeleportpointClass(77, 106, true, "ENTER", 100, 100, 13));
            this_map.teleportpoints.Add(new TeleportpointClass(54, 104, true, "ENTER", 100, 100, 14));
            this_map.teleportpoints.Add(new TeleportpointClass(28, 196, true, "ENTER", 225, 26, 15));
            this_map.teleportpoints.Add(new TeleportpointClass(118, 180, true, "ENTER", 100, 100, 16));
            this_map.teleportpoints.Add(new TeleportpointClass(126, 167, true, "ENTER", 100, 100, 17));

            this_map.teleportpoints.Add(new TeleportpointClass(37, 27, true, "ENTER", 28, 24, 18));
            // Four teleports at different spots all lead to id 19, each with its own values in the
            // fifth and sixth arguments.
            this_map.teleportpoints.Add(new TeleportpointClass(49, 35, true, "ENTER", 208, 149, 19));
            this_map.teleportpoints.Add(new TeleportpointClass(47, 38, true, "ENTER", 180, 212, 19));
            this_map.teleportpoints.Add(new TeleportpointClass(42, 30, true, "ENTER", 35, 49, 19));
            this_map.teleportpoints.Add(new TeleportpointClass(40, 34, true, "ENTER", 33, 223, 19));

            this_map.teleportpoints.Add(new TeleportpointClass(144, 234, true, "ENTER", 192, 35, 60));

            this_map.teleportpoints.Add(new TeleportpointClass(78, 175, true, "ENTER", 222, 222, 64));

            // Of the three builders here, only map 0 sets multispawn_info_sets, and it sets it to
            // an empty list.
            this_map.multispawn_info_sets = new List<MapData.multispawner>();

            //data for random items at index 1

            this_rdm_spec_help = new MapClass.loot_specs();

            // Find slot 1 has difficulty 0 and yields 1 item and 10 to 45 gold.
            this_rdm_spec_help.difficulty_to_get = 0;

            this_rdm_spec_help.min_rdm_items = 1;
            this_rdm_spec_help.max_rdm_items = 1;

            this_rdm_spec_help.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 50, 300, 100));

            this_rdm_spec_help.min_gold = 10;
            this_rdm_spec_help.max_gold = 45;

            this_rdm_spec_help.minorspellbooks_chance = 5;
            this_rdm_spec_help.minorinsignia_chance = 50;
            this_map.rdmfind_specifics[1] = this_rdm_spec_help;

            //data for random item finds at index 2



            this_rdm_spec_help = new MapClass.loot_specs();

            // Slot 2 has difficulty 13, a fixed count of 3 items from three specs that all carry
            // "of consecration", and no gold (0 to 0).
            this_rdm_spec_help.difficulty_to_get = 13;

            this_rdm_spec_help.min_rdm_items = 3;
            this_rdm_spec_help.max_rdm_items = 3;

            this_rdm_spec_help.rdm_itemspecs.Add(new Lootclass(1, "1h blade", "any", "<blank>", "<blank>", "of consecration", "all", 50, 900, 80));
            this_rdm_spec_help.rdm_itemspecs.Add(new Lootclass(41, "random", "any", "random", "random", "of consecration", "all", 50, 900, 70));
            this_rdm_spec_help.rdm_itemspecs.Add(new Lootclass(61, "staff", "any", "random", "random", "of consecration", "all", 50, 900, 80));

            this_rdm_spec_help.min_gold = 0;
            this_rdm_spec_help.max_gold = 0;

            this_rdm_spec_help.minorspellbooks_chance = 20;
            this_rdm_spec_help.minorinsignia_chance = 75;


            // The find slots are keyed 1 and 2. Each gets its own loot_specs, built from a fresh
            // new before its fields are set.
            this_map.rdmfind_specifics[2] = this_rdm_spec_help;



            //data for chest candidates at index 1

            this_chest_spec_help = new MapClass.loot_specs();

            // Only one chest slot, key 1, is configured: 2 to 3 items and 100 to 125 gold.
            this_chest_spec_help.difficulty_to_get = 0;

            this_chest_spec_help.min_rdm_items = 2;
            this_chest_spec_help.max_rdm_items = 3;

            this_chest_spec_help.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 50, 500, 100));

            this_chest_spec_help.min_gold = 100;
            this_chest_spec_help.max_gold = 125;
            this_chest_spec_help.minorspellbooks_chance = 15;

            this_map.chest_specifics[1] = this_chest_spec_help;

            // All three builders here end with an empty impacts_on_mapentry list.
            this_map.impacts_on_mapentry = new List<MapClass.mapentry_impact>();


            // Lands at index 0 only when map_data was empty, which the earlier Count check
            // ensured.
            map_data.Add(this_map);
        }
    }



    /// <summary>
    /// Shared builder for ids 28, 29, 39 and 40. Each copy is the same CHAOS PLANE map, differing
    /// only in mapid, with no lights, spawners or loot slots.
    /// </summary>
    void set_placeholder_map(int mapid)
    {
        int map_to_use;

        map_to_use = mapid;

        // Same guard as the numbered builders, so a placeholder id below Count is skipped with an
        // error.
        if (map_data.Count > map_to_use)
        {
            Debug.LogError("map " + map_to_use + " cannot be set as placeholder as it already exists");
        }
        else
        {

            MapClass this_map = new MapClass();
            this_map.mapid = map_to_use;

            this_map.is_this_a_randomised_map = false;
            this_map.is_this_outdoor_map = false;
            // The only builder here that sets map_allows_for_sp_regen; maps 0 and 1 keep
            // MapClass's default.
            this_map.map_allows_for_sp_regen = false;
            this_map.fight_obstacle_chances = create_intlist(150, 0, 0, 20, 0);
            this_map.music_id = 12;


            this_map.mapdisplayname = "CHAOS PLANE";


            this_map.walkmessage = "You suddenly find yourself pulled into what feels like another dimension. You want nothing more than to leave immediately.";
            this_map.maptimescale = 4;


            // The single exit leads to id 0 at 137,73, beside map 0's 135,73 teleport.
            this_map.teleportpoints.Add(new TeleportpointClass(100, 100, true, "LEAVE", 137, 73, 0));

            this_map.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

            map_data.Add(this_map);
        }
    }

    /// <summary>
    /// Builds id 1, A RAT CAVE: an indoor map with one light, rat spawners and a boss rat, one
    /// exit, two find slots and one chest slot.
    /// </summary>
    void set_map1_data()
    {
        int map_to_use;

        map_to_use = 1;

        // Map 1 is appended only if map 0 is already present, since it must land at index 1.
        if (map_data.Count > map_to_use)
        {
            Debug.LogError("map " + map_to_use + " cannot be set as it already exists");
        }
        else
        {

            MapClass.loot_specs this_rdm_spec_help = new MapClass.loot_specs();
            MapClass.loot_specs this_chest_spec_help = new MapClass.loot_specs();



            MapClass this_map = new MapClass();

            this_map.mapid = map_to_use;

            this_map.is_this_a_randomised_map = false;
            this_map.is_this_outdoor_map = false;
            // A different five-value list from the one passed for map 0 and the placeholder.
            this_map.fight_obstacle_chances = create_intlist(250, 30, 0, 120, 0);
            this_map.music_id = 1;


            this_map.mapdisplayname = "A RAT CAVE";


            this_map.walkmessage = "As soon as you walked past the radius of light cast by the fires and down into the cave, you see movement in the shadows and animal eyes watching you.";
            this_map.maptimescale = 3;


            this_map.lightsources.Add(new LightsourceClass(100, 100, 95));


            // The eleventh argument tracks the label: 20 for "rats_20", 9999 for "rats_unl" and 1
            // for the boss rat below.
            this_map.monsterspawners.Add(new MonsterSpawnerClass("rats_20", 80, 91, "few rats", 100, 100, 40, 20, 1, 1, 20, 13, 13, 35, 35, 375, 1, 395, 1));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("rats_20", 51, 97, "few rats", 100, 100, 40, 20, 1, 1, 20, 13, 13, 35, 35, 275, 1, 295, 1));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("rats_20", 83, 122, "few rats", 100, 100, 40, 20, 1, 1, 20, 13, 13, 35, 35, 275, 1, 295, 1));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("rats_20", 75, 141, "rats", 100, 100, 40, 20, 1, 1, 20, 13, 13, 35, 35, 275, 1, 295, 1));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("rats_unl", 67, 162, "rats", 300, 300, 50, 30, 2, 2, 9999, 16, 16, 45, 45, 75, 2, 75, 2));
            this_map.monsterspawners.Add(new MonsterSpawnerClass("rats_unl", 50, 160, "rats", 300, 300, 50, 30, 2, 2, 9999, 16, 16, 45, 45, 75, 2, 75, 2));

            this_map.monsterspawners.Add(new MonsterSpawnerClass("boss rat", 58, 152, "boss rat", 0, 0, 50, 20, 1, 1, 1, 1, 1, 35, 35, 975, 1, 975, 1));


            // The exit sits at 100,100, the same pair map 0's teleports pass for most targets, and
            // leads to id 2 at 64,118.
            this_map.teleportpoints.Add(new TeleportpointClass(100, 100, true, "LEAVE", 64, 118, 2));


            //data for fixed item finds at index 1

            this_rdm_spec_help = new MapClass.loot_specs();

            this_rdm_spec_help.difficulty_to_get = 0;

            // No random items are drawn for slot 1 (0 to 0), even though a random spec is listed.
            // This slot's one item comes from the fixed_itemfinds entry, the only use of that list
            // here.
            this_rdm_spec_help.min_rdm_items = 0;
            this_rdm_spec_help.max_rdm_items = 0;

            this_rdm_spec_help.rdm_itemspecs.Add(new Lootclass(-1, "random", "cl", "random", "random", "random", "all", 50, 700, 100));
            this_rdm_spec_help.fixed_itemfinds.Add(new Lootclass(120, "ranged", "any", "masterwork", "<blank>", "<blank>", "all", 50, 700, 100));

            this_rdm_spec_help.min_gold = 10;
            this_rdm_spec_help.max_gold = 25;

            this_rdm_spec_help.minorspellbooks_chance = 0;
            this_rdm_spec_help.minorinsignia_chance = 0;

            this_map.rdmfind_specifics[1] = this_rdm_spec_help;

            //data for random item finds at index 2

            this_rdm_spec_help = new MapClass.loot_specs();

            this_rdm_spec_help.difficulty_to_get = 0;

            this_rdm_spec_help.min_rdm_items = 1;
            // Slot 2 gives 1 to 2 items, and the item spec's eighth and ninth arguments are 50 and
            // 140, lower than in slot 1.
            this_rdm_spec_help.max_rdm_items = 2;

            this_rdm_spec_help.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 50, 140, 100));

            this_rdm_spec_help.min_gold = 10;
            this_rdm_spec_help.max_gold = 45;

            this_rdm_spec_help.minorspellbooks_chance = 0;
            this_rdm_spec_help.minorinsignia_chance = 0;

            this_map.rdmfind_specifics[2] = this_rdm_spec_help;



            //data for chest candidates at index 1

            this_chest_spec_help = new MapClass.loot_specs();

            this_chest_spec_help.difficulty_to_get = 0;

            // The chest holds 3 to 5 items and 300 to 525 gold, the largest ranges on this map.
            this_chest_spec_help.min_rdm_items = 3;
            this_chest_spec_help.max_rdm_items = 5;

            this_chest_spec_help.rdm_itemspecs.Add(new Lootclass(-1, "random", "any", "random", "random", "random", "all", 250, 900, 100));

            this_chest_spec_help.min_gold = 300;
            this_chest_spec_help.max_gold = 525;

            this_chest_spec_help.minorspellbooks_chance = 500;
            this_chest_spec_help.minorinsignia_chance = 75;
            this_map.chest_specifics[1] = this_chest_spec_help;

            this_map.impacts_on_mapentry = new List<MapClass.mapentry_impact>();




            // Appended last, after the loot slots and entry impacts are set, so the stored map is
            // complete once it is in the table.
            map_data.Add(this_map);
        }
    }

}
