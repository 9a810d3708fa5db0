using Host;
using UnityEngine.UI;
using Xunit;
using static Tests.WorldScene;

namespace Tests
{
    /// <summary>What the world screen shows beside the map, played through the host: the party's
    /// portraits, the power node's panel and the map spells' pictures.</summary>
    public class WorldPanelTests
    {
        public WorldPanelTests()
        {
            UnityEngine.Random.InitState(11);
        }

        // JOBS ---------------------------------------------------------------

        [Fact]
        public void the_portraits_show_each_heros_picture_name_hp_and_sp_and_a_fountain_refreshes_them()
        {
            // A health fountain right of the start.
            Scene s = world(0, "256 256\n1 138 73 4 125");
            Playerclass jamik = world_of(s).players[2];
            Assert.Equal("Jamik\nHP 84/84\nSP 6/6", text(s, "PlayerPics[2]"));
            Assert.Equal("class 4 portrait " + jamik.plpic_index, ui(s, "PlayerPics[2]").GetComponent<Image>().sprite.name);

            jamik.plhp = 10; // as a fight leaves him
            s.line("WorldMgr.refresh_playerpics");
            Assert.Equal("Jamik\nHP 10/84\nSP 6/6", text(s, "PlayerPics[2]"));
            s.line("WorldMgr.UseBtn_clicked");
            Assert.Equal("Jamik\nHP 84/84\nSP 6/6", text(s, "PlayerPics[2]"));
        }

        [Fact]
        public void use_on_a_power_node_shows_its_text()
        {
            Scene s = world(0, "256 256\n1 138 73 2 100");
            s.line("WorldMgr.UseBtn_clicked");
            Assert.True(shown(s, "PowerNodePanel"));
            Assert.Equal("YOU SENSE IMMENSE POWER!", text(s, "PowerNodePanel"));
        }

        // RULES --------------------------------------------------------------

        [Fact]
        public void a_map_spell_with_one_tick_left_after_a_map_change_is_counted_down_and_ends()
        {
            Scene s = world(0, "256 256");
            Partyclass party = party_of(s);
            party.lightspellduration = 1; // as a save holds it
            party.lightspellduration_initial = 10;
            party.lightspellstrength = 100;
            place(s, 140, 73);
            int time = party.totalgametime;
            while (party.totalgametime == time) s.call("WorldMgr.wait_action");
            Assert.Equal(0, party.lightspellduration);
            Assert.Equal(0, party.lightspellstrength);
        }
    }
}
