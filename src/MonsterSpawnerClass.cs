/// <summary>
/// A monster spawner with separate DAY and NIGHT settings, read by WorldInput.spawnmonsters and by
/// WorldFunctions when groups move and despawn.
/// </summary>
public class MonsterSpawnerClass {

	public string spawnername;
	public int posx;
	public int posy;
	public string monstergroupname;
	/// <summary>
	/// Units differ between these settings: despawn and spawn chances are per mille, move chance is
	/// percent, so a despawn value of 5 is 0.5% per step but a move value of 5 is 5%.
	/// </summary>
	public int despawn_chance_DAY; //per mille per step, away from the party
	public int despawn_chance_NIGHT;
	public int move_chance_DAY; //percent per step
	public int move_chance_NIGHT;
	public int max_around_at_one_time_DAY;
	public int max_around_at_one_time_NIGHT;
	/// <summary>
	/// One lifetime cap shared by day and night, unlike the per-period limits above it.
	/// </summary>
	public int maxever_spawnedgroups;
	/// <summary>
	/// Stored exactly as passed; nothing checks that the close bound lies below the far one.
	/// </summary>
	public int spawn_too_close_to_spawn_DAY;
	public int spawn_too_close_to_spawn_NIGHT;
	public int spawn_too_far_to_spawn_DAY;
	public int spawn_too_far_to_spawn_NIGHT;
	public int spawn_change_DAY; //per mille per check
	public int spawn_radius_DAY;
	public int spawn_change_NIGHT;
	public int spawn_radius_NIGHT;

	/// <summary>
	/// The last four parameters come as change then radius for DAY, then for NIGHT, unlike the
	/// earlier DAY/NIGHT pairs; since all are ints, swapping them still compiles.
	/// </summary>
	public MonsterSpawnerClass (string spawnername, int posx, int posy, string monstergroupname,
	                            int despawn_chance_DAY, int despawn_chance_NIGHT, int move_chance_DAY, int move_chance_NIGHT,
	                            int max_around_at_one_time_DAY, int max_around_at_one_time_NIGHT, int maxever_spawnedgroups,
	                            int spawn_too_close_to_spawn_DAY, int spawn_too_close_to_spawn_NIGHT,
	                            int spawn_too_far_to_spawn_DAY, int spawn_too_far_to_spawn_NIGHT,
	                            int spawn_change_DAY, int spawn_radius_DAY, int spawn_change_NIGHT, int spawn_radius_NIGHT) {
		this.spawnername = spawnername;
		this.posx = posx;
		this.posy = posy;
		this.monstergroupname = monstergroupname;
		this.despawn_chance_DAY = despawn_chance_DAY;
		this.despawn_chance_NIGHT = despawn_chance_NIGHT;
		this.move_chance_DAY = move_chance_DAY;
		this.move_chance_NIGHT = move_chance_NIGHT;
		this.max_around_at_one_time_DAY = max_around_at_one_time_DAY;
		this.max_around_at_one_time_NIGHT = max_around_at_one_time_NIGHT;
		this.maxever_spawnedgroups = maxever_spawnedgroups;
		this.spawn_too_close_to_spawn_DAY = spawn_too_close_to_spawn_DAY;
		this.spawn_too_close_to_spawn_NIGHT = spawn_too_close_to_spawn_NIGHT;
		this.spawn_too_far_to_spawn_DAY = spawn_too_far_to_spawn_DAY;
		this.spawn_too_far_to_spawn_NIGHT = spawn_too_far_to_spawn_NIGHT;
		this.spawn_change_DAY = spawn_change_DAY;
		this.spawn_radius_DAY = spawn_radius_DAY;
		this.spawn_change_NIGHT = spawn_change_NIGHT;
		this.spawn_radius_NIGHT = spawn_radius_NIGHT;
	}
}
