/*
 * Plays the world screen through the host: entering it, single steps, taps, dungeon runs, light by
 * hour and place, spawners and their groups, and the changes a map makes when it is entered. The
 * JOBS tests click handlers or tap tiles and read back the values on the layers the screen draws,
 * while the RULES tests call WorldInput members such as movementpossible, reset_lighting_options
 * and execute_questtriggered_mapchanges directly. Levels come from WorldScene's level helper or
 * from hand-written lines that give layer, x and y first, and most tests run on map 0 with the
 * party starting at 137,73. Each test builds its own scene, so no state carries from one test to
 * the next.
 */
using System.Collections.Generic;
using System.IO;
using Host;
using SpriteTile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.WorldScene;

namespace Tests
{
    /// <summary>The world screen, played through the host: entering, walking, running, day and night,
    /// monster groups and the changes quests make on entering a map.</summary>
    public class WorldTests
    {
        /// <summary>
        /// A new instance is made for every test, so every test draws the same random sequence.
        /// </summary>
        public WorldTests()
        {
            UnityEngine.Random.InitState(11);
        }

        // JOBS ---------------------------------------------------------------

        [Fact]
        public void entering_the_world_shows_a_hint_then_the_map_name_the_version_and_the_lit_view()
        {
            // Two tiles above the start water, which hides nothing, and two to the right of it a wall,
            // which hides the tiles behind it.
            Scene s = started(0, level(137, 75, "w.#"));
            // The first changes() result is dropped; the one taken after the popup closes is
            // searched for the map name and version.
            s.changes();
            s.call("CharCreation.create_default_party_and_continue");
            // Ten frames in, the loading popup is up with a hint; after wait(2) it has closed.
            s.frames(10);
            Assert.True(shown(s, "LoadingPopupPanel"));
            Assert.NotEqual("", text(s, "LoadingPopupHintLabel"));
            s.wait(2);
            Assert.False(shown(s, "LoadingPopupPanel"));
            string screen = s.changes();
            Assert.Contains("MapNameText: BRACYA", screen);
            Assert.Contains("VersionText: version 1.0", screen);
            // By day what the party sees is unshaded on the lighting layer; behind the wall is dark.
            Assert.Equal(-1, tile(139, 75, 12));
            // Row 75 holds water at 137, floor at 138 and a wall at 139. 137,76 lies behind the
            // water and is still unshaded; 141,77 lies on the line from 137,73 through the wall at
            // 139,75, so it is shaded.
            Assert.Equal(-1, tile(137, 76, 12));
            Assert.Equal(320, tile(141, 77, 12));
        }

        [Fact]
        public void an_arrow_click_moves_one_tile_passes_time_and_redraws_but_not_into_a_wall()
        {
            Scene s = world(0, level(137, 75, "#"));
            int time = party_of(s).totalgametime;
            // One step up from 137,73 costs one tick of game time; layer 2 is empty on the tile
            // left behind and filled on the new one.
            s.line("WorldMgr.UpBtn_clicked true");
            Assert.Equal((137, 74), at(s));
            Assert.Equal(time + 1, party_of(s).totalgametime);
            Assert.Equal(-1, tile(137, 73, 2));
            Assert.NotEqual(-1, tile(137, 74, 2));

            // The next step up would enter the wall at 137,75: the crosshair shows on the wall,
            // and after the wait the party is still on 137,74 with no time passed.
            s.call("WorldMgr.UpBtn_clicked true");
            Assert.Equal(190, tile(137, 75, 14)); // the red crosshair on the wall
            s.wait(2);
            Assert.Equal((137, 74), at(s));
            Assert.Equal(time + 1, party_of(s).totalgametime);
        }

        [Fact]
        public void a_tapped_tile_is_walked_to_step_by_step_and_an_unreachable_one_gets_the_red_crosshair()
        {
            // A walled cell below the start; through its fence the party sees in but cannot walk in.
            Scene s = world(0, level(136, 70, "#f#", "#.#", "###"));
            // 137,69 is the open tile inside the cell; the fence at 137,70 and the walls round it
            // leave no path, so the tap only marks it and the party stays on 137,73.
            s.tap(137, 69);
            Assert.Equal(190, tile(137, 69, 14));
            Assert.Equal((137, 73), at(s));

            s.tap(140, 71);
            Assert.Equal(189, tile(140, 71, 14)); // the green crosshair on the target
            // posx - 137 + 73 - posy is the x gained plus the y lost; toward 140,71 one step to
            // 138,73 or to 137,72 gives 1.
            Assert.Equal(1, party_of(s).posx - 137 + 73 - party_of(s).posy); // the first step is taken at once
            // After the wait the party stands on the target and the crosshair there is cleared.
            s.wait(3);
            Assert.Equal((140, 71), at(s));
            Assert.Equal(-1, tile(140, 71, 14));
        }

        [Fact]
        public void a_dungeon_run_keeps_stepping_until_a_wall_stops_it()
        {
            // The level puts a wall at 143,73 on the party's row, six tiles to the right.
            Scene s = world(0, level(143, 73, "#"));
            s.line("WorldMgr.DgnRunBtn_clicked");
            // The run flag is set on the party and its indicator shown before any step is taken.
            Assert.True(party_of(s).dungeon_run_active);
            Assert.True(shown(s, "DungeonRunActiveImage"));
            // With the run on, one click right keeps stepping from 137,73 and stops at 142,73, the
            // last tile before the wall.
            s.line("WorldMgr.RightBtn_clicked true");
            s.wait(2);
            Assert.Equal((142, 73), at(s));
        }

        [Fact]
        public void at_night_only_the_party_light_and_the_light_sources_show_the_land()
        {
            // Map 0 has a light source on the entrance at 135,73.
            Scene s = world(0, "256 256");
            // Four steps right each pass a tick and take the party to 141,73; by day 148,73, seven
            // tiles on, is still unshaded on layer 12.
            int time = party_of(s).totalgametime;
            for (int i = 0; i < 4; i++) s.line("WorldMgr.RightBtn_clicked true");
            Assert.Equal(time + 4, party_of(s).totalgametime);
            Assert.Equal(-1, tile(148, 73, 12));

            // Setting 199 and stepping once brings time to 200, the hour the lighting test below
            // treats as night; the step lands on 142,73.
            party_of(s).totalgametime = 199;
            s.line("WorldMgr.RightBtn_clicked true");
            Assert.Equal((142, 73), at(s));
            // The party's own light still reaches the next tile. 135,73 and 149,73 are both seven
            // tiles away, yet only 135,73, with its light source, is dim rather than dark.
            Assert.Equal(-1, tile(143, 73, 12));
            Assert.Equal(340, tile(135, 73, 12)); // dim, by the light source
            Assert.Equal(342, tile(149, 73, 12)); // dark, as far the other way
        }

        [Fact]
        public void near_a_spawner_a_group_appears_closes_in_and_the_fight_opens()
        {
            Scene s = world(0, "256 256");
            place(s, 159, 131); // six tiles above the angry tree's spawner at 159,137
            Partyclass party = party_of(s);
            // Records whether the first group was ever seen below y 137, the spawner's row, and so
            // nearer the party at y 131, before the fight opened.
            bool came_closer = false;
            for (int i = 0; i < 60 && !shown(s, "FightScreenPanel"); i++)
            {
                s.line("WorldMgr.wait_action");
                if (party.mgrposy.Count > 0 && party.mgrposy[0] < 137) came_closer = true;
            }
            Assert.True(came_closer);
            // When the fight opens the world view is hidden, the fight panel names the group, and
            // no group is left in the party's lists.
            Assert.False(shown(s, "WorldViewPanel"));
            Assert.Equal("FIGHT\nangry tree", text(s, "FightScreenPanel"));
            Assert.Empty(party.mgrposx);
        }

        [Fact]
        public void entering_the_damp_cave_with_quest_60_done_clears_its_rockfall_and_turns_its_exit()
        {
            // Only map 6 gets a level here, one layer 1 tile at 81,122, which is gone once the
            // party is inside the cave with quest 60 fulfilled.
            Scene s = world(6, "256 256\n1 81 122 0 5");
            party_of(s).register_new_quest_and_timestamp(60);
            party_of(s).update_quest_as_fulfilled(60, false);
            // From 157,77 one step right reaches 158,77, where the teleport button reads ENTER.
            place(s, 157, 77);
            s.line("WorldMgr.RightBtn_clicked true"); // onto the cave's entrance
            Assert.Equal("ENTER", text(s, "TeleportBtnText"));
            s.line("WorldMgr.TeleportBtn_clicked");
            Assert.Equal("A DAMP CAVE", text(s, "MapNameText"));
            Assert.Equal(-1, tile(81, 122, 1));
            // Leaving now takes the party to map 67.
            s.line("WorldMgr.TeleportBtn_clicked"); // LEAVE
            Assert.Equal(67, party_of(s).currentmap);
        }

        // RULES --------------------------------------------------------------

        [Fact]
        public void walls_water_fences_locked_doors_and_hidden_passages_block_a_step_bridges_and_open_doors_do_not()
        {
            // On row 80 from x 130: wall, water, bridge over water, fence, locked door, open door,
            // secret passage, plain floor.
            Scene s = world(0, "256 256\n0 130 80 0 100\n0 131 80 10 200\n0 132 80 10 200\n1 132 80 4 348\n"
                + "0 133 80 0 1\n1 133 80 0 100\n0 134 80 0 1\n7 134 80 10 4 5\n0 135 80 0 1\n7 135 80 10 4 1\n"
                + "0 136 80 0 1\n6 136 80 0 1 1\n0 137 80 0 1");
            WorldInput w = world_of(s);
            string passable = "";
            // One letter per x from 130 to 137: y where movementpossible allows a step, n where it
            // does not.
            for (int x = 130; x < 138; x++) passable += w.movementpossible(new Int2(x, 80)) ? "y" : "n";
            Assert.Equal("nnynnyny", passable);

            // Once the party's records hold the door at 134,80 as unlocked and the passage at
            // 136,80 as revealed, both tiles let the party through.
            party_of(s).record_a_door_being_unlocked(0, 134, 80);
            party_of(s).record_a_secret_being_revealed(0, 136, 80);
            Assert.True(w.movementpossible(new Int2(134, 80)));
            Assert.True(w.movementpossible(new Int2(136, 80)));
            // Not the party's own tile, nor the map's edge.
            Assert.False(w.movementpossible(new Int2(137, 73)));
            Assert.False(w.movementpossible(new Int2(0, 73)));
        }

        [Fact]
        public void a_dungeon_run_follows_a_corridor_round_its_bend_and_stops_at_a_fork_or_an_exit()
        {
            // A corridor up from 151,73 that bends right at 151,79 and forks at 158,79.
            Scene s = world(0, level(150, 80,
                "##########",
                "#.........",
                "#.######.#",
                "#.#    #.#",
                "#.#    ###",
                "#.#",
                "#.#",
                "#.#",
                "###"));
            // Running left from 137,73, outside the corridor, stops at 135,73 rather than walking
            // past the exit.
            s.line("WorldMgr.DgnRunBtn_clicked");
            s.line("WorldMgr.LeftBtn_clicked true");
            s.wait(2);
            Assert.Equal((135, 73), at(s)); // the entrance to map 2
            Assert.True(shown(s, "TeleportBtn"));

            // From the foot of the corridor the run goes up to 151,79, turns right along row 79 by
            // itself and stops at 158,79, where the way down to 158,78 and the way on to 159,79
            // split.
            place(s, 151, 73);
            s.line("WorldMgr.UpBtn_clicked true");
            s.wait(4);
            Assert.Equal((158, 79), at(s));
        }

        [Fact]
        public void by_hour_place_light_spell_and_option_the_party_sees_four_and_ten_tiles_far()
        {
            Scene s = world(0, "256 256");
            WorldInput w = world_of(s);
            Partyclass party = party_of(s);
            // seen_at sets the hour, redraws the lighting and reads layer 12 four and ten tiles
            // right of the party, -1 meaning unshaded.
            string seen_at(int hour)
            {
                party.totalgametime = hour;
                w.reset_lighting_options();
                return tile(party.posx + 4, party.posy, 12) + "/" + tile(party.posx + 10, party.posy, 12);
            }
            Assert.Equal("-1/-1", seen_at(100)); // day
            Assert.Equal("-1/340", seen_at(160)); // dusk
            Assert.Equal("340/342", seen_at(200)); // night
            // With the day and night cycle off, hour 200 looks like day; the cycle is set back to
            // normal for the rest of the test.
            s.DM.GetComponent<SaveLoadScript>().daynightcycle = "off";
            Assert.Equal("-1/-1", seen_at(200));
            s.DM.GetComponent<SaveLoadScript>().daynightcycle = "normal";

            // Indoors it is dark at any hour, unless a light spell shines.
            party.currentmap = 6;
            place(s, 100, 100);
            Assert.Equal("340/342", seen_at(100));
            party.lightspellstrength = 200;
            Assert.Equal("-1/-1", seen_at(100));

            // Without shaded known areas an open quest 60 hides the shade layer; once it is done, the shade returns.
            s.DM.GetComponent<SaveLoadScript>().known_areas_shaded = false;
            party.register_new_quest_and_timestamp(60);
            // Each change to quest 60 is followed by a wait_action before the active state of
            // layer 12 is checked.
            s.line("WorldMgr.wait_action");
            Assert.False(Tile.GetLayerActive(12));
            party.update_quest_as_fulfilled(60, false);
            s.line("WorldMgr.wait_action");
            Assert.True(Tile.GetLayerActive(12));
        }

        [Fact]
        public void a_spawner_spawns_only_in_its_ring_and_below_its_caps_by_day_and_by_night()
        {
            Scene s = world(0, "256 256");
            Partyclass party = party_of(s);
            party.totalgametime = 100;
            // The spawner at 150,73 allows one group by day, two by night, three in all, with a
            // too-close distance of 2; the party at 137,73 is 13 tiles off, beyond the 10 the
            // helper allows.
            spawners(s, spawner(150, 73, "wolves", 1, 2, 3, 2, 1));
            s.line("WorldMgr.wait_action"); // 13 tiles off: too far
            Assert.Empty(party.mgrposx);
            // 148,74 is 2 off on x and 1 on y, not farther than 2 on either axis.
            place(s, 148, 74); // within 2 tiles on both axes: too close
            s.line("WorldMgr.wait_action");
            Assert.Empty(party.mgrposx);

            // 146,73 is 4 off on x, farther than 2 and under 10, so a group spawns; the second
            // wait adds none, since the day cap is 1.
            place(s, 146, 73);
            s.line("WorldMgr.wait_action");
            s.line("WorldMgr.wait_action");
            Assert.Equal(new List<string> { "wolves" }, party.mgrTypename); // one at a time by day

            // Time 200 is night, with a cap of 2. Setting spawner 0's count to 2 and then back to
            // 0 shows that the lifetime cap, not the night cap, holds back the second group.
            party.totalgametime = 200;
            party.override_spawnergroupkill(0, 2); // with the one about, the lifetime cap of 3 is reached
            s.line("WorldMgr.wait_action");
            Assert.Single(party.mgrposx);
            party.override_spawnergroupkill(0, 0);
            s.line("WorldMgr.wait_action");
            Assert.Equal(2, party.mgrposx.Count); // two at a time by night
        }

        [Fact]
        public void only_groups_right_beside_the_party_join_the_fight_and_leave_the_map()
        {
            Scene s = world(0, "256 256");
            // Spiders at 138,74 are diagonal to the party at 137,73, orcs straight above, wolves
            // straight left; the fight lists wolves then orcs, and the spiders stay on the map.
            spawners(s, spawner(138, 74, "spiders", 1, 1, 1, 0, 0), spawner(137, 74, "orcs", 1, 1, 1, 0, 0),
                spawner(136, 73, "wolves", 1, 1, 1, 0, 0));
            for (int i = 0; i < 5 && !shown(s, "FightScreenPanel"); i++) s.line("WorldMgr.wait_action");
            Assert.Equal("FIGHT\nwolves\norcs", text(s, "FightScreenPanel"));
            Assert.Equal(new List<string> { "spiders" }, party_of(s).mgrTypename);
        }

        [Fact]
        public void a_map_entry_change_applies_only_when_every_quest_requirement_holds()
        {
            Scene s = world(0, "256 256");
            WorldInput w = world_of(s);
            Partyclass party = party_of(s);
            party.register_new_quest_and_timestamp(1);
            party.register_new_quest_and_timestamp(2);
            party.update_quest_as_fulfilled(2, false);
            // Quest 3 is rewarded without having been given; with 1 open, 2 fulfilled and 4
            // unknown, each state is covered.
            party.update_partyquest_as_rewarded(3, 0, 0, 3);
            // Quest 4 stays unknown. Change n, when it applies, sets a tile at n,10.
            w.themap.impacts_on_mapentry = new List<MapClass.mapentry_impact>();
            MapClass.mapentry_impact[] change = new MapClass.mapentry_impact[15];
            // Each change n sets layer 4 tile 1 at n,10, so reading row 10 afterwards shows which
            // changes applied.
            for (int n = 0; n < change.Length; n++)
            {
                change[n] = new MapClass.mapentry_impact();
                change[n].changes_tiles = true;
                change[n].tiles_it_sets.Add("4x" + n + "x10x0x1");
                w.themap.impacts_on_mapentry.Add(change[n]);
            }
            // Each even change names a requirement that holds and the odd one after it the same
            // kind that fails: 4 is ungiven but 1 is not, 1 is open but 2 is fulfilled, 2 is
            // fulfilled and unrewarded but 3 is rewarded, and so on.
            change[0].quests_that_are_requirements_to_be_ungiven.Add(4);
            change[1].quests_that_are_requirements_to_be_ungiven.Add(1);
            change[2].quests_that_are_requirements_to_be_open.Add(1);
            change[3].quests_that_are_requirements_to_be_open.Add(2);
            change[4].quests_that_are_requirements_to_be_completed_but_unrewarded.Add(2);
            change[5].quests_that_are_requirements_to_be_completed_but_unrewarded.Add(3);
            change[6].quests_that_are_requirements_to_be_rewarded.Add(3);
            change[7].quests_that_are_requirements_to_be_rewarded.Add(2);
            change[8].quests_that_are_requirements_to_be_UNrewarded.Add(2);
            change[9].quests_that_are_requirements_to_be_UNrewarded.Add(3);
            change[10].quests_that_are_requirements_to_be_completed_or_rewarded.Add(3);
            change[11].quests_that_are_requirements_to_be_completed_or_rewarded.Add(1);
            change[12].quests_that_are_requirements_to_be_NOT_completed_or_rewarded.Add(1);
            change[13].quests_that_are_requirements_to_be_NOT_completed_or_rewarded.Add(2);
            // Change 14 pairs a requirement that holds with one that fails and is not applied, so
            // every requirement must hold.
            change[14].quests_that_are_requirements_to_be_ungiven.Add(4);
            change[14].quests_that_are_requirements_to_be_open.Add(2);
            // Called directly, so only the fifteen changes set above run.
            w.execute_questtriggered_mapchanges();
            string applied = "";
            for (int n = 0; n < change.Length; n++) applied += tile(n, 10, 4) == 1 ? "y" : "n";
            Assert.Equal("ynynynynynynynn", applied);
        }

        [Fact]
        public void a_map_entry_change_moves_quests_sets_tiles_lights_and_exits_and_stops_spawners()
        {
            Scene s = world(0, "256 256\n6 20 20 0 1 1");
            WorldInput w = world_of(s);
            Partyclass party = party_of(s);
            party.register_new_quest_and_timestamp(9);
            MapClass.mapentry_impact change = new MapClass.mapentry_impact();
            change.quests_this_rewards.Add(9);
            change.quests_this_completes.Add(5);
            change.quests_this_starts.Add(6);
            change.changes_tiles = true;
            change.tiles_it_removes.Add("6x20x20");
            change.tiles_it_sets.Add("7x21x20x10x5");
            change.removes_teleportpoints = true;
            change.teleports_it_removes.Add("135@73");
            change.adds_teleportpoints = true;
            change.teleports_it_adds.Add("140@73@false@UP@140@80@0");
            change.adds_lightsources = true;
            change.lightsources_it_adds.Add("147x73x100");
            change.deactivate_spawners = true;
            change.deactivate_what_spawners.Add(1);
            w.themap.impacts_on_mapentry = new List<MapClass.mapentry_impact> { change };
            int gold = party.partygold;
            // Entering the map again through place runs the change; every check below follows it.
            place(s, 137, 73);

            Assert.Equal("rewarded", party.what_is_queststatus(9));
            // Rewarding quest 9 adds 200 gold.
            Assert.Equal(gold + 200, party.partygold);
            Assert.Equal("fulfilled", party.what_is_queststatus(5));
            Assert.Equal("open", party.what_is_queststatus(6));
            Assert.Equal(-1, tile(20, 20, 6));
            Assert.Equal(5, tile(21, 20, 7));
            Assert.Equal(6, Tile.GetTrigger(new Int2(21, 20), 7)); // a door of set 10 gets its trigger
            Assert.DoesNotContain(w.themap.teleportpoints, t => t.posx == 135 && t.posy == 73);
            Assert.Contains(w.themap.teleportpoints, t => t.posx == 140 && t.targety == 80);
            Assert.Equal(999999, party.monsterspawnerdata[0][1]); // the bats' spawner counts as spent
            // At hour 200, ten tiles off came out dark in the lighting test; 147,73 is ten tiles
            // from 137,73.
            party.totalgametime = 200;
            w.reset_lighting_options();
            Assert.Equal(-1, tile(147, 73, 12)); // lit by the new light, ten tiles off at night
        }

        [Fact]
        public void groups_close_in_on_a_party_they_see_and_leave_once_out_of_its_view()
        {
            Scene s = world(0, "256 256");
            Partyclass party = party_of(s);
            // One group, moving every step and leaving whenever it is out of view.
            spawners(s, new MonsterSpawnerClass("test", 141, 73, "wolves", 1000, 1000, 100, 100, 1, 1, 1, 0, 0, 10, 10, 1000, 0, 1000, 0));
            // After two waits the group is at 140,73, one tile nearer the party than its spawner
            // at 141,73, and has spotted the party.
            s.line("WorldMgr.wait_action");
            s.line("WorldMgr.wait_action");
            Assert.Equal((140, 73), (party.mgrposx[0], party.mgrposy[0]));
            Assert.True(party.mgrspottedparty[0]);

            // An invisibility spell of strength 50 makes the group lose sight of the party at the
            // next wait.
            party.invisibilityspellduration = 10;
            party.invisibilityspellstrength = 50;
            s.line("WorldMgr.wait_action");
            Assert.False(party.mgrspottedparty[0]);

            // The party ends up 20 tiles west of the group at 140,73, out of its view, so the next
            // wait removes the group.
            party.posx = 120; // off to the west, keeping the group
            world_of(s).enter_tilemap(0, 120, 73, false, false);
            s.line("WorldMgr.wait_action");
            Assert.Empty(party.mgrposx);
        }
    }
}
