using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SpriteTile;

/// <summary>
/// More of the world screen's work, made by WorldInput.initiate_my_stuff: drawing the party,
/// what monster groups and the party do each step, map entrances that come and go, and the
/// cast and power-node panels.
/// </summary>
public class WorldFunctions {

	public GameObject DM;
	public WorldInput w_scene;
	public List<Playerclass> players;

	/// <summary>
	/// Tile-map layers by what they hold.
	/// </summary>
	public enum TileSet {
		bg_a = 0, //floor and walls
		bg_a_or = 1, //foreground, bridges
		entity = 2, //party, monster groups, NPCs
		secret = 6, //secret passages
		doorchest = 7, //doors and chests
		crosshair_target = 14 //walk target, on the layer of the look crosshair
	}

	private TileInfo party_tile = new TileInfo (11, 180); //the party on layer 2; no party art is in this project
	private Int2[] directions = {new Int2 (0, 1), new Int2 (0, -1), new Int2 (1, 0), new Int2 (-1, 0)};

	// Regeneration counts in ten-thousandths of a point per game tick (6 time units), so the
	// heroes' starting 2600 HP regen gives about a quarter point each tick.
	private const int regen_per_point = 60000;

	/// <summary>
	/// Writes each hero's name, HP of maximum and SP of maximum on the hero's portrait, and draws
	/// the pictures again when playerpics_need_to_be_set asks for it.
	/// </summary>
	public void update_hpspdisplay () {
		for (int pl = 0; pl < players.Count; pl++) {
			Playerclass p = players [pl];
			w_scene.PlayerPics [pl].GetComponent<Text> ().text = p.playername + "\nHP " + p.plhp + "/" + p.plhpmax + "\nSP " + p.plsp + "/" + p.plspmax;
			if (w_scene.playerpics_need_to_be_set) {
				w_scene.PlayerPics [pl].GetComponent<Image> ().sprite = w_scene.pic_ref.give_playerclass_pic (p.plclass, p.plpic_index);
			}
		}
		w_scene.playerpics_need_to_be_set = false;
	}

	/// <summary>
	/// Updates sight and light, draws the party on its tile, adds what it sees to the map knowledge
	/// and moves the camera there.
	/// </summary>
	public void draw_party () {
		Partyclass party = w_scene.party;
		w_scene.perform_pre_partydraw_functions ();
		Tile.SetTile (new Int2 (party.posx, party.posy), (int)TileSet.entity, party_tile);
		w_scene.cartographmap ();
		w_scene.set_tileposition (party.posx, party.posy, false);
	}

	// MONSTER GROUPS ---------------------------------------------------------

	/// <summary>
	/// Night as WorldInput.spawnmonsters has it: day times 151 to 249 of each 280.
	/// </summary>
	private bool is_night () {
		int daytime = w_scene.party.totalgametime % 280;
		return daytime > 150 & daytime < 250;
	}

	/// <summary>
	/// The spawner a group of the current map came from, or null for a group of another map.
	/// </summary>
	private MonsterSpawnerClass spawner_of (int mgr_ID) {
		Partyclass party = w_scene.party;
		if (party.mgrspawnermapID [mgr_ID] != party.currentmap || party.mgrspawneroriginID [mgr_ID] >= w_scene.themap.monsterspawners.Count) {
			return null;
		}
		return w_scene.themap.monsterspawners [party.mgrspawneroriginID [mgr_ID]];
	}

	/// <summary>
	/// A group out of the party's view window leaves with its spawner's despawn chance (per
	/// mille).
	/// </summary>
	public void despawnmonsters () {
		Partyclass party = w_scene.party;
		bool night = is_night ();
		for (int i = party.mgrposx.Count - 1; i > -1; i--) {
			MonsterSpawnerClass sp = spawner_of (i);
			bool near = Mathf.Abs (party.mgrposx [i] - party.posx) <= w_scene.LOS_script.visibilityrange_x
				&& Mathf.Abs (party.mgrposy [i] - party.posy) <= w_scene.LOS_script.visibilityrange_y;
			if (sp != null && !near) {
				int chance = sp.despawn_chance_DAY;
				if (night) {
					chance = sp.despawn_chance_NIGHT;
				}
				if (Random.Range (0, 1000) < chance) {
					remove_mgroup (i);
				}
			}
		}
	}

	/// <summary>
	/// Each group of the current map moves one tile with its spawner's move chance (percent): a
	/// group that sees the party closes in on it, any other wanders. Groups and party see each
	/// other along the party's line of sight; an invisible party is not seen.
	/// </summary>
	public void monstermoves () {
		Partyclass party = w_scene.party;
		bool night = is_night ();
		bool invisible = party.invisibilityspellduration > 0 && party.invisibilityspellstrength > 0;
		bool anymoved = false;
		for (int i = 0; i < party.mgrposx.Count; i++) {
			MonsterSpawnerClass sp = spawner_of (i);
			if (sp == null) {
				continue;
			}
			Int2 pos = new Int2 (party.mgrposx [i], party.mgrposy [i]);
			bool insight = w_scene.LOS_script.is_this_tile_visible (pos);
			if (insight) {
				party.mgrspotted_by_party [i] = true;
			}
			party.mgrspottedparty [i] = insight && !invisible;

			int chance = sp.move_chance_DAY;
			if (night) {
				chance = sp.move_chance_NIGHT;
			}
			if (Random.Range (0, 100) >= chance) {
				continue;
			}
			int dx = party.posx - pos.x;
			int dy = party.posy - pos.y;
			List<Int2> steps = new List<Int2> ();
			if (party.mgrspottedparty [i]) {
				if (Mathf.Abs (dx) + Mathf.Abs (dy) < 2) {
					continue; //already next to the party
				}
				// The longer way first, the other if that is blocked.
				Int2 xstep = new Int2 (dx > 0 ? 1 : -1, 0);
				Int2 ystep = new Int2 (0, dy > 0 ? 1 : -1);
				if (Mathf.Abs (dx) >= Mathf.Abs (dy)) {
					if (dx != 0) steps.Add (xstep);
					if (dy != 0) steps.Add (ystep);
				} else {
					steps.Add (ystep);
					if (dx != 0) steps.Add (xstep);
				}
			} else {
				steps.Add (directions [Random.Range (0, directions.Length)]);
			}
			for (int s = 0; s < steps.Count; s++) {
				Int2 target = new Int2 (pos.x + steps [s].x, pos.y + steps [s].y);
				if (w_scene.movementpossible (target) && !is_a_group_at (target)) {
					Tile.DeleteTile (pos, (int)TileSet.entity);
					party.mgrposx [i] = target.x;
					party.mgrposy [i] = target.y;
					w_scene.draw_monstergroup (i);
					anymoved = true;
					break;
				}
			}
		}
		if (anymoved) {
			w_scene.checkmonstersinvicinity ();
		}
	}

	// A group standing on a tile whose layer-2 tile was removed (blacked out) still blocks it.
	private bool is_a_group_at (Int2 pos) {
		Partyclass party = w_scene.party;
		for (int i = 0; i < party.mgrposx.Count; i++) {
			if (party.mgrposx [i] == pos.x && party.mgrposy [i] == pos.y) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Takes the group off the map and out of all the party's parallel group lists.
	/// </summary>
	public void remove_mgroup (int mgr_ID) {
		Partyclass party = w_scene.party;
		Tile.DeleteTile (new Int2 (party.mgrposx [mgr_ID], party.mgrposy [mgr_ID]), (int)TileSet.entity);
		party.mgrposx.RemoveAt (mgr_ID);
		party.mgrposy.RemoveAt (mgr_ID);
		party.mgrspottedparty.RemoveAt (mgr_ID);
		party.mgrspotted_by_party.RemoveAt (mgr_ID);
		party.mgrTypename.RemoveAt (mgr_ID);
		party.mgrspawneroriginID.RemoveAt (mgr_ID);
		party.mgrspawnermapID.RemoveAt (mgr_ID);
	}

	// PARTY ------------------------------------------------------------------

	/// <summary>
	/// Living heroes regain HP and SP with the time a step takes (themap.maptimescale). SP only
	/// comes back where the map allows it or the hero can overcome the block. The map spells'
	/// durations are counted down by WorldInput.timepasses.
	/// </summary>
	public void party_timepasses () {
		MapClass themap = w_scene.themap;
		bool changed = false;
		for (int n = 0; n < players.Count; n++) {
			Playerclass p = players [n];
			if (p.plhp > 0) {
				if (p.plhp < p.plhpmax) {
					p.plhpsmallcount += p.plhpregen * themap.maptimescale;
					while (p.plhpsmallcount >= regen_per_point && p.plhp < p.plhpmax) {
						p.plhpsmallcount -= regen_per_point;
						p.plhp++;
						changed = true;
					}
				}
				if (p.plsp < p.plspmax && (themap.map_allows_for_sp_regen || p.can_this_player_overcome_manarecoveryblock ())) {
					p.plspsmallcount += p.plspregen * themap.maptimescale;
					while (p.plspsmallcount >= regen_per_point && p.plsp < p.plspmax) {
						p.plspsmallcount -= regen_per_point;
						p.plsp++;
						changed = true;
					}
				}
			}
		}
		if (changed) {
			update_hpspdisplay ();
		}
	}

	// MAP ENTRY --------------------------------------------------------------

	/// <summary>
	/// Puts up the temporary dungeon entrances of the map (MapClass.multispawn_info_sets). Time is
	/// cut into periods of time_required_till_unvisited_map_disappears; in each period the
	/// entrance stands at the next of its possible positions, drawn on layer 0 with a teleport point
	/// into the dungeon. Once the party has left the dungeon, the entrance is gone after
	/// time_required_till_visited_map_disappears, and a new dungeon waits behind it after
	/// time_required_till_disappeared_map_spawns_new or in the next period.
	/// </summary>
	public void execute_multimap_entry_checks () {
		Partyclass party = w_scene.party;
		MapClass themap = w_scene.themap;
		int now = party.totalgametime;
		for (int k = 0; k < themap.multispawn_info_sets.Count; k++) {
			MapData.multispawner ms = themap.multispawn_info_sets [k];
			int dest = ms.destination_mapid;
			// Teleport points put up at an earlier entry go first.
			for (int t = themap.teleportpoints.Count - 1; t > -1; t--) {
				if (themap.teleportpoints [t].targetmap == dest && is_in (ms.possible_positions, themap.teleportpoints [t].posx, themap.teleportpoints [t].posy)) {
					themap.teleportpoints.RemoveAt (t);
				}
			}
			int period = now / ms.time_required_till_unvisited_map_disappears;
			bool shown = true;
			if (party.multientry_last_visit.ContainsKey (dest)) {
				int left = party.multientry_last_visit [dest];
				if (left / ms.time_required_till_unvisited_map_disappears < period || now >= left + ms.time_required_till_disappeared_map_spawns_new) {
					// A new dungeon: the old one and all traces of it are forgotten.
					party.multientry_last_visit.Remove (dest);
					party.random_maps_visited.Remove (dest);
					party.randommaps_saved [dest] = null;
					party.clear_any_map_knowledge_or_traces (dest, false);
				} else if (now >= left + ms.time_required_till_visited_map_disappears) {
					shown = false;
				}
			}
			if (shown) {
				Int2 pos = ms.possible_positions [period % ms.possible_positions.Count];
				Tile.SetTile (pos, (int)TileSet.bg_a, ms.entrance_tile_image.x, ms.entrance_tile_image.y);
				themap.teleportpoints.Add (new TeleportpointClass (pos.x, pos.y, true, "ENTER", -1, -1, dest));
			}
		}
	}

	private bool is_in (List<Int2> positions, int x, int y) {
		for (int i = 0; i < positions.Count; i++) {
			if (positions [i].x == x && positions [i].y == y) {
				return true;
			}
		}
		return false;
	}

	// CAST OVERVIEW ----------------------------------------------------------
	// The map spells are SpellReferencer.mapspells; ChoosableSpellSkillType holds their names.

	// The hero whose heal waits for its target, and the difficulty the cast was made at.
	private int healer_pl, heal_difficulty;

	/// <summary>
	/// Opens the cast overview with each hero's page of map spells from the first entry on: the
	/// map spells the hero knows (level above 0).
	/// </summary>
	public void determine_and_show_mapspell_multichoices () {
		w_scene.ChoosableSpellSkillType = new List<List<string>> ();
		w_scene.ChoosableSpellSkill_firstshown = new List<int> ();
		for (int pl = 0; pl < w_scene.ChooseMapSpellBtns.Count; pl++) {
			w_scene.ChoosableSpellSkillType.Add (new List<string> ());
			w_scene.ChoosableSpellSkill_firstshown.Add (0);
			foreach (SpellReferencer.mapspell spell in w_scene.spell_ref.mapspells) {
				if (players [pl].what_is_spell_prof (spell.spellid, true) > 0) {
					w_scene.ChoosableSpellSkillType [pl].Add (spell.name);
				}
			}
			display_mapspells (pl);
		}
		w_scene.ChooseMapSpellTargetPanel.SetActive (false);
		w_scene.ChooseMapSpellPanel.SetActive (true);
	}

	/// <summary>
	/// Shows the slots of hero pl that hold an entry of the page starting at
	/// ChoosableSpellSkill_firstshown[pl], and hides the rest. A slot shows the spell's picture,
	/// the hero's level in it and how many casts the hero's SP allows.
	/// </summary>
	public void display_mapspells (int pl) {
		for (int slot = 0; slot < w_scene.ChooseMapSpellBtns [pl].Count; slot++) {
			int index = w_scene.ChoosableSpellSkill_firstshown [pl] + slot;
			bool filled = index >= 0 && index < w_scene.ChoosableSpellSkillType [pl].Count;
			w_scene.ChooseMapSpellBtns [pl] [slot].SetActive (filled);
			w_scene.ChooseMapSpellPics [pl] [slot].SetActive (filled);
			w_scene.ChooseMapSpellLevel [pl] [slot].SetActive (filled);
			w_scene.ChooseMapSpellCharges [pl] [slot].SetActive (filled);
			if (filled) {
				SpellReferencer.mapspell spell = w_scene.spell_ref.give_mapspell (w_scene.ChoosableSpellSkillType [pl] [index]);
				w_scene.ChooseMapSpellBtns [pl] [slot].GetComponent<Text> ().text = spell.name;
				w_scene.ChooseMapSpellPics [pl] [slot].GetComponent<Image> ().sprite = w_scene.pic_ref.give_mapspell_pic (spell.name);
				w_scene.ChooseMapSpellLevel [pl] [slot].GetComponent<Text> ().text = "" + players [pl].what_is_spell_prof (spell.spellid, true);
				w_scene.ChooseMapSpellCharges [pl] [slot].GetComponent<Text> ().text = "" + players [pl].plsp / spell.sp_cost;
			}
		}
	}

	/// <summary>
	/// A click on slot raster_id (hero raster_id / 6, slot raster_id % 6 of the page) casts that
	/// spell: a hero without the SP is told so and nothing changes; a heal waits for its target;
	/// any other spell is paid, set on the party and the overview closes.
	/// </summary>
	public void react_to_MapSpellClicked (int raster_id, int difficulty) {
		int pl = raster_id / 6;
		int index = w_scene.ChoosableSpellSkill_firstshown [pl] + raster_id % 6;
		SpellReferencer.mapspell spell = w_scene.spell_ref.give_mapspell (w_scene.ChoosableSpellSkillType [pl] [index]);
		if (players [pl].plsp < spell.sp_cost) {
			w_scene.MessageText.GetComponent<Text> ().text = players [pl].playername + " lacks the SP for " + spell.name + ".";
			w_scene.counter_till_message_cleared = 9;
			return;
		}
		if (spell.name == "heal") {
			healer_pl = pl;
			heal_difficulty = difficulty;
			w_scene.ChooseMapSpellTargetPanel.SetActive (true);
			return;
		}
		int level = cast (pl, spell, difficulty);
		int strength = spell.strength (level);
		int duration = spell.duration (level);
		Partyclass party = w_scene.party;
		if (spell.name == "light") {
			party.lightspellduration = duration;
			party.lightspellduration_initial = duration;
			party.lightspellstrength = strength;
		} else if (spell.name == "wizard eye") {
			party.wizardeyespellduration = duration;
			party.wizardeyespellduration_initial = duration;
			party.wizardeyespellstrength = strength;
		} else if (spell.name == "invisibility") {
			party.invisibilityspellduration = duration;
			party.invisibilityspellduration_initial = duration;
			party.invisibilityspellstrength = strength;
		} else {
			w_scene.unlockspellbenefit = strength;
		}
		update_hpspdisplay ();
		// Shows the spell's picture and duration bar and, for light, lights the view anew.
		w_scene.reset_mapspell_pics ();
		w_scene.abort_choosespell_Btn_click ();
	}

	/// <summary>
	/// The target hero pl of the waiting heal: healed up to the maximum HP; the healer pays then.
	/// </summary>
	public void PlayerSpellTarget_clicked (int pl) {
		SpellReferencer.mapspell heal = w_scene.spell_ref.give_mapspell ("heal");
		int level = cast (healer_pl, heal, heal_difficulty);
		players [pl].plhp = Mathf.Min (players [pl].plhpmax, players [pl].plhp + heal.strength (level));
		update_hpspdisplay ();
		w_scene.ChooseMapSpellTargetPanel.SetActive (false);
		w_scene.abort_choosespell_Btn_click ();
	}

	/// <summary>
	/// Hero pl pays the spell's SP and the use is recorded; returns the hero's level in the spell
	/// before the use.
	/// </summary>
	private int cast (int pl, SpellReferencer.mapspell spell, int difficulty) {
		Playerclass caster = players [pl];
		int level = caster.what_is_spell_prof (spell.spellid, true);
		caster.plsp -= spell.sp_cost;
		//uses needed for a level, the class cap and the class's spellbooks are not in this code: 10 uses, no cap below 99, no books
		if (caster.record_spelluse (spell.spellid, 10, difficulty, 99, 0)) {
			caster.increase_spelllevel (spell.spellid, 1);
		}
		return level;
	}

	// POWER NODE -------------------------------------------------------------

	/// <summary>
	/// WorldInput has already opened PowerNodePanel; it shows the node's text.
	/// </summary>
	public void prepare_powernode_view () {
		w_scene.PowerNodePanel.GetComponent<Text> ().text = w_scene.Types_of_usabilities ["power node"].successtext;
	}

	/// <summary>
	/// What working the node does is not in this project: the panel closes and walking resumes.
	/// </summary>
	public void node_manipulate_Btn_clicked () {
		w_scene.PowerNodePanel.SetActive (false);
		w_scene.SceneMgr.GetComponent<SceneManagement> ().change_key_state ("walk view");
	}
}
