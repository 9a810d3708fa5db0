/*
 * Tests that save and load party data and that generate items and insignias, each on a new
 * GameObject carrying the needed components. dm() points SaveLoadScript at a fresh, uniquely named
 * temp folder, so saves from different tests do not meet. The item tests turn an Itemclass into
 * its string form and back. The save test writes a party, changes or clears everything, reloads,
 * and checks that the data returns into the same list and party objects Gamedata already holds.
 * The last two tests drive ItemCreator and InsigniaCreator with loot specs and check the ranges
 * and prices they produce.
 */
using System.Collections.Generic;
using System.IO;
using SpriteTile;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SaveLoadScriptTests
    {
        // DM with its data components and a fresh save folder.
        static GameObject dm()
        {
            GameObject go = new GameObject("DM");
            go.AddComponent<Gamedata>();
            // A new Guid in the folder name gives each call its own folder; load_with_no_save
            // relies on this to find nothing saved.
            go.AddComponent<SaveLoadScript>().save_folder = Path.Combine(Path.GetTempPath(), "t5_" + System.Guid.NewGuid());
            return go;
        }

        static Itemclass item(List<Itemclass.insignia_boosts> boosts)
        {
            Itemclass it = new Itemclass();
            it.item_ID = 380;
            it.item_class = "insignia";
            it.itemname = "minor insignia";
            it.value = 310;
            it.identified = "NO";
            // The list is stored as given, including null, so the round trip can be checked for
            // null, empty and filled boost lists.
            it.boosts = boosts;
            return it;
        }

        [Fact]
        public void item_string_round_trip_keeps_fields_and_boosts_null_empty_or_filled()
        {
            SaveLoadScript sls = dm().GetComponent<SaveLoadScript>();
            Itemclass.insignia_boosts b = new Itemclass.insignia_boosts();
            b.boost_type = "spell";
            b.boost_ID = 12;
            b.boost_impact = 3;
            // The same boost is passed twice, so two equal entries must come back as two elements
            // rather than one.
            Itemclass back = sls.give_item_made_from_string(sls.give_string_version_of_item(item(new List<Itemclass.insignia_boosts> { b, b })));
            Assert.Equal(380, back.item_ID);
            Assert.Equal("insignia", back.item_class);
            Assert.Equal("minor insignia", back.itemname);
            Assert.Equal(310, back.value);
            Assert.Equal("NO", back.identified);
            Assert.Equal(2, back.boosts.Count);
            Assert.Equal("spell", back.boosts[1].boost_type);
            Assert.Equal(12, back.boosts[1].boost_ID);
            Assert.Equal(3, back.boosts[1].boost_impact);
            // A null list is expected back as null and an empty one as empty, so the string form
            // keeps the two cases apart.
            Assert.Null(sls.give_item_made_from_string(sls.give_string_version_of_item(item(null))).boosts);
            Assert.Empty(sls.give_item_made_from_string(sls.give_string_version_of_item(item(new List<Itemclass.insignia_boosts>()))).boosts);
        }

        [Fact]
        public void save_then_load_brings_the_party_back_into_the_same_objects()
        {
            GameObject go = dm();
            SaveLoadScript sls = go.GetComponent<SaveLoadScript>();
            Gamedata gd = go.GetComponent<Gamedata>();
            Partyclass party = gd.party_data;
            List<Playerclass> players = gd.player_data;
            Playerclass p = new Playerclass();
            p.initiate_playerstuff();
            p.playername = "Ann";
            players.Add(p);
            party.players = players;
            party.posx = 12;
            party.currentmap = 5;
            party.partygold = 99;
            party.register_new_quest_and_timestamp(9);
            party.record_a_chest_being_looted(5, 1, 2);
            party.add_mapnote_to_this_map(5, 3, 4, "red", "trap");
            party.partyinvitems.Add(item(null));
            // Difficulty 2 is saved here and changed to 4 before loading; reading 2 afterwards
            // shows the difficulty is part of the save.
            sls.difficulty = 2;
            sls.save_all_partydata_quick(false);

            // Every saved value is altered or cleared before loading, so each assertion below can
            // pass only if the load restored it.
            party.posx = 1;
            party.partygold = 0;
            party.update_quest_as_fulfilled(9, false);
            party.chests_looted.Clear();
            party.mapnotes.Clear();
            party.partyinvitems.Clear();
            players.Clear();
            // The list now holds a different player. After loading, its single entry must be Ann,
            // so the load replaces the list's contents rather than adding to them.
            players.Add(new Playerclass());
            sls.difficulty = 4;
            sls.loadallpartydata();

            // Assert.Same requires the load to fill the existing Gamedata objects rather than swap
            // in new ones, so references held elsewhere see the loaded data.
            Assert.Same(party, gd.party_data);
            Assert.Same(players, gd.player_data);
            Assert.Same(players, party.players);
            Assert.Equal(2, sls.what_is_difficulty());
            Assert.Equal(12, party.posx);
            Assert.Equal(5, party.currentmap);
            Assert.Equal(99, party.partygold);
            // Quest 9 was marked fulfilled after the save, so "open" shows the quest status came
            // from the save.
            Assert.Equal("open", party.what_is_queststatus(9));
            Assert.True(party.have_I_looted_a_chest_here(5, 1, 2));
            Assert.Equal(new Int2(3, 4), party.what_mapnotes_are_in_this_map(5)[0].pos);
            Assert.Equal("minor insignia", party.partyinvitems[0].itemname);
            Assert.Equal("Ann", Assert.Single(players).playername);
        }

        [Fact]
        public void load_with_no_save_leaves_the_party_as_it_is()
        {
            GameObject go = dm();
            Gamedata gd = go.GetComponent<Gamedata>();
            gd.party_data.partygold = 55;
            gd.player_data.Add(new Playerclass());
            go.GetComponent<SaveLoadScript>().loadallpartydata();
            Assert.Equal(55, gd.party_data.partygold);
            Assert.Single(gd.player_data);
            // With nothing to load, the party data is untouched and the difficulty reads 3.
            Assert.Equal(3, go.GetComponent<SaveLoadScript>().what_is_difficulty());
        }

        [Fact]
        public void random_item_spec_gives_a_non_insignia_in_the_value_range_identified_or_not()
        {
            ItemCreator ic = new GameObject("DM").AddComponent<ItemCreator>();
            // Id -1 with "random" fields lets the creator choose the item; the last two arguments
            // bound its value to 20..30.
            Lootclass spec = new Lootclass(-1, "random", "any", "random", "random", "random", "all", 20, 30);
            bool max_seen = false;
            for (int i = 0; i < 300; i++)
            {
                Itemclass it = ic.give_identified_item(spec);
                // Over 300 draws the top value 30 must appear at least once, which shows the range
                // includes its upper bound.
                max_seen |= it.value == 30;
                Assert.Equal("YES", it.identified);
                Assert.InRange(it.value, 20, 30);
                // Random specs are expected to give only ordinary items: ids 1 to 379 and never
                // the insignia class.
                Assert.InRange(it.item_ID, 1, 379);
                Assert.NotEqual("insignia", it.item_class);
                // Name parts given as "<blank>" must leave no trace: no marker text, no doubled
                // space and no space at either end.
                Assert.Equal(it.itemname.Trim(), it.itemname);
                Assert.DoesNotContain("  ", it.itemname);
                Assert.DoesNotContain("<blank>", it.itemname);
            }
            Assert.True(max_seen);
            // With a fixed value of 100 and the extra arguments 1 and 20, the item is expected to
            // be worth 120. Unlike give_identified_item, it stays unidentified.
            Itemclass found = ic.give_item(new Lootclass(135, "random", "any", "<blank>", "<blank>", "<blank>", "all", 100, 100), 1, 20);
            Assert.Equal("NO", found.identified);
            Assert.Equal(120, found.value);
            Assert.Equal(135, found.item_ID);
            Assert.Equal("ranged", found.item_class);
        }

        [Fact]
        public void insignia_takes_the_wishes_that_roll_and_is_priced_by_quality_and_impact()
        {
            InsigniaCreator icr = new GameObject("DM").AddComponent<InsigniaCreator>();
            // Of the two wishes, only the one whose first number is 100 yields a boost; the one
            // with 0 leaves none, hence the single boost.
            Insignialootclass wish = new Insignialootclass(true, "Eye", 1, "major", 3, new Insignialootclass.boost_wish(100, "skill", 36, 2, 2), new Insignialootclass.boost_wish(0, "any_med"));
            Itemclass ins = icr.create_insignia(wish, false);
            Assert.Equal("Eye", ins.itemname);
            Itemclass.insignia_boosts b = Assert.Single(ins.boosts);
            Assert.Equal("skill", b.boost_type);
            Assert.Equal(36, b.boost_ID);
            Assert.Equal(230, ins.value);
            Itemclass minor = icr.give_minor_insignia(true);
            Assert.Equal(2, minor.boosts.Count);
            Assert.All(minor.boosts, x => Assert.InRange(x.boost_impact, 1, 3));
            // A minor insignia is priced at 100 per point of boost impact; for example, impacts 1
            // and 3 give a value of 400.
            Assert.Equal(100 * (minor.boosts[0].boost_impact + minor.boosts[1].boost_impact), minor.value);
            // The flag decides the boost count: true gives two boosts, false gives one.
            Assert.Single(icr.give_minor_insignia(false).boosts);
        }
    }
}
