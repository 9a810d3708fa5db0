using Host;
using Xunit;
using static Tests.WorldScene;

namespace Tests
{
    /// <summary>Doors, a popup opened as the world screen is left, the way back from the other
    /// screens and the placeholder NPCs of map 89, played through the host.</summary>
    public class WorldDoorsAndScreenChangesTests
    {
        public WorldDoorsAndScreenChangesTests()
        {
            UnityEngine.Random.InitState(11);
        }

        /// <summary>A door of set 10 with its id on layer 7, over a floor tile.</summary>
        private static string door(int x, int y, int id)
        {
            return "\n0 " + x + " " + y + " 0 1\n7 " + x + " " + y + " 10 4 " + id;
        }

        /// <summary>Clicks OPEN and gives the message shown.</summary>
        private static string opened(Scene s)
        {
            s.line("WorldMgr.OpenBtn_clicked");
            return text(s, "MessageText");
        }

        [Fact]
        public void a_lock_within_the_party_skill_opens_and_lets_the_party_through_a_too_hard_one_does_not()
        {
            // On map 22 (ELF CITY): a door 2 right of the party, a door 7 further on.
            Scene s = on_map(22, "256 256" + door(101, 100, 2) + door(111, 100, 7), 100, 100);
            Assert.True(shown(s, "OpenBtn"));
            Assert.Equal("\nDoor unlocked!\n", opened(s));
            s.line("WorldMgr.RightBtn_clicked true");
            Assert.Equal((101, 100), at(s));

            place(s, 110, 100);
            Assert.Equal("You failed to pick the lock. Way beyond your skills.", opened(s));
            s.line("WorldMgr.RightBtn_clicked true");
            Assert.Equal((110, 100), at(s));
        }

        [Fact]
        public void a_key_door_opens_only_with_the_key_its_map_names_and_the_magic_door_keeps_its_barrier()
        {
            // Map 22 names key 0 for the door 8 at 56,85.
            Scene s = on_map(22, "256 256" + door(56, 85, 8) + door(71, 85, 9), 55, 85);
            Assert.Equal("This lock cannot be picked.  And you don't have the key.", opened(s));
            party_of(s).keys_held.Add("22@0");
            Assert.Equal("You open the door with your key!", opened(s));
            s.line("WorldMgr.RightBtn_clicked true");
            Assert.Equal((56, 85), at(s));

            place(s, 70, 85);
            Assert.Equal("This is a powerful magical barrier. You don't know how to pass it.", opened(s));
        }

        [Fact]
        public void the_achievement_of_a_random_find_stays_shown_over_the_loot()
        {
            // Map 0 has its undead weapon stash at 127,85: random find 1 there.
            Scene s = on_map(0, "256 256\n4 127 85 0 1 1", 127, 84);
            s.line("WorldMgr.LookBtn_clicked");
            s.tap(127, 85);
            s.line("WorldMgr.SearchBtn_clicked");
            Assert.True(shown(s, "InventoryPanel"));
            Assert.True(shown(s, "MapMoodPanel"));
            Assert.StartsWith("ACHIEVEMENT MET:\nUNDEAD WEAPON STASH", text(s, "MapMoodPanel"));
        }

        [Fact]
        public void back_from_the_loot_the_party_walks_on_to_a_second_chest_and_opens_it()
        {
            // Two chests of map 22's chest 1, made easy, at 101,100 and 104,100.
            Scene s = on_map(22, "256 256\n7 101 100 10 4 101\n7 104 100 10 4 101", 100, 100);
            world_of(s).themap.chest_specifics[1].difficulty_to_get = 0;
            s.line("WorldMgr.OpenBtn_clicked");
            Assert.True(shown(s, "InventoryPanel"));
            Assert.False(shown(s, "WorldViewPanel"));

            s.line("SceneMgr.back_to_worldview");
            Assert.False(shown(s, "InventoryPanel"));
            Assert.True(shown(s, "WorldViewPanel"));
            s.tap(103, 100);
            s.wait(2);
            Assert.Equal((103, 100), at(s));
            s.line("WorldMgr.OpenBtn_clicked");
            Assert.True(shown(s, "InventoryPanel"));
            Assert.True(party_of(s).have_I_looted_a_chest_here(22, 104, 100));
        }

        [Fact]
        public void an_NPC_of_map_89_without_data_is_a_stranger_to_look_at_and_talk_to()
        {
            Scene s = on_map(89, "256 256\n9 101 100 0 1 5", 100, 100);
            s.line("WorldMgr.LookBtn_clicked");
            s.tap(101, 100);
            Assert.Contains("a stranger", text(s, "MessageText"));
            s.line("WorldMgr.StopLookBtn_clicked");
            s.line("WorldMgr.TalkBtn_clicked");
            Assert.Equal("TALKING TO\nStranger 5", text(s, "NPCDialoguePanel"));
        }
    }
}
