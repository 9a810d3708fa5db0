/*
 * Runs the map screen's rest dialog, the turn-by-turn resting loop with its chance of being found
 * by nearby monsters, teleport points, and the lead-in to a fight. The methods hand control to
 * later steps by setting going_through_timed_sequence, a time in sequencetrigger and a step name
 * in sequence_instructions; "resting" is rescheduled after each tick until a stop condition is
 * met. RestBtn_clicked fills options_available_rbc and picks a default option, RestChoice_clicked
 * changes the pick, and RestNowBtn_clicked starts the loop. rest_option_selected, restcounter and
 * restdelay are shared between these methods, and the fight fields are filled before
 * prepare_for_fight and highlight_attackers_and_commence_fight use them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SpriteTile;

public partial class WorldInput : MonoBehaviour {

	public void RestBtn_clicked () {
		// When the save settings ask for forced memory collection, memory is cleaned before the
		// panel opens.
		if (DM.GetComponent<SaveLoadScript> ().force_memory_collection) {
			clean_memory ();
		}

		// While quest 60 has the status "open", resting is refused with a popup and none of the
		// rest panels or selection fields are touched.
		if (party.what_is_queststatus (60).Equals ("open")) {
			SceneMgr.GetComponent<PopupManager> ().
			popup_MapMood ("You don't seem to have a body, no stats, no health, no hope? You don't know what resting would achieve...", false, string.Empty);
		} else {
			SceneMgr.GetComponent<SceneManagement> ().change_key_state ("rest options");
			clear_pathfinding_variables ();

			// Opening the choice panel does not start resting; in_rest_mode only becomes true in
			// RestNowBtn_clicked.
			in_rest_mode = false;
			RestingPanel.SetActive (true);
			Music_mgr.play_UIbeep_sound ();
			MapBtn.SetActive (false);
			RestingProgressPanel.SetActive (false);
			RestingChoicePanel.SetActive (true);

			// -1 means nothing is selected yet. Both branches of option 0 below set it to 0, so
			// the later -1 checks leave it unchanged here and option 0 is the default before
			// preferences apply.
			rest_option_selected = -1;
			someonelefttorecoverHP_rbc = false;
			someonelefttorecoverSP_rbc = false;
			SP_restricted_rbc = false;
			// One entry is added per option in id order 0 to 5, so an option's id is its index in
			// this list; the preference step reads it that way.
			options_available_rbc = new List<bool> ();

			// Only members with plhp above 0 count. SP counts as recoverable if the map allows
			// regeneration or the member can overcome the block. Example: regen blocked, a member
			// at 10/20 SP who cannot overcome it sets SP_restricted_rbc but not
			// someonelefttorecoverSP_rbc.
			for (int n = 0; n < 6; n++) {
				if (players [n].plhp > 0) {
					hp_rbc = players [n].plhp;
					sp_rbc = players [n].plsp;
					hpmax_rbc = players [n].plhpmax;
					spmax_rbc = players [n].plspmax;
					if (hp_rbc < hpmax_rbc) {
						someonelefttorecoverHP_rbc = true;
					}
					// The non-short-circuit & and | mean
					// can_this_player_overcome_manarecoveryblock is called even when the map
					// already allows regeneration.
					if (sp_rbc < spmax_rbc &
					   (themap.map_allows_for_sp_regen | players [n].can_this_player_overcome_manarecoveryblock ())) {
						someonelefttorecoverSP_rbc = true;
					} else if (sp_rbc < spmax_rbc &
						(!themap.map_allows_for_sp_regen & !players [n].can_this_player_overcome_manarecoveryblock ())) {
						SP_restricted_rbc = true;
					}
				}
			}
			// Every option starts with its button shown and no mark; the selected option swaps its
			// button for a tick, and an unavailable one swaps it for a red cross.
			for (int n = 0; n < 6; n++) {
				RestChoiceBtns [n].SetActive (true);
				RestChoiceTickmarks [n].SetActive (false);
				RestChoiceRedCrosses [n].SetActive (false);
			}

			//0 rest until sunrise OR wait for skill reset
			if (themap.is_this_outdoor_map) {
				rest_option_selected = 0;
				options_available_rbc.Add (true);
				RestChoiceTexts [0].GetComponent<Text> ().text = "REST UNTIL SUNRISE";
				RestChoiceBtns [0].SetActive (false);
				RestChoiceTickmarks [0].SetActive (true);
			} else {
				rest_option_selected = 0;
				options_available_rbc.Add (true);
				RestChoiceTexts [0].GetComponent<Text> ().text = "WAIT FOR DAILY SKILL RESET";
				RestChoiceBtns [0].SetActive (false);
				RestChoiceTickmarks [0].SetActive (true);
			}

			//1 someone HPlower than max, HP wait
			if (someonelefttorecoverHP_rbc) {
				options_available_rbc.Add (true);
				RestChoiceTexts [1].GetComponent<Text> ().text = "REST UNTIL HEALED";
				if (rest_option_selected == -1) {
					rest_option_selected = 1;
					RestChoiceBtns [1].SetActive (false);
					RestChoiceTickmarks [1].SetActive (true);
				}
			} else {
				options_available_rbc.Add (false);
				RestChoiceTexts [1].GetComponent<Text> ().text = "EVERYONE IS HEALED";
				RestChoiceRedCrosses [1].SetActive (true);
				RestChoiceBtns [1].SetActive (false);
			}

			//2 someone SP lower than max, SP wait, 3 checkbothoptionsatonce
			if (someonelefttorecoverSP_rbc) {
				options_available_rbc.Add (true);
				RestChoiceTexts [2].GetComponent<Text> ().text = "REST UNTIL MANA REFILLED";
				if (rest_option_selected == -1) {
					rest_option_selected = 2;
					RestChoiceBtns [2].SetActive (false);
					RestChoiceTickmarks [2].SetActive (true);
				}
			} else if (SP_restricted_rbc) {
				options_available_rbc.Add (false);
				RestChoiceTexts [2].GetComponent<Text> ().text = "MANA CAN'T RECHARGE HERE";
				RestChoiceRedCrosses [2].SetActive (true);
				RestChoiceBtns [2].SetActive (false);
			} else {
				options_available_rbc.Add (false);
				RestChoiceTexts [2].GetComponent<Text> ().text = "MANA IS FULL";
				RestChoiceRedCrosses [2].SetActive (true);
				RestChoiceBtns [2].SetActive (false);
			}

			//3 checkbothoptionsatonce
			if (someonelefttorecoverHP_rbc | someonelefttorecoverSP_rbc) {
				options_available_rbc.Add (true);
				RestChoiceTexts [3].GetComponent<Text> ().text = "BOTH";
			} else {
				options_available_rbc.Add (false);
				RestChoiceTexts [3].GetComponent<Text> ().text = "BOTH";
				RestChoiceRedCrosses [3].SetActive (true);
				RestChoiceBtns [3].SetActive (false);
			}

			//4 rest15turns, 5 rest60turns
			options_available_rbc.Add (true);
			options_available_rbc.Add (true);
			if (rest_option_selected == -1) {
				rest_option_selected = 4;
				RestChoiceBtns [4].SetActive (false);
				RestChoiceTickmarks [4].SetActive (true);
			}

			//apply the preferences if the player has chosen one
			preference_rbc = DM.GetComponent<SaveLoadScript> ().chosen_rest_option + string.Empty;
			// "previous" restores the party's last used option only if it is available now.
			// Example: last id 1 with everyone healed gives entry 1 = false, so option 0 stays
			// ticked. An id of 6 or more is logged.
			if (preference_rbc.Equals ("previous")) {
				if (options_available_rbc.Count > party.last_used_rest_option_id) {
					if (options_available_rbc [party.last_used_rest_option_id]) {
						RestChoiceBtns [rest_option_selected].SetActive (true);
						RestChoiceTickmarks [rest_option_selected].SetActive (false);
						rest_option_selected = party.last_used_rest_option_id;
						RestChoiceBtns [rest_option_selected].SetActive (false);
						RestChoiceTickmarks [rest_option_selected].SetActive (true);
					}
				} else {
					Debug.LogError ("invalid last used rest option id: " + party.last_used_rest_option_id);
				}
			} else if (preference_rbc.Equals ("sphp")) {
				RestChoiceBtns [rest_option_selected].SetActive (true);
				RestChoiceTickmarks [rest_option_selected].SetActive (false);
				if (options_available_rbc [3]) {
					rest_option_selected = 3;
				} else if (options_available_rbc [1]) {
					rest_option_selected = 1;
				} else if (options_available_rbc [2]) {
					rest_option_selected = 2;
				}
				RestChoiceBtns [rest_option_selected].SetActive (false);
				RestChoiceTickmarks [rest_option_selected].SetActive (true);
			}
			// restdelay is the gap in seconds between resting ticks, used here and in resting.
			restdelay = 0.045f;
		}
	}

	public void RestNowBtn_clicked () {
		// Counting from 0 makes options 4 and 5 measure their turns from this start.
		restcounter = 0;
		RestingProgressPanel.SetActive (true);
		in_rest_mode = true;
		Music_mgr.play_UIbeep_sound ();
		RestingProgressLabel.GetComponent<Text> ().text = "RESTING\n";
		// Stored on the party so the "previous" preference can restore it on the next rest.
		party.last_used_rest_option_id = rest_option_selected;
		switch (rest_option_selected) {
		case 0: 
			if (themap.is_this_outdoor_map) {
				RestingGoalLabel.GetComponent<Text> ().text = "UNTIL\nMORNING";
			} else {
				RestingGoalLabel.GetComponent<Text> ().text = "UNTIL\nSKILL RESET";
			}
			break;
		case 1: RestingGoalLabel.GetComponent<Text> ().text = "UNTIL\nHEALED"; break;
		case 2: RestingGoalLabel.GetComponent<Text> ().text = "UNTIL\nFULL MANA"; break;
		case 3: RestingGoalLabel.GetComponent<Text> ().text = "UNTIL\nFULLY RECOVERED"; break;
		case 4: RestingGoalLabel.GetComponent<Text> ().text = "FOR 15\nTURNS"; break;
		case 5: RestingGoalLabel.GetComponent<Text> ().text = "FOR 60\nTURNS"; break;
		}
		// The first tick runs restdelay seconds later; each tick then schedules the next one
		// itself.
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + restdelay;
		sequence_instructions = "resting";
		SceneMgr.GetComponent<SceneManagement> ().change_key_state ("resting");
		MapBtn.SetActive (false);
		RestingChoicePanel.SetActive (false);
	}

	public void RestChoice_clicked (int choice) {
		Music_mgr.play_UIbeep_sound ();
		// The old option is unmarked only when its index is valid; the new choice is marked either
		// way and is not checked against options_available_rbc, though buttons of unavailable
		// options are hidden.
		if (rest_option_selected > -1 & RestChoiceBtns.Count > rest_option_selected) {
			RestChoiceBtns [rest_option_selected].SetActive (true);
			RestChoiceTickmarks [rest_option_selected].SetActive (false);
		} else {
			Debug.LogError ("rest_option_selected " + rest_option_selected + " was not defined");
		}
		RestChoiceBtns [choice].SetActive (false);
		RestChoiceTickmarks [choice].SetActive (true);
		rest_option_selected = choice;
	}

	//perception
	int calculate_perception_fluctuationoutcome (int partyskill, bool add_wizard_eyespell) {
		// The percentage is 70 plus four rolls of 0 to 9 plus a bonus of 0 to 14 (Range(1,100)
		// gives 1 to 99, minus 85, floored at 0), so 70 to 120. Example: partyskill 50 at 90
		// percent gives 45 by integer division, plus the wizard eye strength while that spell
		// lasts.
		skillperc_cpf = 70 + Random.Range (0, 10) + Random.Range (0, 10) + Random.Range (0, 10) + Random.Range (0, 10) +
			Mathf.Max (0, Random.Range (1, 100) - 85);

		skillroll_cpf = (partyskill * skillperc_cpf) / 100;
		if (party.wizardeyespellduration > 0) {
			skillroll_cpf += party.wizardeyespellstrength;
		}
		return skillroll_cpf;
	}

	void resting () {
		restcounter++;
		// The dot index changes every three ticks and cycles 0 to 9, for example restcounter 29
		// gives 9 and 31 gives 0, so header_r needs at least ten entries.
		fullstops_r = (restcounter % 30) / 3;
		RestingProgressLabel.GetComponent<Text> ().text = "RESTING\n" +header_r [fullstops_r];

		// Recomputed each tick because the passive actions run below can change HP and SP.
		someonelefttorecoverHP_r = false;
		someonelefttorecoverSP_r = false;
		for (int n = 0; n < 6; n++) {
			if (players [n].plhp > 0) {
				hp_r = players [n].plhp;
				sp_r = players [n].plsp;
				hpmax_r = players [n].plhpmax;
				spmax_r = players [n].plspmax;
				if (hp_r < hpmax_r) {
					someonelefttorecoverHP_r = true;
				}
				if (sp_r < spmax_r & (themap.map_allows_for_sp_regen | players [n].can_this_player_overcome_manarecoveryblock ())) {
					someonelefttorecoverSP_r = true;
				}
			}
		}

		breakitoff_r = false;
		danger_r = false;
		// Option 0 stops on a 280-unit cycle: 267 outdoors, 141 indoors. Example: totalgametime
		// 827 gives 827 % 280 = 267. On a hit totalgametime is also advanced by one.
		if (rest_option_selected == 0) {
			if ((party.totalgametime % 280 == 267 & themap.is_this_outdoor_map) |    //morning at outdoors
			    (party.totalgametime % 280 == 141 & !themap.is_this_outdoor_map)) {		 //skillreset at indoors
				breakitoff_r = true;
				party.totalgametime++;
			}
		} else if (rest_option_selected == 1) {
			if (!someonelefttorecoverHP_r) {
				breakitoff_r = true;
			}
		} else if (rest_option_selected == 2) {
			if (!someonelefttorecoverSP_r) {
				breakitoff_r = true;
			}
		} else if (rest_option_selected == 3) {
			if (!someonelefttorecoverHP_r & !someonelefttorecoverSP_r) {
				breakitoff_r = true;
			}
		} else if (rest_option_selected == 4) {
			// The checks are strict, so option 4 stops on the 16th tick and option 5 on the 61st.
			if (restcounter > 15) {
				breakitoff_r = true;
			}
		} else if (rest_option_selected == 5 & restcounter > 60) {
			breakitoff_r = true;
		}

		//check if close monstergroup detects the party
		Int2 pm_index = closest_monstergroup ();
		// closest_monstergroup returns distance 99 when there are no groups, so detection is only
		// rolled for a group within Manhattan distance 4.
		if (pm_index.y < 5) {
			pskill_r = party.partyskill_highestpl_and_aggregate_rating (10);
			partyskill_r = pskill_r.y;

			mgrouptype_index_r = mon_ref.give_monstergrouptype_index (
				party.mgrTypename[pm_index.x]);
			detect_complexity_r = mon_ref.monstergroups [mgrouptype_index_r].quietness;

			//consider difficulty setting's influence
			difficulty = DM.GetComponent<SaveLoadScript> ().what_is_difficulty ();
			// Scales the group's quietness. Example: quietness 60 at difficulty 0 gives 60 * 79 /
			// 100 = 47 after integer division.
			diff_setting_Factor_r = 79 + 7 * difficulty;
			//79,86,93,100,107

			detect_complexity_r = detect_complexity_r * diff_setting_Factor_r / 100;
			//person who moves along more quietly is harder to detect

			skillroll_r = calculate_perception_fluctuationoutcome (partyskill_r, true);
			// A floor of 5 keeps the multiplications below from staying at 0.
			skillroll_r = Mathf.Max (skillroll_r, 5);

			//maybe try again if fail
			for (int q = 0; q < 4; q++) {
				if (Random.Range (0, 100) > 90) {
					skillroll_r = skillroll_r * 3 / 2;
				}
			}

			// Detection ends the rest with a warning instead of a normal stop and gives a chance
			// of skill gain.
			if (skillroll_r > detect_complexity_r) {
				breakitoff_r = true;
				danger_r = true;
				party.check_for_skillgain_in_combined_skilluse (10, difficulty);
			}
		}

		// 10000 ticks is a hard cap on any rest, whatever option is chosen.
		if (restcounter > 10000 | breakitoff_r) {
			if (danger_r) {
				rest_stopped_monstersnear ();
			} else {
				stop_rest ();
			}
		} else {
			// With shaded known areas, visibility is rebuilt every tick.
			if (DM.GetComponent<SaveLoadScript> ().known_areas_shaded) {
				clear_visibility_overrides ();
				update_visibility (1);
			}
			// Passive actions can set fights; if so the rest ends and the fight is prepared
			// instead of another tick being scheduled.
			playerpassiveactionoutcome ();
			if (fights > 0) {
				stop_rest ();
				prepare_for_fight ();
			} else {
				going_through_timed_sequence = true;
				sequencetrigger = Time.time + restdelay;
				sequence_instructions = "resting";
			}
		}
	}

	void prepare_for_fight () {
		if (DM.GetComponent<SaveLoadScript> ().force_memory_collection) {
			clean_memory ();
		}
		// Normal encounters stop the music and announce the fight after 0.2 s. Maps whose
		// encounters only teleport instead show the map's teleport message unless popups are
		// hidden, and run the chaos teleport after 2.2 s. Clicks are blocked on both paths.
		if (!themap.do_encounters_just_teleport) {
			accepting_mainBtn_clicks = false;
			SceneMgr.GetComponent<SceneManagement> ().set_safety_key_state ();
			Music_mgr.stop_music ();
			clear_pathfinding_variables ();
			clear_crosshair ();
			MapBtn.SetActive (false);
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.2f;
			sequence_instructions = "announce_fight";
		} else {
			accepting_mainBtn_clicks = false;
			SceneMgr.GetComponent<SceneManagement> ().set_safety_key_state ();
			clear_pathfinding_variables ();
			clear_crosshair ();
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 2.2f;
			sequence_instructions = "perform_chaosteleport";
			LoadingPopupPanel.SetActive (false);
			if (!DM.GetComponent<SaveLoadScript> ().hide_all_popups) {
				SceneMgr.GetComponent<PopupManager> ().
				popup_MapMood ("" + themap.teleport_message, false, string.Empty);
			}
			Music_mgr.play_spell_sound ("lightning");
			Music_mgr.play_spell_sound ("teleport");
		}
	}

	void execute_chaosteleport () {
		// The party stays on the same map but is moved to where_to_teleport, and the map is
		// entered again as a load with monster groups cleared.
		SceneMgr.GetComponent<SceneManagement> ().set_safety_key_state ();
		party.posx = themap.where_to_teleport.x;
		party.posy = themap.where_to_teleport.y;
		clearmonstergroups ();
		enter_tilemap_as_load (party.currentmap, party.posx, party.posy, true, false);
	}

	public void display_death_message () {
		MessageText.GetComponent<Text> ().text = "You awaken to Parnosz' voice.";
		// Lasts 1 where the other messages here use 9.
		counter_till_message_cleared = 1;
	}

	void rest_stopped_monstersnear () {
		MessageText.GetComponent<Text> ().text = "You hear enemies nearby!";
		counter_till_message_cleared = 9;
		stop_rest ();
	}

	void stop_rest () {
		// Resetting the selection to -1 means RestChoice_clicked would log an error until
		// RestBtn_clicked sets it again.
		in_rest_mode = false;
		rest_option_selected = -1;
		RestingPanel.SetActive (false);
		check_for_actionable_tiles (false);
	}

	public void RestAborted_clicked () {
		MessageText.GetComponent<Text> ().text = "You break off your rest.";
		counter_till_message_cleared = 9;
		stop_rest ();
	}

	Int2 closest_monstergroup () {
		// Uses Manhattan distance. The strict comparison keeps the lowest index on ties, and (-1,
		// 99) comes back when there are no groups. Example: party (5,5), group (7,4) gives 3.
		Int2 closestsome = new Int2 (-1, 99); //index, dist
		int n = party.mgrposx.Count;
		for (int q = 0; q < n; q++) {
			var dist = Mathf.Abs (party.posx - party.mgrposx [q]) + Mathf.Abs (party.posy - party.mgrposy [q]);
			if (dist < closestsome.y) {
				closestsome.y = dist;
				closestsome.x = q;
			}
		}
		return closestsome;
	}
	void execute_teleporting_command () {
		SceneMgr.GetComponent<SceneManagement> ().set_safety_key_state ();
		LoadingPopupPanel.SetActive (false);
		// sequence_detail is set by TeleportBtn_clicked: 1 for a different map, 0 for the same
		// map.
		enter_tilemap (party.currentmap, party.posx, party.posy, sequence_detail == 1, false);
	}

	public void TeleportBtn_clicked () {
		if (accepting_mainBtn_clicks) {
			SceneMgr.GetComponent<SceneManagement> ().change_key_active ("enter or leave", false);

			// A "Wortasarrival" cinematic bypasses all of the map change logic below.
			if (themap.teleportpoints [affected_teleportpoint_index].commence_cinematic.Equals ("Wortasarrival")) {
				Music_mgr.play_spell_sound ("teleport");
				//show cinematic
				SceneMgr.GetComponent<SceneManagement> ().go_to_Wortasarrival ();
			} else {
				enter_map_instructions = "normal";
				accepting_mainBtn_clicks = false;
				SceneMgr.GetComponent<SceneManagement> ().set_safety_key_state ();
				LoadingPopupPanel.SetActive (true);
				LoadingPopupHintLabel.GetComponent<Text> ().text = "" + Wiki_mgr.give_random_hint ();
				clear_all_walkbuttons ();
				
				// Recorded before party.currentmap is changed, so the map being left is the one
				// recorded.
				if (map_ref.map_data [party.currentmap].am_I_a_multispawned_map) {
					party.record_multientry_leaving_as_last_visit (party.currentmap);
				}
				
				// A same-map target only moves the party. Autosave is skipped on map 58, but only
				// on this branch.
				if (themap.teleportpoints [affected_teleportpoint_index].targetmap == party.currentmap) {
					sequence_detail = 0;
					party.posx = themap.teleportpoints [affected_teleportpoint_index].targetx;
					party.posy = themap.teleportpoints [affected_teleportpoint_index].targety;
					
					if (DM.GetComponent<SaveLoadScript> ().autosave_eachmap & party.currentmap != 58) {
						SavingPopupPanel.SetActive (true);
						SavingPopupHintLabel.GetComponent<Text> ().text = "" + Wiki_mgr.give_random_hint ();
						
						going_through_timed_sequence = true;
						sequencetrigger = Time.time + 0.1f;
						sequence_instructions = "saving_then_mapchange";
					} else {
						if (party.currentmap == 58) {
							Debug.Log ("stopped autosave inside map 58");
						}
						going_through_timed_sequence = true;
						sequencetrigger = Time.time + 0.05f;
						sequence_instructions = "teleporting";
					}
				} else {
					// A different map sets sequence_detail to 1 and clears the current map's
					// monster groups before leaving.
					newmapid_tbc = themap.teleportpoints [affected_teleportpoint_index].targetmap;
					sequence_detail = 1;
					clearmonstergroups ();
					
					if (!map_ref.is_this_map_a_random_one (newmapid_tbc)) {
						party.posx = themap.teleportpoints [affected_teleportpoint_index].targetx;
						party.posy = themap.teleportpoints [affected_teleportpoint_index].targety;
						party.currentmap = newmapid_tbc;
						
						if (DM.GetComponent<SaveLoadScript> ().autosave_eachmap) {
							SavingPopupPanel.SetActive (true);
							SavingPopupHintLabel.GetComponent<Text> ().text = "" + Wiki_mgr.give_random_hint ();
							going_through_timed_sequence = true;
							sequencetrigger = Time.time + 0.1f;
							sequence_instructions = "saving_then_mapchange";
						} else {
							going_through_timed_sequence = true;
							sequencetrigger = Time.time + 0.05f;
							sequence_instructions = "teleporting";
						}
					} else {
						// This call reports the old visited flag and sets it to true, so a second
						// call for the same map always returns true.
						therebefore_tbc = party.was_random_map_ever_visited_and_then_flip_to_TRUE (newmapid_tbc);
						//never again calculate this as random; just use therebefore instead later
						
						if (therebefore_tbc) {
							enter_map_instructions = "re-build random dungeon visited before";
							if (DM.GetComponent<SaveLoadScript> ().autosave_eachmap) {
								SavingPopupPanel.SetActive (true);
								SavingPopupHintLabel.GetComponent<Text> ().text = "" + Wiki_mgr.give_random_hint ();
								going_through_timed_sequence = true;
								sequencetrigger = Time.time + 0.1f;
								sequence_instructions = "saving_then_mapchange";
							} else {
								going_through_timed_sequence = true;
								sequencetrigger = Time.time + 0.05f;
								sequence_instructions = "teleporting";
							}
						} else {
							//assemble & generate dungeon for the first time and save it
							//load the memory of the randomly generated dungeon
							enter_map_instructions = "create random dungeon";
							// The origin is stored before position and map are overwritten below.
							// A first visit never autosaves before entering.
							rdm_map_entered_FROM_mapid = party.currentmap;
							rdm_map_entered_FROM_posx = party.posx;
							rdm_map_entered_FROM_posy = party.posy;
							going_through_timed_sequence = true;
							sequencetrigger = Time.time + 0.05f;
							sequence_instructions = "teleporting";
						}
						// Random maps do not take the teleport point's coordinates; position -1 is
						// left for the map entry to resolve.
						party.posx = -1;
						party.posy = -1;
						party.currentmap = newmapid_tbc;
					}
				}
				// The sound plays only when the button label reads "TELEPORT".
				if (TeleportBtnText.GetComponent<Text> ().text.Equals ("TELEPORT") | TeleportBtnText.GetComponent<Text> ().text.Equals ("TELEPORT")) {
					Music_mgr.play_spell_sound ("teleport");
				}
			}
		} else {
			Debug.LogError ("not accepting clicks but TELEPORT was clicked");
		}
	}

	public void clear_fightvariables () {
		// Fresh empty lists are needed because the fight code adds to these lists and sorts them.
		fights = 0;
		index_of_mgroups_to_remove_and_undraw = new List<int> ();
		fightlocation_tiles = new List<TileInfo> ();
		fightparticipants_mgrouptypeindex = new List<int> ();
		fightparticipants_spawnerorigin = new List<int> ();
	}
	
	void highlight_attackers_and_commence_fight () {
		Music_mgr.play_encounter_sound ();
		
		// Ascending order lets the removal loop go from the highest index down, so removing one
		// group does not shift the indices still waiting.
		index_of_mgroups_to_remove_and_undraw.Sort ();
		
		// The immediate call below raises the counter to 2 and starts the growth at scale 0.4.
		fightpopupcounter = 1;
		grow_fightlabel_then_call_fight ();
		waiting_for_fightcommencement = true;
		FightPopupPanel.SetActive (true);
	}
	
	void grow_fightlabel_then_call_fight () {
		// Each call before the fight raises the counter and scales the labels by 0.2 times the
		// counter, capped at 6: 0.4, 0.6, 0.8, 1.0, 1.2, 1.2. The call after the counter reaches 7
		// starts the fight. fightwait_next_step sets 0.12 s between steps.
		if (fightpopupcounter > 6) {
			waiting_for_fightcommencement = false;
			for (int n = index_of_mgroups_to_remove_and_undraw.Count - 1; n > -1; n--) {
				undraw_monstergroup (index_of_mgroups_to_remove_and_undraw [n]);
				w_functions.remove_mgroup (index_of_mgroups_to_remove_and_undraw [n]);
			}
			if (waiting_for_crosshair_removal) {
				waiting_for_crosshair_removal = false;
				clear_crosshair ();
			}

			//call fight
			var special_location_tile = new Int2 (-1, -1);
			// The last entry with a tile other than -1 wins, and (-1, -1) means no special
			// location.
			for (int n = 0; n < fightlocation_tiles.Count; n++) {
				if (fightlocation_tiles [n].tile != -1) {
					special_location_tile = new Int2 (fightlocation_tiles [n].set, fightlocation_tiles [n].tile);
				}
			}
			// Layer 0 gives the floor and layer 1 the feature under the party, and both are passed
			// on to the fight scene.
			party_floor = Tile.GetTile (new Int2 (party.posx, party.posy), 0);
			party_feature = Tile.GetTile (new Int2 (party.posx, party.posy), 1);

			SceneMgr.GetComponent<SceneManagement> ().
			go_to_fight_scene (fightparticipants_mgrouptypeindex, fightparticipants_spawnerorigin,
			                                                  themap.map_allows_for_sp_regen,
			                                                  map_ref.map_data [party.currentmap].fight_obstacle_chances,
			                                                  new Int2 (party_floor.set, party_floor.tile),
			                                                  new Int2 (party_feature.set, party_feature.tile), special_location_tile);

		} else {
			fightpopupcounter++;
			float x = 0.2f * Mathf.Min (6, fightpopupcounter);
			for (int n = 0; n < 4; n++) {
				if (!SceneMgr.GetComponent<SceneManagement> ().force_boring_text) {
					FightLabels [n].transform.localScale = new Vector3 (x, x, x);
				} else {
					FightLabels [n].transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
				}
			}
			fightwait_next_step = Time.time + 0.12f;
		}
	}
}
