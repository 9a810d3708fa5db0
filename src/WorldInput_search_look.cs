/*
 * Handles the look and search actions on the map. LookBtn_clicked enters look mode and places a
 * crosshair tile on layer 14, choosing the first shown question-mark notification, otherwise an
 * info tile next to the party, otherwise the party's own square. SearchBtn_clicked ends look mode
 * and inspects the crosshair square in priority order: an info tile on layer 10 (look texts,
 * monument blessings), then a secret-layer tile, then a random-find tile on layer 4, each
 * identified by the tile's trigger number. Secrets and finds not marked by a question mark need a
 * perception roll against a difficulty-scaled threshold, and successes are recorded on the party
 * so that later searches report them as already known.
 */
using UnityEngine;
using UnityEngine.UI;
using SpriteTile;

public partial class WorldInput : MonoBehaviour {
	public void SearchBtn_clicked() {
		// The save's difficulty setting feeds both the search thresholds and the skill-gain checks
		// below.
		difficulty = DM.GetComponent<SaveLoadScript>().what_is_difficulty();
		// Captured before StopLookBtn_clicked runs, so the branch below reflects whether look mode
		// was active at click time. The crosshair position in last_set_LOOKcrosshair is still used
		// afterwards.
		bool look_was_active = LOOK_crosshair_active;
		StopLookBtn_clicked();
		if (look_was_active) {
			// The code treats tile -1 as an empty cell, and only the first non-empty layer among
			// info, secret and random-find is handled.
			info_tile = Tile.GetTile(last_set_LOOKcrosshair, 10);
			secret_tile = Tile.GetTile(last_set_LOOKcrosshair, (int)WorldFunctions.TileSet.secret);
			rdmfind_tile = Tile.GetTile(last_set_LOOKcrosshair, 4);
			if (info_tile.tile != -1) {
				Music_mgr.play_hmm_sound(false);
				int lookid = Tile.GetTrigger(last_set_LOOKcrosshair, 10);
				// Fallback for an info tile above 52 that carries no trigger: tile 60 becomes
				// lookid 41.
				if (info_tile.tile > 52 & lookid == 0) {lookid = info_tile.tile - 19;
					Debug.LogWarning("had to override lookid from 0 to "+lookid);
				}
				// A look text for the id wins over every other branch, so ids 10–12 reach the
				// monument logic only when the map has no text for them.
				if (map_ref.map_data[party.currentmap].look_texts.ContainsKey(lookid)) {
					MessageText.GetComponent<Text>().text = map_ref.map_data[party.currentmap].look_texts[lookid];
					counter_till_message_cleared = 9;
					// Opens a linked quest only while it is still "unknown", so reading the same
					// text again does not register it twice.
					if (map_ref.map_data[party.currentmap].look_quest_to_be_opened.ContainsKey(lookid) && party.what_is_queststatus(map_ref.map_data[party.currentmap].look_quest_to_be_opened[lookid]).Equals("unknown")) {
						party.register_new_quest_and_timestamp(map_ref.map_data[party.currentmap].look_quest_to_be_opened[lookid]);
					}
					if (party.currentmap == 76 & lookid == 23 && party.partygold > 0) {
						Music_mgr.play_gold_sound();
						// Costs one percent of the party's gold, at least 1 and at most 1000. For
						// example, 250 gold loses 2, 50 gold loses 1 and 200000 gold loses 1000;
						// the outer Mathf.Max keeps the total from going negative.
						party.partygold = Mathf.Max(0, party.partygold - Mathf.Max(1, Mathf.Min(1000, party.partygold / 100)));
					}
				} else if (lookid > 9 & lookid < 13) {//monument
					// Until quest 39 leaves "unknown", the monument only shows a hint. Which hint
					// appears depends on quests 36 and 60 and on whether any party member has
					// plclass 8.
					if (party.what_is_queststatus(39).Equals("unknown")) {
						if (!party.what_is_queststatus(36).Equals("unknown")) {
							if (party.what_is_queststatus(60).Equals("fulfilled") | party.what_is_queststatus(60).Equals("rewarded")) {
								SceneMgr.GetComponent<PopupManager>().popup_MapMood("You sense this monument has an intrinsic power, but you may need to learn about the geomancer guild first in order to activate druid stones.",false,string.Empty);
								Music_mgr.play_hmm_sound(false);
							} else {
								bool have_druid = false;
								// Checks the first six entries of players and does not stop at the
								// first match.
								for (int chk = 0; chk < 6; chk++) {
									if (players[chk].plclass == 8) {
										have_druid = true;
									}
								}
								if (!have_druid) {
									SceneMgr.GetComponent<PopupManager>().popup_MapMood("You sense this monument has an intrinsic power you can use with Kratos' heart, but you may need to learn about the geomancer guild first in order to activate druid stones.",false,string.Empty);
									Music_mgr.play_hmm_sound(false);
								} else {
									SceneMgr.GetComponent<PopupManager>().popup_MapMood("You sense this monument has an intrinsic power you can use with Kratos' heart, but you may need to learn about the geomancer guild first in order to activate druid stones.",false,string.Empty);
									Music_mgr.play_hmm_sound(false);
								}
							}
						} else {
							bool have_druid = false;
							for (int chk = 0; chk < 6; chk++) {
								if (players[chk].plclass == 8) {
									have_druid = true;
								}
							}
							if (!have_druid) {
								SceneMgr.GetComponent<PopupManager>().popup_MapMood("You sense this monument has an intrinsic power, but you cannot tell what it is or how to activate it. Old tales speak of druids using these monuments for their rituals.",false,string.Empty);
								Music_mgr.play_hmm_sound(false);
							} else {
								SceneMgr.GetComponent<PopupManager>().popup_MapMood("Your druid knows that these monuments are part of powerful rituals and possess intrinsic abilities. It has yet to be revealed what these powers are, or how to activate them.",false,string.Empty);
								Music_mgr.play_hmm_sound(false);
							}
						}
					} else {
						// Each (map, lookid) pair selects one blessing from 1 to 12, and two maps
						// may share the same blessing. Any other pair only logs a warning.
						int bonus = -1;
						// & binds tighter than |, so each test reads (map 32 and lookid 12) or
						// (map 82 and lookid 12).
						if (party.currentmap == 32 & lookid == 12 | party.currentmap == 82 & lookid == 12) {//geomancer guild immolation tile
							bonus = 1;
						} else if (party.currentmap == 21 & lookid == 12 | party.currentmap == 91 & lookid == 12) {//cabernus res cold
							bonus = 2;
						} else if (party.currentmap == 36 & lookid == 12 | party.currentmap == 93 & lookid == 12) {//telsior str
							bonus = 3;
						} else if (party.currentmap == 38 & lookid == 12 | party.currentmap == 81 & lookid == 12) {//ralindor evasion
							bonus = 4;
						} else if (party.currentmap == 38 & lookid == 11 | party.currentmap == 81 & lookid == 11) {//ralindor dex
							bonus = 5;
						} else if (party.currentmap == 0 & lookid == 12 | party.currentmap == 67 & lookid == 12) {//umbrak speed
							bonus = 6;
						} else if (party.currentmap == 0 & lookid == 11 | party.currentmap == 67 & lookid == 11) {//umbrak res paralysis
							bonus = 7;
						} else if (party.currentmap == 30 & lookid == 12 | party.currentmap == 94 & lookid == 12) {//elandor res poison
							bonus = 8;
						} else if (party.currentmap == 41 & lookid == 12) {//jotunheim res magic
							bonus = 9;
						} else if (party.currentmap == 36 & lookid == 11 | party.currentmap == 93 & lookid == 11) {//telsior res fire
							bonus = 10;
						} else if (party.currentmap == 21 & lookid == 11 | party.currentmap == 91 & lookid == 11) {//cabernus res crit
							bonus = 11;
						} else if (party.currentmap == 43 & lookid == 12 | party.currentmap == 86 & lookid == 12) {//niflheim res drain
							bonus = 12;
						}
						if (bonus > -1) {
							// Each blessing owns quest id 39+bonus, from 40 for bonus 1 to 51 for
							// bonus 12. A fulfilled status on that quest marks the monument as
							// already used.
							int geomancguild_questid = 39 + bonus;
							if (party.what_is_queststatus(geomancguild_questid).Equals("fulfilled")) {
								SceneMgr.GetComponent<PopupManager>().popup_MapMood("\nYou have already invoked this monument and received a blessing.\n\n",false,string.Empty);
							} else {
								string bonusdescr = "You read the carvings and they start to glow! You receive a blessing:\n";
								// Blessings permanently raise the base stats of all six players:
								// +5 for resistances, evasion and speed, +1 for strength and
								// dexterity.
								switch (bonus) {
									case 1:
										bonusdescr = bonusdescr+"All players +5 resist lightning !\n";
										for (int pl = 0; pl < 6; pl++) {
											players[pl].plbasereselec = players[pl].plbasereselec + 5;
										}
										break;
									case 2:
										bonusdescr = bonusdescr+"All players +5 resist cold !\n";
										for (int pl = 0; pl < 6; pl++) {
											players[pl].plbaserescold = players[pl].plbaserescold + 5;
										}
										break;
									case 3:
										bonusdescr = bonusdescr+"All players +1 strength !\n";
										for (int pl = 0; pl < 6; pl++) {
											players[pl].plbaseSTR = players[pl].plbaseSTR + 1;
										}
										break;
									case 4:
										bonusdescr = bonusdescr+"All players +5 evasion !\n";
										for (int pl = 0; pl < 6; pl++) {
											players[pl].plbaseevade = players[pl].plbaseevade + 5;
										}
										break;
									case 5:
										bonusdescr = bonusdescr+"All players +1 dexterity !\n";
										for (int pl = 0; pl < 6; pl++) {
											players[pl].plbaseDEX = players[pl].plbaseDEX + 1;
										}
										break;
									case 6:
										bonusdescr = bonusdescr+"All players +5 speed !\n";
										for (int pl = 0; pl < 6; pl++) {
											players[pl].plbasespeed = players[pl].plbasespeed + 5;
										}
										break;
									case 7:
										bonusdescr = bonusdescr+"All players +5 resist paralysis !\n";
										for (int pl = 0; pl < 6; pl++) {
											players[pl].plbaseresparal = players[pl].plbaseresparal + 5;
										}
										break;
									case 8:
										bonusdescr = bonusdescr+"All players +5 resist poison !\n";
										for (int pl = 0; pl < 6; pl++) {
											players[pl].plbaserespoison = players[pl].plbaserespoison + 5;
										}
										break;
									case 9:
										bonusdescr = bonusdescr+"All players +5 resist magic !\n";
										for (int pl = 0; pl < 6; pl++) {
											players[pl].plbaseresmagic = players[pl].plbaseresmagic + 5;
										}
										break;
									case 10:
										bonusdescr = bonusdescr+"All players +5 resist fire !\n";
										for (int pl = 0; pl < 6; pl++) {
											players[pl].plbaseresfire = players[pl].plbaseresfire + 5;
										}
										break;
									case 11:
										bonusdescr = bonusdescr+"All players +5 resist critical hits !\n";
										for (int pl = 0; pl < 6; pl++) {
											players[pl].plbaserescrit = players[pl].plbaserescrit + 5;
										}
										break;
									case 12:
										bonusdescr = bonusdescr+"All players +5 resist life draining !\n";
										for (int pl = 0; pl < 6; pl++) {
											players[pl].plbaseresdrain = players[pl].plbaseresdrain + 5;
										}
										break;
									default:
										Debug.LogWarning("untracked monument in map "+party.currentmap+", lookid "+lookid);
										break;
								}
								bonusdescr = bonusdescr+"\nYou also find a set of stones in your inventory that wasn't there before.";
								// An insignia item is added with every blessing, whichever stat
								// was raised; the boost_wish arguments are passed to
								// insignia_creator as written.
								party.partyinvitems.Add(insignia_creator.create_insignia(new Insignialootclass("geomancer",100,new Insignialootclass.boost_wish[]{new Insignialootclass.boost_wish(100,"random",-1,4,8),new Insignialootclass.boost_wish(50,"random",-1,6,10),new Insignialootclass.boost_wish(20,"random",-1,9,13),new Insignialootclass.boost_wish(100,"any_small"),new Insignialootclass.boost_wish(40,"any_small"),new Insignialootclass.boost_wish(15,"any_med")}), false));
								SceneMgr.GetComponent<PopupManager>().popup_MapMood(bonusdescr,false,string.Empty);
								Music_mgr.play_levelup_sound();
								// Marking the quest fulfilled is what makes the status check above
								// refuse a second blessing from this monument.
								party.update_quest_as_fulfilled(geomancguild_questid,false);
							}
						} else {
							Debug.LogWarning("untracked monument in map "+party.currentmap+", lookid "+lookid);
						}
					}
				} else {
					// Reached for info tiles whose lookid has no text and lies outside 10–12.
					MessageText.GetComponent<Text>().text = "YOU CANNOT MAKE OUT ANY READABLE TEXT.";
					Debug.LogWarning("map "+party.currentmap+" should have looktext for index "+lookid+" but hasn't.");
					counter_till_message_cleared = 9;
				}
			} else if (secret_tile.tile != -1) {
				// The secret tile's trigger number indexes themap.secretpassage_difficulties.
				int secretid = Tile.GetTrigger(last_set_LOOKcrosshair, (int)WorldFunctions.TileSet.secret);
				if (party.have_I_revealed_a_secret_here(party.currentmap, last_set_LOOKcrosshair.x, last_set_LOOKcrosshair.y)) {
					MessageText.GetComponent<Text>().text = "You see a previously discovered secret passage.";
					counter_till_message_cleared = 9;
				} else {
					bool newly_found = false;
					// A crosshair resting on a shown question-mark notification counts as found
					// without any roll.
					for (int testmarks = notifications_questionmarks_shown.Count, k = 0; k < testmarks; k++) {
						if (last_set_LOOKcrosshair.x == notifications_questionmarks_shown[k].x & last_set_LOOKcrosshair.y == notifications_questionmarks_shown[k].y) {
							newly_found = true;
						}
					}
					if (!newly_found) {
						// The rating in the y component of
						// partyskill_highestpl_and_aggregate_rating(10) is what gets rolled
						// against the find's difficulty.
						Int2 highestpl = party.partyskill_highestpl_and_aggregate_rating(10);
						int searcherskilllevel = highestpl.y;
						int difficulty_of_find = themap.secretpassage_difficulties[secretid];
						// The difficulty scale is 79% plus 7 points per level, so level 0 gives
						// 79% and level 3 gives 100%. A base difficulty of 50 at level 1 becomes
						// 50*86/100 = 43 with integer division.
						int difficultypercent = 79 + 7 * difficulty;
						difficulty_of_find = difficulty_of_find * difficultypercent / 100;
						//figure out search mood
						int modified_searcherskilllevel = calculate_perception_fluctuationoutcome(searcherskilllevel, true);
						// The rolled value is floored at 2, so any scaled difficulty of 0 or 1 is
						// always beaten.
						modified_searcherskilllevel = Mathf.Max(modified_searcherskilllevel, 2);
						if (modified_searcherskilllevel > difficulty_of_find) {
							// Skill gain is only checked after a successful roll, not for
							// question-mark discoveries.
							party.check_for_skillgain_in_combined_skilluse(10, difficulty);
							newly_found = true;
						} else {
							MessageText.GetComponent<Text>().text = "You notice nothing of interest.";
							counter_till_message_cleared = 9;
						}
					}
					if (newly_found) {
						Music_mgr.play_discovery_sound();
						MessageText.GetComponent<Text>().text = "You discover a secret passage !";
						counter_till_message_cleared = 9;
						// Recording the reveal makes later searches at this spot take the
						// previously-discovered branch.
						party.record_a_secret_being_revealed(party.currentmap,last_set_LOOKcrosshair.x,last_set_LOOKcrosshair.y);
					}
				}
			} else if (rdmfind_tile.tile != -1) {
				int rdmfindid = Tile.GetTrigger(last_set_LOOKcrosshair, 4);
				// A trigger of 0, or an id missing from rdmfind_specifics, is logged as an error
				// and nothing is found.
				if (rdmfindid > 0 & themap.rdmfind_specifics.ContainsKey(rdmfindid)) {
					if (party.have_I_looted_a_rdmfind_here(party.currentmap, last_set_LOOKcrosshair.x, last_set_LOOKcrosshair.y)) {
						if (rdmfindid == 12 & party.currentmap == 59) {//kratos chest
							MessageText.GetComponent<Text>().text = "You look down upon Kratos' open chest, heart gone.";
							counter_till_message_cleared = 9;
						} else {
							MessageText.GetComponent<Text>().text = "You previously found something here.  Now it is gone.";
							counter_till_message_cleared = 9;
							// The achievement check also runs when an already looted spot is
							// revisited.
							ach_check = DM.GetComponent<SaveLoadScript>().check_after_random_treasure_found(party.currentmap,last_set_LOOKcrosshair.x,last_set_LOOKcrosshair.y);
							if (!ach_check.Equals(string.Empty) && !DM.GetComponent<SaveLoadScript>().hide_all_popups) {
								SceneMgr.GetComponent<PopupManager>().popup_MapMood("ACHIEVEMENT MET:\n"+ach_check, false, "gold");
							}
						}
					} else {
						//figure out whether flag is already existing in tile info for "not found yet"
						bool newly_found = false;
						for (int testmarks = notifications_questionmarks_shown.Count, k = 0; k < testmarks; k++) {
							if (last_set_LOOKcrosshair.x == notifications_questionmarks_shown[k].x & last_set_LOOKcrosshair.y == notifications_questionmarks_shown[k].y) {
								newly_found = true;
							}
						}
						if (!newly_found) {//figure out search mood only if this was not marked as "yet-to-discover" item
							Int2 highestpl = party.partyskill_highestpl_and_aggregate_rating(10);
							int searcherskilllevel = highestpl.y;
							int difficulty_of_find = themap.rdmfind_specifics[rdmfindid].difficulty_to_get;
							int difficultypercent = 79 + 7 * difficulty;
							difficulty_of_find = difficulty_of_find * difficultypercent / 100;
							//figure out search mood
							int modified_searcherskilllevel = calculate_perception_fluctuationoutcome(searcherskilllevel, true);
							modified_searcherskilllevel = Mathf.Max(modified_searcherskilllevel, 2);
							if (modified_searcherskilllevel > difficulty_of_find) {
								newly_found = true;
							} else {
								MessageText.GetComponent<Text>().text = "You notice nothing of interest.";
								counter_till_message_cleared = 9;
							}
						}
						if (newly_found) {
							// The find is recorded as looted before anything is granted, so both
							// the special chest and normal loot are given only once.
							party.record_a_rdmfind_being_looted(party.currentmap,last_set_LOOKcrosshair.x,last_set_LOOKcrosshair.y);
							if (rdmfindid == 12 & party.currentmap == 59) {//kratos chest
								if (!DM.GetComponent<SaveLoadScript>().hide_all_popups) {
									SceneMgr.GetComponent<PopupManager>().popup_MapMood("You find Kratos' chest cracked open, and an odd-shaped blue object inside it. It feels powerful and magical, and you pick it up.\n<this is not an ordinary object, you need to discover more about it in order to use it>",false,"gold");
								}
								// This special find registers quests 32, 34, 35 and 36 instead of
								// calling give_loot, and grants no skill gain.
								party.register_new_quest_and_timestamp(32);
								party.register_new_quest_and_timestamp(34);
								party.register_new_quest_and_timestamp(35);
								party.register_new_quest_and_timestamp(36);
								Music_mgr.play_levelup_sound();
							} else {
								party.check_for_skillgain_in_combined_skilluse(10,difficulty);
								// Music is stopped before the discovery sound plays.
								Music_mgr.stop_music();
								Music_mgr.play_discovery_sound();
								ach_check = DM.GetComponent<SaveLoadScript>().check_after_random_treasure_found(party.currentmap,last_set_LOOKcrosshair.x,last_set_LOOKcrosshair.y);
								if (!ach_check.Equals(string.Empty) && !DM.GetComponent<SaveLoadScript>().hide_all_popups) {
									SceneMgr.GetComponent<PopupManager>().popup_MapMood("ACHIEVEMENT MET:\n"+ach_check, false, "gold");
								}
								// give_loot receives the whole rdmfind_specifics entry for this
								// trigger.
								give_loot(themap.rdmfind_specifics[rdmfindid]);
							}
						}
					}
				} else {
					Debug.LogError("invalid rdmfind id: "+rdmfindid+" in map: "+party.currentmap);
				}
			} else {
				MessageText.GetComponent<Text>().text = "You notice nothing of interest.";
				counter_till_message_cleared = 9;
			}
		} else {
			Debug.LogWarning("Search button click noted with LOOK_crosshair_active inactive");
		}
		// Runs after every outcome, including the case where look mode was inactive.
		check_for_actionable_tiles(false);
	}
	public void LookBtn_clicked() {
		clear_crosshair(); clear_pathfinding_variables(); clear_all_walkbuttons();
		StopLookBtn.SetActive(true); SearchBtn.SetActive(true);
		SceneMgr.GetComponent<SceneManagement>().change_key_active("search",true);
		LookModeactive = true;
		// The default target is the party's own square, kept when there is neither a question mark
		// nor an adjacent info tile.
		last_set_LOOKcrosshair.x = party.posx; last_set_LOOKcrosshair.y = party.posy;
		looktarget_adjacent_lbc = false;
		// The first question-mark notification takes priority over adjacent info tiles and does
		// not set looktarget_adjacent_lbc.
		if (notifications_questionmarks_shown.Count > 0) {
			last_set_LOOKcrosshair.x = notifications_questionmarks_shown[0].x;
			last_set_LOOKcrosshair.y = notifications_questionmarks_shown[0].y;
		} else {
			// Scans the 3x3 block around the party, including its own square. Later matches
			// overwrite earlier ones, so with info tiles at offsets (-1,0) and (1,-1) the
			// crosshair goes to (1,-1).
			for (int xx = -1; xx < 2; xx++) {
				for (int yy = -1; yy < 2; yy++) {
					info_tile = Tile.GetTile(new Int2(xx+party.posx, yy+party.posy), 10);
					if (info_tile.tile != -1) {
						last_set_LOOKcrosshair.x = xx+party.posx; last_set_LOOKcrosshair.y = yy+party.posy;
						looktarget_adjacent_lbc = true;
					}
				}
			}
		}
		show_green_LOOK_crosshair();
		// The selection is processed automatically only for an adjacent info tile found by the
		// scan.
		if (looktarget_adjacent_lbc) {
			process_LOOK_selection(new Int2(last_set_LOOKcrosshair.x,last_set_LOOKcrosshair.y),false);
		}
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("look view");
	}
	private void clear_LOOK_crosshair() {
		// Deletes the crosshair at the stored position, so it must run before
		// last_set_LOOKcrosshair is moved, or the old crosshair tile stays on layer 14.
		Tile.DeleteTile(last_set_LOOKcrosshair, 14);
		LOOK_crosshair_active = false;
	}
	private void show_green_LOOK_crosshair() {
		// This flag is what SearchBtn_clicked reads to decide whether there is a search target.
		LOOK_crosshair_active = true;
		Tile.SetTile(last_set_LOOKcrosshair, 14, 11, 189);
	}
}
