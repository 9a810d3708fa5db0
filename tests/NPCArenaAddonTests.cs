/*
 * Builds every arena from NPCArenaAddon's getters and checks each one: it must be flagged as an
 * arena, carry the expected name, and have non-empty challenges, waves and enemies. The wave count
 * a challenge requires must lie between 0 and the wave count of the challenge before it, with 0
 * before the first.
 */
using Xunit;

namespace Tests
{
    public class NPCArenaAddonTests
    {
        [Fact]
        public void every_arena_has_challenges_of_waves_with_enemies_and_reachable_wave_requirements()
        {
            NPCArenaAddon addon = new NPCArenaAddon();
            // arenas and names are parallel arrays; names[a] must match arenas[a].arena_name, so
            // reordering one means reordering the other.
            NPCArenaAddon.arenastats[] arenas = {
                addon.give_map31_arena1(), addon.give_map2_arena1(), addon.give_map89_arena22(), addon.give_map85_arena1(),
                addon.give_map83_arena2(), addon.give_map79_arena4(), addon.give_map43_arena1(), addon.give_map69_arena2(),
                addon.give_map82_arena1(), addon.give_map84_arena1(), addon.give_map85_arena5(), addon.give_map85_arena9(),
                addon.give_map86_arena3(), addon.give_test_arena() };
            string[] names = { "Zomok's arena", "Wortas' cage", "the elven circle", "warlock's entrance hall",
                "Hellraiser Hall", "Madoc's Fight Club", "What a fight pitty", "Mobs and the mob",
                "The Rainbow Ring", "The Dwarven Battleground", "Creature Feature", "Zmaj's secret lair",
                "Brawlin' and sprawlin'", "test arena" };
            for (int a = 0; a < arenas.Length; a++)
            {
                Assert.True(arenas[a].is_there_an_arena);
                Assert.Equal(names[a], arenas[a].arena_name);
                Assert.NotEmpty(arenas[a].the_challenges);
                // previous_waves starts at 0, so the first challenge must require 0 waves. For
                // example, if a challenge has 3 waves, the next may require 0 to 3.
                int previous_waves = 0;
                foreach (NPCArenaAddon.arenachallenge_details challenge in arenas[a].the_challenges)
                {
                    // A challenge asking for more waves than the one before it has would never open.
                    Assert.InRange(challenge.requires_previous_wavecount_to_be_accessible, 0, previous_waves);
                    Assert.NotEmpty(challenge.waves);
                    foreach (NPCArenaAddon.arenawave_details wave in challenge.waves)
                    {
                        Assert.NotEmpty(wave.enemies);
                    }
                    previous_waves = challenge.waves.Count;
                }
            }
        }
    }
}
