using Host;
using UnityEngine;
using Xunit;
using static Tests.WorldScene;

namespace Tests
{
    /// <summary>The world screen as the player meets it, played through the host: the tapped
    /// path, the map zoom, the look text of a door, a monument's second blessing and a fountain used
    /// through the direction choice.</summary>
    public class WorldWalkLookUseTests
    {
        public WorldWalkLookUseTests()
        {
            UnityEngine.Random.InitState(11);
        }

        [Fact]
        public void a_tapped_path_round_a_fence_post_takes_the_shortest_way()
        {
            Scene s = world(0, level(144, 74, "f"));
            int time = party_of(s).totalgametime;
            s.tap(146, 74);
            s.wait(4);
            Assert.Equal((146, 74), at(s));
            Assert.Equal(time + 10, party_of(s).totalgametime);
        }

        [Fact]
        public void in_map_mode_zooming_in_and_out_changes_the_view_by_a_tenth()
        {
            Scene s = world(0, "256 256");
            Camera camera = s.TheCamera.GetComponent<Camera>();
            s.line("WorldMgr.MapBtn_clicked");
            Assert.Equal(22f, camera.orthographicSize, 3);
            s.line("WorldMgr.more_zoomin_mapmode");
            Assert.Equal(19.8f, camera.orthographicSize, 3);
            s.line("WorldMgr.more_zoomout_mapmode");
            Assert.Equal(21.78f, camera.orthographicSize, 3);
        }

        [Fact]
        public void looking_at_an_open_door_says_so_and_nothing_more()
        {
            Scene s = world(0, "256 256\n7 139 73 10 4 1");
            s.line("WorldMgr.LookBtn_clicked");
            s.tap(139, 73);
            Assert.Equal("You see . This door is open.", text(s, "MessageText"));
        }

        [Fact]
        public void the_second_monument_on_its_second_map_gives_its_own_blessing()
        {
            // Map 81 is the second map of the Ralindor monuments, whose second blessing is look id 11.
            Scene s = on_map(81, "256 256\n10 137 74 0 1 11", 137, 73);
            party_of(s).register_new_quest_and_timestamp(39);
            int dex = world_of(s).players[0].plbaseDEX;
            s.line("WorldMgr.LookBtn_clicked");
            s.line("WorldMgr.SearchBtn_clicked");
            Assert.Contains("All players +1 dexterity !", text(s, "MapMoodPanel"));
            Assert.Equal(dex + 1, world_of(s).players[0].plbaseDEX);
        }

        [Fact]
        public void a_fountain_used_through_the_direction_choice_is_depleted_for_the_day()
        {
            // A mana fountain above the party and a health fountain to its right.
            Scene s = world(0, "256 256\n1 137 74 4 124\n1 138 73 4 125");
            place(s, 137, 73);
            Playerclass hero = world_of(s).players[0];
            s.line("WorldMgr.UseBtn_clicked");
            Assert.True(shown(s, "MultiChoicePanel"));
            s.line("WorldMgr.multichoiceBtn_clicked 0");
            Assert.Equal("YOU DRINK AND REGAIN FULL MANA!", text(s, "MessageText"));

            hero.plsp = 0;
            s.line("WorldMgr.UseBtn_clicked");
            s.line("WorldMgr.multichoiceBtn_clicked 0");
            Assert.Equal("IT SEEMS TEMPORARILY DEPLETED.\n", text(s, "MessageText"));
            Assert.Equal(0, hero.plsp);
        }
    }
}
