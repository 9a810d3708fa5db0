/*
 * Handles the world-map Open and Talk commands, the Look command's tile descriptions, clicks on
 * the landscape, the passage of game time and lighting setup. The Open and Talk handlers branch on
 * how many candidates are in range: one runs at once, several bring up a multichoice menu, and
 * none logs an error. A landscape click on a visible or known tile first checks the notification
 * layer (layer 3) for an action button. If none is there, it starts a move instead. Each call to
 * timepasses charges gold upkeep and adds the map's time scale to a small counter, which rolls
 * over into the total game time and daily skill resets. The handlers share the click gate
 * accepting_mainBtn_clicks, the look crosshair position and the message-clearing counter.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class WorldInput : MonoBehaviour {
	/// <summary>
	/// Works from openable_chests and openable_doors as they stand when clicked. Exactly one chest
	/// and no door opens chest 0, exactly one door and no chest opens door 0, two or more in total
	/// shows the menu, and an empty pair of lists only logs.
	/// </summary>
	public void OpenBtn_clicked() {
		if (accepting_mainBtn_clicks) {
			// The open key is switched off before any branch runs, so the error branch also leaves
			// it off.
			SceneMgr.GetComponent<SceneManagement>().change_key_active("open", false);
			clear_pathfinding_variables();
			//special case: if there are ONLY chests or ONLY doors in the range
			if (openable_chests.Count == 1 & openable_doors.Count == 0) {
				execute_open_chest(0);//index in doorchest list
			}else if (openable_doors.Count == 1 & openable_chests.Count == 0) {
				execute_open_door(0);//index in doorchest list
			}else if (openable_chests.Count + openable_doors.Count > 1) {
				hide_multibuttons();
				SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
				//show choices for wich door/chest
				determine_and_show_doorchest_multichoices();
			}else {
				Debug.LogError("OPEN button clicked but no entries in chest and door lists.  map: " + party.currentmap.ToString() + " and pos: " + party.posx.ToString() + " , " + party.posy.ToString());
			}
		}else {
			Debug.LogWarning("click on OPEN detected while mainclicks forbidden.");
		}
		keep_unlock_obc = unlockspellbenefit;//because the check_for_actionable_button function resets it to permit its testing run, due to odd use. 
		// This re-scan runs whether or not the click was accepted, so the save and restore of
		// unlockspellbenefit around it happens on every call.
		check_for_actionable_tiles(false);
		unlockspellbenefit = keep_unlock_obc;//restored
	}
	/// <summary>
	/// The argument is passed straight to go_to_NPCdialogue as an index among the NPCs in range.
	/// The crosshair is cleared only when waiting_for_crosshair_removal is set, and that flag is
	/// reset first. The loading popup that TalkBtn_clicked shows is hidden here.
	/// </summary>
	void execute_talk_command(int index_of_NPC_in_range) {
		SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
		if (waiting_for_crosshair_removal) {
			waiting_for_crosshair_removal = false;
			clear_crosshair();
		}
		SceneMgr.GetComponent<SceneManagement>().go_to_NPCdialogue(index_of_NPC_in_range);
		LoadingPopupPanel.SetActive(false);
	} 
	public void TalkBtn_clicked() {
		if (accepting_mainBtn_clicks) {
			//go to chosen NPC
			SceneMgr.GetComponent<SceneManagement>().change_key_active("talk", false);
			// With a single NPC, talking is not started directly; a timed sequence named "talking"
			// is scheduled instead.
			if (talkable_NPCs.Count == 1) {
				clear_pathfinding_variables();
				// Main clicks stay blocked after this; nothing in this method turns them back on.
				accepting_mainBtn_clicks = false;
				SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
				LoadingPopupPanel.SetActive(true);
				LoadingPopupHintLabel.GetComponent<Text>().text = "" + Wiki_mgr.give_random_hint();
				going_through_timed_sequence = true;
				// The sequence is due 0.1 seconds from now: at Time.time 12.3 the trigger is 12.4.
				sequencetrigger = Time.time + 0.1f;
				sequence_instructions = "talking";
				sequence_detail = 0;
			}else if (talkable_NPCs.Count > 1) {
				clear_pathfinding_variables();
				SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
				hide_multibuttons();
				SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
				//show choices for wich person to talk to
				determine_and_show_talk_multichoices();
			}else {
				Debug.LogError("talk button clicked but no entries in list.  map: " + party.currentmap.ToString() + " and pos: " + party.posx.ToString() + " , " + party.posy.ToString());
			}
		}else {
			Debug.LogWarning("click on TALK detected while mainclicks forbidden.");
		}
	}
	/// <summary>
	/// A first click on a visible tile places the green crosshair and writes a description. A
	/// second click on the same tile searches when able_to_execute_search is true, but only if the
	/// tile is within one step. A tile outside line of sight only gets the "can't see" message.
	/// </summary>
	void process_LOOK_selection(SpriteTile.Int2 thetilepos, bool able_to_execute_search) {
		if (LOS_script.is_this_tile_visible(thetilepos)) {
			// Matching last_set_LOOKcrosshair is what makes this a confirming click rather than a
			// new look.
			if (thetilepos.x == last_set_LOOKcrosshair.x & thetilepos.y == last_set_LOOKcrosshair.y & able_to_execute_search) {//now it becomes looking or executing search!
				// Adjacency needs both axis gaps below 2, so it covers the party's own tile and
				// all eight neighbours. With the party at (5,5), the tile (6,4) qualifies but
				// (7,5) does not.
				if (Mathf.Abs(party.posx-thetilepos.x) < 2 & Mathf.Abs(party.posy-thetilepos.y) < 2) {
					SearchBtn_clicked();
				}else {
					MessageText.GetComponent<Text>().text = "IF YOU WERE CLOSER, YOU COULD SEARCH AT THAT SPOT.";
					// 9 is chosen against check_for_message_to_be_cleared_on_move: one move adds
					// 3, giving 12, which is above 10, so the text clears on the next move.
					counter_till_message_cleared = 9;
				}
			}else {//proper looking around
				
				clear_LOOK_crosshair();
				// Remembering the tile lets the next click on it be recognised as a confirmation.
				last_set_LOOKcrosshair = thetilepos;
				show_green_LOOK_crosshair();
				if (Mathf.Abs(party.posx-thetilepos.x) < 2 & Mathf.Abs(party.posy-thetilepos.y) < 2) {
					SearchBtn.SetActive(true);
					SceneMgr.GetComponent<SceneManagement>().change_key_active("search", true);
				}else {
					SearchBtn.SetActive(false);
					SceneMgr.GetComponent<SceneManagement>().change_key_active("search", false);
				}
				
				compiledmessage_pls = "You see ";
				somethingtotalkabout_pls = false;
				// The loop walks the monster groups backwards. Each group on the tile has its
				// display name appended directly after "You see ".
				int monstergroup_count = party.mgrposx.Count;
				for (int i = monstergroup_count-1; i > -1; i--) {
					if (party.mgrposx[i] == thetilepos.x & party.mgrposy[i] == thetilepos.y) {
						mgrouptype_index_pls = mon_ref.give_monstergrouptype_index( party.mgrTypename[i] );
						thename_pls = mon_ref.monstergroups[mgrouptype_index_pls].displayname;
						somethingtotalkabout_pls = true;
						compiledmessage_pls += thename_pls;
					}
				}
				// A monster on the tile suppresses every other description.
				if (!somethingtotalkabout_pls) {//only proceed if no monster
					secret_tile = SpriteTile.Tile.GetTile(last_set_LOOKcrosshair, (int)WorldFunctions.TileSet.secret);
					// A secret is described only once the party has revealed it at this spot. It
					// replaces the whole message rather than adding to "You see ".
					if (secret_tile.tile != -1 && party.have_I_revealed_a_secret_here(party.currentmap, last_set_LOOKcrosshair.x, last_set_LOOKcrosshair.y)) {
						somethingtotalkabout_pls = true;
						compiledmessage_pls = "A secret passage. You can walk through it.";
					}
				}
				if (!somethingtotalkabout_pls) {
					bg_tile = SpriteTile.Tile.GetTile(thetilepos, (int)WorldFunctions.TileSet.bg_a);
					fg_tile = SpriteTile.Tile.GetTile(thetilepos, (int)WorldFunctions.TileSet.bg_a_or);
					entity_tile = SpriteTile.Tile.GetTile(thetilepos, (int)WorldFunctions.TileSet.entity);
					// The trigger on layer 9 is read below as the NPC id for this tile.
					npc_tile = SpriteTile.Tile.GetTile(thetilepos, 9);
					doorchest_tile = SpriteTile.Tile.GetTile(thetilepos, (int)WorldFunctions.TileSet.doorchest);
					info_tile = SpriteTile.Tile.GetTile(thetilepos, 10);//independent from rest
					tile_parameters = DM.GetComponent<TileParameters>();
					// Background and foreground descriptions are both considered. After that, only
					// the first of NPC, entity, door or chest, and info layer that is present adds
					// text, because those form an else-if chain. Empty descriptions add nothing.
					// For example, background "grass" and foreground "a tree" give "You see grass
					// and a tree."
					if (bg_tile.tile != -1) {
						newbit_pls = tile_parameters.give_tile_description(bg_tile.set, bg_tile.tile);
						if (!newbit_pls.Equals(string.Empty)) {
							somethingtotalkabout_pls = true;
							compiledmessage_pls = compiledmessage_pls + newbit_pls;
						}
					}
					if (fg_tile.tile != -1) {
						newbit_pls = tile_parameters.give_tile_description(fg_tile.set, fg_tile.tile);
						if (!newbit_pls.Equals(string.Empty)) {
							filler_pls = string.Empty;
							if (somethingtotalkabout_pls) {
								filler_pls = " and ";
							}
							somethingtotalkabout_pls = true;
							compiledmessage_pls = compiledmessage_pls + filler_pls + newbit_pls;
						}
					}
					if (npc_tile.tile != -1) {
						NPCid_pls = SpriteTile.Tile.GetTrigger(thetilepos, 9);
						// Valid ids run from 0 up to and including max_NPCid_in_map for the
						// current map; any other value only logs.
						if (NPCid_pls > -1 & NPCid_pls < 1 + NPC_ref.max_NPCid_in_map(party.currentmap)) {
							thenpc_pls = NPC_ref.give_NPC(party.currentmap, NPCid_pls);
							// A known NPC is shown as its display name, a comma, then its
							// appearance text; an unknown NPC shows the appearance text alone.
							if (party.is_NPC_known(party.currentmap, NPCid_pls)) {
								filler_pls = string.Empty;
								if (somethingtotalkabout_pls) {
									filler_pls = " and ";
								}
								compiledmessage_pls = compiledmessage_pls + filler_pls + thenpc_pls.displayname + ", " + thenpc_pls.appearance_if_never_spoken_to;
								somethingtotalkabout_pls = true;
							}else {
								filler_pls = string.Empty;
								if (somethingtotalkabout_pls) {
									filler_pls = " and ";
								}
								somethingtotalkabout_pls = true;
								compiledmessage_pls = compiledmessage_pls + filler_pls + thenpc_pls.appearance_if_never_spoken_to;
							}
						}else {
							Debug.LogError("undefined NPCid in map " + party.currentmap.ToString() + ": " + NPCid_pls.ToString());
						}
					}else if (entity_tile.tile != -1 & !(thetilepos.x == party.posx & thetilepos.y == party.posy)) {//party not selfsame
						
						newbit_pls = tile_parameters.give_tile_description(entity_tile.set, entity_tile.tile);
						if (!newbit_pls.Equals(string.Empty)) {
							filler_pls = string.Empty;
							if (somethingtotalkabout_pls) {
								filler_pls = " and ";
							}
							somethingtotalkabout_pls = true;
							compiledmessage_pls = compiledmessage_pls + filler_pls + newbit_pls;
							// The read or inspect hint is added only when the entity had a
							// non-empty description.
							if (info_tile.tile != -1) {
								somethingtotalkabout_pls = true;
								if (Mathf.Abs(party.posx-thetilepos.x) < 2 & Mathf.Abs(party.posy-thetilepos.y) < 2) {
									compiledmessage_pls += ". Click again to read/inspect";
								}else {
									compiledmessage_pls += ". Move closer to read/inspect";
								}
							}
						}
						
					}else if (doorchest_tile.tile != -1) {
						newbit_pls = string.Empty;
						doorchestid_pls = SpriteTile.Tile.GetTrigger(thetilepos, (int)WorldFunctions.TileSet.doorchest);
						// Triggers above 100 are chests, numbered from trigger minus 100; anything
						// else is a door id. For example, trigger 103 is chest 3, which must be a
						// key in chest_specifics.
						if (doorchestid_pls > 100) {//chest
							chestid_pls = doorchestid_pls - 100;
							if (chestid_pls > 0 & themap.chest_specifics.ContainsKey(chestid_pls)) {
								if (party.have_I_looted_a_chest_here(party.currentmap, thetilepos.x, thetilepos.y)) {
									newbit_pls = ". You looted this chest already";
									// Looking at an already looted chest runs the achievement
									// check again. The popup appears only for a non-empty result
									// while popups are not hidden.
									ach_check = DM.GetComponent<SaveLoadScript>().check_after_chest_opened(party.currentmap, thetilepos.x, thetilepos.y);//that also triggers the achievement codeword if it's the right chest.
									if (!ach_check.Equals(string.Empty) && !DM.GetComponent<SaveLoadScript>().hide_all_popups) {
										SceneMgr.GetComponent<PopupManager>().popup_MapMood("ACHIEVEMENT MET:\n"+ach_check, false, "gold");
									}
								}else {
									newbit_pls = ". Could be locked";
								}
								somethingtotalkabout_pls = true;
								compiledmessage_pls += newbit_pls;
							}else {
								Debug.LogError("undefined chestid in map " + party.currentmap.ToString() + ": " + chestid_pls.ToString());
							}
						}else {//door
							doorid_pls = doorchestid_pls;
							// Door id 1 needs no door_difficulties entry and always reads as open.
							// Other ids must have an entry, and id 9 without one is passed over
							// without a log.
							if (doorid_pls == 1 | (doorid_pls > 1 & themap.door_difficulties.ContainsKey(doorid_pls))) {
								if (party.have_I_unlocked_a_door_here(party.currentmap, thetilepos.x, thetilepos.y) | doorid_pls == 1) {
									newbit_pls = ". This door is open";//ok with defdoors or autopass doors
									// The wording changes only when the foreground tile is set 2,
									// tile 125.
									if (fg_tile.tile != -1 && fg_tile.set == 2 & fg_tile.tile == 125) {
										newbit_pls = ". It will let you pass";
									}
								}else {
									newbit_pls = ". Could be locked";
								}
								somethingtotalkabout_pls = true;
								compiledmessage_pls += newbit_pls;
							}else {
								if (doorid_pls != 9) {
									Debug.LogError("undefined doorid in map " + party.currentmap.ToString() + ": " + doorid_pls.ToString());
								}
							}
						}
					}else if (info_tile.tile != -1) {
						somethingtotalkabout_pls = true;
						if (Mathf.Abs(party.posx-thetilepos.x) < 2 & Mathf.Abs(party.posy-thetilepos.y) < 2) {
							compiledmessage_pls += ". Click again to read/inspect";
						}else {
							compiledmessage_pls += ". Move closer to read/inspect";
						}
					}
				}
				if (somethingtotalkabout_pls) {
					compiledmessage_pls += ".";
				}else {
					compiledmessage_pls += "nothing of interest.";
				}
				MessageText.GetComponent<Text>().text = compiledmessage_pls;
				counter_till_message_cleared = 9;
			}
			
		}else {
			MessageText.GetComponent<Text>().text = "YOU CAN'T SEE THERE.";
			counter_till_message_cleared = 9;
		}
	}
	/// <summary>
	/// Each move adds 3, and the text is cleared once the counter passes 10. From 9 that takes one
	/// move. From 0 it takes four moves: 3, 6, 9, then 12.
	/// </summary>
	void check_for_message_to_be_cleared_on_move() {
		counter_till_message_cleared += 3;
		if (counter_till_message_cleared > 10) {
			MessageText.GetComponent<Text>().text = string.Empty;
			counter_till_message_cleared = 0;
		}
	}
	/// <summary>
	/// The layer-3 tile's set and tile pair picks the command. Set 10 with tile 200 is use, 240 is
	/// talk and 280 is open, and set 11 with tile 183 is look. Any other pair, or no tile at all,
	/// returns false.
	/// </summary>
	bool check_and_action_on_adjacent_tileposition(SpriteTile.Int2 thetilepos) {
		//this will look at whether or not there is a button in the notification layer in that spot.   will return true if there is.
		//and if there is, it will already activate the one that's there using its entries.
		bool return_value = false;
		notification_tile = SpriteTile.Tile.GetTile(thetilepos, 3);
		if (notification_tile.tile != -1) {//if there is one
			//then determine which one(s) it is, i.e. how many once and how many multi. (and alter those lists)
			if (notification_tile.set == 10 & notification_tile.tile == 200) {//use
				passively_determine_use_multichoices();
				// For use, a single usable tile runs directly. With several, the button clicked is
				// found from the party's offset to the clicked tile.
				if (usable_tiles_info.Count == 1) {//execute
					return_value = true;
					//wouldn't be AUTO if this executes
					when_last_used_caat = party.when_was_usable_tile_used_before(party.currentmap, usable_tiles_pos[0].x, usable_tiles_pos[0].y);
					// & binds tighter than |, so the tile works in any of four cases. It works if
					// it is once-only and never used, or needs a daily reset and was last used at
					// least 240 units ago, or has a last-used value of -1, or has neither flag.
					// For example, a daily tile last used at 1000 fails at total time 1239 and
					// works at 1240.
					works_caat = usable_tiles_info[0].once_only & when_last_used_caat == -1 | (usable_tiles_info[0].needs_daily_reset & when_last_used_caat <= (party.totalgametime - 240) | when_last_used_caat == -1) | !usable_tiles_info[0].once_only & !usable_tiles_info[0].needs_daily_reset;
					execute_USE_effect(usable_tiles_info[0], usable_tiles_pos[0], works_caat, works_caat);
				}else if (usable_tiles_info.Count > 1) {
					multiindex_caat = -1;
					// Party minus clicked tile maps to a menu index: (0,-1) gives 0, (-1,-1) gives
					// 1, (-1,0) gives 2, (-1,1) gives 3, (0,1) gives 4, (1,1) gives 5, (1,0) gives
					// 6, (1,-1) gives 7, and (0,0) gives 8. That index keys multichoice_reaction,
					// whose entry gives the action, the type and the index into the candidate
					// list.
					if (party.posx == thetilepos.x & party.posy == thetilepos.y-1) {
						multiindex_caat = 0;
					}else if (party.posx == thetilepos.x-1 & party.posy == thetilepos.y-1) {
						multiindex_caat = 1;
					}else if (party.posx == thetilepos.x-1 & party.posy == thetilepos.y) {
						multiindex_caat = 2;
					}else if (party.posx == thetilepos.x-1 & party.posy == thetilepos.y+1) {
						multiindex_caat = 3;
					}else if (party.posx == thetilepos.x & party.posy == thetilepos.y+1) {
						multiindex_caat = 4;
					}else if (party.posx == thetilepos.x+1 & party.posy == thetilepos.y+1) {
						multiindex_caat = 5;
					}else if (party.posx == thetilepos.x+1 & party.posy == thetilepos.y) {
						multiindex_caat = 6;
					}else if (party.posx == thetilepos.x+1 & party.posy == thetilepos.y - 1) {
						multiindex_caat = 7;
					}else if (party.posx == thetilepos.x & party.posy == thetilepos.y) {
						multiindex_caat = 8;//special case!
					}
					// A click farther than one step away leaves the index at -1, which only logs;
					// the return value stays false, so the caller moves instead.
					if (multiindex_caat == -1 | !multichoice_reaction.ContainsKey(multiindex_caat)) {
						Debug.LogError("position aludes to multiindex of "+multiindex_caat+" but that does not exist at this spot. 0=top. 8=party. clockwise.");
					}else {
						mc_caat = multichoice_reaction[multiindex_caat];
						//check for USE being the command. if not, send error message.  else execute
						if (mc_caat.action.Equals("use") & mc_caat.type.Equals("trigger")) {
							return_value = true;
							when_last_used_caat = party.when_was_usable_tile_used_before(party.currentmap, usable_tiles_pos[mc_caat.index].x, usable_tiles_pos[mc_caat.index].y);
							works_caat = usable_tiles_info[mc_caat.index].once_only & when_last_used_caat == -1 | (usable_tiles_info[mc_caat.index].needs_daily_reset & when_last_used_caat <= (party.totalgametime - 240) | when_last_used_caat == -1) | !usable_tiles_info[mc_caat.index].once_only & !usable_tiles_info[mc_caat.index].needs_daily_reset;
							execute_USE_effect(usable_tiles_info[mc_caat.index], usable_tiles_pos[mc_caat.index], works_caat, works_caat);
						}else {
							Debug.LogError("not a USE instruction despite tile 200 used in layer 10. action: "+mc_caat.action+". type: "+mc_caat.type);
						}
					}
				}
			}else if (notification_tile.set == 10 & notification_tile.tile == 240) {//talk
				passively_determine_talk_multichoices();
				// Talk follows the same pattern: one NPC runs directly, and several are resolved
				// through the same offset-to-index mapping.
				if (talkable_NPCs.Count == 1) {//execute
					return_value = true;
					execute_talk_command(talkable_NPCs[0].id);//index!, not npcid
				}else if (talkable_NPCs.Count > 1) {
					multiindex_caat = -1;
					if (party.posx == thetilepos.x & party.posy == thetilepos.y-1) {
						multiindex_caat = 0;
					}else if (party.posx == thetilepos.x-1 & party.posy == thetilepos.y-1) {
						multiindex_caat = 1;
					}else if (party.posx == thetilepos.x-1 & party.posy == thetilepos.y) {
						multiindex_caat = 2;
					}else if (party.posx == thetilepos.x-1 & party.posy == thetilepos.y+1) {
						multiindex_caat = 3;
					}else if (party.posx == thetilepos.x & party.posy == thetilepos.y+1) {
						multiindex_caat = 4;
					}else if (party.posx == thetilepos.x+1 & party.posy == thetilepos.y+1) {
						multiindex_caat = 5;
					}else if (party.posx == thetilepos.x+1 & party.posy == thetilepos.y) {
						multiindex_caat = 6;
					}else if (party.posx == thetilepos.x+1 & party.posy == thetilepos.y - 1) {
						multiindex_caat = 7;
					}else if (party.posx == thetilepos.x & party.posy == thetilepos.y) {
						multiindex_caat = 8;//special case!
					}
					if (multiindex_caat == -1 | !multichoice_reaction.ContainsKey(multiindex_caat)) {
						Debug.LogError("position aludes to multiindex of "+multiindex_caat+" but that does not exist at this spot. 0=top. 8=party. clockwise.");
					}else {
						mc_caat = multichoice_reaction[multiindex_caat];
						//check for TALK being the command. if not, send error message.  else execute
						if (mc_caat.action.Equals("talk") & mc_caat.type.Equals("NPC")) {
							return_value = true;
							execute_talk_command(talkable_NPCs[mc_caat.index].id);
						}else {
							Debug.LogError("not a TALK instruction despite tile 240 used in layer 10. action: "+mc_caat.action+". type: "+mc_caat.type);
						}
					}
				}
			}else if (notification_tile.set == 10 & notification_tile.tile == 280) {//open
				passively_determine_doorchest_multichoices();
				// The single and multiple rules match OpenBtn_clicked, but they use lists filled
				// by the passive scan rather than the button's lists.
				if (openable_chests.Count == 1 & openable_doors.Count == 0) {//execute
					return_value = true;
					execute_open_chest(0);//index in chest list
				}else if (openable_doors.Count == 1 & openable_chests.Count == 0) {//execute
					return_value = true;
					execute_open_door(0);//index in door list
				}else if (openable_chests.Count + openable_doors.Count > 1) {//multimenu
					multiindex_caat = -1;
					if (party.posx == thetilepos.x & party.posy == thetilepos.y-1) {
						multiindex_caat = 0;
					}else if (party.posx == thetilepos.x-1 & party.posy == thetilepos.y-1) {
						multiindex_caat = 1;
					}else if (party.posx == thetilepos.x-1 & party.posy == thetilepos.y) {
						multiindex_caat = 2;
					}else if (party.posx == thetilepos.x-1 & party.posy == thetilepos.y+1) {
						multiindex_caat = 3;
					}else if (party.posx == thetilepos.x & party.posy == thetilepos.y+1) {
						multiindex_caat = 4;
					}else if (party.posx == thetilepos.x+1 & party.posy == thetilepos.y+1) {
						multiindex_caat = 5;
					}else if (party.posx == thetilepos.x+1 & party.posy == thetilepos.y) {
						multiindex_caat = 6;
					}else if (party.posx == thetilepos.x+1 & party.posy == thetilepos.y - 1) {
						multiindex_caat = 7;
					}else if (party.posx == thetilepos.x & party.posy == thetilepos.y) {
						multiindex_caat = 8;//special case!
					}
					if (multiindex_caat == -1 | !multichoice_reaction.ContainsKey(multiindex_caat)) {
						Debug.LogError("position aludes to multiindex of "+multiindex_caat+" but that does not exist at this spot. 0=top. 8=party. clockwise.");
					}else {
						mc_caat = multichoice_reaction[multiindex_caat];
						//check for OPEN being the command. if not, send error message.  else execute
						if (mc_caat.action.Equals("open")) {
							// A menu entry must name a door or a chest; other types log and leave
							// the result false.
							if (mc_caat.type.Equals("door")) {
								return_value = true;
								execute_open_door(mc_caat.index);
							}else if (mc_caat.type.Equals("chest")) {
								return_value = true;
								execute_open_chest(mc_caat.index);
							}else {
								Debug.LogError("OPEN instruction but neither door nor chest: "+mc_caat.type);
							}
						}else {
							Debug.LogError("not an OPEN instruction despite tile 280 used in layer 10.");
						}
					}
				}
			}else if (notification_tile.set == 11 & notification_tile.tile == 183) {//look
				// Look needs no candidate list: it records the tile and searches straight away.
				return_value = true;//no multichoices, have to click on the instance looked at.
				LOOK_crosshair_active = true;//setting this will make any further party move or turn remove the persistent crosshair.
				last_set_LOOKcrosshair = new SpriteTile.Int2(thetilepos.x,thetilepos.y);
				SearchBtn_clicked();
			}
			
		}
		return return_value;
	}
	/// <summary>
	/// In look mode, every click is a look selection with searching allowed. Otherwise a click is
	/// handled only while main clicks are accepted.
	/// </summary>
	public void landscape_click() {
		if (LookModeactive) {
			SpriteTile.Tile.ScreenToMapPosition(new Vector2(Input.mousePosition.x, Input.mousePosition.y), out thetilepos_lsc);
			process_LOOK_selection(thetilepos_lsc, true);
		}else if (accepting_mainBtn_clicks) {//can be turned off in NPCdialogue.
			check_for_message_to_be_cleared_on_move();
			safetyticker = 0;
			SpriteTile.Tile.ScreenToMapPosition(new Vector2(Input.mousePosition.x, Input.mousePosition.y), out thetilepos_lsc);
			// The tile counts as blacked out unless it is in line of sight, or known-area shading
			// is on and the party has already mapped the tile. Blacked-out clicks do nothing
			// further.
			blacked_out = true;
			if (LOS_script.is_this_tile_visible(thetilepos_lsc)) {
				blacked_out = false;
			}else if (DM.GetComponent<SaveLoadScript>().known_areas_shaded && party.maptile_known(party.currentmap, thetilepos_lsc.x, thetilepos_lsc.y)) {
				blacked_out = false;
			}
			if (!blacked_out) {
				specialaction_lsc = check_and_action_on_adjacent_tileposition(thetilepos_lsc);//if the investigated tile contains a notification button, it will check for the validity of that instruction or it will supply a multichoice.
				//if not, it will proceed below on terms of a minimum 1 step movement.
				if (!specialaction_lsc) {
					clear_pathfinding_variables();
					// This uses Manhattan distance below 2, so only the party's tile or an
					// orthogonal neighbour counts as a short step. A diagonal neighbour, at
					// distance 2, does not.
					just_short_step = (Mathf.Abs(thetilepos_lsc.x - party.posx) + Mathf.Abs(thetilepos_lsc.y - party.posy) < 2);
					moveToward_with_CrossHair_set(thetilepos_lsc);
				}else {
					// After an action has run, the actionable tiles are scanned again.
					check_for_actionable_tiles(false);
				}
			}
		}
	}

	/// <summary>
	/// Gold is lost only when one to six obsessed dwarves are alive. Below 100 gold, each call has
	/// a 10 + 4×n percent chance of losing 1, where Random.Range(0, 100) gives 0 to 99; with two
	/// dwarves that is 18 percent. From 100 to 1000 gold, exactly 1 is lost on every call.
	/// </summary>
	void check_for_gold_loss() {
		obs_dwarves_loss = party.how_many_players_are_alive_and_obsessed_dwarves();
		if (obs_dwarves_loss > 0 & obs_dwarves_loss < 7) {
			if (party.partygold < 100) {
				if (UnityEngine.Random.Range(0, 100) < 10+4*obs_dwarves_loss) {
					--party.partygold;
				}
			}else if (party.partygold < 1001) {
				--party.partygold;
			}else {
				// Above 1000, the loss is gold ÷ (10000 ÷ maptimescale) × dwarves, truncated. With
				// 20000 gold, time scale 1 and three dwarves, the loss is 6. With 5000 gold, scale
				// 1 and one dwarf, it is 0.5, which truncates to 0.
				party.partygold -= (int)(party.partygold / (10000f / themap.maptimescale) * obs_dwarves_loss);//smaller fraction for longer maps.
			}
			// The result is clamped so gold never drops below zero.
			party.partygold = Mathf.Max(0, party.partygold);
		}
	}
	/// <summary>
	/// Runs once for each passive step, in this fixed order: time, lighting, monster despawn,
	/// monster moves, spawning, the fight check, then the party's own time effects.
	/// </summary>
	void playerpassiveactionoutcome() {//period changes, effect of time on lightsources/temple and monsters, fightchecks.  not for lookmodeclicks or activechecks.
		timepasses();
		update_lighting();
		w_functions.despawnmonsters();
		w_functions.monstermoves();
		spawnmonsters();
		plfightcheck();
		w_functions.party_timepasses();
	}
	public void timepasses() {//increase smallcount by themap.maptimescale in this function and fire the right bigtime update if needed.
		// Gold upkeep is charged on every call, before the counter check, not once per game-time
		// unit.
		check_for_gold_loss();
		party.smalltimecount += themap.maptimescale;
		// With time scale 2 the counter goes 2, 4, 6, so one game-time unit passes on every third
		// call. A single call rolls over at most once.
		if (party.smalltimecount > 5) {
			party.smalltimecount -= 6;//will also clean up smalltime longer maps.
			party.totalgametime += 1;
			reduce_mapspellduration();
			// Daily skills reset whenever the total game time is 140 more than a multiple of 280,
			// such as 140, 420 and 700. The note appears only if that option is on, quest 60 is
			// not "open" and popups are not hidden.
			if (party.totalgametime % 280 == 140) {
				party.resetalldailyskills();
				if (DM.GetComponent<SaveLoadScript>().show_dailyskillreset & !party.what_is_queststatus(60).Equals("open") && !DM.GetComponent<SaveLoadScript>().hide_all_popups) {
					SceneMgr.GetComponent<PopupManager>().popup_note_DailyReset();
				}
			}
		}
	}
	//visibility section
	void clear_visibility_overrides() {
	}
	/// <summary>
	/// Recomputes line of sight from the party's current tile through LOS_script.
	/// </summary>
	void update_visibility(int degree) {
		LOS_script.initiate_visibility_from_position(party.posx, party.posy);
	}

	//lighting section
	public void reset_lighting_options() {
		// Switches lighting layer 12 on and marks daylight for updating, then applies the lighting
		// at once.
		SpriteTile.Tile.SetLayerActive(12, true);//lighting layer
		is_lighting_layer_active = true;
		daylightnotfullandneedsupdating = true;
		daylightoff_processed = false;
		update_lighting();
	}
	/// <summary>
	/// The light array is marked uninitialised before the map's light sources are handed over and
	/// rebuilt. The lighting options are then reset, and the last line replaces the flag set there
	/// with one based on the day-night setting. Layer 12 itself remains switched on.
	/// </summary>
	void prepare_map_lighting() {
		LOS_script.light_array_initiated = false;
		LOS_script.lightsources = themap.lightsources;
		LOS_script.initiate_lightarray();
		reset_lighting_options();
		is_lighting_layer_active = !DM.GetComponent<SaveLoadScript>().daynightcycle.Equals("off");
	}
}
