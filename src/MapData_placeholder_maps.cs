/*
 * Registers map definitions in map_data for maps whose content is not held here. Fixed-id maps
 * pass their id to set_placeholder_map. Each dungeon builder fixes a name and an entry text, fixes
 * or forwards a room range, and hands off to set_random_map. That method fills a new MapClass with
 * shared settings and loot tables, then appends it, so the order of builder calls decides where
 * each map lands.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// The builders that initiate_my_stuff calls for maps whose own content is not in this project.
/// The fixed maps are placeholders under their own ids; the random dungeons are built from their
/// parameters, the way set_mapM_multi_gnomes_data builds one.
/// </summary>
public partial class MapData : MonoBehaviour
{

    /// <summary>
    /// Each of these ten forwards only its own id; nothing else differs between them.
    /// </summary>
    void set_map2_data() { set_placeholder_map(2); }
    void set_map3_data() { set_placeholder_map(3); }
    void set_map4_data() { set_placeholder_map(4); }
    void set_map5_data() { set_placeholder_map(5); }
    void set_map31_data() { set_placeholder_map(31); }
    void set_map32_data() { set_placeholder_map(32); }
    void set_map36_data() { set_placeholder_map(36); }
    void set_map38_data() { set_placeholder_map(38); }
    void set_map64_data() { set_placeholder_map(64); }
    void set_map65_data() { set_placeholder_map(65); }


    void set_Orc_map_data(int mapid, int min_rooms, int max_rooms, bool force_boss)
    {
        set_random_map(mapid, min_rooms, max_rooms, force_boss, false, "ORC CAVE",
            "You enter the orc cave. The stench of the camp hits you, and you hear grunts further in.");
    }

    void set_ABANDONED_MINE_map_data(int mapid, int min_rooms, int max_rooms, bool force_boss)
    {
        set_random_map(mapid, min_rooms, max_rooms, force_boss, false, "ABANDONED MINE",
            "You climb down into the abandoned mine. Rotten beams hold up the tunnels, and something has been living here since the miners left.");
    }

    /// <summary>
    /// Unlike the cave and mine builders, this one takes no boss flag and never forces a boss room,
    /// though set_random_map still permits one.
    /// </summary>
    void set_BATTLEFIELD_map_data(int mapid, int min_rooms, int max_rooms)
    {
        set_random_map(mapid, min_rooms, max_rooms, false, false, "BATTLEFIELD",
            "You step onto the old battlefield. Broken weapons and bones lie everywhere, and not all of the fallen are resting.");
    }

    void set_castletunnels_map(int mapid, int tunnel_number)
    {
        // The room range is fixed at 8 to 12, and the tunnel number changes only the display name,
        // so tunnel 2 shows as "CASTLE TUNNELS 2".
        set_random_map(mapid, 8, 12, false, false, "CASTLE TUNNELS " + tunnel_number,
            "You descend into the tunnels below the castle. The air is cold and the passages branch in every direction.");
    }

    void set_mapEmberOrcs_data(int mapid, bool force_boss)
    {
        set_random_map(mapid, 10, 14, force_boss, false, "EMBER ORC CAVE",
            "You enter the cave of the ember orcs. The walls glow with heat, and drums echo from deep inside.");
    }

    void set_mapM_multi_deepmine_data(int mapid, bool force_boss)
    {
        // The only builder that marks its map as multispawned; its 14 to 20 rooms are also the
        // largest range here.
        set_random_map(mapid, 14, 20, force_boss, true, "DEEP MINE",
            "You follow the shaft down into the deep mine. The tunnels go far deeper than any miner should have dug.");
    }


    /// <summary>
    /// Builds one random dungeon from its parameters and appends it, refusing an id that is already
    /// taken. The loot tables are those of set_mapM_multi_gnomes_data; a forced boss triples the
    /// maximum item values.
    /// </summary>
    void set_random_map(int mapid, int min_rooms, int max_rooms, bool force_boss, bool multispawned, string displayname, string walkmessage)
    {
        // Any id below the current count is refused: with 5 maps stored, ids 0 to 4 are rejected.
        // A higher id is still appended at position Count, so index and mapid match only when
        // builders run in ascending id order without gaps.
        if (map_data.Count > mapid)
        {
            Debug.LogError("map " + mapid + " cannot be set as it already exists");
            return;
        }

        MapClass m = new MapClass();
        m.mapid = mapid;
        m.is_this_a_randomised_map = true;
        m.am_I_a_multispawned_map = multispawned;

        m.randommap_exitbuttontext = "LEAVE";
        m.randommap_dgn_type = 0;
        m.randommap_can_contain_bossroom = true;
        // A boss room is always allowed; force_boss only decides whether one is required.
        m.randommap_must_contain_bossroom = force_boss;
        m.randommap_min_rooms = min_rooms;
        m.randommap_max_rooms = max_rooms;
        m.randommap_vastness = 12;
        m.is_this_outdoor_map = false;
        m.fight_obstacle_chances = create_intlist(150, 0, 0, 30, 5);

        m.music_id = 3;
        m.mapdisplayname = displayname;
        m.walkmessage = walkmessage;
        m.maptimescale = 3;

        // Only the fifth loot-spec argument is scaled: tier 1 random finds go from 240 to 720 with
        // a forced boss, and every other value stays as written.
        int forcedboss_donations = 1;
        if (force_boss) forcedboss_donations = 3;

        m.rdmfind_specifics[1] = set_SIMPLE_lootspec(0, 1, 1, 30, 240 * forcedboss_donations, 12, 110, 10, 125);
        m.rdmfind_specifics[2] = set_SIMPLE_lootspec(0, 1, 2, 90, 340 * forcedboss_donations, 12, 210, 30, 355);
        m.rdmfind_specifics[3] = set_SIMPLE_lootspec(12, 1, 2, 230, 640 * forcedboss_donations, 62, 410, 80, 825);
        m.rdmfind_specifics[4] = set_SIMPLE_lootspec(20, 2, 2, 530, 2440 * forcedboss_donations, 112, 510, 90, 1435);

        m.chest_specifics[1] = set_SIMPLE_lootspec(0, 1, 2, 30, 240 * forcedboss_donations, 32, 340, 10, 315);
        m.chest_specifics[2] = set_SIMPLE_lootspec(10, 1, 2, 80, 340 * forcedboss_donations, 62, 540, 30, 125);
        m.chest_specifics[3] = set_SIMPLE_lootspec(14, 1, 3, 230, 640 * forcedboss_donations, 212, 840, 250, 400);
        m.chest_specifics[4] = set_SIMPLE_lootspec(18, 2, 3, 430, 1640 * forcedboss_donations, 412, 1340, 500, 2700);

        // Each map gets its own new, empty list.
        m.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

        map_data.Add(m);
    }

}
