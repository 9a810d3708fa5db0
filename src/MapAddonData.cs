/*
 * Builds maps 66 to 95 and 100 to 102, each through a one-line set_ method that passes its own id
 * to placeholder_map, so all of them share one set of settings and differ only in mapid. Every
 * call makes a fresh MapClass, so no two of these maps share a list or dictionary.
 */
using System.Collections.Generic;


/// <summary>
/// The second set of map builders, for maps 66 to 95 and 100 to 102. Their own content is not in
/// this project, so each map is the CHAOS PLANE of MapData.set_placeholder_map under its own id.
/// MapData.initiate_my_stuff appends the results in order.
/// </summary>
public class MapAddonData
{

    public MapClass set_map66_data() { return placeholder_map(66); }
    /// <summary>
    /// Map 67 is the target that maps 6 and 7 of MapData switch their LEAVE points to once quest 60
    /// is completed or rewarded.
    /// </summary>
    public MapClass set_map67_data() { return placeholder_map(67); }
    public MapClass set_map68_data() { return placeholder_map(68); }
    public MapClass set_map69_data() { return placeholder_map(69); }
    public MapClass set_map70_data() { return placeholder_map(70); }
    public MapClass set_map71_data() { return placeholder_map(71); }
    public MapClass set_map72_data() { return placeholder_map(72); }
    public MapClass set_map73_data() { return placeholder_map(73); }
    public MapClass set_map74_data() { return placeholder_map(74); }
    public MapClass set_map75_data() { return placeholder_map(75); }
    public MapClass set_map76_data() { return placeholder_map(76); }
    public MapClass set_map77_data() { return placeholder_map(77); }
    public MapClass set_map78_data() { return placeholder_map(78); }
    public MapClass set_map79_data() { return placeholder_map(79); }
    public MapClass set_map80_data() { return placeholder_map(80); }
    public MapClass set_map81_data() { return placeholder_map(81); }
    public MapClass set_map82_data() { return placeholder_map(82); }
    public MapClass set_map83_data() { return placeholder_map(83); }
    public MapClass set_map84_data() { return placeholder_map(84); }
    public MapClass set_map85_data() { return placeholder_map(85); }
    public MapClass set_map86_data() { return placeholder_map(86); }
    public MapClass set_map87_data() { return placeholder_map(87); }
    public MapClass set_map88_data() { return placeholder_map(88); }
    public MapClass set_map89_data() { return placeholder_map(89); }
    public MapClass set_map90_data() { return placeholder_map(90); }
    public MapClass set_map91_data() { return placeholder_map(91); }
    public MapClass set_map92_data() { return placeholder_map(92); }
    public MapClass set_map93_data() { return placeholder_map(93); }
    public MapClass set_map94_data() { return placeholder_map(94); }
    public MapClass set_map95_data() { return placeholder_map(95); }
    public MapClass set_map100_data() { return placeholder_map(100); }
    public MapClass set_map101_data() { return placeholder_map(101); }
    public MapClass set_map102_data() { return placeholder_map(102); }


    /// <summary>
    /// A closed, indoor map with no sp regen and a single LEAVE point back to map 0 at 137,73.
    /// </summary>
    MapClass placeholder_map(int mapid)
    {
        // Fields not set here keep the MapClass constructor's values, so the plane has no lights,
        // spawners, chests, finds or look texts.
        MapClass this_map = new MapClass();
        this_map.mapid = mapid;

        this_map.is_this_a_randomised_map = false;
        this_map.is_this_outdoor_map = false;
        // Set explicitly because MapClass starts this flag at true.
        this_map.map_allows_for_sp_regen = false;
        this_map.fight_obstacle_chances = new List<int> { 150, 0, 0, 20, 0 };
        this_map.music_id = 12;

        this_map.mapdisplayname = "CHAOS PLANE";

        this_map.walkmessage = "You suddenly find yourself pulled into what feels like another dimension. You want nothing more than to leave immediately.";
        // With 6 time units to a game tick and 4 added per step, three steps here pass two ticks.
        this_map.maptimescale = 4;

        // The only teleport point stands at 100,100 and leads to 137,73 on map 0. The arguments
        // follow the same order as the x@y@flag@text@tx@ty@tmap strings of map-entry impacts.
        this_map.teleportpoints.Add(new TeleportpointClass(100, 100, true, "LEAVE", 137, 73, 0));

        // Replaces the constructor's empty list with another empty one, so these maps apply no
        // quest-gated changes on entry.
        this_map.impacts_on_mapentry = new List<MapClass.mapentry_impact>();

        return this_map;
    }

}
