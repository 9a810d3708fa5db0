/*
 * Drives AchievementReferencer through its public calls: each test starts from a fresh set of
 * unearned achievements (or a hand-made list for supplementing), feeds one kind of game event, and
 * checks both the returned unlock text and the progress string the achievements screen would show.
 * The progress helper finds an achievement's id by walking ids and comparing names, and gives
 * "missing" when no name matches. Unlock texts are expected as a title line, a newline and the
 * description, and a repeated trigger is expected to give an empty string.
 */
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    public class AchievementReferencerTests
    {
        // The profile tag only matters for morphing saved strings; every lookup passes it along.
        const string tag = "slot1";

        /// <summary>
        /// Builds the referencer with the full set of unearned achievements, which the tests expect
        /// to number 90.
        /// </summary>
        static AchievementReferencer clean()
        {
            AchievementReferencer ach = new AchievementReferencer();
            ach.establish_clean_achievements(tag);
            return ach;
        }

        // The achievements screen walks the ids and reads each name.
        static string progress(AchievementReferencer ach, string name)
        {
            for (int aid = 0; aid < ach.how_many_achievements(); aid++)
            {
                if (ach.state_achievement_name(aid, tag).Equals(name))
                {
                    return ach.state_progress(name, aid, tag);
                }
            }
            return "missing";
        }

        [Fact]
        public void chest_unlock_returns_its_text_and_a_reset_clears_it()
        {
            AchievementReferencer ach = clean();
            Assert.Equal(90, ach.how_many_achievements());
            Assert.Equal("NOT ACHIEVED", progress(ach, "first knight"));
            // The same chest call a second time is expected to return nothing, because the
            // achievement is already complete.
            Assert.Equal("A KNIGHT'S CHEST\nOpen the knight's chest hidden in the spider lair.", ach.check_after_chest_opened(3, 148, 133, tag));
            Assert.Equal("A KNIGHT'S CHEST", ach.state_title_text("first knight"));
            Assert.Equal("COMPLETE", progress(ach, "first knight"));
            Assert.Equal("", ach.check_after_chest_opened(3, 148, 133, tag));
            // Establishing clean achievements again is expected to drop the progress made before.
            ach.establish_clean_achievements(tag);
            Assert.Equal("NOT ACHIEVED", progress(ach, "first knight"));
        }

        [Fact]
        public void supplement_adds_missing_keys_and_keeps_loaded_progress()
        {
            AchievementReferencer ach = new AchievementReferencer();
            // Loaded entries are name_value pairs, true for a completed one and a number for
            // counted progress; supplementing has to keep both and add the other 88 names.
            ach.achievements = new List<string> { "first knight_true", "defeat pixies_5" };
            ach.supplement_all_achievements(tag);
            Assert.Equal(90, ach.how_many_achievements());
            Assert.Equal("COMPLETE", progress(ach, "first knight"));
            Assert.Equal("5 of 12 ACHIEVED", progress(ach, "defeat pixies"));
        }

        [Fact]
        public void rewards_follow_their_sets_and_species_tiers()
        {
            AchievementReferencer ach = clean();
            // The loot-value reward is expected to be 0 until TIGHT-ARSE is earned and 10
            // afterwards.
            Assert.Equal(0, ach.is_lootvalue_reward_triggered(tag));
            Assert.StartsWith("TIGHT-ARSE\n", ach.check_no_purchase_achievement(tag));
            Assert.Equal(10, ach.is_lootvalue_reward_triggered(tag));

            Assert.Equal(0, ach.is_an_exp_reward_triggered(tag, -1));
            ach.check_species_defeats(100, tag);
            // After 100 species defeats the exp reward is 40 when -1 is passed, while passing 30
            // gives back 30.
            Assert.Equal(40, ach.is_an_exp_reward_triggered(tag, -1));
            Assert.Equal(30, ach.is_an_exp_reward_triggered(tag, 30));
            // A lower later count of 90 leaves the recorded 100, so progress still reads 100 of
            // 125.
            ach.check_species_defeats(90, tag);
            Assert.Equal("100 of 125 ACHIEVED", progress(ach, "defeat 125 species"));
        }

        [Fact]
        public void single_kills_count_up_to_the_target()
        {
            AchievementReferencer ach = clean();
            // Eleven single kills of 84 return no text; the twelfth reaches the target of 12 and
            // returns the unlock.
            for (int i = 0; i < 11; i++)
            {
                Assert.Equal("", ach.check_after_monster_kill(84, false, 0, tag));
            }
            Assert.Equal("11 of 12 ACHIEVED", progress(ach, "defeat pixies"));
            Assert.StartsWith("SLAY A DOZEN SHADOW PIXIES\n", ach.check_after_monster_kill(84, false, 0, tag));
            Assert.Equal("COMPLETE", progress(ach, "defeat pixies"));
        }

        [Fact]
        public void kill_totals_only_grow_and_a_total_past_the_target_completes()
        {
            AchievementReferencer ach = clean();
            // With the second argument true, the last one is a running total: 0, then 5, then 3
            // leave progress at 5, the highest seen, and 15 passes 12 and completes.
            ach.check_after_monster_kill(84, true, 0, tag);
            Assert.Equal("0 of 12 ACHIEVED", progress(ach, "defeat pixies"));
            ach.check_after_monster_kill(84, true, 5, tag);
            ach.check_after_monster_kill(84, true, 3, tag);
            Assert.Equal("5 of 12 ACHIEVED", progress(ach, "defeat pixies"));
            Assert.StartsWith("SLAY A DOZEN SHADOW PIXIES\n", ach.check_after_monster_kill(84, true, 15, tag));
            Assert.Contains("defeat pixies_true", ach.achievements);
        }

        [Fact]
        public void player_deaths_keep_the_lowest_total_and_complete_at_or_below_the_target()
        {
            AchievementReferencer ach = clean();
            // Before any death count is reported the entry shows the story-point text instead of a
            // number.
            Assert.Equal("STORY POINT NOT REACHED YET", progress(ach, "few player deaths"));
            // Deaths keep the lowest total: 15, 12, 14 give a best of 12, and 8 is at or below 10,
            // so it completes while the zero-deaths entry records 8 as its best.
            ach.check_playerdeaths(15, tag);
            ach.check_playerdeaths(12, tag);
            ach.check_playerdeaths(14, tag);
            Assert.Equal("BEST RESULT YET: 12 PLAYER DEATHS", progress(ach, "few player deaths"));
            Assert.StartsWith("10 OR LESS DEATHS\n", ach.check_playerdeaths(8, tag));
            Assert.Equal("COMPLETE", progress(ach, "few player deaths"));
            Assert.Equal("BEST RESULT YET: 8 PLAYER DEATHS", progress(ach, "zero player deaths"));
        }

        [Fact]
        public void arena_waves_count_only_upward_and_complete_at_the_target()
        {
            AchievementReferencer ach = clean();
            // A count of 0 leaves 0 of 3; later counts 2 then 1 keep the higher 2, and 3 meets the
            // target.
            ach.check_after_arena_wave_done(43, 3, 0, true, 0, tag);
            Assert.Equal("0 of 3 ACHIEVED", progress(ach, "river arena 1"));
            ach.check_after_arena_wave_done(43, 3, 0, false, 2, tag);
            ach.check_after_arena_wave_done(43, 3, 0, false, 1, tag);
            Assert.Equal("2 of 3 ACHIEVED", progress(ach, "river arena 1"));
            Assert.StartsWith("SURVIVE ALL 3 STONE GOLEM WAVES\n", ach.check_after_arena_wave_done(43, 3, 0, false, 3, tag));
            Assert.Equal("COMPLETE", progress(ach, "river arena 1"));
        }

        [Fact]
        public void quests_count_the_required_ones_done()
        {
            AchievementReferencer ach = clean();
            // Eight ids give a best of 7 allies, so one of them is not among the required ones and
            // nothing unlocks.
            Assert.Equal("", ach.check_if_achieved_quests_trigger_something(new List<int> { 174, 175, 176, 177, 178, 179, 180, 3 }, tag));
            Assert.Equal("BEST RESULT YET: 7 ALLIES", progress(ach, "get all allies"));
            List<int> all = new List<int> { 174, 175, 176, 177, 178, 179, 180, 181, 182, 185, 186, 187 };
            Assert.StartsWith("FULL SUPPORT\n", ach.check_if_achieved_quests_trigger_something(all, tag));
            Assert.Equal("COMPLETE", progress(ach, "get all allies"));
        }

        [Fact]
        public void endboss_trigger_marks_the_chaos_lord_entry_and_no_other()
        {
            AchievementReferencer ach = clean();
            // Completing one other achievement first lets the test check that the endboss call
            // changes only the chaos lord entry.
            ach.check_after_chest_opened(3, 148, 133, tag);
            // A call with false records the chaos lord entry as not achieved and returns false; a
            // call with true still returns false, and the next call with false returns true and
            // removes that false entry.
            Assert.False(ach.is_endboss_achievement_triggered(false, tag));
            Assert.Contains("defeat chaos lord_false", ach.achievements);
            Assert.False(ach.is_endboss_achievement_triggered(true, tag));
            Assert.True(ach.is_endboss_achievement_triggered(false, tag));
            Assert.Contains("first knight_true", ach.achievements);
            Assert.DoesNotContain("defeat chaos lord_false", ach.achievements);
        }
    }
}
