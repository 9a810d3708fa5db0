using System.Collections.Generic;

/// <summary>
/// A generated random dungeon, made by RdmDgnCreator and kept per map id in
/// Partyclass.randommaps_saved. On entry its lists replace those of the map, and DgnBuilder writes
/// its layout into the tile map.
/// </summary>
public class RdmDgnData {

	public List<LightsourceClass> lightsources;
	public List<TeleportpointClass> teleportpoints; //[0] is the entry point, leading back out
	public List<MonsterSpawnerClass> monsterspawners;
	public List<object> tiledangers; //the generator places none

	public int width;
	public int height;
	public List<string> layout; //one string per row y, one char per x: '#' wall, '.' floor

	public RdmDgnData () {
		lightsources = new List<LightsourceClass> ();
		teleportpoints = new List<TeleportpointClass> ();
		monsterspawners = new List<MonsterSpawnerClass> ();
		tiledangers = new List<object> ();
		layout = new List<string> ();
	}
}
