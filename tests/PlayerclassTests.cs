/*
 * Tests for Playerclass that start from a freshly created hero and check experience gain and loss,
 * insignia boosts to skill and spell levels, ranged-weapon detection, weapon-swap and shield-bash
 * eligibility, and the mana-block check. hero() gives every test the same starting player. equip()
 * and boost() write straight into the equipment list, its tracker and an insignia's boost list, so
 * each test controls exactly what the Playerclass queries read. The tests use slot 3 for the
 * weapon, slot 5 for the second hand and slot 6 for the insignia.
 */
using System.Collections.Generic;
using SpriteTile;
using Xunit;

namespace Tests
{
    public class PlayerclassTests
    {
        // A hero as CharCreationHandler makes one: class 0 (exp factor 110), exp for level 2 priced
        // at difficulty 4, which is 120.
        static Playerclass hero()
        {
            Playerclass p = new Playerclass();
            // The tests index the skill, spell and equipment lists right after hero(), so they
            // rely on this call to create them before any field is set.
            p.initiate_playerstuff();
            p.plclass = 0;
            // The field holds the exp still missing, not a running total; gain_exp counts it down
            // and lose_exp counts it back up (120, minus 50 gained, plus 30 lost, reads 100).
            p.plexpfornextlevel = p.what_exp_needed_for_next_level(0, 4);
            return p;
        }

        /// <summary>
        /// Also marks the slot "filled" in the tracker. The Playerclass queries go by the tracker,
        /// so several tests set it back to "free" to hide an item that is still in the list.
        /// </summary>
        static Itemclass equip(Playerclass p, int slot, string item_class, int item_ID)
        {
            Itemclass item = new Itemclass();
            item.item_class = item_class;
            item.item_ID = item_ID;
            p.playerequipment[slot] = item;
            p.playerequipmenttracker[slot] = "filled";
            return item;
        }

        static Itemclass.insignia_boosts boost(string type, int id, int impact)
        {
            Itemclass.insignia_boosts b = new Itemclass.insignia_boosts();
            b.boost_type = type;
            b.boost_ID = id;
            b.boost_impact = impact;
            return b;
        }

        [Fact]
        public void gain_exp_counts_level_ups_across_several_thresholds()
        {
            Playerclass p = hero();
            // With 120 to reach level 2 and 120 more for the next level, the 300 gained passes
            // both thresholds (120 and 240). The result pairs 2 level-ups with the 300 gained.
            Assert.Equal(new Int2(2, 300), p.gain_exp(300, 4, false));
            Assert.Equal(300, p.plexp);
            Assert.Equal(2, p.pllevelups);
            // gain_exp only counts pending level-ups in pllevelups; pllevel itself is expected to
            // stay 1.
            Assert.Equal(1, p.pllevel);
            // After the thresholds are passed, the counter is expected to be refilled for the
            // following level rather than left at or below zero.
            Assert.True(p.plexpfornextlevel > 0);
        }

        [Fact]
        public void gain_exp_cap_stops_at_two_level_ups_and_a_negative_gain_is_ignored()
        {
            Playerclass p = hero();
            // A negative amount is echoed back with no level-ups, but plexp is not lowered.
            Assert.Equal(new Int2(0, -5), p.gain_exp(-5, 4, true));
            Assert.Equal(0, p.plexp);
            // 120 left to level 2, plus 120 for the next one.
            Assert.Equal(new Int2(2, 240), p.gain_exp(100000, 4, true));
            // With the cap on, the 100000 is cut to the 240 that two level-ups need, and only that
            // much is added.
            Assert.Equal(240, p.plexp);
            Assert.Equal(2, p.pllevelups);
        }

        [Fact]
        public void lose_exp_moves_both_counters_back_but_skips_nonpositive_and_wrapping_losses()
        {
            Playerclass p = hero();
            p.gain_exp(50, 4, false);
            p.lose_exp(30);
            Assert.Equal(20, p.plexp);
            Assert.Equal(100, p.plexpfornextlevel);
            p.lose_exp(0);
            p.lose_exp(-10);
            Assert.Equal(20, p.plexp);
            // Set so that subtracting 100 would wrap past int.MinValue; lose_exp is expected to
            // leave both counters untouched instead.
            p.plexp = int.MinValue + 10;
            p.lose_exp(100);
            Assert.Equal(int.MinValue + 10, p.plexp);
            Assert.Equal(100, p.plexpfornextlevel);
        }

        [Fact]
        public void insignia_in_slot_6_adds_its_matching_boosts_when_asked()
        {
            Playerclass p = hero();
            p.plskilllevels[36] = 3;
            p.plspelllevels[36] = 4;
            Itemclass insignia = equip(p, 6, "insignia", 500);
            // Boosts with the same type and id are summed (3+2+1 gives 6). The spell entry counts
            // only for spells (4+5 gives 9), and the skill-37 entry counts for neither id.
            insignia.boosts = new List<Itemclass.insignia_boosts> { boost("skill", 36, 2), boost("skill", 36, 1), boost("spell", 36, 5), boost("skill", 37, 9) };
            Assert.Equal(6, p.what_is_skill_prof(36, true));
            // With the flag false the insignia is ignored and the plain level comes back.
            Assert.Equal(3, p.what_is_skill_prof(36, false));
            Assert.Equal(9, p.what_is_spell_prof(36, true));
            Assert.Equal(4, p.what_is_spell_prof(36, false));
            // The item stays in slot 6, yet its boosts stop counting, so the tracker decides
            // whether the slot is worn.
            p.playerequipmenttracker[6] = "free";
            Assert.Equal(3, p.what_is_skill_prof(36, true));
            Assert.Equal(4, p.what_is_spell_prof(36, true));
        }

        [Fact]
        public void filled_slot_6_without_boost_list_reads_as_no_boost()
        {
            Playerclass p = hero();
            p.plskilllevels[10] = 7;
            p.plspelllevels[10] = 2;
            Itemclass item = equip(p, 6, "insignia", 500);
            Assert.Equal(2, p.what_is_spell_prof(10, true));
            Assert.Equal(7, p.what_is_skill_prof(10, true));
            // A new Itemclass is expected to carry an empty boost list, which is why the filled
            // slot adds nothing above.
            Assert.Empty(item.boosts);
        }

        [Fact]
        public void unknown_skill_and_spell_ids_read_as_0_and_pad_the_lists()
        {
            Playerclass p = hero();
            // Asking for id 120 beyond the list's end grows the level, incremental-learning and
            // daily-cooldown lists to 121 entries (ids 0 to 120) and reads the new entry as 0.
            Assert.Equal(0, p.what_is_skill_prof(120, true));
            Assert.Equal(121, p.plskilllevels.Count);
            Assert.Equal(121, p.plskillincrementallearnings.Count);
            Assert.Equal(121, p.plskillcooldailytracker.Count);
            Assert.Equal(0, p.what_is_spell_prof(110, true));
            Assert.Equal(111, p.plspelllevels.Count);
            Assert.Equal(111, p.plspellincrementallearnings.Count);
        }

        [Fact]
        public void bows_and_other_ranged_weapons_in_slot_3()
        {
            Playerclass p = hero();
            Assert.False(p.do_I_carry_ranged_weapon());
            equip(p, 3, "ranged", 135);
            // A real bow needs both class "ranged" and id 135. Id 130 is ranged but not a bow, and
            // id 135 under another class is neither.
            Assert.True(p.do_I_carry_a_real_bow());
            Assert.True(p.do_I_carry_ranged_weapon());
            equip(p, 3, "ranged", 130); // a sling
            Assert.False(p.do_I_carry_a_real_bow());
            Assert.True(p.do_I_carry_ranged_weapon());
            equip(p, 3, "1h blade", 135);
            Assert.False(p.do_I_carry_a_real_bow());
            Assert.False(p.do_I_carry_ranged_weapon());
            equip(p, 3, "ranged", 135);
            p.playerequipmenttracker[3] = "free";
            Assert.False(p.do_I_carry_a_real_bow());
            Assert.False(p.do_I_carry_ranged_weapon());
        }

        [Fact]
        public void weapon_swap_gives_the_first_reason_that_applies()
        {
            // Skill 36 starts at 0 so that the insignia boost of 1 added later is what grants it.
            Playerclass p = hero();
            p.plskilllevels[36] = 0;
            Assert.Equal("no, unarmed", p.can_I_execute_weapon_swap());
            equip(p, 3, "1h blade", 1);
            Assert.Equal("no, no second equipped", p.can_I_execute_weapon_swap());
            equip(p, 5, "shield", 200);
            // Reasons come in a fixed order: empty weapon slot, empty second slot, missing skill
            // 36, then a shield or offhand in slot 5. The skill is checked before the shield,
            // since a shield without the skill reports the skill.
            Assert.Equal("no, because you don't have the skill", p.can_I_execute_weapon_swap());
            // Swap eligibility reads skill 36 with boosts included, so the insignia alone unlocks
            // it.
            Itemclass insignia = equip(p, 6, "insignia", 500);
            insignia.boosts = new List<Itemclass.insignia_boosts> { boost("skill", 36, 1) };
            Assert.Equal("no, shield", p.can_I_execute_weapon_swap());
            equip(p, 5, "offhand", 201);
            Assert.Equal("no, offhand", p.can_I_execute_weapon_swap());
            equip(p, 5, "1h blade", 2);
            Assert.Equal("yes", p.can_I_execute_weapon_swap());
        }

        [Fact]
        public void shield_bash_needs_shield_and_skill_and_in_a_fight_a_clear_tracker()
        {
            Playerclass p = hero();
            p.plskilllevels[26] = 5;
            equip(p, 5, "shield", 200);
            Assert.True(p.can_I_shield_bash(false, true));
            Assert.True(p.can_I_shield_bash(true, true));
            p.plskillcooldailytracker[26] = 1;
            // A nonzero daily-cooldown entry for skill 26 blocks the bash only when both arguments
            // are true; with either one false it is ignored.
            Assert.False(p.can_I_shield_bash(true, true));
            Assert.True(p.can_I_shield_bash(true, false));
            Assert.True(p.can_I_shield_bash(false, true));
            equip(p, 5, "offhand", 201);
            // An offhand in slot 5 does not count as a shield.
            Assert.False(p.can_I_shield_bash(false, true));
            equip(p, 5, "shield", 200);
            p.plskilllevels[26] = 0;
            Assert.False(p.can_I_shield_bash(false, true));
        }

        [Fact]
        public void only_item_389_worn_in_slot_6_overcomes_the_mana_block()
        {
            Playerclass p = hero();
            Assert.False(p.can_this_player_overcome_manarecoveryblock());
            equip(p, 6, "insignia", 388);
            Assert.False(p.can_this_player_overcome_manarecoveryblock());
            equip(p, 6, "insignia", 389);
            // Only id 389 in a filled slot 6 passes. Id 388 in the same slot fails, and so does
            // 389 once the tracker is freed.
            Assert.True(p.can_this_player_overcome_manarecoveryblock());
            p.playerequipmenttracker[6] = "free";
            Assert.False(p.can_this_player_overcome_manarecoveryblock());
        }
    }
}
