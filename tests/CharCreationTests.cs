/*
 * Plays the character-creation screen through a Scene from SceneFixture.started(), sending command
 * lines that name screen handlers and then reading back UI objects found by name: their text,
 * active flag, input field or sprite. Each test starts from a fresh scene and a random state
 * seeded with 7. The helpers roll_and_choose and add_member chain the steps that build one party
 * member: roll until a class opens, pick it and its first open feat, accept, type a name, add to
 * the party. The tests then check the party slots, the name rules, the fixed and default parties,
 * cancelling, and the hand-over to the world screen, whose result is read from
 * Gamedata.player_data on the DM object.
 */
using System.Collections.Generic;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The character-creation screen, played through the host as a player would.</summary>
    public class CharCreationTests
    {
        // The ancestries a rogue may not take.
        static readonly List<string> rogue_forbids = new List<string> { "DWARVISH ANCESTRY", "ORCISH ANCESTRY", "TROLL ANCESTRY" };

        /// <summary>
        /// xUnit creates a new instance for every test, so this constructor seeds Unity's random
        /// state again before each one. Rolls and rolled names then follow the same sequence on
        /// every run, and the bounded retry loops below can depend on that.
        /// </summary>
        public CharCreationTests()
        {
            UnityEngine.Random.InitState(7);
        }

        /// <summary>
        /// Returns the first scene object whose name equals the string exactly, so indexed widgets
        /// are looked up by names such as "ClassChoiceBtns[4]".
        /// </summary>
        static GameObject ui(Scene s, string name) { return s.objects.Find(o => o.name == name); }
        static string text(Scene s, string name) { return ui(s, name).GetComponent<Text>().text; }
        /// <summary>
        /// activeSelf is the object's own active flag only; a widget whose parent is hidden still
        /// counts as shown here.
        /// </summary>
        static bool shown(Scene s, string name) { return ui(s, name).activeSelf; }
        static string typed_name(Scene s) { return ui(s, "CandidateNameTextField").GetComponent<InputField>().text; }
        /// <summary>
        /// The party list that JourneyOnward, the default party and a fixed party fill in, read
        /// from the Gamedata component on the DM object.
        /// </summary>
        static List<Playerclass> players(Scene s) { return s.DM.GetComponent<Gamedata>().player_data; }

        /// <summary>Rolls until a class is open, takes the first open class and its first open feat.
        /// Returns the class id and the feat title ("" when no offered feat fits).</summary>
        static (int, string) roll_and_choose(Scene s)
        {
            // Each try rolls once and looks for the lowest-numbered class button (0 to 8) that the
            // roll left visible.
            for (int tries = 0; tries < 100; tries++)
            {
                s.line("CharCreation.rollBtn_clicked");
                int c = 0;
                while (c < 9 && !shown(s, "ClassChoiceBtns[" + c + "]")) c++;
                // c reaching 9 means this roll opened no class, so the loop rolls again.
                if (c == 9) continue;
                s.line("CharCreation.ClassChoiceClicked " + c);
                // The four feat slots are scanned in order and the first visible button is
                // clicked; its header text is returned so callers can compare it with playerfeats.
                for (int j = 0; j < 4; j++)
                {
                    if (shown(s, "FeatChoiceBtns[" + j + "]"))
                    {
                        s.line("CharCreation.feat_clicked " + j);
                        return (c, text(s, "FeatHeaderTexts[" + j + "]"));
                    }
                }
                // The class is chosen but no offered feat fits it; "" marks this, and the
                // six-member test expects an empty feat array for it.
                return (c, "");
            }
            // Failing after 100 rolls keeps a seed that never opens a class from looping forever.
            throw new System.Exception("no class open in 100 rolls");
        }

        /// <summary>
        /// The order matters: Accept moves to naming, the typed name must make AddToPartyBtn
        /// visible, and only then is the member added. Returns the class and feat that were chosen.
        /// </summary>
        static (int, string) add_member(Scene s, string name)
        {
            var chosen = roll_and_choose(s);
            s.line("CharCreation.AcceptBtn_clicked");
            s.line("type CandidateNameTextField " + name);
            // The button shows only for a valid name, so this catches a name rejected as too short
            // or as a duplicate before the add is attempted.
            Assert.True(shown(s, "AddToPartyBtn"));
            s.line("CharCreation.AddToPartyBtn_clicked");
            return chosen;
        }

        [Fact]
        public void start_shows_the_roll_screen()
        {
            Scene s = SceneFixture.started();
            Assert.Equal("ROLL your first character", text(s, "HeaderText"));
            Assert.True(shown(s, "CharRollPanel"));
        }

        [Fact]
        public void roll_offers_the_category_and_opens_only_what_stats_and_class_allow()
        {
            Scene s = SceneFixture.started();
            // One click moves the offered feat category to ANCESTRY, so the feat checks below
            // compare ancestry titles.
            s.line("CharCreation.next_feat_category_click");
            Assert.Equal("ANCESTRY", text(s, "FeatCatText"));
            // A rogue needs DEX 14, a mage SP above 30.
            for (int tries = 0; tries < 200 && !(shown(s, "ClassChoiceBtns[4]") && int.Parse(text(s, "SPText")) <= 30); tries++)
                s.call("CharCreation.rollBtn_clicked");
            // The loop above rolls until class 4 is open and SP is at most 30; if 200 rolls never
            // reach that, it stops anyway and these assertions decide. The three stat texts must
            // hold digits only.
            Assert.Matches("^[0-9]+$", text(s, "HPText") + text(s, "STRText") + text(s, "DEXText"));
            // With SP at most 30, class 7 must be closed and marked with its red cross instead.
            Assert.False(shown(s, "ClassChoiceBtns[7]"));
            Assert.True(shown(s, "ClassChoiceRedcrosses[7]"));

            // Choosing class 4 ticks it and checks each offered ancestry against that class.
            s.line("CharCreation.ClassChoiceClicked 4");
            Assert.True(shown(s, "ClassChoiceTicks[4]"));
            int open = -1;
            for (int j = 0; j < 4; j++)
            {
                string title = text(s, "FeatHeaderTexts[" + j + "]");
                Assert.EndsWith("ANCESTRY", title);
                // Each slot shows exactly one of its red cross or its button. For example, "ORCISH
                // ANCESTRY" is in rogue_forbids, so its cross shows and its button stays hidden.
                bool forbidden = rogue_forbids.Contains(title);
                Assert.Equal(forbidden, shown(s, "FeatChoiceRedcrosses[" + j + "]"));
                Assert.Equal(!forbidden, shown(s, "FeatChoiceBtns[" + j + "]"));
                if (!forbidden) open = j;
            }
            // open holds the last allowed slot; clicking it must tick it and bring up Accept.
            s.line("CharCreation.feat_clicked " + open);
            Assert.True(shown(s, "FeatChoiceTicks[" + open + "]"));
            Assert.True(shown(s, "AcceptBtn"));
        }

        [Fact]
        public void naming_rolls_a_name_rejects_short_and_duplicate_names_and_sets_the_looks()
        {
            Scene s = SceneFixture.started();
            // BORIS is added first so that typing BORIS later can be checked as a duplicate.
            add_member(s, "BORIS");
            s.line("CharCreation.create_another_character");
            roll_and_choose(s);
            s.line("CharCreation.AcceptBtn_clicked");
            // The rolled name must be one of the NameReferencer random names; the list is
            // upper-cased before the comparison.
            List<string> names = s.DM.GetComponent<NameReferencer>().playerrandomnames.ConvertAll(n => n.ToUpper());
            Assert.Contains(typed_name(s), names);
            Assert.True(shown(s, "AddToPartyBtn"));

            // A one-letter name gets "TOO SHORT" and hides the add button.
            s.line("type CandidateNameTextField A");
            Assert.Equal("TOO SHORT", text(s, "CandidateNameWarning"));
            Assert.False(shown(s, "AddToPartyBtn"));
            s.line("type CandidateNameTextField BORIS");
            Assert.Equal("DUPLICATE", text(s, "CandidateNameWarning"));
            Assert.False(shown(s, "AddToPartyBtn"));
            // Rerolling replaces the rejected name with a random one, clears the warning and shows
            // the add button again.
            s.line("CharCreation.RerollNameBtn_clicked");
            Assert.Contains(typed_name(s), names);
            Assert.Equal("", text(s, "CandidateNameWarning"));
            Assert.True(shown(s, "AddToPartyBtn"));

            // Plus then Minus must step to another portrait and back to the same sprite.
            string portrait = ui(s, "CandidateImage").GetComponent<Image>().sprite.name;
            s.line("CharCreation.ClassPic_Plus_clicked");
            Assert.NotEqual(portrait, ui(s, "CandidateImage").GetComponent<Image>().sprite.name);
            s.line("CharCreation.ClassPic_Minus_clicked");
            Assert.Equal(portrait, ui(s, "CandidateImage").GetComponent<Image>().sprite.name);
            // The female toggle swaps which of its two buttons is visible.
            s.line("CharCreation.Female_enable_click");
            Assert.False(shown(s, "FemaleEnableBtn"));
            Assert.True(shown(s, "FemaleDisableBtn"));
        }

        [Fact]
        public void party_sort_moves_deletes_and_shows_stats()
        {
            Scene s = SceneFixture.started();
            add_member(s, "ANNA");
            Assert.Equal("ANNA", text(s, "MemberNameTexts[0]"));
            // "--FREE--" is the text an empty party slot shows.
            Assert.Equal("--FREE--", text(s, "MemberNameTexts[1]"));
            s.line("CharCreation.create_another_character");
            Assert.Equal("ROLL your second character", text(s, "HeaderText"));
            add_member(s, "BORIS");

            // Sorting slot 0 down swaps it with slot 1; sorting slot 1 up swaps them back.
            s.line("CharCreation.partySortDownBtn_clicked 0");
            Assert.Equal("BORIS", text(s, "MemberNameTexts[0]"));
            Assert.Equal("ANNA", text(s, "MemberNameTexts[1]"));
            s.line("CharCreation.partySortUpBtn_clicked 1");
            Assert.Equal("ANNA", text(s, "MemberNameTexts[0]"));
            // Deleting slot 0 frees it without moving BORIS up into it.
            s.line("CharCreation.partySlotDeleteBtn_clicked 0");
            Assert.Equal("--FREE--", text(s, "MemberNameTexts[0]"));
            Assert.Equal("BORIS", text(s, "MemberNameTexts[1]"));
            // The stats panel for slot 1 must begin with the member's name, a newline and "HP ".
            s.line("CharCreation.display_stats_in_SortView 1");
            Assert.True(shown(s, "StatsPanel"));
            Assert.StartsWith("BORIS\nHP ", text(s, "StatsPanel"));
        }

        [Fact]
        public void default_party_journeys_to_the_world_screen()
        {
            Scene s = SceneFixture.started();
            s.line("CharCreation.create_default_party_and_continue");
            // The default party's six names must arrive in this order, and the world screen must
            // replace character creation with a map name set.
            Assert.Equal(new[] { "Dakkone", "Talberon", "Jamik", "Berorm", "Bienor", "Arlais" }, players(s).ConvertAll(p => p.playername));
            Assert.True(s.WorldMgr.activeSelf);
            Assert.False(s.CharCreation.activeSelf);
            Assert.NotEqual("", text(s, "MapNameText"));
        }

        [Fact]
        public void fixed_parties_wrap_when_browsed_and_bring_their_classes_and_feats()
        {
            Scene s = SceneFixture.started();
            s.line("CharCreation.show_fixed_party_challenges");
            Assert.Equal("THE DRAGON FAMILY", text(s, "FixedPartiesNameText"));
            // Minus from the first fixed party wraps to the last, and Plus wraps back to the
            // first.
            s.line("CharCreation.fixedparty_MinusBtn_click");
            Assert.Equal("THE FURIOUS SIX", text(s, "FixedPartiesNameText"));
            s.line("CharCreation.fixedparty_PlusBtn_click");
            Assert.Equal("THE DRAGON FAMILY", text(s, "FixedPartiesNameText"));
            s.line("CharCreation.accept_fixedparty");
            // The dragon family's classes in slot order, each member holding only DRAGON BLOOD.
            Assert.Equal(new[] { 0, 2, 4, 8, 7, 6 }, players(s).ConvertAll(p => p.plclass));
            Assert.All(players(s), p => Assert.Equal(new[] { "DRAGON BLOOD" }, p.playerfeats));
            Assert.True(s.WorldMgr.activeSelf);
        }

        [Fact]
        public void cancel_asks_can_be_revoked_and_leaves_when_confirmed()
        {
            Scene s = SceneFixture.started();
            SceneManagement scene_mgr = s.SceneMgr.GetComponent<SceneManagement>();
            // The key state is captured before the dialog opens; revoking must leave it unchanged.
            string keys = scene_mgr.key_state;
            s.line("CharCreation.cancel_Btn_clicked");
            Assert.True(shown(s, "CancelWarningPanel"));
            s.line("CharCreation.cancel_revoke_clicked");
            Assert.False(shown(s, "CancelWarningPanel"));
            Assert.Equal(keys, scene_mgr.key_state);
            s.line("CharCreation.cancel_Btn_clicked");
            // The confirmation is handled by SceneMgr, not CharCreation, and it leaves the
            // creation screen inactive.
            s.line("SceneMgr.CharGenCancelBtn_clicked");
            Assert.False(s.CharCreation.activeSelf);
        }

        [Fact]
        public void six_hand_made_members_journey_onward_as_chosen()
        {
            Scene s = SceneFixture.started();
            var chosen = new List<(int, string)>();
            string[] names = { "ANNA", "BORIS", "CARLA", "DENIS", "EMMA", "FRANZ" };
            for (int i = 0; i < 6; i++)
            {
                // The first member needs no create_another_character, because the started scene is
                // already on the roll screen.
                if (i > 0) s.line("CharCreation.create_another_character");
                chosen.Add(add_member(s, names[i]));
            }
            // With six members in the party, JourneyOnward shows and CreateAnother hides.
            Assert.True(shown(s, "JourneyOnwardBtn"));
            Assert.False(shown(s, "CreateAnotherBtn"));
            s.line("CharCreation.JourneyOnwardBtn_clicked");
            Assert.Equal(names, players(s).ConvertAll(p => p.playername));
            for (int i = 0; i < 6; i++)
            {
                Assert.Equal(chosen[i].Item1, players(s)[i].plclass);
                // A "" feat from roll_and_choose must become an empty array; any other feat
                // becomes a single-element array.
                Assert.Equal(chosen[i].Item2 == "" ? new string[0] : new[] { chosen[i].Item2 }, players(s)[i].playerfeats);
            }
            Assert.True(s.WorldMgr.activeSelf);
        }

        // The feat chosen for one class must not stay chosen after switching to a class that may
        // take none of the offered feats: an archer may take ELVEN ANCESTRY only.
        [Fact]
        public void class_change_drops_the_feat_chosen_for_the_previous_class()
        {
            Scene s = SceneFixture.started();
            // Switching to ANCESTRY makes ELVEN ANCESTRY one of the titles that can be offered.
            s.line("CharCreation.next_feat_category_click");
            bool found = false;
            // Up to 5000 rolls until class 3 is open and none of the four slots offers ELVEN
            // ANCESTRY; the &= clears found if any slot shows it.
            for (int tries = 0; tries < 5000 && !found; tries++)
            {
                s.call("CharCreation.rollBtn_clicked");
                found = shown(s, "ClassChoiceBtns[3]");
                for (int j = 0; j < 4; j++) found &= text(s, "FeatHeaderTexts[" + j + "]") != "ELVEN ANCESTRY";
            }
            Assert.True(found);
            // A feat is chosen under class 0 first, by scanning up to its first visible feat
            // button; switching to class 3 must then drop that choice.
            s.line("CharCreation.ClassChoiceClicked 0");
            int open = 0;
            while (!shown(s, "FeatChoiceBtns[" + open + "]")) open++;
            s.line("CharCreation.feat_clicked " + open);
            s.line("CharCreation.ClassChoiceClicked 3");
            // Accept must still be offered, and the candidate must show "NO FEAT" instead of
            // carrying over the old feat.
            Assert.True(shown(s, "AcceptBtn"));
            s.line("CharCreation.AcceptBtn_clicked");
            Assert.Equal("NO FEAT", text(s, "CandidateFeatHeaderText"));
        }

        // A member moved into a free slot shares his outline with the slot he left; filling that
        // slot again must not overwrite him, and a deleted member's name is free again.
        [Fact]
        public void refilling_a_slot_freed_by_a_move_or_delete_keeps_the_others()
        {
            Scene s = SceneFixture.started();
            add_member(s, "ANNA");
            // ANNA moves from slot 0 to slot 1, which leaves slot 0 free for BORIS.
            s.line("CharCreation.partySortDownBtn_clicked 0");
            s.line("CharCreation.create_another_character");
            add_member(s, "BORIS");
            Assert.Equal("BORIS", text(s, "MemberNameTexts[0]"));
            Assert.Equal("ANNA", text(s, "MemberNameTexts[1]"));
            // Deleting ANNA frees her name, so adding ANNA again must pass the duplicate check
            // inside add_member and land in slot 1 while BORIS stays in slot 0.
            s.line("CharCreation.partySlotDeleteBtn_clicked 1");
            s.line("CharCreation.create_another_character");
            add_member(s, "ANNA");
            Assert.Equal("BORIS", text(s, "MemberNameTexts[0]"));
            Assert.Equal("ANNA", text(s, "MemberNameTexts[1]"));
        }

        // Journey onward applies the feats and the preset's difficulty: the dragon family's
        // fighter has 101 HP and physical factor 90 (cold resist 2 + 9), and DRAGON BLOOD gives
        // HP x1.2 and cold resist -40.
        [Fact]
        public void journey_onward_applies_feats_and_the_preset_difficulty()
        {
            Scene s = SceneFixture.started();
            s.line("CharCreation.show_fixed_party_challenges");
            s.line("CharCreation.accept_fixedparty");
            Playerclass brigo = players(s)[0];
            // 101 HP times 1.2 gives 121.2, kept as 121. Cold resist 2 + 9 = 11, and 11 - 40 =
            // -29. The preset also sets difficulty 6 and 600 party gold.
            Assert.Equal(121, brigo.plhpmax);
            Assert.Equal(-29, brigo.plbaserescold);
            Assert.Equal(6, s.DM.GetComponent<SaveLoadScript>().difficulty);
            Assert.Equal(600, s.DM.GetComponent<Gamedata>().party_data.partygold);
        }
    }
}
