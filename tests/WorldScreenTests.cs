/*
 * Drives the world screen through the host by calling its handlers by name with s.line and s.call,
 * then reads back panel texts, tile values and the party's fields. Every test starts from world(0,
 * ...), so the party begins on map 0 at 137,73, and the assertions depend on that start and on the
 * seeded random generator. The tests cover map mode and its notes, the cogwheel menu's warps and
 * safety panels, saving and loading, the party log, portraits, death and a map whose encounters
 * teleport. Most tests move the party or change its fields directly before clicking, so the order
 * of steps inside a test matters.
 */
using Host;
using SpriteTile;
using UnityEngine.UI;
using Xunit;
using static Tests.WorldScene;

namespace Tests
{
    /// <summary>The world screen's map mode and notes, options and warps, saving, the party log, the
    /// portraits, death and chaos teleports, played through the host.</summary>
    public class WorldScreenTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so seeding here gives each test the same
        /// random sequence whatever order the tests run in.
        /// </summary>
        public WorldScreenTests()
        {
            UnityEngine.Random.InitState(11);
        }

        [Fact]
        public void map_mode_blacks_out_what_was_not_seen_and_stops_walking_until_it_is_left()
        {
            // A wall two tiles above the start hides the tiles behind it.
            Scene s = world(0, level(137, 75, "#"));
            s.line("WorldMgr.MapBtn_clicked");
            Assert.True(shown(s, "MapNoteListPanel"));
            Assert.Equal(189, tile(137, 73, 13)); // the party's marker
            // The wall at 137,75 was seen, so its layer 13 tile is empty; 137,77, hidden behind
            // it, and 200,200, far out of sight, both get the same blacked-out value.
            Assert.Equal(-1, tile(137, 75, 13));
            Assert.Equal(342, tile(137, 77, 13));
            Assert.Equal(342, tile(200, 200, 13));
            // While map mode is on, an arrow click leaves the party where it is, even though
            // 137,74 is open floor.
            s.line("WorldMgr.UpBtn_clicked true");
            Assert.Equal((137, 73), at(s));

            // Leaving map mode clears layer 13 everywhere, the party's marker included, and the
            // same click now takes the party one tile up.
            s.line("WorldMgr.Leave_mapmode_Btn_clicked");
            Assert.False(shown(s, "MapNoteListPanel"));
            Assert.Equal(-1, tile(137, 73, 13));
            Assert.Equal(-1, tile(200, 200, 13));
            s.line("WorldMgr.UpBtn_clicked true");
            Assert.Equal((137, 74), at(s));
        }

        [Fact]
        public void a_map_note_is_added_with_name_and_colour_listed_by_distance_paged_selected_and_deleted()
        {
            // A level with only its size line, so nothing blocks sight or steps.
            Scene s = world(0, "256 256");
            Partyclass party = party_of(s);
            // Four notes of this map, the first two tiles north and three east; one of another map.
            party.add_mapnote_to_this_map(0, 140, 75, "red", "CAVE");
            // Three notes at 100,100 lie far from the party, so CAVE, the nearest, is listed
            // first.
            for (int i = 0; i < 3; i++) party.add_mapnote_to_this_map(0, 100, 100, "red", "OLD");
            // The note of map 2 is kept out of map 0's list, so the counter below counts four.
            party.add_mapnote_to_this_map(2, 137, 73, "red", "INSIDE");
            s.line("WorldMgr.MapBtn_clicked");
            // Four notes fit on one page, so the counter reads 1-4 and there is no button to a
            // next page.
            Assert.Equal("NOTES\n1-4 OF 4", text(s, "MapNoteCounterText"));
            Assert.Equal("CAVE", text(s, "MapNoteSlot_name[0]"));
            // CAVE is at 140,75 and the party at 137,73: 75 - 73 gives 2N and 140 - 137 gives 3E.
            Assert.Equal("2N  3E", text(s, "MapNoteSlot_coords[0]"));
            Assert.False(shown(s, "MapNotePlusBtn"));

            s.line("WorldMgr.mapnote_addnoteBtn_clicked");
            Assert.True(shown(s, "MapNoteDetailEntryPanel"));
            // With one letter typed the add button stays hidden; with "home!" it shows, and the
            // note is listed later as HOME.
            s.line("type MapNoteProposedNameEntryField h");
            Assert.False(shown(s, "MapNoteAddThisNoteBtn"));
            s.line("type MapNoteProposedNameEntryField home!");
            Assert.True(shown(s, "MapNoteAddThisNoteBtn"));
            // The chosen colour sets both the mark drawn on the party's tile on layer 13 and the
            // colour of the note's slot in the list.
            s.line("WorldMgr.change_mapnote_color_to blue");
            s.line("WorldMgr.add_this_mapnodeBtn_clicked");
            Assert.False(shown(s, "MapNoteDetailEntryPanel"));
            Assert.Equal(351, tile(137, 73, 13)); // the blue mark on the party's tile

            // The fifth note goes to a page of its own: the counter reads NOTE 5 OF 5, only slot 0
            // is filled, and a button back to the first page shows.
            s.line("WorldMgr.mapnotes_plusBtn_clicked");
            Assert.Equal("NOTE\n5 OF 5", text(s, "MapNoteCounterText"));
            Assert.Equal("HOME", text(s, "MapNoteSlot_name[0]"));
            // HOME lies on the party's own tile, so in place of a distance it reads YOU ARE HERE.
            Assert.Equal("YOU ARE HERE", text(s, "MapNoteSlot_coords[0]"));
            Assert.Equal(world_of(s).mapnote_colors["blue"], ui(s, "MapNoteSlots[0]").GetComponent<Image>().color);
            Assert.False(shown(s, "MapNoteSlots[1]"));
            Assert.True(shown(s, "MapNoteMinusBtn"));

            // Slot 0 of this page is HOME; selecting it highlights it and shows the delete button,
            // and deleting it brings the list back to the four older notes on one page.
            s.line("WorldMgr.mapnote_clicked 0");
            Assert.True(shown(s, "MapNoteSlot_highlight[0]"));
            Assert.True(shown(s, "MapNoteDeleteBtn"));
            s.line("WorldMgr.mapnote_deletenoteBtn_clicked");
            Assert.Equal("NOTES\n1-4 OF 4", text(s, "MapNoteCounterText"));
            Assert.DoesNotContain(party.what_mapnotes_are_in_this_map(0), n => n.note == "HOME");
            // The note of map 2 is untouched by the delete.
            Assert.Single(party.what_mapnotes_are_in_this_map(2));
        }

        [Fact]
        public void the_powers_of_kratos_heart_once_taught_warp_to_the_mark_the_castle_the_shelter_and_a_monument()
        {
            Scene s = world(0, "256 256");
            Partyclass party = party_of(s);
            // Without quest 32 the warp panel only names the missing artefact; after the warp
            // button it is hidden and the save safety panel shows, and deactivate_optionsafety
            // swaps that for the load safety panel.
            s.line("WorldMgr.CogwheelBtn_click");
            Assert.Equal("YOU DON'T KNOW HOW TO DO THIS YET\n(YOU NEED A CERTAIN ARTEFACT)", text(s, "WarpText"));
            s.line("WorldMgr.warpBtn_clicked");
            Assert.False(shown(s, "WarpPanel"));
            Assert.True(shown(s, "AllowSavePanel"));
            s.line("WorldMgr.deactivate_optionsafety");
            Assert.False(shown(s, "AllowSavePanel"));
            Assert.True(shown(s, "AllowLoadPanel"));
            // Back to the world screen, so each later warp starts from the same place.
            s.line("WorldMgr.backfrom_cogwheelmenu");

            // Quest 32 brings the heart; 35, 34 and 36 teach powers A, B and C; 40 invokes the first monument.
            party.register_new_quest_and_timestamp(32);
            // Quest 32 stays open, while 34, 35, 36 and 40 are each given and then at once marked
            // fulfilled.
            foreach (int q in new[] { 34, 35, 36, 40 })
            {
                party.register_new_quest_and_timestamp(q);
                party.update_quest_as_fulfilled(q, false);
            }
            // Every warp starts afresh: open the cogwheel menu, press warp, then click the given
            // handlers in order, each prefixed with WorldMgr.
            void warp_with(params string[] clicks)
            {
                s.line("WorldMgr.CogwheelBtn_click");
                s.line("WorldMgr.warpBtn_clicked");
                foreach (string click in clicks) s.line("WorldMgr." + click);
            }
            // The mark is set on map 0 at 137,73, which WarpPowerA_go_to_mark later returns to;
            // the panel now counts 3 known powers and names the mark's map.
            warp_with("WarpPowerA_set_new_mark");
            Assert.Equal("USE THE POWER OF KRATOS' HEART\n(YOU KNOW OF 3 POWERS)", text(s, "WarpText"));
            Assert.Equal("AS ZALAAN TAUGHT YOU, YOU CAN:", text(s, "PowerSourceText"));
            Assert.Equal("BRACYA", text(s, "PowerAMarkLocationText"));
            // Choice 1 switches to power B, whose castle warp lands on map 23 at 30,220 and closes
            // the map options panel.
            warp_with("warp_choice_clicked 1", "WarpPowerB_go_to_castle");
            Assert.Equal((23, 30, 220), (party.currentmap, party.posx, party.posy));
            Assert.False(shown(s, "MapOptionsPanel"));
            // Back at the mark, the map name is redrawn as well as the position restored.
            warp_with("WarpPowerA_go_to_mark");
            Assert.Equal((0, 137, 73), (party.currentmap, party.posx, party.posy));
            Assert.Equal("BRACYA", text(s, "MapNameText"));
            // The shelter warp lands on map 2 at 86,112.
            warp_with("warp_choice_clicked 1", "WarpPowerB_go_to_shelter");
            Assert.Equal((2, 86, 112), (party.currentmap, party.posx, party.posy));
            // Choice 2 shows power C's monuments: one known, from quest 40, and warping to it
            // lands on map 32 at 111,184.
            warp_with("warp_choice_clicked 2");
            Assert.Equal("DRUID'S COVE", text(s, "MonumentLocationText"));
            Assert.Equal("#1 OF #1 KNOWN", text(s, "MonumentCounterText"));
            s.line("WorldMgr.WarpPowerC_warpnow");
            Assert.Equal((32, 111, 184), (party.currentmap, party.posx, party.posy));
        }

        [Fact]
        public void a_save_from_the_world_screen_loads_back_map_place_time_and_heroes()
        {
            Scene s = world(0, "256 256");
            Partyclass party = party_of(s);
            // One step right puts the party on 138,73; loading with nothing saved leaves map and
            // place as they are.
            s.line("WorldMgr.RightBtn_clicked true");
            s.line("WorldMgr.load_Btn_clicked"); // nothing saved yet
            Assert.Equal((0, 138, 73), (party.currentmap, party.posx, party.posy));

            s.line("WorldMgr.save_Btn_clicked");
            Assert.False(shown(s, "SavingPopupPanel"));
            // Time and the first hero's HP are kept, then HP is dropped to 1, so the load has
            // something to restore.
            int time = party.totalgametime;
            int hp = party.players[0].plhp;
            party.players[0].plhp = 1;
            // Three steps left from 138,73 reach 135,73, where ENTER moves the party into map 2.
            for (int i = 0; i < 3; i++) s.line("WorldMgr.LeftBtn_clicked true");
            s.line("WorldMgr.TeleportBtn_clicked"); // ENTER
            Assert.Equal(2, party.currentmap);
            s.line("WorldMgr.load_Btn_clicked");
            Assert.Equal((0, 138, 73), (party.currentmap, party.posx, party.posy));
            Assert.Equal(time + 1, party.totalgametime); // entering the map passes a tick
            Assert.Equal(hp, party.players[0].plhp);
            // Loading also redraws the map name and leaves the loading popup closed.
            Assert.Equal("BRACYA", text(s, "MapNameText"));
            Assert.False(shown(s, "LoadingPopupPanel"));
        }

        [Fact]
        public void the_party_log_lists_open_and_fulfilled_quests_but_not_rewarded_ones()
        {
            Scene s = world(0, "256 256");
            Partyclass party = party_of(s);
            // With no quests the log reads NO OPEN QUESTS, and the back handler closes the panel.
            s.line("WorldMgr.LogBtn_click");
            Assert.True(shown(s, "PartyLogPanel"));
            Assert.Equal("NO OPEN QUESTS", text(s, "QuestLogText"));
            s.line("WorldMgr.back_from_PartyLogView");
            Assert.False(shown(s, "PartyLogPanel"));

            // Quest 7 stays open, 3 is fulfilled, and 5 is marked rewarded without having been
            // given; the log shows 3, then 7, each line ending in a newline, and 5 not at all.
            party.register_new_quest_and_timestamp(7);
            party.register_new_quest_and_timestamp(3);
            party.update_quest_as_fulfilled(3, false);
            party.update_partyquest_as_rewarded(5, 0, 0, 3);
            s.line("WorldMgr.LogBtn_click");
            Assert.Equal("QUEST #3: FULFILLED\nQUEST #7: OPEN\n", text(s, "QuestLogText"));
        }

        [Fact]
        public void a_portrait_opens_that_heros_inventory_but_not_while_quest_60_is_open()
        {
            // While quest 60 is open a portrait click only shows a message and the world view
            // stays; once 60 is fulfilled the same click opens the inventory of Jamik, the hero in
            // slot 2, in place of the world view.
            Scene s = world(0, "256 256");
            party_of(s).register_new_quest_and_timestamp(60);
            s.line("WorldMgr.playerpic_clicked 2");
            Assert.StartsWith("You don't seem to have a body", text(s, "MapMoodPanel"));
            Assert.True(shown(s, "WorldViewPanel"));

            party_of(s).update_quest_as_fulfilled(60, false);
            s.line("WorldMgr.playerpic_clicked 2");
            Assert.False(shown(s, "WorldViewPanel"));
            Assert.Equal("INVENTORY OF Jamik", text(s, "InventoryPanel"));
        }

        [Fact]
        public void on_death_the_heroes_equipment_and_the_party_items_are_taken_and_the_awakening_is_told()
        {
            Scene s = world(0, "256 256");
            Partyclass party = party_of(s);
            // One item in each of the party's bags, plus every equipment slot the default heroes
            // have filled, gives the count that must end up in item storage.
            party.partyinvitems.Add(new Itemclass { itemname = "rope" });
            party.partystashitems.Add(new Itemclass { itemname = "lantern" });
            int held = party.partyinvitems.Count + party.partystashitems.Count;
            foreach (Playerclass p in party.players) held += p.playerequipmenttracker.FindAll(t => t == "filled").Count;
            // The count must exceed the two added items, so at least one hero has equipment to
            // take.
            Assert.True(held > 2);

            // Items are taken before the death message is shown; afterwards no tracker entry reads
            // filled, both bags are empty and item storage holds exactly the counted number.
            s.line("WorldMgr.ask_WorldMgr_to_Take_all_party_items");
            s.line("WorldMgr.display_death_message");
            Assert.Equal("You awaken to Parnosz' voice.", text(s, "MessageText"));
            Assert.All(party.players, p => Assert.DoesNotContain("filled", p.playerequipmenttracker));
            Assert.Empty(party.partyinvitems);
            Assert.Empty(party.partystashitems);
            Assert.Equal(held, party.itemstorage.Count);
        }

        [Fact]
        public void on_a_chaos_map_an_encounter_teleports_the_party_with_the_maps_message_instead_of_a_fight()
        {
            Scene s = world(0, "256 256");
            Partyclass party = party_of(s);
            MapClass map = world_of(s).themap;
            // These three map fields make an encounter move the party to 150,90 with the given
            // text in place of a fight.
            map.do_encounters_just_teleport = true;
            map.where_to_teleport = new Int2(150, 90);
            map.teleport_message = "The ground lurches away.";
            // The spawner sits right above the start, with every cap at one and a too-close
            // distance of 0, so a group appears beside the party within a few waits.
            spawners(s, spawner(137, 74, "orcs", 1, 1, 1, 0, 0));
            // Up to five waits, stopping as soon as the mood panel shows the map's message.
            for (int i = 0; i < 5 && !shown(s, "MapMoodPanel"); i++) s.line("WorldMgr.wait_action");
            Assert.Equal("The ground lurches away.", text(s, "MapMoodPanel"));
            // The teleport lands after a short wait; by then no group is listed, no fight screen
            // has opened and the world view still shows.
            s.wait(3);
            Assert.Equal((150, 90), at(s));
            Assert.Empty(party.mgrposx);
            Assert.False(shown(s, "FightScreenPanel"));
            Assert.True(shown(s, "WorldViewPanel"));
        }
    }
}
