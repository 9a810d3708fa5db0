/*
 * Plays map spells through the WorldScene helpers, imported statically: world builds a scene from
 * a map string, and party_of, world_of, tile and spawners read or change it. Each cast clicks CAST
 * and then a raster slot, and the tests check panels, messages and the party and hero fields that
 * the spell changes. The tests cover light expiring over game time, wizard eye against perception,
 * a single boosted unlock roll, invisibility against a spawned group, heal limits and SP cost,
 * spell paging, and the hiding of unknown spells. The random state is seeded with 11 before each
 * test.
 */
using System.Collections.Generic;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.WorldScene;

namespace Tests
{
    /// <summary>Map spells through the CAST overview, played through the host: light, wizard eye,
    /// invisibility, unlock and heal. Every hero of a new party knows every spell at a random level
    /// (Playerclass.initiate_playerstuff).</summary>
    public class MapSpellTests
    {
        /// <summary>
        /// xUnit runs this before each test, so spell levels rolled by
        /// Playerclass.initiate_playerstuff repeat from run to run.
        /// </summary>
        public MapSpellTests()
        {
            UnityEngine.Random.InitState(11);
        }

        /// <summary>CAST, then a click on slot raster_id (hero raster_id / 6, slot raster_id % 6).</summary>
        private static void cast(Scene s, int raster_id)
        {
            s.line("WorldMgr.CastBtn_clicked");
            // The slot number is hero * 6 + slot; for example, 22 is 22 / 6 = hero 3 and 22 % 6 =
            // slot 4.
            s.line("WorldMgr.MapSpellClicked " + raster_id);
        }

        /// <summary>The tiles around the party that the lighting layer leaves unshaded.</summary>
        private static int lit_tiles(Scene s)
        {
            // Scans a window of 21 by 13 = 273 tiles centred on the party and counts the tiles of
            // layer 12 that hold -1, so the result runs from 0 to 273.
            int lit = 0;
            for (int x = -10; x <= 10; x++)
                for (int y = -6; y <= 6; y++)
                    if (tile(party_of(s).posx + x, party_of(s).posy + y, 12) == -1) lit++;
            return lit;
        }

        // JOBS ---------------------------------------------------------------

        [Fact]
        public void light_cast_in_the_dark_lights_more_shows_its_bar_and_ends_after_its_duration()
        {
            // Down the deep mine (map 18), where it is always night.
            Scene s = world(0, "256 256");
            Partyclass party = party_of(s);
            // currentmap is set to 18 before the party enters tilemap 18 at 137,73; one wait then
            // passes before the dark baseline is counted.
            party.currentmap = 18;
            world_of(s).enter_tilemap(18, 137, 73, true, false);
            s.wait(1);
            int night = lit_tiles(s);
            // Raster 18 is hero 3, slot 0.
            cast(s, 18); // Berorm's light
            Assert.False(shown(s, "ChooseMapSpellPanel"));
            Assert.True(lit_tiles(s) > night);
            Assert.True(shown(s, "LightSpellImage"));
            List<Sprite> bars = world_of(s).duration_bars;
            // Right after the cast, the duration bar must show the last sprite in duration_bars.
            Assert.Equal(bars[bars.Count - 1], ui(s, "LightSpellDurationPic").GetComponent<Image>().sprite);

            // The party waits until game time reaches cast time plus duration; then the light's
            // image, its strength and the lit area must all return to the dark state.
            int end = party.totalgametime + party.lightspellduration;
            while (party.totalgametime < end) s.call("WorldMgr.wait_action");
            Assert.False(shown(s, "LightSpellImage"));
            Assert.Equal(0, party.lightspellstrength);
            Assert.Equal(night, lit_tiles(s));
        }

        [Fact]
        public void wizard_eye_finds_what_perception_cannot_invisibility_hides_and_unlock_boosts_one_lock_roll()
        {
            // A secret passage (id 1) above 139,73 and a chest (id 5) below 142,73.
            Scene s = world(0, "256 256\n6 139 74 0 1 1\n7 142 72 4 10 105");
            Partyclass party = party_of(s);
            // Perception 0 for every hero, so walking past the secret passage stays silent until
            // wizard eye is up.
            foreach (Playerclass p in world_of(s).players) p.plskilllevels[10] = 0; // no perception
            // Difficulty 1000 makes every lock roll on chest 5 fail, even with the magic boost.
            world_of(s).themap.chest_specifics[5] = new MapClass.loot_specs { difficulty_to_get = 1000 };
            s.line("WorldMgr.RightBtn_clicked true");
            s.line("WorldMgr.RightBtn_clicked true");
            Assert.NotEqual("You notice something and stop. Click to SEARCH", text(s, "MessageText"));

            cast(s, 19); // Berorm's wizard eye
            Assert.True(shown(s, "WizardEyeSpellImage"));
            // One step back and one forward returns the party to the tile it passed, now with the
            // passage noticed.
            s.line("WorldMgr.LeftBtn_clicked true");
            s.line("WorldMgr.RightBtn_clicked true");
            Assert.Equal("You notice something and stop. Click to SEARCH", text(s, "MessageText"));

            // Three more steps reach the chest. The unlock boost applies to the next open only:
            // the first failure mentions the boost and the second does not.
            for (int i = 0; i < 3; i++) s.line("WorldMgr.RightBtn_clicked true");
            cast(s, 21); // Berorm's unlock
            s.line("WorldMgr.OpenBtn_clicked");
            Assert.StartsWith("You failed to pick the lock, despite magic boost.", text(s, "MessageText"));
            s.line("WorldMgr.OpenBtn_clicked");
            Assert.StartsWith("You failed to pick the lock. ", text(s, "MessageText"));

            spawners(s, spawner(146, 73, "wolves", 1, 1, 1, 2, 1));
            // The new wolf group is appended after the map's own groups, so its index equals the
            // count taken before it spawned.
            int wolves = party.mgrposx.Count; // groups of the map's own spawners come first
            // Up to five waits until the group appears.
            for (int i = 0; i < 5 && party.mgrposx.Count == wolves; i++) s.line("WorldMgr.wait_action");
            s.line("WorldMgr.wait_action"); // groups look out before new ones spawn
            Assert.True(party.mgrspottedparty[wolves]);
            // After invisibility, one more wait must clear the group's spotted flag.
            cast(s, 20); // Berorm's invisibility
            Assert.True(shown(s, "InvisibilityImage"));
            s.line("WorldMgr.wait_action");
            Assert.False(party.mgrspottedparty[wolves]);
        }

        [Fact]
        public void heal_raises_the_targets_hp_to_its_maximum_at_most_and_costs_the_healer_sp_paging_and_aborts_work()
        {
            Scene s = world(0, "256 256");
            List<Playerclass> players = world_of(s).players;
            // Raster 0 is Dakkone's slot 0. After light he has 2 SP, and heal needs 3, so the cast
            // is refused without opening a target panel or taking SP.
            cast(s, 0); // Dakkone's light: his SP falls from 4 to 2
            s.line("WorldMgr.CastBtn_clicked");
            s.line("WorldMgr.MapSpellClicked 4"); // his heal costs 3
            Assert.Equal("Dakkone lacks the SP for heal.", text(s, "MessageText"));
            Assert.Equal(2, players[0].plsp);
            Assert.False(shown(s, "ChooseMapSpellTargetPanel"));

            // Plus pages hero 0's list so heal sits in slot 0 with no slot 1 shown; Minus pages
            // back to light.
            s.line("WorldMgr.Playerspells_PlusBtn_clicked 0");
            Assert.Equal("heal", text(s, "Player0_mapspellBtns[0]"));
            Assert.False(shown(s, "Player0_mapspellBtns[1]"));
            s.line("WorldMgr.Playerspells_MinusBtn_clicked 0");
            Assert.Equal("light", text(s, "Player0_mapspellBtns[0]"));

            // The spell panel is still open, so raster 22 can be clicked without pressing CAST
            // again; aborting the target choice returns to that panel.
            s.line("WorldMgr.MapSpellClicked 22"); // Berorm's heal
            Assert.True(shown(s, "ChooseMapSpellTargetPanel"));
            s.line("WorldMgr.abort_choosespellTarget_Btn_click");
            Assert.False(shown(s, "ChooseMapSpellTargetPanel"));
            Assert.True(shown(s, "ChooseMapSpellPanel"));
            // A target one HP below maximum is healed to its maximum and no further, and the
            // healer, hero 3, pays 3 SP.
            players[2].plhp = players[2].plhpmax - 1;
            int sp = players[3].plsp;
            s.line("WorldMgr.MapSpellClicked 22");
            s.line("WorldMgr.PlayerSpellTarget_clicked 2");
            Assert.Equal(players[2].plhpmax, players[2].plhp);
            Assert.Equal(sp - 3, players[3].plsp);
            Assert.False(shown(s, "ChooseMapSpellPanel"));

            s.line("WorldMgr.CastBtn_clicked");
            s.line("WorldMgr.abort_choosespell_Btn_click");
            Assert.False(shown(s, "ChooseMapSpellPanel"));
        }

        // RULES --------------------------------------------------------------

        [Fact]
        public void a_hero_lists_only_the_map_spells_he_knows()
        {
            Scene s = world(0, "256 256");
            // With wizard eye unknown, hero 0's later spells move up one slot: invisibility fills
            // slot 1 and slot 4 is left hidden.
            world_of(s).players[0].plspelllevels[61] = 0; // wizard eye unknown
            s.line("WorldMgr.CastBtn_clicked");
            Assert.Equal("invisibility", text(s, "Player0_mapspellBtns[1]"));
            Assert.False(shown(s, "Player0_mapspellBtns[4]"));
        }
    }
}
