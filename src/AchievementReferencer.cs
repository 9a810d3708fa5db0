/*
 * Keeps the game's achievement catalogue and the player's progress on each achievement. The
 * constructor calls set_data, which fills a dictionary of Ach_details master records keyed by
 * achievement name. The public achievements list holds one progress string per achievement: the
 * name, an underscore, and then "false", "true" or a counter. Game events call the check_*
 * methods, which pick the matching master records, rewrite the progress strings through a few
 * private list helpers, and return the header and long text of a newly completed achievement, or
 * an empty string. Reward queries and display methods read both stores, and
 * establish_clean_achievements or supplement_all_achievements must fill the list first, because
 * most check methods only advance strings already in it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Does not derive from MonoBehaviour, so it is a plain object the caller creates with new and
/// keeps. Its master data is fixed after construction, while the achievements and
/// special_achievements lists are public and can be replaced or read directly by the caller.
/// </summary>
public class AchievementReferencer
{

	/// <summary>
	/// Fixed description of one achievement, stored in ach_masterdata. Which fields carry meaning
	/// depends on ach_type: chest and random treasure use mapid, posx and posy; arena waves use
	/// mapid, NPCid and challengeID; monster killcount uses mid; skill proficiency uses thespecID;
	/// fixedparty uses fixedparty_tag; quests use required_quests; the counting types compare
	/// against targetcounter.
	/// </summary>
	public class Ach_details
	{
		/// <summary>
		/// Same string as the dictionary key. It is also the prefix of the progress string, so a
		/// name must not contain an underscore, because the progress parsers split on the first
		/// underscore.
		/// </summary>
		public string name;
		
		/// <summary>
		/// Holds one of the type strings written by the register_* helpers.
		/// establish_clean_achievements and supplement_all_achievements only create progress
		/// strings for twelve known types and log a warning for anything else.
		/// </summary>
		public string ach_type;
		public int picid;
		/// <summary>
		/// Groups achievements into a reward set. Every is_*_reward_triggered method and
		/// is_specific_achievement_complete require all members of a set to be "_true".
		/// state_set_progress treats an empty set name, "nothing" and "undefined" as no set at all.
		/// </summary>
		public string set_name;
		
		/// <summary>
		/// Compared for equality with the party tag that
		/// check_after_game_finished_with_partysetting receives.
		/// </summary>
		public string fixedparty_tag;
		
		/// <summary>
		/// These two texts are joined with a newline to form the announcement that the check
		/// methods return when the achievement completes.
		/// </summary>
		public string header;
		public string longtext;
		
		/// <summary>
		/// Together with mapid, these must match exactly in check_after_chest_opened and
		/// check_after_random_treasure_found. They also make up the "mapidxposxxposy" strings in
		/// the position lists.
		/// </summary>
		public int posx;
		public int posy;
		public int mapid;
		
		/// <summary>
		/// NPCid and challengeID, together with mapid, select the arena achievement that
		/// check_after_arena_wave_done updates.
		/// </summary>
		public int NPCid;
		public int challengeID;
		public int waves_required;
		
		public bool done;
		
		/// <summary>
		/// Monster id compared with monid in check_after_monster_kill.
		/// </summary>
		public int mid;
		
		/// <summary>
		/// Skill id compared with skillid in check_after_skill_increase.
		/// </summary>
		public int thespecID;
		
		/// <summary>
		/// Threshold for the counting types, such as waves, kills, species, song power or
		/// proficiency. For player deaths it is the highest death count still accepted, so a lower
		/// number is the better result there.
		/// </summary>
		public int targetcounter;
		
		/// <summary>
		/// Quest ids for a quests-type achievement. Progress is the number of these that appear in
		/// the caller's completed list, and the achievement completes when all of them appear.
		/// </summary>
		public List<int> required_quests;
		
		
		
		/// <summary>
		/// Sets defaults. Each register_* helper overwrites only the fields its type uses, so every
		/// other field keeps these values. For example, a chest record keeps targetcounter 0 and an
		/// empty required_quests list.
		/// </summary>
		public Ach_details(string ach_name)
		{
			name = ach_name;
			ach_type = "undefined";
			set_name = "undefined";
			fixedparty_tag = "N/A";
			picid = 1;
			
			posx = 0;
			posy = 0;
			mapid = 0;
			
			NPCid = -1;
			challengeID = 0;
			waves_required = 1;
			
			
			thespecID = -1;
			
			header = "empty";
			longtext = "empty";
			
			done = false;
			
			mid = 0;
			
			targetcounter = 0;
			
			required_quests = new List<int>();
		}
		
	}
	
	/// <summary>
	/// Progress strings, one per achievement, such as "defeat lich_false", "defeat pixies_5" or
	/// "first knight_true". The check methods mostly find entries by whole-string equality on
	/// "name_false" and "name_true". A position in this list is the aid that
	/// state_achievement_name, state_progress and state_set_progress take.
	/// </summary>
	public List<string> achievements;
	/// <summary>
	/// Flat list of reward flags that have no master record. It is only filled by the trigger_*
	/// methods and read with exact-string Contains.
	/// </summary>
	public List<string> special_achievements;
	/// <summary>
	/// Keyed by achievement name. Every per-type scan walks all entries and filters on ach_type and
	/// the type's matching fields.
	/// </summary>
	Dictionary<string, Ach_details> ach_masterdata;
	
	
	
	
	/// <summary>
	/// Scratch slot that the check methods share. It holds the list position between the lookup and
	/// the write, so it is only meaningful inside a single call.
	/// </summary>
	int index;
	
	/// <summary>
	/// Scratch lists for create_list and create_intlist. Each call assigns a new list, so earlier
	/// callers keep the list they were given.
	/// </summary>
	List<string> result_cl;
	List<int> result_cil = new List<int>();
	
	/// <summary>
	/// Scratch array for Split results. It is overwritten by every progress parser.
	/// </summary>
	string[] stringparts = new string[1];
	

	
	
	/// <summary>
	/// Remembers the last unknown set name reported by is_specific_achievement_complete, so asking
	/// again for the same missing name does not repeat the warning.
	/// </summary>
	string lastfault = string.Empty;
	
	
	
	
	
	
	
	/// <summary>
	/// The progress list starts empty here. Until establish_clean_achievements runs or the caller
	/// assigns a list, the lookups for "_false" entries find nothing.
	/// </summary>
	public AchievementReferencer ()
	{
		achievements = new List<string>();
		special_achievements = new List<string>();
		set_data();
	}
	
	
	
	
	public void sync_achievements_to_steam(string specialtag)
	{
	}
	
	
	
		
	/// <summary>
	/// Walks the master records and, for each one, encodes the first progress string that contains
	/// its name followed by an underscore, using in_morph_a_string with the given tag. The second
	/// log line decodes the result again with ex_morph_a_string so the round trip can be checked in
	/// the console.
	/// </summary>
	public void morph_all_prior_achievements(string specialtag)
	{
		Debug.Log("morphing...");
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			int foundindex = -1;
			for (int i=0, imax = achievements.Count; i<imax; i++)
			{
				// Substring match on "name_", so the prefix can be followed by false, true or a
				// counter.
				if(achievements[i].Contains(entry.Key+"_"))
				{
					foundindex = i;
					// Setting the counter to 1000 ends the scan after the first match, as long as
					// the list is shorter than that.
					i=1000;
				}
			}
			if(foundindex > -1)
			{
				string morphedold = in_morph_a_string(achievements[foundindex], specialtag);
				Debug.Log("morphing old ach string: '"+achievements[foundindex]+"' into '"+morphedold+"'");
				// Writes the encoded string back in place, so the entry keeps its position and
				// aid.
				achievements[foundindex] = morphedold + string.Empty;
				Debug.Log("re-toggle gives: '"+ex_morph_a_string(morphedold, specialtag)+"'");
			}
		}
			
	}
	
	/// <summary>
	/// Shifts each character by the code of the tag character at the same position minus 4, cycling
	/// through the tag. With tag "ab" (97 and 98) the shifts are 93 and 94, so 'A' (65) becomes 158
	/// at position 0. If the tag is empty, the input is returned unchanged.
	/// </summary>
	public string in_morph_a_string(string input, string specialtag)
	{
		//when saving...
		if(specialtag.Equals(string.Empty)) return input;
		
		StringBuilder result = new StringBuilder(string.Empty);
		
		for (int i=0; i<input.Length; i++)
		{
			// Casting to byte keeps only the low 8 bits of the character and of the sum. For
			// example, 'z' (122) plus 200 gives 322, which is stored as 66.
			byte newChar = (byte)((byte)input[i]+(specialtag[(i)%(specialtag.Length)]-4));
			result.Append((char)newChar);
		}
		
		return result.ToString();
	}
	
	/// <summary>
	/// Inverse of in_morph_a_string for the same tag. It subtracts the same per-position shift, and
	/// the byte cast wraps below zero, so 158 minus 93 gives back 65 ('A'), and 66 minus 200 gives
	/// back 122 ('z').
	/// </summary>
	public string ex_morph_a_string(string input, string specialtag)
	{
		if(specialtag.Equals(string.Empty)) return input;
		
		StringBuilder result = new StringBuilder(string.Empty);
		
		for (int i=0; i<input.Length; i++)
		{
			byte newChar = (byte)((byte)input[i]-(specialtag[(i)%(specialtag.Length)]-4));
			result.Append((char)newChar);
		}
		
		return result.ToString();
	}
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Despite its parameter name, this compares the argument with set_name, so it answers whether
	/// every achievement in the named set is "_true". For example, passing "'DISPLACED' BIRTH FEAT"
	/// checks the four river arena entries. When no record has that set, it returns the caller's
	/// default.
	/// </summary>
	public bool is_specific_achievement_complete(string the_ach_name, string specialtag, bool default_to_true_if_no_such_ach)
	{
		bool result = true;
		
		bool something_was_found = false;
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			// Adding string.Empty turns a null argument into an empty string, so Equals compares
			// against "" instead of null.
			if(entry.Value.set_name.Equals(string.Empty+the_ach_name))
			{
				something_was_found = true;
				// Each member of the set is checked, and one missing "_true" makes the whole
				// answer false. The loop does not stop early, because something_was_found must
				// also be set.
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					result = false;
				
			}
			
		}
		
		if(!something_was_found)
		{
			// The same unknown name asked for repeatedly produces only one warning until a
			// different unknown name is asked for.
			if(lastfault.Equals(the_ach_name)) { }
			else
			{
				Debug.LogWarning("there were NO achievements that have this name: "+the_ach_name);
				lastfault = string.Empty+the_ach_name;
			}
			return default_to_true_if_no_such_ach;
		}
		
		return result;
	}
	
	
	
		
		
	/// <summary>
	/// List.Contains compares whole strings, so "defeat lich_true" only matches an element that is
	/// exactly that text. A counter entry such as "defeat pixies_5" is neither "_false" nor "_true"
	/// here.
	/// </summary>
	bool do_achievements_contain_string(string searchstring, string specialtag)
	{
		return achievements.Contains(string.Empty + searchstring);
	}
	
		
	
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Reports whether the chaos lord entry is already "_true".
	/// </summary>
	public bool is_endboss_achievement_triggered(bool override_if_false, string specialtag)
	{
		// The write happens only when the caller passes true and the chaos lord entry is not
		// "_true" yet.
		bool shall_trigger = do_achievements_contain_string("defeat chaos lord_true", specialtag);
		
		// give_indexof_achievement_with_name must find "defeat chaos lord_false" here, because
		// set_achievement_to writes at the returned position.
		if((!shall_trigger)&&override_if_false)
		{
			set_achievement_to(give_indexof_achievement_with_name("defeat chaos lord_false", specialtag), "defeat chaos lord_true", specialtag);
		}
		
		// Returns the state read before any write, so the call that first sets the entry to true
		// still returns false.
		return shall_trigger;
	}
	
	
	/// <summary>
	/// Adds a "name_false" entry for each master record of a known type that has no progress string
	/// yet. Existing entries, whatever their state, are left as they are, so this can run after a
	/// list is loaded without wiping progress.
	/// </summary>
	public void supplement_all_achievements(string specialtag)
	{
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if( (entry.Value.ach_type.Equals("random treasure")) || 
				(entry.Value.ach_type.Equals("chest") ) ||
				(entry.Value.ach_type.Equals("monster killcount") ) ||
				(entry.Value.ach_type.Equals("species") ) ||
				(entry.Value.ach_type.Equals("arena waves") ) ||
				(entry.Value.ach_type.Equals("player deaths") ) ||
				(entry.Value.ach_type.Equals("purchase count") ) ||
				(entry.Value.ach_type.Equals("quests") ) ||
				(entry.Value.ach_type.Equals("skill proficiency") ) ||
				(entry.Value.ach_type.Equals("instrument song power") ) ||
				(entry.Value.ach_type.Equals("manual") ) ||
				(entry.Value.ach_type.Equals("fixedparty") ) )
			{
				//eligible for living ach where a new one can appear
				
				bool needtoadd = true;
				
				// The whole list is scanned, and any string containing the key as a substring
				// counts as present.
				for (int i=0, imax = achievements.Count; i<imax; i++)
				{
					string existing = string.Empty + achievements[i];
					if(existing.Contains(entry.Key))
					{
						needtoadd = false;
					}
				}
				
				if(needtoadd)
				{
					Debug.Log("need to add new achievement: "+entry.Key);
					
					// New entries are appended at the end, so the positions of existing entries do
					// not change.
					add_to_achievements(entry.Key+"_false", specialtag);
				}
			}
			else { Debug.LogWarning("cannot prepare achievement "+entry.Key+" because its an unknown type: "+entry.Value.ach_type); }
			
		}
	}
	
		
	
	
	/// <summary>
	/// Replaces the list with a new, empty one, which drops every reward flag.
	/// </summary>
	public void establish_clean_special_achievements()
	{
		special_achievements = new List<string>();
		
	}
	
	
	
	/// <summary>
	/// Discards all progress and rebuilds the list with one "name_false" per master record of a
	/// known type. The list order follows the dictionary enumeration.
	/// </summary>
	public void establish_clean_achievements(string specialtag)
	{
		Debug.Log("CLEARING achievements...");
		
		
		achievements = new List<string>();
		
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if( (entry.Value.ach_type.Equals("random treasure")) || (entry.Value.ach_type.Equals("manual") ) || (entry.Value.ach_type.Equals("quests")) || 
				(entry.Value.ach_type.Equals("chest") ) ||(entry.Value.ach_type.Equals("purchase count") ) || (entry.Value.ach_type.Equals("player deaths") ) ||
				(entry.Value.ach_type.Equals("monster killcount") ) || (entry.Value.ach_type.Equals("arena waves") ) || (entry.Value.ach_type.Equals("skill proficiency") ) ||
				(entry.Value.ach_type.Equals("instrument song power") ) ||
				(entry.Value.ach_type.Equals("species") ) || (entry.Value.ach_type.Equals("fixedparty") ) )
			{
				//eligible for clean achievements.
				add_to_achievements(entry.Key+"_false", specialtag);
			}
			else { Debug.LogWarning("cannot prepare achievement "+entry.Key+" because its an unknown type: "+entry.Value.ach_type); }
			
		}
		
	}
	
	
		
	
	
	/// <summary>
	/// Returns the position of the exact string, or -1 when it is not in the list.
	/// </summary>
	private int give_indexof_achievement_with_name(string searchstring, string specialtag)
	{
		return achievements.IndexOf(string.Empty + searchstring);
	}
	
	
	
	
	
	/// <summary>
	/// Substring test on a single entry. The check methods call it with "name_" to find entries in
	/// any state.
	/// </summary>
	private bool does_specific_achievement_contain(int index, string searchstring, string specialtag)
	{
		return achievements[index].Contains(string.Empty + searchstring);
	}
	
	
	
	
	
	/// <summary>
	/// Overwrites the entry in place. The index must be a valid list position.
	/// </summary>
	private void set_achievement_to(int index, string newstring, string specialtag)
	{
		achievements[index] = string.Empty + newstring;
	}
	
	
	/// <summary>
	/// Appends at the end, which gives the new entry the next aid.
	/// </summary>
	private void add_to_achievements(string addition, string specialtag)
	{
		achievements.Add(string.Empty + addition);
	}
	
	
	
	
	
	
	/// <summary>
	/// Lists the locations of chests whose achievement is not yet "_true". Each location is a
	/// "mapidxposxxposy" string, so "first knight" yields "3x148x133".
	/// </summary>
	public List<string> tell_me_all_positions_for_which_chest_is_unopened(string specialtag)
	{
		
		List<string> allpositions = new List<string>();
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.ach_type.Equals("chest"))
			{
				// Counter or "_false" entries both count as unopened here, because only the exact
				// "_true" string is excluded.
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					allpositions.Add(string.Empty+entry.Value.mapid+"x"+entry.Value.posx+"x"+entry.Value.posy);
			}
		}
		
		return allpositions;
	}
	
	
	
	
	/// <summary>
	/// Same as the chest list, but for random treasure records. For example, "first stash" yields
	/// "1x40x108" while it is not "_true".
	/// </summary>
	public List<string> tell_me_all_positions_for_which_treasure_is_unfound(string specialtag)
	{
		
		List<string> allpositions = new List<string>();
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.ach_type.Equals("random treasure"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					allpositions.Add(string.Empty+entry.Value.mapid+"x"+entry.Value.posx+"x"+entry.Value.posy);
			}
		}
		
		return allpositions;
	}
	
	
	/// <summary>
	/// Returns monster ids (mid) of killcount achievements not yet "_true". Ids can repeat if two
	/// records share a monster.
	/// </summary>
	public List<int> tell_me_all_monid_for_which_killcount_is_unachieved(string specialtag)
	{
		
		List<int> allpositions = new List<int>();
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.ach_type.Equals("monster killcount"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					allpositions.Add(entry.Value.mid);
			}
		}
		
		return allpositions;
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Rebuilds the master dictionary. The register helpers assign through the indexer, so
	/// registering a name twice keeps only the later record.
	/// </summary>
	private void set_data()
	{
		ach_masterdata = new Dictionary<string, Ach_details>();
		
		
		// Arguments in order: name, set name, picture id, map id, x, y, header and long text.
		register_random_treasure_ach("undead weapon stash", "ALL LOOT VALUE +25%", 26, 0, 127, 85, "UNDEAD WEAPON STASH", "Find the stash of 'vs undead' weapons on the starter island.");
		register_random_treasure_ach("first stash", "ALL LOOT VALUE +25%", 29, 1, 40, 108, "VERY FIRST STASH", "Find a good sling in the rat cave.");
		register_random_treasure_ach("first secret", "ALL LOOT VALUE +25%", 30, 2, 74, 81, "VERY FIRST SECRET", "Find a nice ring in the shelter.");
		// Chest records take the same argument layout as random treasure. Only the type differs,
		// and it decides which check method and which position list sees the record.
		register_chest_ach("first knight", "ALL LOOT VALUE +25%", 31, 3, 148, 133, "A KNIGHT'S CHEST", "Open the knight's chest hidden in the spider lair.");
		register_random_treasure_ach("deep treasure", "ALL LOOT VALUE +25%", 32, 4, 129, 219, "DEEP DOWN TREASURE", "Ransack the 4 smashed chests of gold deep below the tomb.");
		register_random_treasure_ach("fruit tree", "ALL LOOT VALUE +25%", 26, 5, 69, 103, "SEARCHING BEARS FRUIT", "Find a wizard's staff in an orchard.");
		register_random_treasure_ach("wedding ring", "ALL LOOT VALUE +25%", 33, 6, 172, 27, "DIAMONDS ARE NO FRIENDS", "Obtain a heavy ring from a dead man's hideout in a wet underground place.");
		register_random_treasure_ach("pixie stash", "ALL LOOT VALUE +25%", 34, 7, 40, 189, "MIND THE PIXIES", "Obtain the treasure guarded by the pixies.");
		register_chest_ach("a lich chest", "ALL LOOT VALUE +25%", 35, 15, 33, 224, "A LICH'S CHEST", "Open this one chest (one of several) at the top of the lich's tower.");
		register_chest_ach("a dragon chest", "ALL LOOT VALUE +25%", 36, 18, 218, 81, "A DRAGON'S CHEST", "Open the chest in the dragon stash on the starter island.");
		register_random_treasure_ach("ice ice baby", "ALL LOOT VALUE +25%", 37, 19, 61, 212, "ICE ICE BABY", "Obtain the snowy treasure deep within the ice.");
		
		
		
		// Arguments in order: name, set, picture id, monster id and target kill count. With a
		// count of 1, the first kill completes the achievement.
		register_monster_killcount_ach("defeat ant queen", "'BLOOD LUST' BIRTH FEAT", 27, 77, 1, "DEFEAT THE ANT QUEEN", "Defeat the ant queen deep inside the ant colony.");
		register_monster_killcount_ach("defeat lich", "'BLOOD LUST' BIRTH FEAT", 16, 23, 1, "DEFEAT THE LICH", "Defeat the evil lich in his tower.");
		// Target of 12, so partial progress goes through counter strings such as "defeat
		// pixies_5".
		register_monster_killcount_ach("defeat pixies", "'BLOOD LUST' BIRTH FEAT", 25, 84, 12, "SLAY A DOZEN SHADOW PIXIES", "Slay a dozen shadow pixies in the lava cave.");
		register_monster_killcount_ach("defeat shadow beast", "'BLOOD LUST' BIRTH FEAT", 24, 79, 3, "SLAY 3 SHADOW BEASTS", "Defeat 3 shadow beast deep below the undead wizard's tomb.");
		register_monster_killcount_ach("defeat wyrm", "'BLOOD LUST' BIRTH FEAT", 21, 80, 1, "DEFEAT A WYRM", "Defeat a wyrm deep below the undead wizard's tomb.");
		register_monster_killcount_ach("defeat vampire", "'BLOOD LUST' BIRTH FEAT", 18, 40, 1, "DEFEAT A VAMPIRE", "Find the vampire's chamber in the catacombs and defeat him.");
		register_monster_killcount_ach("defeat acolyte", "'BLOOD LUST' BIRTH FEAT", 23, 42, 1, "DEFEAT THE FIRE ACOLYTE", "Prevail against the fire acolyte in the Zomok temple.");
		register_monster_killcount_ach("defeat overlord", "'BLOOD LUST' BIRTH FEAT", 20, 45, 1, "DEFEAT THE OVERLORD", "Defeat the minotaur overlord in the besieged keep.");
		
		register_monster_killcount_ach("defeat wisp", "'BLOOD LUST' BIRTH FEAT", 17, 75, 1, "DEFEAT A WISP", "Find and defeat a WISP in the deep tunnels underneath the castle.");
		register_monster_killcount_ach("defeat ancient dragon", "'BLOOD LUST' BIRTH FEAT", 15, 72, 1, "DEFEAT AN ANCIENT DRAGON", "Find and defeat an ancient dragon in the deep tunnels underneath the castle.");
		register_monster_killcount_ach("defeat undead dragon", "'DRAGON BLOOD' BIRTH FEAT", 14, 73, 1, "DEFEAT AN UNDEAD DRAGON", "Provoke Zomok the dragon god to summon an undead dragon, and defeat him.");
		
		
		// Species records share picture 28 and differ only in target count.
		// is_an_exp_reward_triggered checks them from the highest tier down.
		register_species_ach("defeat 66 species", "FIGHT EXPERIENCE +15%", 28, 66, "TRIUMPH OVER 66 SPECIES", "Have one party defeat members of 66 different monster species.");
		register_species_ach("defeat 82 species", "FIGHT EXPERIENCE +25%", 28, 82, "TRIUMPH OVER 82 SPECIES", "Have one party defeat members of 82 different monster species.");
		
		// Arguments in order: name, set, picture id, map id, NPC id, challenge id and target wave
		// count, followed by header and text.
		register_arena_waves_ach("rat practice", "nothing", 38, 2, 3, 0, 4, "SURVIVE ALL 4 RAT PRACTICE WAVES", "Survive all practice waves of rats that Wortas prepares.");
		// The target is the highest death count still accepted, here 0. check_playerdeaths
		// completes the achievement when the death count is at or below it.
		register_playerdeaths_ach("zero player deaths", "'FAMOUS CHAMPION' BIRTH FEAT", 39, 0, "ZERO DEATHS", "Record zero player deaths all the way to the chapter 2 chasm fight end");
		
		register_playerdeaths_ach("few player deaths", "'JUGGERNAUGHT' BIRTH FEAT", 39, 10, "10 OR LESS DEATHS", "Record no more than 10 player deaths all the way to the chapter 2 chasm fight end");
		
		register_arena_waves_ach("river arena 1", "'DISPLACED' BIRTH FEAT", 40, 43, 3, 0, 3, "SURVIVE ALL 3 STONE GOLEM WAVES", "Survive all 3 waves of stone golems in the chapter 2 river city arena.");
		register_arena_waves_ach("river arena 2", "'DISPLACED' BIRTH FEAT", 22, 43, 3, 1, 3, "SURVIVE ALL 3 BUNNY WAVES", "Survive all 3 waves of cute bunnies in the chapter 2 river city arena.");
		register_arena_waves_ach("river arena 3", "'DISPLACED' BIRTH FEAT", 41, 43, 3, 2, 2, "SURVIVE BOTH FIRE AND ICE WAVES", "Survive both fire and ice waves in the chapter 2 river city arena.");
		register_arena_waves_ach("river arena 4", "'DISPLACED' BIRTH FEAT", 42, 43, 3, 3, 3, "SURVIVE ALL 3 MAGIC WAVES", "Survive all 3 magic user waves in the chapter 2 river city arena.");
		
		// Has no counter. check_no_purchase_achievement completes it outright when called.
		register_purchases_ach("no purchases", "ALL LOOT VALUE +10%", 43, "TIGHT-ARSE", "Make no item purchases in shops all the way to the chapter 2 chasm fight end");
		
		register_monster_killcount_ach("defeat chaos lord", "ACCESS TO SPECIAL PARTY CHALLENGES", 44, 136, 1, "DEFEAT THE CHAOS LORD", "Win the game by defeating the chaos lord.");
		register_random_treasure_ach("stellar find", "EASY STREET: FIGHT XP+200%", 45, 69, 183, 210, "A STELLAR FIND", "Find a stellar piece of armor stored in Tartessos.");
		register_chest_ach("shelter chest", "EASY STREET: FIGHT XP+200%", 46, 70, 71, 128, "FINALLY", "Open the chest you always wanted but could not have before.");
		register_monster_killcount_ach("defeat arch lich", "EASY STREET: FIGHT XP+200%", 47, 95, 1, "DEFEAT AN OLD ENEMY AGAIN", "Defeat the arch lich that has re-emerged in Bracya.");
		// The trailing ints are the required quest ids, twelve here. Progress becomes "get all
		// allies_N", where N is how many of them are done.
		register_quests_ach("get all allies", "EASY STREET: FIGHT XP+200%", 48, "FULL SUPPORT", "Secure all 12 allies for the end fight in one game.", 174, 175, 176, 177, 178, 179, 180, 181, 182, 185, 186, 187);
		register_monster_killcount_ach("defeat undead Ryld", "EASY STREET: FIGHT XP+200%", 49, 159, 1, "DEFEAT ANOTHER OLD ENEMY, AGAIN", "Defeat the undead Ryld that has found a new home.");
		register_monster_killcount_ach("defeat Ramath", "EASY STREET: FIGHT XP+200%", 50, 162, 1, "DEFEAT A NASTY NECROMANCER", "Defeat Ramath the female necromancer.");
		register_quests_ach("see thief", "EASY STREET: FIGHT XP+200%", 51, "TALK TO A THIEF", "Make the thief appear that steals money from you and others.", 200);
		register_arena_waves_ach("Madoc challenge", "EASY STREET: FIGHT XP+200%", 52, 79, 4, 5, 1, "MADOC CHAMPION", "Complete the championship challenge in Madoc's arena.");
		
		register_random_treasure_ach(" valley south stash", "EASY STREET: FIGHT XP+200%", 26, 80, 94, 70, "I KNEW IT !", "Find a particular treasure in a particular hollow tree.");
		register_arena_waves_ach("furniture challenge", "EASY STREET: FIGHT XP+200%", 53, 85, 2, 0, 1, "FLIP THE TABLE", "Win an arena challenge against a set of furniture.");
		register_monster_killcount_ach("defeat fire titan", "EASY STREET: FIGHT XP+200%", 54, 120, 1, "DEFEAT A FIRE TITAN", "Defeat a fire titan in real battle (not arena).");
		register_monster_killcount_ach("defeat Chris", "EASY STREET: FIGHT XP+200%", 55, 134, 1, "DEFEAT CHRIS THE CRYPT KEEPER", "Defeat Chris the crypt keeper.");
		register_monster_killcount_ach("defeat TRAZ", "EASY STREET: FIGHT XP+200%", 56, 200, 1, "DEFEAT TRAZ THE VILE", "Defeat Traz the vile serpent creature.");
		register_quests_ach("elf access", "EASY STREET: FIGHT XP+200%", 57, "ACCESS TO INNER ELF CITY", "Be awarded access to the inner elf city.", 193);
		// The three riddle chests share map 90 and x 215 and differ only in y (191, 189 and 187).
		// Each chest therefore needs its own exact position to match.
		register_chest_ach("fabcab chest 1", "EASY STREET: FIGHT XP+200%", 62, 90, 215, 191, "A MATTER OF TRUE OR FALSE I", "Open the first chest from the FABCAB riddle.");
		register_chest_ach("fabcab chest 2", "EASY STREET: FIGHT XP+200%", 62, 90, 215, 189, "A MATTER OF TRUE OR FALSE II", "Open the second chest from the FABCAB riddle.");
		register_chest_ach("fabcab chest 3", "EASY STREET: FIGHT XP+200%", 62, 90, 215, 187, "A MATTER OF TRUE OR FALSE III", "Open the third chest from the FABCAB riddle.");
		register_monster_killcount_ach("defeat NOSOS", "EASY STREET: FIGHT XP+200%", 58, 183, 1, "DEFEAT NOSOS THE MASTER OF POISON", "Defeat Nosos the master of poison.");
		register_arena_waves_ach("trees challenge", "EASY STREET: FIGHT XP+200%", 59, 89, 22, 2, 1, "THE FOREST CHALLENGE", "Come out of the woods victorious.");
		register_arena_waves_ach("monkey challenge", "EASY STREET: FIGHT XP+200%", 60, 79, 4, 0, 1, "MONKEY BUSINESS", "Complete the arena challenge against high level monks.");
		register_arena_waves_ach("bunny revenge", "EASY STREET: FIGHT XP+200%", 61, 85, 5, 1, 2, "BUNNY REVENGE", "Survive all waves in the bunny revenge challenge.");
		
		register_species_ach("defeat 100 species", "FIGHT EXPERIENCE +40%", 28, 100, "TRIUMPH OVER 100 SPECIES", "Have one party defeat members of 100 different monster species.");
		register_species_ach("defeat 125 species", "FIGHT EXPERIENCE +50%", 28, 125, "TRIUMPH OVER 125 SPECIES", "Have one party defeat members of 125 different monster species.");
		
		register_quests_ach("Daklos' fate", "UNLOCK A CROSS DIMENSIONAL COURIER", 63, "DAKLOS' FATE", "Derive a happy ending for Daklos to unlock something in the abandoned shelter.", 27);
		
		
		register_arena_waves_ach("trial of the warrior", "'OBSESSED DWARF' BIRTH FEAT", 64, 69, 2, 3, 1, "WIN THE WARRIOR TRIAL CHALLENGE", "Survive the warrior trial arena challenge in Tartessos.");
		register_arena_waves_ach("trial of the knight", "'GIFTED' BIRTH FEAT", 65, 69, 2, 4, 1, "WIN THE KNIGHT TRIAL CHALLENGE", "Survive the knight trial arena challenge in Tartessos.");
		register_arena_waves_ach("trial of the samurai", "'GIFTED' BIRTH FEAT", 66, 69, 2, 5, 1, "WIN THE SAMURAI TRIAL CHALLENGE", "Survive the samurai trial arena challenge in Tartessos.");
		register_arena_waves_ach("trial of the berserker", "'OBSESSED DWARF' BIRTH FEAT", 67, 69, 2, 6, 1, "WIN THE BERSERKER TRIAL CHALLENGE", "Survive the berserker trial arena challenge in Tartessos.");
		register_arena_waves_ach("trial of the marksman", "'APOTHECARY' BIRTH FEAT", 68, 69, 2, 7, 1, "WIN THE MARKSMAN TRIAL CHALLENGE", "Survive the marksman trial arena challenge in Tartessos.");
		register_arena_waves_ach("trial of the assassin", "'APOTHECARY' BIRTH FEAT", 69, 69, 2, 8, 1, "WIN THE ASSASSIN TRIAL CHALLENGE", "Survive the assassin trial arena challenge in Tartessos.");
		register_arena_waves_ach("trial of the priest", "'BOOKWORM' BIRTH FEAT", 70, 69, 2, 9, 1, "WIN THE PRIEST TRIAL CHALLENGE", "Survive the priest trial arena challenge in Tartessos.");
		register_arena_waves_ach("trial of the exorcist", "'DARK LORD' BIRTH FEAT", 71, 69, 2, 10, 1, "WIN THE EXORCIST TRIAL CHALLENGE", "Survive the exorcist trial arena challenge in Tartessos.");
		register_arena_waves_ach("trial of the geomancer", "'GIFTED' BIRTH FEAT", 72, 69, 2, 11, 1, "WIN THE GEOMANCER TRIAL CHALLENGE", "Survive the geomancer trial arena challenge in Tartessos.");
		register_arena_waves_ach("trial of the wizard", "'BOOKWORM' BIRTH FEAT", 73, 69, 2, 12, 1, "WIN THE WIZARD TRIAL CHALLENGE", "Survive the wizard trial arena challenge in Tartessos.");
		register_arena_waves_ach("trial of the warlock", "'DARK LORD' BIRTH FEAT", 74, 69, 2, 13, 1, "WIN THE WARLOCK TRIAL CHALLENGE", "Survive the warlock trial arena challenge in Tartessos.");
		register_arena_waves_ach("trial of the archmage", "'DARK LORD' BIRTH FEAT", 75, 69, 2, 14, 1, "WIN THE ARCHMAGE TRIAL CHALLENGE", "Survive the archmage trial arena challenge in Tartessos.");
		
		register_quests_ach("the Dark Lord prevails", "BIRTH FEAT CATEGORY SELECTOR", 76, "DARK LORD", "Win the chapter 2 chasm fight with a Dark Lord feat player", 233);
		
		
		// The fourth argument is the party tag that check_after_game_finished_with_partysetting
		// must receive. The tag and the display name can differ, as with "MONKEYS" for the monks
		// party.
		register_fixedparty_ach("win as dragons", "JUST BRAGGING RIGHTS", 77, "DRAGONS", "WIN AS 'DRAGONS' PARTY", "WIN THE GAME WITH THE FIXED 'DRAGONS' PARTY SETTING");
		register_fixedparty_ach("win as presidents", "'FOUL ONE' BIRTH FEAT", 78, "PRESIDENTS", "WIN AS 'PRESIDENTS' PARTY", "WIN THE GAME WITH THE FIXED 'PRESIDENTS' PARTY SETTING");
		register_fixedparty_ach("win as monks", "'SOUL HARVESTER' BIRTH FEAT", 79, "MONKEYS", "WIN AS 'MONKS' PARTY", "WIN THE GAME WITH THE FIXED 'MONKS' PARTY SETTING");
		register_fixedparty_ach("win as trolls", "JUST BRAGGING RIGHTS", 80, "TROLLS", "WIN AS 'TROLLS' PARTY", "WIN THE GAME WITH THE FIXED 'TROLLS' PARTY SETTING");
		register_fixedparty_ach("win as FELLOWSHIP", "'AEDUI SENATOR' BIRTH FEAT", 81, "FELLOWSHIP", "WIN AS 'FELLOWSHIP' PARTY", "WIN THE GAME WITH THE FIXED 'FELLOWSHIP' PARTY SETTING");
		register_fixedparty_ach("win as DARK LORD", "JUST BRAGGING RIGHTS", 82, "DARK LORD", "WIN AS 'DARK LORD' PARTY", "WIN THE GAME WITH THE FIXED 'DARK LORD' PARTY SETTING");
		register_fixedparty_ach("win as STRANGER", "JUST BRAGGING RIGHTS", 83, "STRANGER", "WIN AS 'STRANGE' PARTY", "WIN THE GAME WITH THE FIXED 'STRANGE' PARTY SETTING");
		register_fixedparty_ach("win as MISFITS", "'SYMBIANT' BIRTH FEAT", 84, "MISFITS", "WIN AS 'MISFITS' PARTY", "WIN THE GAME WITH THE FIXED 'MISFITS' PARTY SETTING");
		
		register_monster_killcount_ach("defeat the DRACO LICH", "JUST BRAGGING RIGHTS", 85, 221, 1, "DEFEAT THE DRACO LICH", "Defeat the DRACO LICH in the old keep.");
		
		register_arena_waves_ach("Veridrac challenge", "'ZOMOK APPRENTICE' BIRTH FEAT", 86, 31, 1, 1, 1, "WIN THE SECOND VERIDRAC ARENA CHALLENGE", "Survive the second Veridrac arena challenge in Zomok's arena.");
		register_arena_waves_ach("Kurgalla challenge", "'ZOMOK APPRENTICE' BIRTH FEAT", 87, 31, 1, 3, 1, "WIN THE SECOND KURGALLA ARENA CHALLENGE", "Survive the second Kurgalla arena challenge in Zomok's arena.");
		register_arena_waves_ach("Lindwurm challenge", "'ZOMOK APPRENTICE' BIRTH FEAT", 88, 31, 1, 4, 1, "WIN THE CHROMATIC LINDWURM ARENA CHALLENGE", "Survive the Chromatic Lindwurm arena challenge in Zomok's arena.");
		register_arena_waves_ach("Zomok challenge", "JUST BRAGGING RIGHTS", 89, 31, 1, 6, 3, "WIN THE DRAGON BOSS WAVE ARENA CHALLENGE", "Survive all waves in the Dragon Boss challenge in Zomok's arena.");
		
		register_fixedparty_ach("win as THE CLAN", "'EMITTER' BIRTH FEAT", 90, "THE CLAN", "WIN AS 'THE CLAN' PARTY", "WIN THE GAME WITH THE FIXED 'THE CLAN' PARTY SETTING");
		register_fixedparty_ach("win as THE FURIOUS SIX", "JUST BRAGGING RIGHTS", 91, "THE FURIOUS SIX", "WIN AS 'THE FURIOUS SIX' PARTY", "WIN THE GAME WITH THE JUST-BARDS 'FURIOUS SIX' FIXED PARTY SETTING");
		
		
		// Arguments in order: name, set, picture id, skill id and target proficiency. Both
		// proficiency records watch skill 79, at 75 and 90.
		register_skill_topcount_ach("get drunk proficiency 75", "JUST BRAGGING RIGHTS", 92, 79, 75, "BE A REAL BARD", "Reach proficiency 75 or more in the 'get drunk' bard skill.");
		// Target song power. check_after_instrument_equip completes the record when the reported
		// power reaches it.
		register_instrument_songpower_ach("song power 60", "JUST BRAGGING RIGHTS", 93, 60, "POWERFUL SONG", "EQUIP AN INSTRUMENT WITH A SONG AT POWER 60 OR MORE");
		register_skill_topcount_ach("get drunk proficiency 90", "JUST BRAGGING RIGHTS", 94, 79, 90, "BE A LEGENDARY BARD", "Reach proficiency 90 or more in the 'get drunk' bard skill.");
		register_instrument_songpower_ach("song power 80", "JUST BRAGGING RIGHTS", 95, 80, "EPIC SONG", "EQUIP AN INSTRUMENT WITH A SONG AT POWER 80 OR MORE");
		
		register_arena_waves_ach("trial of the bard", "NEW BARDS GET +10 BARDSMANSHIP", 96, 69, 2, 15, 1, "WIN THE BARD TRIAL CHALLENGE", "Survive the avatar's revenge in the arena in Tartessos.");
		
		
		
	}
	
	
	
	
	/// <summary>
	/// Number of progress strings. This is the valid range for aid values (0 to count minus 1).
	/// </summary>
	public int how_many_achievements()
	{
		return achievements.Count;
	}
	
	
	
	/// <summary>
	/// Returns the part before the first underscore, so "defeat pixies_5" gives "defeat pixies". An
	/// aid at or beyond the list size logs an error and returns the fixed fallback text.
	/// </summary>
	public string state_achievement_name(int aid, string specialtag)
	{
		if(achievements.Count > aid)
		{
			stringparts = achievements[aid].Split('_');
			
			return stringparts[0];
		}
		Debug.LogError("invalid achievement id: "+aid);
		return "wutz";
	}
	
	
	/// <summary>
	/// Looks up the picture id by name and returns 0 for an unknown name.
	/// </summary>
	public int pic_for_achievement(string aname)
	{
		if(ach_masterdata.ContainsKey(aname))
		{
			return ach_masterdata[aname].picid;
		}
		else 
		{
			Debug.LogError("invalid achievement name: "+aname);
			return 0;
		}
	}
	
	/// <summary>
	/// Returns the header text. An unknown name gives a readable not-found message instead of
	/// throwing.
	/// </summary>
	public string state_title_text(string aname)
	{
		if(ach_masterdata.ContainsKey(aname))
		{
			return ach_masterdata[aname].header;
		}
		else 
		{
			Debug.LogError("invalid achievement name: "+aname);
			return "achievement "+aname+" not found.";
		}
	}
	
	
	
	/// <summary>
	/// Same lookup as state_title_text, but returns the long text.
	/// </summary>
	public string state_long_text(string aname)
	{
		if(ach_masterdata.ContainsKey(aname))
		{
			return ach_masterdata[aname].longtext;
		}
		else 
		{
			Debug.LogError("invalid achievement name: "+aname);
			return "achievement "+aname+" not found.";
		}
	}
	
	
	
	
	/// <summary>
	/// Builds the progress line for display. aname selects the master record and aid selects the
	/// progress string, and the two are used independently, so the caller must pass a name and a
	/// position that belong together.
	/// </summary>
	public string state_progress(string aname, int aid, string specialtag)
	{
		if( ach_masterdata.ContainsKey(aname) && (achievements.Count > aid) )
		{
			// Checked before "_false" and the counter case, so any entry containing "_true" shows
			// as complete.
			if(achievements[aid].Contains("_true")) return "COMPLETE";
			if(achievements[aid].Contains("_false")) 
			{
				// A "_false" death entry means the tracked point has not been reached yet, so no
				// death count is shown.
				if(ach_masterdata[aname].ach_type.Equals("player deaths"))
					return "STORY POINT NOT REACHED YET";
				
				// A counting type with a target above 1 shows "0 of N". For example, "defeat
				// pixies_false" gives "0 of 12 ACHIEVED".
				if(ach_masterdata[aname].targetcounter > 1)
					return "0 of "+ach_masterdata[aname].targetcounter+" ACHIEVED";
				else return "NOT ACHIEVED";
			}
			else
			{
				// The counter branch: the text after the first underscore is parsed as an int.
				int themarker = 0;
				stringparts = achievements[aid].Split('_');
				
				// Player deaths and quests show a best result instead of "x of y". For deaths a
				// lower number is better, and for quests the counter is shown as allies.
				if(int.TryParse(stringparts[1], out themarker))
				{
					
					if(ach_masterdata[aname].ach_type.Equals("player deaths"))
					{
						if(themarker==1) return "BEST RESULT YET: "+themarker+" PLAYER DEATH";
						else return "BEST RESULT YET: "+themarker+" PLAYER DEATHS";
					}
					else if(ach_masterdata[aname].ach_type.Equals("quests"))
					{
						if(themarker==1) return "BEST RESULT YET: "+themarker+" ALLY";
						else return "BEST RESULT YET: "+themarker+" ALLIES";
					}
					else
					{
						// Repairs an entry whose counter already meets the target. For example,
						// "defeat pixies_12" with target 12 is rewritten to "defeat pixies_true",
						// so showing progress can change the list.
						if(themarker >= ach_masterdata[aname].targetcounter)
						{
							Debug.LogError("had to manually save achievement that was NOT true but counter exceeded: "+achievements[aid]);
							achievements[aid] = aname + "_true";
							return "COMPLETE";
						}
						else
							return themarker+" of "+ach_masterdata[aname].targetcounter+" ACHIEVED";
					}
				}
				else 
				{
					// A counter that does not parse is shown, unchanged, inside the error text.
					Debug.LogError("achievement "+aname+" did NOT have a readable counter: "+stringparts[1]);
					return "NOT ACHIEVED (error "+stringparts[1]+")";
				}
			}
		}
		else 
		{
			// Reached for an unknown name or an aid past the end of the list.
			Debug.LogError("invalid achievement name: "+aname+" or invalid aid: "+aid);
			return "NOT ACHIEVED (error "+aname+" and "+aid+")";
		}
	}
	
	
	/// <summary>
	/// Describes the reward set of the named achievement. It counts how many set members are
	/// "_true", so four river arena entries with two done give "'DISPLACED' BIRTH FEAT\n(2 OUT OF 4
	/// COMPLETE)".
	/// </summary>
	public string state_set_progress(string aname, int aid, string specialtag)
	{
		if( ach_masterdata.ContainsKey(aname) && (achievements.Count > aid) )
		{
			string setname = string.Empty+ach_masterdata[aname].set_name;
			
			int count_in_set = 0;
			int count_in_set_done = 0;
			
			// These three set names mean the achievement grants nothing, and the method returns
			// before counting.
			if((setname.Equals(string.Empty))||setname.Equals("nothing")||setname.Equals("undefined"))
			{
				return "NO EFFECT\n(JUST BRAGGING RIGHTS)";
			}
			else
			{
				// Every master record with the same set name counts, including the one that was
				// asked about.
				foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
				{
					if(entry.Value.set_name.Equals(setname))
					{
						count_in_set++;
						if(do_achievements_contain_string(entry.Key+"_true", specialtag))
							count_in_set_done++;
						
					}
				}
				
				// The set is complete when every member is "_true". It then reads "COMPLETE + IN
				// EFFECT".
				if(count_in_set <= count_in_set_done)
				{
					return setname+"\n(COMPLETE + IN EFFECT)";
				}
				else
				{
					return setname+"\n("+count_in_set_done+" OUT OF "+count_in_set+" COMPLETE)";
				}
			}
		}
		else 
		{
			Debug.LogError("invalid achievement name: "+aname+" or invalid aid: "+aid);
			return "SET NOT ACHIEVED\n(error "+aname+" and "+aid+")";
		}
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Adds 25 when every "ALL LOOT VALUE +25%" member is "_true" and 10 when every "ALL LOOT VALUE
	/// +10%" member is. Both together give 35.
	/// </summary>
	public int is_lootvalue_reward_triggered(string specialtag)
	{
		int reward_strength = 0;
		
		bool r1 = true;
		bool r2 = true;
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			// The two sets are told apart with else-if on set_name. A record belongs to at most
			// one of them, so each record affects only one flag.
			if(entry.Value.set_name.Equals("ALL LOOT VALUE +25%"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					r1 = false;
			}
			else if(entry.Value.set_name.Equals("ALL LOOT VALUE +10%"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					r2 = false;
			}
		}
		
		// The flags start true, so a set with no members would count as complete. Both sets have
		// members in set_data.
		if(r2) reward_strength += 10;
		if(r1) reward_strength += 25;
		
		if(reward_strength > 0)
		{
			//do nothing, its all specific to purchase event handling, we are not in kansas anymore
		}
		
		return reward_strength;
	}
	
	
	
	
	/// <summary>
	/// Adds the "collector reward" flag at most once, because it checks for the flag first.
	/// </summary>
	public void trigger_collector_reward()
	{
		if(!is_collector_reward_triggered())
		{
			special_achievements.Add("collector reward");
		}
	}
	
	
	/// <summary>
	/// Exact-string check in special_achievements.
	/// </summary>
	public bool is_collector_reward_triggered()
	{
		return special_achievements.Contains("collector reward");
	}
	
	
	
	
	/// <summary>
	/// Same add-once pattern as trigger_collector_reward, for the "reward 1" flag.
	/// </summary>
	public void trigger_kickstarter_reward1()
	{
		if(!is_kickstarter_reward1_triggered())
		{
			special_achievements.Add("kickstarter ingame reward 1");
		}
	}
	
	
	/// <summary>
	/// Exact-string check for the "reward 1" flag.
	/// </summary>
	public bool is_kickstarter_reward1_triggered()
	{
		return special_achievements.Contains("kickstarter ingame reward 1");
	}
	
	
	/// <summary>
	/// Same pattern as every is_*_reward_triggered method below: true when every record in one set
	/// is "_true". Here the set is "'FAMOUS CHAMPION' BIRTH FEAT", which in set_data holds only the
	/// zero-deaths entry.
	/// </summary>
	public bool is_shopdiscount_reward_triggered(string specialtag)
	{
		bool r1 = true;
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.set_name.Equals("'FAMOUS CHAMPION' BIRTH FEAT"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					r1 = false;
			}
		}
		return r1;
	}
	
	
	/// <summary>
	/// True when all four river arena records of the "'DISPLACED' BIRTH FEAT" set are "_true".
	/// </summary>
	public bool is_displaced_reward_triggered(string specialtag)
	{
		bool r1 = true;
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.set_name.Equals("'DISPLACED' BIRTH FEAT"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					r1 = false;
			}
		}
		return r1;
	}
	
	
	/// <summary>
	/// The "'JUGGERNAUGHT' BIRTH FEAT" set holds only the ten-or-fewer deaths record, so this
	/// follows that single entry.
	/// </summary>
	public bool is_juggernaught_reward_triggered(string specialtag)
	{
		bool r1 = true;
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.set_name.Equals("'JUGGERNAUGHT' BIRTH FEAT"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					r1 = false;
			}
		}
		return r1;
	}
	
	
	/// <summary>
	/// The "'BLOOD LUST' BIRTH FEAT" set holds ten single-kill boss records in set_data, and all
	/// ten must be "_true".
	/// </summary>
	public bool is_bloodlust_reward_triggered(string specialtag)
	{
		bool r1 = true;
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.set_name.Equals("'BLOOD LUST' BIRTH FEAT"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					r1 = false;
			}
		}
		return r1;
	}
	
	
	
	
	
	/// <summary>
	/// The category-selector set holds only "the Dark Lord prevails", which is a quests record
	/// requiring quest 233.
	/// </summary>
	public bool is_featcat_reward_triggered(string specialtag)
	{
		bool r1 = true;
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.set_name.Equals("BIRTH FEAT CATEGORY SELECTOR"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					r1 = false;
			}
		}
		return r1;
	}
	
	
	
	/// <summary>
	/// The "'OBSESSED DWARF' BIRTH FEAT" set holds the warrior and berserker trial arena records.
	/// </summary>
	public bool is_goldobsession_reward_triggered(string specialtag)
	{
		bool r1 = true;
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.set_name.Equals("'OBSESSED DWARF' BIRTH FEAT"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					r1 = false;
			}
		}
		return r1;
	}
	
	/// <summary>
	/// The "'BOOKWORM' BIRTH FEAT" set holds the priest and wizard trial records.
	/// </summary>
	public bool is_bookworm_reward_triggered(string specialtag)
	{
		bool r1 = true;
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.set_name.Equals("'BOOKWORM' BIRTH FEAT"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					r1 = false;
			}
		}
		return r1;
	}
	
	/// <summary>
	/// The "'DARK LORD' BIRTH FEAT" set holds the exorcist, warlock and archmage trial records.
	/// </summary>
	public bool is_darklord_reward_triggered(string specialtag)
	{
		bool r1 = true;
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.set_name.Equals("'DARK LORD' BIRTH FEAT"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					r1 = false;
			}
		}
		return r1;
	}
	
	
	/// <summary>
	/// The "'APOTHECARY' BIRTH FEAT" set holds the marksman and assassin trial records.
	/// </summary>
	public bool is_apothecary_reward_triggered(string specialtag)
	{
		bool r1 = true;
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.set_name.Equals("'APOTHECARY' BIRTH FEAT"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					r1 = false;
			}
		}
		return r1;
	}
	
	/// <summary>
	/// The "'GIFTED' BIRTH FEAT" set holds the knight, samurai and geomancer trial records.
	/// </summary>
	public bool is_gifted_reward_triggered(string specialtag)
	{
		bool r1 = true;
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.set_name.Equals("'GIFTED' BIRTH FEAT"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					r1 = false;
			}
		}
		return r1;
	}
	
	/// <summary>
	/// The "'DRAGON BLOOD' BIRTH FEAT" set holds only the undead dragon kill record.
	/// </summary>
	public bool is_dragonblood_reward_triggered(string specialtag)
	{
		bool r1 = true;
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.set_name.Equals("'DRAGON BLOOD' BIRTH FEAT"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					r1 = false;
			}
		}
		return r1;
	}
	
	
	
	/// <summary>
	/// Returns a fight-experience bonus in percent. It is 200 when every record in the EASY STREET
	/// set is "_true"; otherwise it is the highest completed species tier (50, 40, 25 or 15), or 0.
	/// </summary>
	public int is_an_exp_reward_triggered(string specialtag, int xp_fixed_cap)
	{
		
		bool r1 = true;
		int percentage_sum = 0;
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata)
		{
			if(entry.Value.set_name.Equals("EASY STREET: FIGHT XP+200%"))
			{
				if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					r1 = false;
			}
		}
		
		// The tiers are not added together. For example, with 82 and 66 species done but not 100,
		// the chain stops at 25.
		if(r1) percentage_sum = 200;
		
		else if(do_achievements_contain_string("defeat 125 species_true", specialtag)) percentage_sum = 50;
		
		else if(do_achievements_contain_string("defeat 100 species_true", specialtag)) percentage_sum = 40;
		
		else if(do_achievements_contain_string("defeat 82 species_true", specialtag)) percentage_sum = 25;
		
		else if(do_achievements_contain_string("defeat 66 species_true", specialtag)) percentage_sum = 15;
		
		else percentage_sum = 0;
		
		
		// A cap of -1 or lower means no cap. Otherwise the cap limits the bonus, so a cap of 100
		// turns 200 into 100 and leaves 40 as 40.
		if(xp_fixed_cap>-1)
		{
			percentage_sum = Mathf.Min(xp_fixed_cap, percentage_sum);
		}
		
		
		return percentage_sum;
		
	}
	
	
	
	
	
	/// <summary>
	/// Updates every species record for the given number of species defeated. It returns the
	/// announcement of a record that completed in this call; when several complete, the text of the
	/// last one processed is returned.
	/// </summary>
	public string check_species_defeats(int species_count, string specialtag)
	{
		string whatisnew = string.Empty;
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.ach_type.Equals("species"))
			{
				// A "_false" entry becomes "_true" when the count meets the target, or otherwise
				// takes the count as its counter. For target 66, a count of 70 completes it and 50
				// gives "defeat 66 species_50".
				if(do_achievements_contain_string(entry.Key+"_false", specialtag))
				{
					index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
					if(entry.Value.targetcounter <= species_count)
					{
						set_achievement_to(index, entry.Key+"_true", specialtag);
						whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
						Debug.Log("logged achievement "+entry.Key+" as fulfilled because species count of "+species_count+" is meeting target of "+entry.Value.targetcounter);
					}
					else
					{
						set_achievement_to(index, entry.Key+"_"+species_count, specialtag);
						Debug.Log("logged partial achievement progress to "+(species_count)+" for "+entry.Key+".");
					}
				}
				else if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
				{
					// The entry is neither "_false" nor "_true", so it is searched by "name_"
					// prefix. The loop keeps the last matching position.
					index = -1;
					for (int i=0, imax = achievements.Count; i<imax; i++)
					{
						if(does_specific_achievement_contain(i, entry.Key+"_", specialtag)) index = i;
					}
					
					//which one occurs last?
					if(index > -1)
					{
						int themarker = 0;
						stringparts = achievements[index].Split('_');
						
						// A counter entry completes when the new count meets the target. Otherwise
						// it moves only upward, so a count of 40 leaves "_50" in place.
						if(int.TryParse(stringparts[1], out themarker))
						{
							//it can be increased
							
							if(entry.Value.targetcounter <= species_count)
							{
								set_achievement_to(index, entry.Key+"_true", specialtag);
								whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
							}
							else if(species_count > themarker)
							{
								set_achievement_to(index, entry.Key+"_"+species_count, specialtag);
							}
						}
						else
						{
							//failing because somebody messed with the achievements in the saved string...
							set_achievement_to(index, entry.Key+"_"+species_count, specialtag);
							Debug.LogError("achievement "+entry.Key+" did NOT have a readable counter: "+stringparts[1]+".  changed to new defeat counter of "+species_count+" now because it was triggered and exists in master data");
						}
					}
					else 
					{
						// With no entry at all, a counter entry is appended holding the current
						// count, even when that count already meets the target. The next call then
						// completes it through the counter branch.
						add_to_achievements(entry.Key+"_"+species_count, specialtag);
						Debug.LogWarning("achievement "+entry.Key+" did NOT exist in achievements.  added species count of "+species_count+" now because it was triggered and exists in master data");
					}
				}
			}
		}
		return whatisnew;
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// Reacts to the caller's list of finished quest ids. Quests 225 and 27 also set
	/// special_achievements flags, and each quests-type record is advanced by how many of its
	/// required quests are in the list.
	/// </summary>
	public string check_if_achieved_quests_trigger_something(List<int> completed_or_rewarded_quests, string specialtag)
	{
		string whatisnew = string.Empty;
		
		// The flag check means the message is produced only on the call that first sets the flag.
		if(completed_or_rewarded_quests.Contains(225)&&(!is_kickstarter_reward1_triggered()))
		{
			trigger_kickstarter_reward1();
			
			whatisnew = "<SECRET>\nVIP SHOP";
		}
		
		// If both special quests are newly present, this message replaces the earlier one. A
		// completed quests achievement later in the method can replace it again.
		if(completed_or_rewarded_quests.Contains(27)&&(!is_collector_reward_triggered()))
		{
			//mark the special achievement bool
			trigger_collector_reward();
			
			whatisnew = "CROSS-DIMENSIONAL\nCOURIER ARRIVED SOMEWHERE...";
		}
		
		
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.ach_type.Equals("quests"))
			{
				int count_found = 0;
				// Duplicates in the caller's list do not inflate the count, because each required
				// id is tested once with Contains.
				foreach(int q in entry.Value.required_quests)
				{
					if(completed_or_rewarded_quests.Contains(q)) count_found ++;
				}
				
				// From "_false", zero found quests change nothing, some found give a counter, and
				// all found give "_true". For "get all allies", five of twelve gives "get all
				// allies_5".
				if(do_achievements_contain_string(entry.Key+"_false", specialtag))
				{
					//pure false, here we can possibly increase the counter
					if(count_found == 0) { }
					
					else if(count_found < entry.Value.required_quests.Count)
					{
						// A partial count is written as "name_N". Later calls then take the
						// counter branch below.
						index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
						set_achievement_to(index, entry.Key+"_"+(count_found), specialtag);
						Debug.Log("logged partial quests achievement progress UP to "+(count_found)+" for "+entry.Key+".");
					}
					else
					{
						index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
						set_achievement_to(index, entry.Key+"_true", specialtag);
						whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
						Debug.Log("logged quests achievement "+entry.Key+" as fulfilled with counted "+count_found+" versus request of "+entry.Value.required_quests.Count+".");
					}
					
						
				}
				else if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
				{
					// The counter branch, which finds the entry by "name_" prefix and keeps the
					// last match.
					index = -1;
					for (int i=0, imax = achievements.Count; i<imax; i++)
					{
						if(does_specific_achievement_contain(i, entry.Key+"_", specialtag)) index = i;
					}
					
					//which one occurs last?
					if(index > -1)
					{
						int themarker = 0;
						stringparts = achievements[index].Split('_');
						
						// The counter only rises. A smaller count from a shorter quest list leaves
						// the stored value, and reaching all required quests completes the record.
						if(int.TryParse(stringparts[1], out themarker))
						{
							//it can be increased
							if(themarker < count_found)
							{
								
								if(count_found >= entry.Value.required_quests.Count)
								{
									set_achievement_to(index, entry.Key+"_true", specialtag);
									whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
									Debug.Log("logged quests achievement "+entry.Key+" as fulfilled.");
								}
								else
								{
									set_achievement_to(index, entry.Key+"_"+(count_found), specialtag);
									Debug.Log("logged partial quests achievement progress to "+(count_found)+" for "+entry.Key+".");
								}
							}
						}
						else
						{
							//failing because somebody messed with the achievements in the saved string...
							//failing, simply saying the achievement is done...
							set_achievement_to(index, entry.Key+"_true", specialtag);
							// When the stored counter cannot be parsed, the record is marked
							// complete and announced.
							whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
							Debug.LogError("quests achievement "+entry.Key+" did NOT have a readable counter: "+stringparts[1]+".  added a TRUE one now because it was triggered and exists in master data");
						}
					}
					else 
					{
						// Reached when no entry with the name prefix exists. Nothing is added to
						// the list.
						Debug.LogError("with index of "+index+" I shall NOT try and put value into that achievement array...");
					}
				}
			}
		}
		return whatisnew;
	}
	
	
	
	
	
	
	/// <summary>
	/// Completes the chest record at the exact map and position. Only a "_false" entry is changed;
	/// an entry that is already "_true" is left silent.
	/// </summary>
	public string check_after_chest_opened(int mapid, int posx, int posy, string specialtag)
	{
		string whatisnew = string.Empty;
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if( entry.Value.ach_type.Equals("chest")&&(entry.Value.mapid==mapid)&&(entry.Value.posx==posx)&&(entry.Value.posy==posy) )
			{
				// Chest records have no counter, so "_false" goes straight to "_true".
				if(do_achievements_contain_string(entry.Key+"_false", specialtag))
				{
					index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
					set_achievement_to(index, entry.Key+"_true", specialtag);
					whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
					Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
				}
				else if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
				{
					// Reached when the entry is missing or holds something other than "_false" or
					// "_true". Only a warning is logged, and the list is left unchanged.
					Debug.LogWarning("achievement "+entry.Key+" did NOT exist in achievements.  added a TRUE one now because it was triggered and exists in master data");
				}
			}
		}
		return whatisnew;
	}
	
	
	
	
	
	
	/// <summary>
	/// Tracks player-death records, where the counter stores the lowest death count seen and the
	/// record completes once the count is at or below targetcounter. With 4 deaths, "zero player
	/// deaths" (target 0) becomes "_4", while "few player deaths" (target 10) becomes "_true".
	/// </summary>
	public string check_playerdeaths(int deathssofar, string specialtag)
	{
		string whatisnew = string.Empty;
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if( entry.Value.ach_type.Equals("player deaths") )
			{
				if(do_achievements_contain_string(entry.Key+"_false", specialtag))
				{
					// From "_false", a count above the target becomes the stored counter. A count
					// at or below the target completes the record at once.
					if(entry.Value.targetcounter < deathssofar)
					{
						//here we do increase the counter (reducing death count, it really is not a death counter...)
						index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
						set_achievement_to(index, entry.Key+"_"+deathssofar, specialtag);
					}
					else
					{
						index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
						set_achievement_to(index, entry.Key+"_true", specialtag);
						whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
					}
					
				}
				else if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
				{
					// Counter branch: finds the last entry with the "name_" prefix.
					index = -1;
					for (int i=0, imax = achievements.Count; i<imax; i++)
					{
						if(does_specific_achievement_contain(i, entry.Key+"_", specialtag)) index = i;
					}
					
					//which one occurs last?
					if(index > -1)
					{
						int themarker = 0;
						stringparts = achievements[index].Split('_');
						
						// Only a lower death count than the stored one changes anything. For
						// example, "_7" followed by 3 deaths, with target 0, gives "_3", and a
						// later 0 gives "_true".
						if(int.TryParse(stringparts[1], out themarker))
						{
							//it can be increased
							if(themarker > deathssofar)
							{
								//here we do increase the counter (reducing death count, it really is not a death counter...)
								if(entry.Value.targetcounter >= deathssofar)
								{
									set_achievement_to(index, entry.Key+"_true", specialtag);
									whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
									Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
								}
								else
								{
									set_achievement_to(index, entry.Key+"_"+(deathssofar), specialtag);
									Debug.Log("logged partial achievement progress to "+(deathssofar)+" for "+entry.Key+".");
								}
							}
						}
						else
						{
							//failing because somebody messed with the achievements in the saved string...
							//failing, simply saying the achievement is done...
							set_achievement_to(index, entry.Key+"_true", specialtag);
							// When the stored counter cannot be parsed, the record is marked
							// complete and announced.
							whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
							Debug.LogError("achievement "+entry.Key+" did NOT have a readable counter: "+stringparts[1]+".  added a TRUE one now because it was triggered and exists in master data");
						}
					}
					else 
					{
						Debug.LogError("with index of "+index+" I shall NOT try and put value into that achievement array...");
					}
				}
			}
		}
		return whatisnew;
	}
	
	
	
	
	
	
	/// <summary>
	/// Completes every purchase-count record that is "_false" whenever it is called. Deciding that
	/// no purchase happened is left to the caller.
	/// </summary>
	public string check_no_purchase_achievement(string specialtag)
	{
		string whatisnew = string.Empty;
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if( entry.Value.ach_type.Equals("purchase count") )
			{
				if(do_achievements_contain_string(entry.Key+"_false", specialtag))
				{
					index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
					set_achievement_to(index, entry.Key+"_true", specialtag);
					whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
					Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
				}
				else if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
				{
					Debug.LogWarning("achievement "+entry.Key+" did NOT exist in achievements.  added a TRUE one now because it was triggered and exists in master data");
				}
			}
		}
		return whatisnew;
	}
	
	
	/// <summary>
	/// Completes the fixedparty records whose tag equals fixedpartytag exactly. For example,
	/// "MONKEYS" completes "win as monks".
	/// </summary>
	public string check_after_game_finished_with_partysetting(string fixedpartytag, string specialtag)
	{
		string whatisnew = string.Empty;
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if( entry.Value.ach_type.Equals("fixedparty") && (entry.Value.fixedparty_tag.Equals(fixedpartytag)) )
			{
				if(do_achievements_contain_string(entry.Key+"_false", specialtag))
				{
					index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
					set_achievement_to(index, entry.Key+"_true", specialtag);
					whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
					Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
				}
				else if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
				{
					Debug.LogWarning("achievement "+entry.Key+" did NOT exist in achievements.");
				}
			}
		}
		return whatisnew;
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Same as check_after_chest_opened, for random treasure records at the given map and position.
	/// </summary>
	public string check_after_random_treasure_found(int mapid, int posx, int posy, string specialtag)
	{
		string whatisnew = string.Empty;
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if( entry.Value.ach_type.Equals("random treasure")&&(entry.Value.mapid==mapid)&&(entry.Value.posx==posx)&&(entry.Value.posy==posy) )
			{
				if(do_achievements_contain_string(entry.Key+"_false", specialtag))
				{
					index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
					set_achievement_to(index, entry.Key+"_true", specialtag);
					whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
				}
				else if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
				{
					Debug.LogWarning("achievement "+entry.Key+" did NOT exist in achievements.  added a TRUE one now because it was triggered and exists in master data");
				}
			}
		}
		return whatisnew;
	}
	
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Updates arena records that match map, NPC and challenge. With just_check set, only "_false"
	/// entries are touched, and a count of 0 writes nothing. Without it, "_false" entries always
	/// take either "_true" or the wave count, and counter entries can also advance.
	/// </summary>
	public string check_after_arena_wave_done(int mapID, int NPCID, int challengeID, bool just_check, int wave_count, string specialtag)
	{
		string whatisnew = string.Empty;
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if( entry.Value.ach_type.Equals("arena waves")&&(entry.Value.mapid==mapID)&&(entry.Value.NPCid==NPCID)&&(entry.Value.challengeID==challengeID) )
			{
				// In just_check mode, counter entries are not handled. For "rat practice" (target
				// 4), two waves turn "_false" into "_2", and a later just_check call leaves "_2"
				// alone.
				if(just_check)
				{
					if(do_achievements_contain_string(entry.Key+"_false", specialtag))
					{
						// Completes when the number of waves reaches the target. For example,
						// "river arena 3" has target 2, so two waves complete it.
						if(entry.Value.targetcounter<= (wave_count))
						{
							index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
							set_achievement_to(index, entry.Key+"_true", specialtag);
							whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
							Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
						}
						else if(wave_count>0)
						{
							// A partial wave count is written only when at least one wave was
							// done.
							index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
							set_achievement_to(index, entry.Key+"_"+(wave_count), specialtag);
							Debug.Log("logged partial achievement progress to "+(wave_count)+" for "+entry.Key+".");
						}
					}
				}
				else if(do_achievements_contain_string(entry.Key+"_false", specialtag))
				{
					
					// Not fewer than target waves, i.e. wave_count at or above targetcounter, the
					// same test as in the just_check branch.
					if(entry.Value.targetcounter< (wave_count+1))
					{
						index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
						set_achievement_to(index, entry.Key+"_true", specialtag);
						whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
						Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
					}
					else
					{
						// Here a wave count of 0 is also written, giving "name_0".
						index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
						set_achievement_to(index, entry.Key+"_"+(wave_count), specialtag);
						Debug.Log("logged partial achievement progress to "+(wave_count)+" for "+entry.Key+".");
					}
					
					
				}
				else if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
				{
					// Counter branch for entries holding a wave count, which keeps the last entry
					// with the "name_" prefix.
					index = -1;
					for (int i=0, imax = achievements.Count; i<imax; i++)
					{
						if(does_specific_achievement_contain(i, entry.Key+"_", specialtag)) index = i;
					}
					
					//which one occurs last?
					if(index > -1)
					{
						int themarker = 0;
						stringparts = achievements[index].Split('_');
						
						// Only a higher wave count changes the entry. "rat practice_2" followed by
						// 4 waves completes it, while 3 waves give "_3".
						if(int.TryParse(stringparts[1], out themarker))
						{
							//it can be increased
							if(themarker<wave_count)
							{
								// Completion uses the same at-or-above-target test as the other
								// branches.
								if(entry.Value.targetcounter<= (wave_count))
								{
									set_achievement_to(index, entry.Key+"_true", specialtag);
									whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
									Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
								}
								else
								{
									set_achievement_to(index, entry.Key+"_"+(wave_count), specialtag);
									Debug.Log("logged partial achievement progress to "+(wave_count)+" for "+entry.Key+".");
								}
							}
						}
						else
						{
							//failing because somebody messed with the achievements in the saved string...
							//failing, simply saying the achievement is done...
							set_achievement_to(index, entry.Key+"_true", specialtag);
							whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
							Debug.LogError("achievement "+entry.Key+" did NOT have a readable counter: "+stringparts[1]+".  added a TRUE one now because it was triggered and exists in master data");
						}
					}
					else 
					{
						Debug.LogError("with index of "+index+" I shall NOT try and put value into that achievement array...");
					}
				}
			}
		}
		return whatisnew;
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// Updates song-power records with the power of the equipped instrument. It follows the same
	/// three-way pattern as skill increases: a "_false" entry, a counter entry, or a missing entry.
	/// </summary>
	public string check_after_instrument_equip(int check_count, string specialtag)
	{
		string whatisnew = string.Empty;
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if(entry.Value.ach_type.Equals("instrument song power"))
			{
				if(do_achievements_contain_string(entry.Key+"_false", specialtag))
				{
					// From "_false", power 60 completes "song power 60" and writes "song power
					// 80_60" for the higher record.
					if(entry.Value.targetcounter<= (check_count))
					{
						index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
						set_achievement_to(index, entry.Key+"_true", specialtag);
						whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
						Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
					}
					else
					{
						// A "_false" entry below the target always takes the reported power,
						// including 0.
						index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
						set_achievement_to(index, entry.Key+"_"+(check_count), specialtag);
						Debug.Log("logged partial achievement progress to "+(check_count)+" for "+entry.Key+".");
					}
				}
				else if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
				{
					index = -1;
					for (int i=0, imax = achievements.Count; i<imax; i++)
					{
						if(does_specific_achievement_contain(i, entry.Key+"_", specialtag)) index = i;
					}
					
					//which one occurs last?
					if(index > -1)
					{
						int themarker = 0;
						stringparts = achievements[index].Split('_');
						
						// Completion is checked before the counter comparison, so any reported
						// power at the target completes the record even when it is not above the
						// stored counter.
						if(int.TryParse(stringparts[1], out themarker))
						{
							if(entry.Value.targetcounter<= (check_count))
							{
								set_achievement_to(index, entry.Key+"_true", specialtag);
								whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
								Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
							}
							else if(check_count>themarker)
							{
								// Below the target, the counter only rises. A weaker instrument
								// leaves the stored best value.
								set_achievement_to(index, entry.Key+"_"+(check_count), specialtag);
								Debug.Log("overwrote partial achievement progress to "+(check_count)+" for "+entry.Key+".");
							}
						}
						else
						{
							//failing because somebody messed with the achievements in the saved string...
							//failing, simply saying the achievement is done...
							set_achievement_to(index, entry.Key+"_true", specialtag);
							whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
							Debug.LogError("achievement "+entry.Key+" did NOT have a readable counter: "+stringparts[1]+".  added a TRUE one now because it was triggered and exists in master data");
						}
					}
					else 
					{
						//easy, just simulate as if we had already been prepared when the ach was switched on
						if(entry.Value.targetcounter<= (check_count))
						{
							// A missing entry is appended, already "_true" or with the current
							// power as its counter, so later calls find it.
							add_to_achievements(entry.Key+"_true", specialtag);
							whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
							Debug.LogWarning("achievement "+entry.Key+" did NOT exist in achievements.  added a TRUE one now because it was triggered and exists in master data");
						}
						else
						{
							add_to_achievements(entry.Key+"_"+(check_count), specialtag);
							Debug.LogWarning("achievement "+entry.Key+" did NOT exist in achievements.  added a _"+check_count+" now because it was triggered and exists in master data");
						}
					}
				}
			}
		}
		return whatisnew;
	}
	
	
	
	
		
	
	
	
	/// <summary>
	/// Same logic as check_after_instrument_equip, limited to skill records whose thespecID equals
	/// skillid. Proficiency 80 on skill 79 completes the 75 record and leaves the 90 record at
	/// "_80".
	/// </summary>
	public string check_after_skill_increase(int skillid, int check_count, string specialtag)
	{
		string whatisnew = string.Empty;
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if( entry.Value.ach_type.Equals("skill proficiency")&&(entry.Value.thespecID==skillid) )
			{
				if(do_achievements_contain_string(entry.Key+"_false", specialtag))
				{
					if(entry.Value.targetcounter<= (check_count))
					{
						index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
						set_achievement_to(index, entry.Key+"_true", specialtag);
						whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
						Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
					}
					else
					{
						index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
						set_achievement_to(index, entry.Key+"_"+(check_count), specialtag);
						Debug.Log("logged partial achievement progress to "+(check_count)+" for "+entry.Key+".");
					}
				}
				else if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
				{
					index = -1;
					for (int i=0, imax = achievements.Count; i<imax; i++)
					{
						if(does_specific_achievement_contain(i, entry.Key+"_", specialtag)) index = i;
					}
					
					//which one occurs last?
					if(index > -1)
					{
						int themarker = 0;
						stringparts = achievements[index].Split('_');
						
						if(int.TryParse(stringparts[1], out themarker))
						{
							if(entry.Value.targetcounter<= (check_count))
							{
								set_achievement_to(index, entry.Key+"_true", specialtag);
								whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
								Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
							}
							else if(check_count>themarker)
							{
								set_achievement_to(index, entry.Key+"_"+(check_count), specialtag);
								Debug.Log("overwrote partial achievement progress to "+(check_count)+" for "+entry.Key+".");
							}
						}
						else
						{
							//failing because somebody messed with the achievements in the saved string...
							//failing, simply saying the achievement is done...
							set_achievement_to(index, entry.Key+"_true", specialtag);
							whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
							Debug.LogError("achievement "+entry.Key+" did NOT have a readable counter: "+stringparts[1]+".  added a TRUE one now because it was triggered and exists in master data");
						}
					}
					else 
					{
						//easy, just simulate as if we had already been prepared when the ach was switched on
						if(entry.Value.targetcounter<= (check_count))
						{
							add_to_achievements(entry.Key+"_true", specialtag);
							whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
							Debug.LogWarning("achievement "+entry.Key+" did NOT exist in achievements.  added a TRUE one now because it was triggered and exists in master data");
						}
						else
						{
							add_to_achievements(entry.Key+"_"+(check_count), specialtag);
							Debug.LogWarning("achievement "+entry.Key+" did NOT exist in achievements.  added a _"+check_count+" now because it was triggered and exists in master data");
						}
					}
				}
			}
		}
		return whatisnew;
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Updates kill records for monster monid. Without just_check, each call counts one more kill.
	/// With just_check, check_count is taken as the total kill count and only raises the stored
	/// value.
	/// </summary>
	public string check_after_monster_kill(int monid, bool just_check, int check_count, string specialtag)
	{
		string whatisnew = string.Empty;
		
		foreach (KeyValuePair<string, Ach_details> entry in ach_masterdata) 
		{
			if( entry.Value.ach_type.Equals("monster killcount")&&(entry.Value.mid==monid) )
			{
				// The single-kill path. It handles "_false" entries, counter entries and missing
				// entries, adding one each time.
				if(!just_check)
				{
					if(do_achievements_contain_string(entry.Key+"_false", specialtag))
					{
						//there can be no number in there, or it cant be validated, but boss kill counted as one!
						if(entry.Value.targetcounter==1)
						{
							// From "_false", a target of 1 completes at once. A larger target
							// starts the counter at "_1", so "defeat pixies_false" becomes "defeat
							// pixies_1".
							index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
							set_achievement_to(index, entry.Key+"_true", specialtag);
							whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
							Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
						}
						else
						{
							index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
							set_achievement_to(index, entry.Key+"_1", specialtag);
							Debug.Log("logged partial achievement progress to 1 for "+entry.Key+".");
						}
					}
					else if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
					{
						index = -1;
						for (int i=0, imax = achievements.Count; i<imax; i++)
						{
							if(does_specific_achievement_contain(i, entry.Key+"_", specialtag)) index = i;
						}
						
						//which one occurs last?
						if(index > -1)
						{
							int themarker = 0;
							stringparts = achievements[index].Split('_');
							
							// The stored counter plus one is compared for equality with the
							// target. For target 12, "_11" becomes "_true" and "_5" becomes "_6".
							if(int.TryParse(stringparts[1], out themarker))
							{
								//it can be increased
								themarker ++;
								if(entry.Value.targetcounter==themarker)
								{
									set_achievement_to(index, entry.Key+"_true", specialtag);
									whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
									Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
								}
								else
								{
									set_achievement_to(index, entry.Key+"_"+(themarker), specialtag);
									Debug.Log("logged partial achievement progress to "+(themarker)+" for "+entry.Key+".");
								}
							}
							else
							{
								//failing because somebody messed with the achievements in the saved string...
								//failing, simply saying the achievement is done...
								set_achievement_to(index, entry.Key+"_true", specialtag);
								whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
								Debug.LogError("achievement "+entry.Key+" did NOT have a readable counter: "+stringparts[1]+".  added a TRUE one now because it was triggered and exists in master data");
							}
						}
						else 
						{
							//add it because it does not exist...must come from partial upgraded system...
							if(entry.Value.targetcounter==1)
							{
								// A missing entry is appended as "_true" for a target of 1,
								// otherwise as "_1".
								add_to_achievements(entry.Key+"_true", specialtag);
								whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
								Debug.LogWarning("achievement "+entry.Key+" did NOT exist in achievements.  added a TRUE one now because it was triggered and exists in master data");
							}
							else
							{
								add_to_achievements(entry.Key+"_1", specialtag);
								Debug.LogWarning("achievement "+entry.Key+" did NOT exist in achievements.  added a _1 now because it was triggered and exists in master data");
							}
						}
					}
				}
				else if(do_achievements_contain_string(entry.Key+"_false", specialtag))
				{
					// Total-count path from "_false": a count at or above the target completes the
					// record, a positive count below it is written as the counter, and 0 writes
					// nothing.
					if(entry.Value.targetcounter<= (check_count))
					{
						index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
						set_achievement_to(index, entry.Key+"_true", specialtag);
						whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
						Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
					}
					else if(check_count > 0)
					{
						index = give_indexof_achievement_with_name(entry.Key+"_false", specialtag);
						set_achievement_to(index, entry.Key+"_"+(check_count), specialtag);
						Debug.Log("logged partial achievement progress to 1 for "+entry.Key+".");
					}
				}
				else if(!do_achievements_contain_string(entry.Key+"_true", specialtag))
				{
					//WATCH OUT: THIS map cannot SOLELY support a species kill count, only an overall kill count like 30 or such
					
					index = -1;
					// Counter branch of the total-count path: finds the last entry with the
					// "name_" prefix.
					for (int i=0, imax = achievements.Count; i<imax; i++)
					{
						if(does_specific_achievement_contain(i, entry.Key+"_", specialtag)) index = i;
					}
					
					//which one occurs last?
					if(index > -1)
					{
						int themarker = 0;
						stringparts = achievements[index].Split('_');
						Debug.Log("dissecting achievement: "+achievements[index]);
						if(int.TryParse(stringparts[1], out themarker))
						{
							// Only a higher total replaces the stored counter. For example, "_5"
							// with a total of 8 and target 12 gives "_8", while a total of 4
							// changes nothing.
							if(themarker < check_count)
							{
								themarker = check_count;
								if(entry.Value.targetcounter<=themarker)
								{
									set_achievement_to(index, entry.Key+"_true", specialtag);
									whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
									Debug.Log("logged achievement "+entry.Key+" as fulfilled.");
								}
								else
								{
									set_achievement_to(index, entry.Key+"_"+(themarker), specialtag);
									Debug.Log("logged partial achievement progress to "+(themarker)+" for "+entry.Key+".");
								}
							}
						}
						else
						{
							//failing because somebody messed with the achievements in the saved string...
							//failing, simply saying the achievement is done...
							set_achievement_to(index, entry.Key+"_true", specialtag);
							whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
							Debug.LogError("achievement "+entry.Key+" did NOT have a readable counter: "+stringparts[1]+".  added a TRUE one now because it was triggered and exists in master data");
						}
					}
					else 
					{
						//add it because it does not exist...must come from partial upgraded system...
						if(entry.Value.targetcounter<=check_count)
						{
							// A missing entry is appended with the total as its counter, or as
							// "_true" when the total already meets the target.
							add_to_achievements(entry.Key+"_true", specialtag);
							whatisnew = entry.Value.header+"\n"+entry.Value.longtext;
							Debug.LogWarning("achievement "+entry.Key+" did NOT exist in achievements.  added a TRUE one now because it was triggered and exists in master data");
						}
						else
						{
							add_to_achievements(entry.Key+"_"+check_count, specialtag);
							Debug.LogWarning("achievement "+entry.Key+" did NOT exist in achievements.  added a _"+check_count+" now because it was triggered and exists in master data");
						}
					}
				}
			}
		}
		return whatisnew;
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Writes every progress string to the Unity console, one line each, in list order.
	/// </summary>
	public void debug_all_achievements()
	{
		Debug.Log("listing all achievements:");
		foreach (string anach in achievements)
		{
			Debug.Log("achievement: "+anach);
		}
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Registers a record of type "manual" with only set, picture and texts.
	/// establish_clean_achievements and supplement_all_achievements accept this type.
	/// </summary>
	void register_manual_ach(string ach_name, string setname, int picid, string header, string longtext)
	{
		ach_masterdata[ach_name] = new Ach_details(ach_name);
		ach_masterdata[ach_name].ach_type = "manual";
		ach_masterdata[ach_name].set_name = setname;
		ach_masterdata[ach_name].picid = picid;
		ach_masterdata[ach_name].header = header;
		ach_masterdata[ach_name].longtext = longtext;
	}
	
	
	
	/// <summary>
	/// The params list becomes the record's required_quests through create_intlist, so each quests
	/// record gets its own list.
	/// </summary>
	void register_quests_ach(string ach_name, string setname, int picid, string header, string longtext, params int[] questlist)
	{
		ach_masterdata[ach_name] = new Ach_details(ach_name);
		ach_masterdata[ach_name].ach_type = "quests";
		ach_masterdata[ach_name].set_name = setname;
		ach_masterdata[ach_name].picid = picid;
		ach_masterdata[ach_name].header = header;
		ach_masterdata[ach_name].longtext = longtext;
		ach_masterdata[ach_name].required_quests = create_intlist(questlist);
	}
	
	
	
	
	/// <summary>
	/// Stores the exact map and position that check_after_chest_opened and the unopened-chest list
	/// compare against.
	/// </summary>
	void register_chest_ach(string ach_name, string setname, int picid, int mapid, int posx, int posy, string header, string longtext)
	{
		ach_masterdata[ach_name] = new Ach_details(ach_name);
		ach_masterdata[ach_name].ach_type = "chest";
		ach_masterdata[ach_name].set_name = setname;
		ach_masterdata[ach_name].picid = picid;
		ach_masterdata[ach_name].header = header;
		ach_masterdata[ach_name].longtext = longtext;
		ach_masterdata[ach_name].posx = posx;
		ach_masterdata[ach_name].posy = posy;
		ach_masterdata[ach_name].mapid = mapid;
	}
	
	/// <summary>
	/// Same fields as register_chest_ach, with the type that the random treasure methods filter on.
	/// </summary>
	void register_random_treasure_ach(string ach_name, string setname, int picid, int mapid, int posx, int posy, string header, string longtext)
	{
		ach_masterdata[ach_name] = new Ach_details(ach_name);
		ach_masterdata[ach_name].ach_type = "random treasure";
		ach_masterdata[ach_name].set_name = setname;
		ach_masterdata[ach_name].picid = picid;
		ach_masterdata[ach_name].header = header;
		ach_masterdata[ach_name].longtext = longtext;
		ach_masterdata[ach_name].posx = posx;
		ach_masterdata[ach_name].posy = posy;
		ach_masterdata[ach_name].mapid = mapid;
	}
	
	
	
	/// <summary>
	/// Stores the party tag matched by check_after_game_finished_with_partysetting.
	/// </summary>
	void register_fixedparty_ach(string ach_name, string setname, int picid, string fixedparty_thetag, string header, string longtext)
	{
		ach_masterdata[ach_name] = new Ach_details(ach_name);
		ach_masterdata[ach_name].ach_type = "fixedparty";
		ach_masterdata[ach_name].set_name = setname;
		ach_masterdata[ach_name].picid = picid;
		ach_masterdata[ach_name].fixedparty_tag = fixedparty_thetag;
		ach_masterdata[ach_name].header = header;
		ach_masterdata[ach_name].longtext = longtext;
	}
	
	
	
	
	/// <summary>
	/// Stores the arena key (map, NPC, challenge) and the number of waves needed.
	/// </summary>
	void register_arena_waves_ach(string ach_name, string setname, int picid, int map_ID, int NPCid, int challengeID, int targetcount, string header, string longtext)
	{
		ach_masterdata[ach_name] = new Ach_details(ach_name);
		ach_masterdata[ach_name].ach_type = "arena waves";
		ach_masterdata[ach_name].set_name = setname;
		ach_masterdata[ach_name].picid = picid;
		ach_masterdata[ach_name].mapid = map_ID;
		ach_masterdata[ach_name].NPCid = NPCid;
		ach_masterdata[ach_name].challengeID = challengeID;
		ach_masterdata[ach_name].targetcounter = targetcount;
		ach_masterdata[ach_name].header = header;
		ach_masterdata[ach_name].longtext = longtext;
	}
	
	
	
	
	/// <summary>
	/// Registers a "purchase count" record with no counter or position.
	/// </summary>
	void register_purchases_ach(string ach_name, string setname, int picid, string header, string longtext)
	{
		ach_masterdata[ach_name] = new Ach_details(ach_name);
		ach_masterdata[ach_name].ach_type = "purchase count";
		ach_masterdata[ach_name].set_name = setname;
		ach_masterdata[ach_name].picid = picid;
		ach_masterdata[ach_name].header = header;
		ach_masterdata[ach_name].longtext = longtext;
	}
	
	
	
	/// <summary>
	/// The death count is stored in targetcounter, which for this type is the highest accepted
	/// number of deaths.
	/// </summary>
	void register_playerdeaths_ach(string ach_name, string setname, int picid, int deathcount, string header, string longtext)
	{
		ach_masterdata[ach_name] = new Ach_details(ach_name);
		ach_masterdata[ach_name].ach_type = "player deaths";
		ach_masterdata[ach_name].set_name = setname;
		ach_masterdata[ach_name].picid = picid;
		ach_masterdata[ach_name].targetcounter = deathcount;
		ach_masterdata[ach_name].header = header;
		ach_masterdata[ach_name].longtext = longtext;
	}
	
	
	
	/// <summary>
	/// The target song power is stored in targetcounter.
	/// </summary>
	void register_instrument_songpower_ach(string ach_name, string setname, int picid, int targetcount, string header, string longtext)
	{
		ach_masterdata[ach_name] = new Ach_details(ach_name);
		ach_masterdata[ach_name].ach_type = "instrument song power";
		ach_masterdata[ach_name].set_name = setname;
		ach_masterdata[ach_name].picid = picid;
		ach_masterdata[ach_name].targetcounter = targetcount;
		ach_masterdata[ach_name].header = header;
		ach_masterdata[ach_name].longtext = longtext;
	}
	
	/// <summary>
	/// The skill id goes to thespecID and the target proficiency to targetcounter.
	/// </summary>
	void register_skill_topcount_ach(string ach_name, string setname, int picid, int skill_ID, int targetcount, string header, string longtext)
	{
		ach_masterdata[ach_name] = new Ach_details(ach_name);
		ach_masterdata[ach_name].ach_type = "skill proficiency";
		ach_masterdata[ach_name].set_name = setname;
		ach_masterdata[ach_name].picid = picid;
		ach_masterdata[ach_name].thespecID = skill_ID;
		ach_masterdata[ach_name].targetcounter = targetcount;
		ach_masterdata[ach_name].header = header;
		ach_masterdata[ach_name].longtext = longtext;
	}
	
	/// <summary>
	/// The monster id goes to mid, and the kill count to targetcounter. The count is compared for
	/// equality in the single-kill path and with at-or-above in the total-count path.
	/// </summary>
	void register_monster_killcount_ach(string ach_name, string setname, int picid, int mon_ID, int targetcount, string header, string longtext)
	{
		ach_masterdata[ach_name] = new Ach_details(ach_name);
		ach_masterdata[ach_name].ach_type = "monster killcount";
		ach_masterdata[ach_name].set_name = setname;
		ach_masterdata[ach_name].picid = picid;
		ach_masterdata[ach_name].mid = mon_ID;
		ach_masterdata[ach_name].targetcounter = targetcount;
		ach_masterdata[ach_name].header = header;
		ach_masterdata[ach_name].longtext = longtext;
	}
	
	
	/// <summary>
	/// Registers a species record. The target species count goes to targetcounter and is the only
	/// field check_species_defeats compares.
	/// </summary>
	void register_species_ach(string ach_name, string setname, int picid, int targetcount, string header, string longtext)
	{
		ach_masterdata[ach_name] = new Ach_details(ach_name);
		ach_masterdata[ach_name].ach_type = "species";
		ach_masterdata[ach_name].set_name = setname;
		ach_masterdata[ach_name].picid = picid;
		ach_masterdata[ach_name].targetcounter = targetcount;
		ach_masterdata[ach_name].header = header;
		ach_masterdata[ach_name].longtext = longtext;
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Copies the ints into a new list and also leaves that list in result_cil until the next call
	/// replaces it. No arguments give an empty list.
	/// </summary>
	List<int> create_intlist(params int[] intlist)
	{
		result_cil = new List<int>();
		foreach (int intfield in intlist)
		{
			result_cil.Add(intfield);
		}
		return result_cil;
	}
	
	/// <summary>
	/// Same as create_intlist, but for strings, using result_cl.
	/// </summary>
	List<string> create_list(params string[] stringlist)
	{
		result_cl = new List<string>();
		foreach (string stringfield in stringlist)
		{
			result_cl.Add(stringfield);
		}
		return result_cl;
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
}
