/*
 * Exercises Partyclass bookkeeping directly, with no scene: the quest lifecycle, per-tile records
 * keyed by map and tile, growing map knowledge and its two clears, map notes, the spawner kill
 * override, and the skill rating and solo check over living heroes. It ends with MapClass door-8
 * key lookups and the party's held keys. Heroes come from a helper that sets class 0, the HP and
 * the skill-10 level; a hero with 0 HP is the one the tests expect to be skipped.
 */
using System.Collections.Generic;
using SpriteTile;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PartyclassTests
    {
        // A class-0 hero with the given hp and level in skill 10.
        static Playerclass hero(int hp, int skill10)
        {
            Playerclass p = new Playerclass();
            p.initiate_playerstuff();
            p.plclass = 0;
            p.plexpfornextlevel = p.what_exp_needed_for_next_level(0, 4);
            p.plhp = hp;
            p.plskilllevels[10] = skill10;
            return p;
        }

        [Fact]
        public void quest_runs_from_unknown_to_rewarded_pays_living_heroes_once_and_resets()
        {
            Partyclass party = new Partyclass();
            party.players.Add(hero(10, 0));
            party.players.Add(hero(0, 0));
            // The test reads element 0 of the reward list as gold and element 1 as experience.
            List<int> reward = new GameObject("DM").AddComponent<QuestReferencer>().what_is_gold_and_exp_gain_from_quest_reward(777);
            Assert.Equal("unknown", party.what_is_queststatus(777));
            party.totalgametime = 40;
            // The quest is stamped with the game time current when it is registered, here 40.
            party.register_new_quest_and_timestamp(777);
            Assert.Equal("open", party.what_is_queststatus(777));
            Assert.Equal(40, party.quest_timestamps[777]);
            party.update_quest_as_fulfilled(777, false);
            Assert.Equal("fulfilled", party.what_is_queststatus(777));
            // Rewarding twice must pay once: gold equals one reward, and the 0-HP hero gets no
            // experience.
            party.update_partyquest_as_rewarded(777, reward[0], reward[1], 4);
            party.update_partyquest_as_rewarded(777, reward[0], reward[1], 4);
            Assert.Equal("rewarded", party.what_is_queststatus(777));
            Assert.Equal(reward[0], party.partygold);
            Assert.Equal(reward[1], party.players[0].plexp);
            Assert.Equal(0, party.players[1].plexp);
            // Resetting clears both the status and the timestamp entry.
            party.reset_quest_status_to_unknown(777);
            Assert.Equal("unknown", party.what_is_queststatus(777));
            Assert.False(party.quest_timestamps.ContainsKey(777));
        }

        [Fact]
        public void per_tile_records_are_kept_per_kind_map_and_tile()
        {
            Partyclass party = new Partyclass();
            // Records are keyed by kind, map and tile. Swapped coordinates, another map, or the
            // random-find kind for a chest's tile all answer false.
            party.record_a_chest_being_looted(1, 2, 3);
            party.record_a_door_being_unlocked(1, 23, 4);
            Assert.True(party.have_I_looted_a_chest_here(1, 2, 3));
            Assert.False(party.have_I_looted_a_chest_here(1, 3, 2));
            Assert.False(party.have_I_looted_a_chest_here(12, 3, 0));
            Assert.False(party.have_I_looted_a_rdmfind_here(1, 2, 3));
            Assert.True(party.have_I_unlocked_a_door_here(1, 23, 4));
            Assert.False(party.have_I_unlocked_a_door_here(12, 3, 4));
            // A usable tile that was never used answers -1; after use it answers the game time of
            // that use, here 70.
            Assert.Equal(-1, party.when_was_usable_tile_used_before(1, 2, 3));
            party.totalgametime = 70;
            party.record_usable_tile_use(1, 2, 3);
            Assert.Equal(70, party.when_was_usable_tile_used_before(1, 2, 3));
            Assert.Equal(-1, party.when_was_usable_tile_used_before(2, 2, 3));
        }

        [Fact]
        public void map_knowledge_grows_per_map_and_the_two_clears_forget_what_they_should()
        {
            Partyclass party = new Partyclass();
            party.currentmap = 4;
            // Tiles are appended as "x,y;" to the current map's string, and an already known tile
            // is not repeated, giving "13,4;5,6;".
            party.consider_new_maptiles(new List<Int2> { new Int2(13, 4), new Int2(5, 6) });
            party.consider_new_maptiles(new List<Int2> { new Int2(5, 6) });
            Assert.Equal("13,4;5,6;", party.mapknowledge[4]);
            Assert.True(party.maptile_known(4, 13, 4));
            Assert.True(party.maptile_known(4, 5, 6));
            Assert.False(party.maptile_known(4, 3, 4));
            Assert.False(party.maptile_known(14, 13, 4));

            party.record_a_secret_being_revealed(4, 1, 1);
            party.record_a_secret_being_revealed(14, 1, 1);
            party.record_usable_tile_use(4, 1, 1);
            party.add_mapnote_to_this_map(4, 1, 1, "red", "trap");
            // This override is recorded under map 4, because currentmap is 4.
            party.override_spawnergroupkill(0, 5);
            // The visual clear forgets map 4's tiles but keeps its revealed secrets.
            party.clear_just_visual_mapknowledge(4);
            Assert.False(party.maptile_known(4, 5, 6));
            Assert.True(party.have_I_revealed_a_secret_here(4, 1, 1));

            party.consider_new_maptiles(new List<Int2> { new Int2(5, 6) });
            // The full clear also drops map 4's secrets, usable-tile uses, notes and spawner data,
            // while map 14's secret stays.
            party.clear_any_map_knowledge_or_traces(4, false);
            Assert.False(party.maptile_known(4, 5, 6));
            Assert.False(party.have_I_revealed_a_secret_here(4, 1, 1));
            Assert.True(party.have_I_revealed_a_secret_here(14, 1, 1));
            Assert.Equal(-1, party.when_was_usable_tile_used_before(4, 1, 1));
            Assert.Empty(party.what_mapnotes_are_in_this_map(4));
            Assert.Empty(party.monsterspawnerdata[4]);
        }

        [Fact]
        public void a_map_note_is_deleted_only_when_every_field_matches()
        {
            Partyclass party = new Partyclass();
            Assert.Empty(party.what_mapnotes_are_in_this_map(7));
            party.add_mapnote_to_this_map(7, 2, 3, "red", "trap");
            party.add_mapnote_to_this_map(7, 2, 3, "red", "chest");
            party.add_mapnote_to_this_map(8, 2, 3, "red", "trap");
            // A note is deleted only when map, x, y, colour and text all match, so none of these
            // three removes anything.
            party.delete_mapnote(7, 2, 3, "blue", "trap");
            party.delete_mapnote(7, 3, 2, "red", "trap");
            party.delete_mapnote(9, 2, 3, "red", "trap");
            Assert.Equal(2, party.what_mapnotes_are_in_this_map(7).Count);
            // Only the matching trap note goes; the chest note on the same tile and the note on
            // map 8 stay.
            party.delete_mapnote(7, 2, 3, "red", "trap");
            Partyclass.mapnote left = Assert.Single(party.what_mapnotes_are_in_this_map(7));
            Assert.Equal("chest", left.note);
            Assert.Equal(new Int2(2, 3), left.pos);
            Assert.Single(party.what_mapnotes_are_in_this_map(8));
        }

        [Fact]
        public void spawner_kill_override_grows_the_lists_of_the_current_map()
        {
            Partyclass party = new Partyclass();
            party.currentmap = 3;
            // monsterspawnerdata grows to index 3 (count 4), with empty lists for maps 0 to 2. Map
            // 3's list grows to index 2 with zeros, and then index 0 is set, giving {1, 0, 7}.
            party.override_spawnergroupkill(2, 7);
            party.override_spawnergroupkill(0, 1);
            Assert.Equal(4, party.monsterspawnerdata.Count);
            Assert.Equal(new List<int> { 1, 0, 7 }, party.monsterspawnerdata[3]);
            Assert.Empty(party.monsterspawnerdata[0]);
        }

        [Fact]
        public void party_skill_rating_and_soloing_count_living_heroes_only()
        {
            Partyclass party = new Partyclass();
            // Hero 0 has the best level, 9, but 0 HP, so only heroes 1 to 3 count. The best is
            // index 2 with 6, plus (3 + 4) / 3 = 2 in integer division, giving (2, 8).
            party.players.Add(hero(0, 9));
            party.players.Add(hero(5, 3));
            party.players.Add(hero(5, 6));
            party.players.Add(hero(5, 4));
            // best 6 plus a third of 3 + 4
            Assert.Equal(new Int2(2, 8), party.partyskill_highestpl_and_aggregate_rating(10));
            Assert.False(party.am_I_soloing());
            party.players[1].plhp = 0;
            party.players[3].plhp = 0;
            // With only hero 2 alive, the party counts as soloing.
            Assert.True(party.am_I_soloing());
            party.players[2].plhp = 0;
            // With no hero alive, the rating is (-1, 0) and the party is not soloing.
            Assert.Equal(new Int2(-1, 0), party.partyskill_highestpl_and_aggregate_rating(10));
            Assert.False(party.am_I_soloing());
        }

        [Fact]
        public void door8_key_comes_from_the_map_and_is_held_per_map()
        {
            MapClass map = new MapClass();
            // Keys are stored under "XxY"; the reversed lookup finds nothing and gives -1.
            map.keys_for_door8s["56x85"] = 2;
            Assert.Equal(2, map.what_key_needed_for_door8(56, 85));
            Assert.Equal(-1, map.what_key_needed_for_door8(85, 56));
            Partyclass party = new Partyclass();
            // "3@2" matches the arguments (3, 2) in that order only; (3, -1) and (2, 2) answer
            // false.
            party.keys_held.Add("3@2");
            Assert.True(party.do_I_have_the_key(3, 2));
            Assert.False(party.do_I_have_the_key(3, -1));
            Assert.False(party.do_I_have_the_key(2, 2));
        }
    }
}
