/*
 * Builds MapData on a new GameObject with initiate_my_stuff and checks the result: 103 maps stored
 * at the index equal to their id, rebuilding on a repeated call, walk messages, random versus
 * fixed maps, drawn-map getters with their fallback past the end, and the fixed item finds of map
 * 21.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MapDataTests
    {
        /// <summary>
        /// Each test builds its own MapData, so no map list is shared between tests.
        /// </summary>
        static MapData built_mapdata()
        {
            MapData md = new GameObject("DM").AddComponent<MapData>();
            md.initiate_my_stuff();
            return md;
        }

        [Fact]
        public void initiate_my_stuff_builds_maps_0_to_102_at_their_ids()
        {
            MapData md = built_mapdata();
            // Index equals mapid for every entry, so map_data[i] can serve as a lookup by map id.
            Assert.Equal(103, md.map_data.Count);
            for (int i = 0; i < md.map_data.Count; i++)
            {
                Assert.Equal(i, md.map_data[i].mapid);
            }
        }

        [Fact]
        public void calling_initiate_my_stuff_twice_rebuilds_the_maps()
        {
            MapData md = built_mapdata();
            // A second call must replace the list, not append to it; the count stays 103 and the
            // last entry keeps id 102.
            md.initiate_my_stuff();
            Assert.Equal(103, md.map_data.Count);
            Assert.Equal(102, md.map_data[102].mapid);
        }

        [Fact]
        public void walkmessage_of_a_known_map()
        {
            MapData md = built_mapdata();
            Assert.StartsWith("You walk outside, for the first time as a party", md.give_mapwalkmessage(0));
        }

        [Fact]
        public void walkmessage_past_the_end_is_the_default_cave_message()
        {
            MapData md = built_mapdata();
            // 103 is one past the last map, which yields the default cave walk message.
            Assert.StartsWith("Your intrepid group bravely enter the dimly lit", md.give_mapwalkmessage(103));
        }

        [Fact]
        public void fixed_and_random_maps_are_told_apart()
        {
            MapData md = built_mapdata();
            Assert.False(md.is_this_map_a_random_one(0));
            Assert.True(md.is_this_map_a_random_one(35));
            Assert.True(md.is_this_map_a_random_one(61));
        }

        [Fact]
        public void drawnmap_getters_for_a_known_index()
        {
            MapData md = built_mapdata();
            Assert.Equal(new SpriteTile.Int2(23, 6), md.give_drawnmap_owner_mapid_npcid(3));
            Assert.Equal("TO FIND AND DEFEAT A MATURE DRAGON.", md.give_drawnmap_purposetext(3));
        }

        [Fact]
        public void drawnmap_getters_past_the_end_fall_back_to_entry_0()
        {
            MapData md = built_mapdata();
            // Drawn-map index 5 lies past the end, and both getters return the values of entry 0.
            Assert.Equal(new SpriteTile.Int2(2, 1), md.give_drawnmap_owner_mapid_npcid(5));
            Assert.Equal("TO STEALTHILY REACH THE CHAOS RIFT EXIT.", md.give_drawnmap_purposetext(5));
        }

        [Fact]
        public void map21_keeps_both_the_armour_find_and_the_ring_find()
        {
            MapClass map21 = built_mapdata().map_data[21];
            // Slots 3 and 4 of map 21's random finds each hold a fixed item, with ids 191 and 357.
            Assert.Equal(191, map21.rdmfind_specifics[3].fixed_itemfinds[0].item_ID);
            Assert.Equal(357, map21.rdmfind_specifics[4].fixed_itemfinds[0].item_ID);
        }
    }
}
