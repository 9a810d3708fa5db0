using Host;
using Xunit;
using static Tests.WorldScene;

namespace Tests
{
    /// <summary>What the world screen shows beside the map, played through the host: the map
    /// spells' pictures.</summary>
    public class WorldPanelTests
    {
        public WorldPanelTests()
        {
            UnityEngine.Random.InitState(11);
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
