/*
 * Plays world-screen actions through the host Scene and checks what happens. It sends text
 * commands with line and call, taps map tiles and advances time, then reads UI elements, map tiles
 * and party state. Each test builds a scene on a map with objects placed around the party through
 * the WorldScene helpers, then acts and asserts in sequence. Later steps build on earlier ones, so
 * the order inside a test matters. The constructor reseeds UnityEngine.Random before every test,
 * so rolled values such as the party's lock-picking skill and the loot found are the same on each
 * run.
 */
using System.Text;
using System.Text.RegularExpressions;
using Host;
using UnityEngine.UI;
using Xunit;
using static Tests.WorldScene;

namespace Tests
{
    /// <summary>What the party does beside things on the world screen, played through the host: the
    /// action markers, chests, talk, look and search, use, teleport points and random dungeons, rest.</summary>
    public class WorldActionTests
    {
        public WorldActionTests()
        {
            // xUnit creates a new instance for every test, so each one starts from seed 11; the
            // asserted skill of 38 and the random-dungeon layout depend on it.
            UnityEngine.Random.InitState(11);
        }

        /// <summary>
        /// Reads the sprite name from a UI element's Image, used to check which portrait a choice
        /// button shows.
        /// </summary>
        private static string sprite(Scene s, string name) { return ui(s, name).GetComponent<Image>().sprite.name; }

        /// <summary>The floor of the party's map as far as a random dungeon reaches, row by row.</summary>
        private static string floor()
        {
            // Joins layer 0 of an 80 by 80 area from the origin into one string, with commas
            // inside a row and a newline after x 79, so two visits to a random dungeon can be
            // compared whole.
            StringBuilder rows = new StringBuilder();
            for (int y = 0; y < 80; y++)
                for (int x = 0; x < 80; x++)
                    rows.Append(tile(x, y, 0)).Append(x == 79 ? "\n" : ",");
            return rows.ToString();
        }

        [Fact]
        public void beside_a_door_an_NPC_and_a_fountain_the_open_talk_and_use_markers_show_and_are_gone_a_few_steps_on()
        {
            // On map 89, left of 120,120: a magic door, an NPC (id 13) below it and a health fountain above.
            Scene s = on_map(89, "256 256\n7 119 120 10 4 9\n9 119 121 9 1 13\n1 119 119 4 125", 120, 120);
            // Each of the three neighbours gets its own layer-3 marker tile while the party stands
            // beside it.
            Assert.Equal(280, tile(119, 120, 3));
            Assert.Equal(240, tile(119, 121, 3));
            Assert.Equal(200, tile(119, 119, 3));
            Assert.True(shown(s, "OpenBtn") && shown(s, "TalkBtn") && shown(s, "UseBtn"));

            // Two steps right leave the party at 122,120, two tiles from every object, so none of
            // them is beside it any more.
            s.line("WorldMgr.RightBtn_clicked true");
            s.line("WorldMgr.RightBtn_clicked true");
            Assert.Equal((122, 120), at(s));
            // All three markers read -1 after the move, so markers are cleared once the party
            // steps away.
            Assert.Equal(-1, tile(119, 120, 3));
            Assert.Equal(-1, tile(119, 121, 3));
            Assert.Equal(-1, tile(119, 119, 3));
            Assert.False(shown(s, "OpenBtn") || shown(s, "TalkBtn") || shown(s, "UseBtn"));
        }

        [Fact]
        public void a_chest_opens_into_its_loot_and_is_recorded_two_in_reach_ask_which_and_a_hard_lock_fails()
        {
            // The raided city's chest 1 has a lock of 44, above the skill of 38 this party has.
            Scene s = on_map(43, "256 256\n7 121 120 4 2 101", 120, 120);
            Assert.Equal(38, party_of(s).partyskill_highestpl_and_aggregate_rating(30).y); // the default party's, as rolled here
            int gold = party_of(s).partygold;
            // With skill 38 against a lock of 44, opening fails: no inventory opens, no gold is
            // added and the chest is not recorded as looted.
            s.line("WorldMgr.OpenBtn_clicked");
            Assert.Equal("You failed to pick the lock. This looks very tough.", text(s, "MessageText"));
            Assert.False(shown(s, "InventoryPanel"));
            Assert.Equal(gold, party_of(s).partygold);
            Assert.False(party_of(s).have_I_looted_a_chest_here(43, 121, 120));
            // Because a failed pick does not mark the chest, the open button stays for another
            // try.
            Assert.True(shown(s, "OpenBtn"));

            // Map 0's chest 1 (lock 0, 100 to 125 gold, 2 to 3 items) above and right of the party.
            s = world(0, "256 256\n7 137 74 4 2 101\n7 138 73 4 2 101");
            Partyclass party = party_of(s);
            s.line("WorldMgr.OpenBtn_clicked");
            // Two chests in reach open a choice panel instead of either chest; aborting it closes
            // the panel and opens nothing.
            Assert.True(shown(s, "MultiChoicePanel"));
            Assert.Equal("OPEN WHICH OF THESE:", text(s, "MultiChoiceInterActHeader"));
            Assert.True(shown(s, "MultiChoiceBtns[0]") && shown(s, "MultiChoiceBtns[2]"));
            s.line("WorldMgr.abort_multichoice_Btn_click");
            Assert.False(shown(s, "MultiChoicePanel"));

            gold = party.partygold;
            s.line("WorldMgr.OpenBtn_clicked");
            // The two chests sit on buttons 0 and 2, and choice 2 opens the one at 138,73, as the
            // looted checks below confirm.
            s.line("WorldMgr.multichoiceBtn_clicked 2");
            Assert.True(shown(s, "InventoryPanel"));
            // The panel text is a header line, then a gold line whose second word is the amount,
            // then one line per item, so Length - 2 counts the items.
            string[] loot = text(s, "InventoryPanel").Split('\n');
            int found = int.Parse(loot[1].Split(' ')[1]);
            Assert.InRange(found, 100, 125);
            Assert.Equal(gold + found, party.partygold);
            Assert.InRange(loot.Length - 2, 2, 3);
            Assert.True(party.have_I_looted_a_chest_here(0, 138, 73));
            Assert.False(party.have_I_looted_a_chest_here(0, 137, 74));

            // The temple's chest 2 holds a spellbook of spell 16, level 3 to 6.
            s = on_map(25, "256 256\n7 121 120 4 2 102", 120, 120);
            s.line("WorldMgr.OpenBtn_clicked");
            // The spellbook line must end the panel text, and the level it names must then be
            // owned by the party, so finding a spellbook also adds it to the party's books.
            Match book = Regex.Match(text(s, "InventoryPanel"), "\nspellbook: spell 16 level ([3-6])$");
            Assert.True(book.Success);
            Assert.True(party_of(s).is_spellbook_owned(16, int.Parse(book.Groups[1].Value)));
        }

        [Fact]
        public void talk_opens_the_dialogue_with_the_one_NPC_beside_asks_which_of_two_and_ignores_an_unknown_id()
        {
            // On map 89: an id the map does not know (18) beside 130,130; NPCs 13 and 14 either side
            // of 120,120; NPC 15 alone above 140,140.
            Scene s = on_map(89, "256 256\n9 131 130 9 1 18\n9 121 120 9 1 13\n9 119 120 9 1 14\n9 140 141 9 1 15", 130, 130);
            // An NPC id the map does not know gets no marker and no talk button.
            Assert.False(shown(s, "TalkBtn"));
            Assert.Equal(-1, tile(131, 130, 3));

            place(s, 120, 120);
            s.line("WorldMgr.TalkBtn_clicked");
            // With NPCs on both sides, a choice panel asks whom to talk to; the portraits on its
            // buttons are checked by sprite name.
            Assert.True(shown(s, "MultiChoicePanel"));
            Assert.Equal("TALK TO WHOM:", text(s, "MultiChoiceInterActHeader"));
            Assert.Equal("NPC portrait 146", sprite(s, "MultiChoiceImages[2]")); // Glamoron
            Assert.Equal("NPC portrait 31", sprite(s, "MultiChoiceImages[6]")); // Poret
            s.line("WorldMgr.abort_multichoice_Btn_click");

            place(s, 140, 140);
            s.line("WorldMgr.TalkBtn_clicked");
            // A single NPC needs no choice: the world view is hidden and the dialogue panel opens
            // with NPC 15's name.
            Assert.False(shown(s, "WorldViewPanel"));
            Assert.Equal("TALKING TO\nSlorvegy", text(s, "NPCDialoguePanel"));
        }

        [Fact]
        public void look_reads_a_sign_sees_water_not_behind_a_wall_search_finds_a_passage_and_a_find_a_monument_blesses_once()
        {
            // Beside 137,73: sign 1 at 136,74. Water at 137,76; a wall at 139,73 hides 141,73.
            // A secret passage (id 1) right of 150,80, a monument (look id 12) right of 150,90 and a
            // random find (id 1) right of 150,100.
            Scene s = world(0, "256 256\n10 136 74 11 40 1\n0 137 76 10 200\n0 139 73 0 100\n"
                + "6 151 80 0 1 1\n10 151 90 11 40 12\n4 151 100 4 364 1");
            Partyclass party = party_of(s);
            s.line("WorldMgr.LookBtn_clicked");
            s.tap(136, 74);
            Assert.Equal("IT READS:\nTHIEVES WILL BE HANGED!", text(s, "MessageText"));
            // Reading the sign ends look mode, which is why the next look starts with another
            // click on the look button.
            Assert.False(world_of(s).LookModeactive);

            s.line("WorldMgr.LookBtn_clicked");
            s.tap(137, 76);
            Assert.Equal("You see water.", text(s, "MessageText"));
            // Look mode is still on after the water, and 141,73 lies behind the wall at 139,73, so
            // nothing there can be seen.
            s.tap(141, 73);
            Assert.Equal("YOU CAN'T SEE THERE.", text(s, "MessageText"));
            s.line("WorldMgr.StopLookBtn_clicked");

            place(s, 150, 80);
            s.line("WorldMgr.LookBtn_clicked");
            // Searching in look mode beside the hidden passage reveals it and records it for this
            // map and tile.
            s.line("WorldMgr.SearchBtn_clicked");
            Assert.Equal("You discover a secret passage !", text(s, "MessageText"));
            Assert.True(party.have_I_revealed_a_secret_here(0, 151, 80));

            // The monument of map 0 blesses with speed once quest 39 is known.
            party.register_new_quest_and_timestamp(39);
            place(s, 150, 90);
            int speed = world_of(s).players[0].plbasespeed;
            int items = party.partyinvitems.Count;
            s.line("WorldMgr.LookBtn_clicked");
            s.tap(151, 90);
            // Once quest 39 is registered, the carvings bless every player with +5 speed and add
            // one item to the party inventory.
            Assert.StartsWith("You read the carvings and they start to glow! You receive a blessing:\nAll players +5 speed !", text(s, "MapMoodPanel"));
            Assert.Equal(speed + 5, world_of(s).players[0].plbasespeed);
            Assert.Equal(items + 1, party.partyinvitems.Count);
            s.line("WorldMgr.LookBtn_clicked");
            s.tap(151, 90);
            // A second invocation gives only the refusal text, and speed stays at the first
            // blessing.
            Assert.Equal("\nYou have already invoked this monument and received a blessing.\n\n", text(s, "MapMoodPanel"));
            Assert.Equal(speed + 5, world_of(s).players[0].plbasespeed);

            place(s, 150, 100);
            int gold = party.partygold;
            s.line("WorldMgr.LookBtn_clicked");
            s.line("WorldMgr.SearchBtn_clicked");
            // The random find is recorded as looted, its loot opens in the inventory panel and it
            // adds 10 to 45 gold.
            Assert.True(party.have_I_looted_a_rdmfind_here(0, 151, 100));
            Assert.StartsWith("INVENTORY OF Dakkone\nLOOT: ", text(s, "InventoryPanel"));
            Assert.InRange(party.partygold - gold, 10, 45);
        }

        [Fact]
        public void a_fountain_refills_health_once_a_day_and_a_lever_moves_only_when_its_quest_allows()
        {
            // A health fountain right of 137,73; a lever (trigger 1) right of 150,80.
            Scene s = world(0, "256 256\n1 138 73 4 125\n5 151 80 10 144");
            Partyclass party = party_of(s);
            Playerclass hurt = world_of(s).players[1];
            hurt.plhp = 10;
            s.line("WorldMgr.UseBtn_clicked");
            // One drink restores the hurt player to full health.
            Assert.Equal("YOU DRINK AND REGAIN FULL HEALTH!", text(s, "MessageText"));
            Assert.Equal(hurt.plhpmax, hurt.plhp);

            hurt.plhp = 10;
            // 239 units of game time after the first drink, the fountain is still depleted and hp
            // stays 10; one more unit makes it work again.
            party.totalgametime += 239;
            s.line("WorldMgr.UseBtn_clicked");
            Assert.Equal("IT SEEMS TEMPORARILY DEPLETED.\n", text(s, "MessageText"));
            Assert.Equal(10, hurt.plhp);
            party.totalgametime += 1;
            s.line("WorldMgr.UseBtn_clicked");
            Assert.Equal(hurt.plhpmax, hurt.plhp);

            // No map of this project defines a lever: this one needs quest 20 open and switches quest 21.
            MapClass.trigger_spec lever = new MapClass.trigger_spec();
            lever.questid = 21;
            lever.reversable = true;
            lever.refusal_text = "It is stuck.";
            lever.working_text = "The lever moves.";
            lever.quests_that_are_requirements_to_be_open.Add(20);
            // The spec goes into trigger slot 1, which the lever placed right of 150,80 uses.
            world_of(s).themap.trigger_specs[1] = lever;
            place(s, 150, 80);
            s.line("WorldMgr.UseBtn_clicked");
            // While quest 20 is not registered, the lever shows its refusal text and quest 21
            // stays unknown.
            Assert.Equal("It is stuck.", text(s, "MapMoodPanel"));
            Assert.Equal("unknown", party.what_is_queststatus(21));

            party.register_new_quest_and_timestamp(20);
            s.line("WorldMgr.UseBtn_clicked");
            Assert.Equal("The lever moves.", text(s, "MapMoodPanel"));
            // With quest 20 open, the lever shows its working text and opens quest 21.
            Assert.Equal("open", party.what_is_queststatus(21));
        }

        [Fact]
        public void a_teleport_point_leads_to_its_map_and_back_and_a_random_dungeon_keeps_its_layout()
        {
            Scene s = world(0, "256 256");
            Partyclass party = party_of(s);
            // Two steps left put the party on the teleport point, which the button offers to
            // enter.
            s.line("WorldMgr.LeftBtn_clicked true");
            s.line("WorldMgr.LeftBtn_clicked true");
            Assert.Equal("ENTER", text(s, "TeleportBtnText"));
            s.line("WorldMgr.TeleportBtn_clicked");
            Assert.Equal("CHAOS PLANE", text(s, "MapNameText"));
            // Entering lands on map 2 at 100,100, where the same button now offers to leave;
            // leaving returns to map 0 at 137,73.
            Assert.Equal((2, 100, 100), (party.currentmap, party.posx, party.posy));
            Assert.Equal("LEAVE", text(s, "TeleportBtnText"));
            s.line("WorldMgr.TeleportBtn_clicked");
            Assert.Equal("BRACYA", text(s, "MapNameText"));
            Assert.Equal((0, 137, 73), (party.currentmap, party.posx, party.posy));

            // The catacombs' first way DOWN leads into the random castle tunnels, map 33.
            party.currentmap = 23;
            place(s, 97, 205);
            s.line("WorldMgr.TeleportBtn_clicked");
            Assert.Equal("CASTLE TUNNELS 1", text(s, "MapNameText"));
            (int, int) entry = at(s);
            Assert.Equal(340, tile(entry.Item1, entry.Item2, 0)); // the party stands on the way out
            string layout = floor();
            Assert.Contains("0,100,", layout); // floor beside wall
            Assert.Equal("LEAVE", text(s, "TeleportBtnText"));
            s.line("WorldMgr.TeleportBtn_clicked");
            // Leaving the random dungeon returns to the catacombs tile it was entered from.
            Assert.Equal((23, 97, 205), (party.currentmap, party.posx, party.posy));

            s.line("WorldMgr.TeleportBtn_clicked");
            // Entering again lands at the same spot and the same floor comes back, so the random
            // dungeon's layout is kept rather than rolled anew.
            Assert.Equal((33, entry), (party.currentmap, at(s)));
            Assert.Equal(layout, floor());
        }

        [Fact]
        public void a_rest_heals_the_party_stops_when_enemies_are_heard_and_can_be_broken_off()
        {
            Scene s = world(0, "256 256");
            spawners(s); // no group of map 0 comes near during the long rest
            Playerclass hurt = world_of(s).players[2];
            hurt.plhp = 10;
            s.line("WorldMgr.RestBtn_clicked");
            Assert.True(shown(s, "RestingPanel") && shown(s, "RestingChoicePanel"));
            Assert.Equal("REST UNTIL HEALED", text(s, "RestChoiceTexts[1]"));
            // Choice 1 is resting until healed; up to 60 waits of one unit let the rest run until
            // its panel closes.
            s.line("WorldMgr.RestChoice_clicked 1");
            s.line("WorldMgr.RestNowBtn_clicked");
            for (int i = 0; i < 60 && shown(s, "RestingPanel"); i++) s.wait(1);
            Assert.False(shown(s, "RestingPanel"));
            // When the panel closes, the hurt player is back at full health.
            Assert.Equal(hurt.plhpmax, hurt.plhp);

            s.line("WorldMgr.RestBtn_clicked");
            // The rest is started with s.call and advanced only ten frames, so it is still in
            // progress when it is broken off.
            s.call("WorldMgr.RestNowBtn_clicked");
            s.frames(10);
            Assert.True(shown(s, "RestingProgressPanel"));
            s.line("WorldMgr.RestAborted_clicked");
            Assert.False(shown(s, "RestingPanel"));
            Assert.Equal("You break off your rest.", text(s, "MessageText"));

            // A group that never moves, three tiles off.
            spawners(s, spawner(140, 73, "wolves", 1, 1, 1, 0, 0));
            // One wait_action gives the new spawner its turn; a single entry in the party's
            // mgrposx shows one group now exists.
            s.line("WorldMgr.wait_action");
            Assert.Single(party_of(s).mgrposx);
            s.line("WorldMgr.RestBtn_clicked");
            s.line("WorldMgr.RestNowBtn_clicked");
            for (int i = 0; i < 60 && shown(s, "RestingPanel"); i++) s.wait(1);
            Assert.Equal("You hear enemies nearby!", text(s, "MessageText"));
            // The rest stops with the warning, but no fight screen opens because the group never
            // moves.
            Assert.False(shown(s, "FightScreenPanel"));
        }
    }
}
