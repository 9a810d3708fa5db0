using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

/// <summary>
/// Saving and loading, the options, and the bridge to the achievements. A save holds the whole
/// party (players included) and its difficulty, as JSON in party.json; the options, the skip flags
/// and the achievements outlast any party and go to overarching.txt. Both live in save_folder.
/// </summary>
public class SaveLoadScript : MonoBehaviour {

	public AchievementReferencer AchievementRef = new AchievementReferencer ();
	public string DoC_version = "1.0";
	public string save_folder = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "party_rpg_saves");
	// The profile tag handed to the achievements; "" keeps their entries as plain text.
	public string specialtag = "";
	// Set by journey onward; 3 is NORMAL. Scales locks, finds and detection by 79 + 7 * difficulty percent.
	public int difficulty = 3;

	//options
	public string daynightcycle = "normal"; //"off", "normal" or anything else for a faster dusk
	public string chosen_rest_option = "previous"; //"previous", "sphp" or the rest goal
	public bool autosave_eachmap = false;
	public bool dungeon_run_walkmode = true; //show the dungeon-run frame
	public bool hiddendungeon_run_walkmode = false; //always run along corridors
	public bool hide_all_popups = false;
	public bool known_areas_shaded = true; //tiles seen before stay shown, shaded, and can be tapped
	public bool mapzoom_restricted = false;
	public bool force_memory_collection = false;
	public bool show_dailyskillreset = true;
	public bool slow_saving = false;
	public int dirbutton_size = 3; //0 hides the direction buttons
	public int map_performance_tracker = 0; //map zoom adjustment, -10..3
	public int movestopvicinity = 3; //walking stops when a monster group is this close
	public int stepdelay = 10; //a step takes (stepdelay - 0.999) / 50 seconds
	public bool regular_save_from_options_menu = false;

	//skip flags for cinematics seen once
	public bool ever_finished_ch3_startcinematics = false;
	public bool ever_finished_ch3_fleecinematics = false;
	public bool ever_finished_ch3_2ndnodecinematics = false;

	// Random maps created since the last save or load.
	private List<int> rdm_maps_used = new List<int> ();

	private string[] overarching_fields = { "daynightcycle", "chosen_rest_option", "autosave_eachmap", "dungeon_run_walkmode",
		"hiddendungeon_run_walkmode", "hide_all_popups", "known_areas_shaded", "mapzoom_restricted", "force_memory_collection",
		"show_dailyskillreset", "slow_saving", "dirbutton_size", "map_performance_tracker", "movestopvicinity", "stepdelay",
		"ever_finished_ch3_startcinematics", "ever_finished_ch3_fleecinematics", "ever_finished_ch3_2ndnodecinematics" };

	private JsonSerializerOptions json_options = new JsonSerializerOptions { IncludeFields = true };

	/// <summary>
	/// What a save file holds.
	/// </summary>
	private class savegame {
		public int difficulty;
		public Partyclass party;
	}

	void Awake () {
		AchievementRef.establish_clean_achievements (specialtag);
		if (File.Exists (Path.Combine (save_folder, "overarching.txt"))) {
			load_overarching_data ();
		}
	}

	public int what_is_difficulty () {
		return difficulty;
	}

	/// <summary>
	/// Every caller passes false; the tag is the same either way.
	/// </summary>
	public string what_is_specialtag (bool flag) {
		return specialtag;
	}

	/// <summary>
	/// The text of an achievement this chest completes, or "". A new achievement is saved at once.
	/// </summary>
	public string check_after_chest_opened (int mapid, int x, int y) {
		string result = AchievementRef.check_after_chest_opened (mapid, x, y, specialtag);
		if (!result.Equals (string.Empty)) {
			save_overarching_data (false);
		}
		return result;
	}

	public string check_after_random_treasure_found (int mapid, int x, int y) {
		string result = AchievementRef.check_after_random_treasure_found (mapid, x, y, specialtag);
		if (!result.Equals (string.Empty)) {
			save_overarching_data (false);
		}
		return result;
	}

	/// <summary>
	/// "id@class@name@value@identified@boosts"; boosts are "type:id:impact" joined by ",", and "-"
	/// when the item has no boost list.
	/// </summary>
	public string give_string_version_of_item (Itemclass item) {
		string boosts = "-";
		if (item.boosts != null) {
			List<string> parts = new List<string> ();
			foreach (Itemclass.insignia_boosts b in item.boosts) {
				parts.Add (b.boost_type + ":" + b.boost_ID + ":" + b.boost_impact);
			}
			boosts = string.Join (",", parts);
		}
		return item.item_ID + "@" + item.item_class + "@" + item.itemname + "@" + item.value + "@" + item.identified + "@" + boosts;
	}

	public Itemclass give_item_made_from_string (string item_as_string) {
		string[] fields = item_as_string.Split ('@');
		Itemclass item = new Itemclass ();
		item.item_ID = int.Parse (fields [0]);
		item.item_class = fields [1];
		item.itemname = fields [2];
		item.value = int.Parse (fields [3]);
		item.identified = fields [4];
		if (!fields [5].Equals ("-")) {
			item.boosts = new List<Itemclass.insignia_boosts> ();
			if (!fields [5].Equals (string.Empty)) {
				foreach (string part in fields [5].Split (',')) {
					string[] b = part.Split (':');
					Itemclass.insignia_boosts boost = new Itemclass.insignia_boosts ();
					boost.boost_type = b [0];
					boost.boost_ID = int.Parse (b [1]);
					boost.boost_impact = int.Parse (b [2]);
					item.boosts.Add (boost);
				}
			}
		}
		return item;
	}

	/// <summary>
	/// Writes the options, the skip flags and the achievements, one "name=value" line each.
	/// </summary>
	public void save_overarching_data (bool flag) {
		List<string> lines = new List<string> ();
		foreach (string name in overarching_fields) {
			lines.Add (name + "=" + Convert.ToString (GetType ().GetField (name).GetValue (this), CultureInfo.InvariantCulture));
		}
		foreach (string entry in AchievementRef.achievements) {
			lines.Add ("achievement=" + entry);
		}
		foreach (string entry in AchievementRef.special_achievements) {
			lines.Add ("special=" + entry);
		}
		Directory.CreateDirectory (save_folder);
		File.WriteAllLines (Path.Combine (save_folder, "overarching.txt"), lines);
	}

	private void load_overarching_data () {
		AchievementRef.achievements = new List<string> ();
		AchievementRef.establish_clean_special_achievements ();
		foreach (string line in File.ReadAllLines (Path.Combine (save_folder, "overarching.txt"))) {
			int cut = line.IndexOf ('=');
			string name = line.Substring (0, cut);
			string value = line.Substring (cut + 1);
			if (name.Equals ("achievement")) {
				AchievementRef.achievements.Add (value);
			} else if (name.Equals ("special")) {
				AchievementRef.special_achievements.Add (value);
			} else {
				FieldInfo field = GetType ().GetField (name);
				field.SetValue (this, Convert.ChangeType (value, field.FieldType, CultureInfo.InvariantCulture));
			}
		}
		// Achievements added to the game since the file was written start as not done.
		AchievementRef.supplement_all_achievements (specialtag);
	}

	/// <summary>
	/// Saves the party of Gamedata with its players and the difficulty. The flag is false at the
	/// only call.
	/// </summary>
	public void save_all_partydata_quick (bool flag) {
		savegame save = new savegame ();
		save.difficulty = difficulty;
		save.party = GetComponent<Gamedata> ().party_data;
		Directory.CreateDirectory (save_folder);
		File.WriteAllText (Path.Combine (save_folder, "party.json"), JsonSerializer.Serialize (save, json_options));
		Debug.Log ("party saved; random maps created since the last save: " + string.Join (", ", rdm_maps_used));
	}

	/// <summary>
	/// The step-by-step save is not used (its caller is a dead branch); it does the quick save.
	/// </summary>
	public void save_all_partydata_stepbystep_DONTUSE (int a, int b) {
		save_all_partydata_quick (false);
	}

	/// <summary>
	/// Loads the saved party into the objects of Gamedata, which the screens hold on to: the party
	/// object takes the saved values and the player list the saved players.
	/// </summary>
	public void loadallpartydata () {
		string path = Path.Combine (save_folder, "party.json");
		if (!File.Exists (path)) {
			Debug.LogWarning ("no saved party at " + path);
			return;
		}
		savegame save = JsonSerializer.Deserialize<savegame> (File.ReadAllText (path), json_options);
		Gamedata game_data = GetComponent<Gamedata> ();
		foreach (FieldInfo field in typeof(Partyclass).GetFields ()) {
			field.SetValue (game_data.party_data, field.GetValue (save.party));
		}
		game_data.player_data.Clear ();
		game_data.player_data.AddRange (save.party.players);
		game_data.party_data.players = game_data.player_data;
		difficulty = save.difficulty;
	}

	public void clear_rdm_map_used_list () {
		rdm_maps_used.Clear ();
	}

	public void take_note_of_rdm_map_being_used (int mapid) {
		rdm_maps_used.Add (mapid);
	}
}
