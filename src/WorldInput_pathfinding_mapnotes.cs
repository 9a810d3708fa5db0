/*
 * Moves the party across a tile map and drives the map-note panel. A click goes through
 * moveToward_with_CrossHair_set to moveToward, which runs an A* search over spOpenSteps (kept
 * sorted by f-score) and spClosedSteps. On success constructPathAndStartAnimationFromStep fills
 * shortestPath and calls popStepAndMove, which enters one tile, updates the world, then stores a
 * timed sequence for the next step or a dungeon-run move. pendingMove, currentStepAction and
 * safetyticker are shared by these methods and limit re-entry and runaway loops. The map-note
 * methods page through mapnotes four at a time, using mapnote_displaystart and mapnote_slotactive
 * (-1 means no selection).
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using SpriteTile;

using UnityEngine.UI;

public partial class WorldInput : MonoBehaviour {

	/// <summary>
	/// Returns the neighbours above, left, below and right that pass isValidTileCoord and are not
	/// yet closed, shuffled. Tiles too far from the party get no neighbours, which starves the
	/// search. Example: party at (10,10), tile (14,13) has a summed distance of 7 and is cut off if
	/// pathfind_boundary_absolut is 6.
	/// </summary>
	private List<Int2> walkableAdjacentTilesCoordForTileCoord(Int2 tileCoord) {
		tmp_watc = new List<Int2>();
		rdmorder_watc = new List<Int2>();
		
		int i = 0;
		if (Mathf.Abs(tileCoord.x - party.posx) + Mathf.Abs(tileCoord.y - party.posy) > pathfindboundary_absolut
		    | Mathf.Abs(tileCoord.x - party.posx) > pathfindboundary_x | Mathf.Abs(tileCoord.y - party.posy) > pathfindboundary_y )
		    {
		    	// too far away, search would break the game
		    } else {
			p1 = new Int2(tileCoord.x, tileCoord.y + 1);
			if (isValidTileCoord(p1) & !does_Int2list_contain_Int2(spClosedSteps, p1)) {
				tmp_watc.Add(p1);
				i++;
			}
			p2 = new Int2(tileCoord.x - 1, tileCoord.y);
			if (isValidTileCoord(p2) & !does_Int2list_contain_Int2(spClosedSteps, p2)) {
				tmp_watc.Add(p2);
				i++;
			}			
			p3 = new Int2(tileCoord.x, tileCoord.y - 1);
			if (isValidTileCoord(p3) & !does_Int2list_contain_Int2(spClosedSteps, p3)) {
				tmp_watc.Add(p3);
				i++;
			}
			p4 = new Int2(tileCoord.x + 1, tileCoord.y);
			if (isValidTileCoord(p4) & !does_Int2list_contain_Int2(spClosedSteps, p4)) {
				tmp_watc.Add(p4);
				i++;
			}
		}
		
		// Shuffle: each pass draws an index below the count left, because Random.Range with ints
		// excludes its upper bound. Example with three neighbours: draw from 0..2, then 0..1, then
		// 0, moving each pick into rdmorder_watc.
		for (; i > 0; i--) {
			movethis_watc = UnityEngine.Random.Range(0, i);
			rdmorder_watc.Add(new Int2(tmp_watc[movethis_watc].x, tmp_watc[movethis_watc].y));
			tmp_watc.RemoveAt(movethis_watc);
		}
		
		return rdmorder_watc;
	}

	/// <summary>
	/// Full reset of search, path, queued move and dungeon-run state; (-1,-1) in pendingMove and
	/// dungeon_run_direction means none.
	/// </summary>
	public void clear_pathfinding_variables() {
		spOpenSteps = new List<ShortestPathStep>();		
		spClosedSteps = new List<Int2>();
		
		shortestPath = new List<ShortestPathStep>();
		
		currentStepAction = false;
		pendingMove = new Int2(-1,-1);
		
		dungeon_run_in_process = false;
        shiftclicked_dgnrun_in_progress = false;
		
		dungeon_run_direction = new Int2(-1,-1);
		dungeon_run_tiles_visited = new List<Int2>();
		
		dungeon_run_restricted_to_ONE_so_far = false;
	}
	

	private void accelerate_all_cleanup_timers() {
	}
	
	
	
	// crosshair handling
	
	private void clear_crosshair() {
		waiting_for_crosshair_removal = false;
		Tile.DeleteTile(steptarget, (int)WorldFunctions.TileSet.crosshair_target);
	}
	
	private void show_green_crosshair() {	
		Tile.SetTile(steptarget, (int)WorldFunctions.TileSet.crosshair_target, 11, 189);
	}

	/// <summary>
	/// The timer only records when the red crosshair should go; the removal itself is triggered
	/// elsewhere through waiting_for_crosshair_removal.
	/// </summary>
	private void show_red_crosshair_with_timer(float waittimer) {
		Tile.SetTile(steptarget, (int)WorldFunctions.TileSet.crosshair_target, 11, 190);
		
		waiting_for_crosshair_removal = true;
		crosshair_removal_trigger = Time.time + waittimer;
	}
	
	// distinguish between screen clicks and recursive routine call
	private void moveToward_with_CrossHair_set(Int2 target) {
		// A negative steptarget means no crosshair is currently drawn.
		if (steptarget.x > -1 | steptarget.y > -1) { clear_crosshair(); }
	
		steptarget.x = target.x;
		steptarget.y = target.y;
		// The green crosshair is shown only for targets more than one step away. Example: party at
		// (5,5), target (6,5) has distance 1 and gets none.
		if (Mathf.Abs(target.x - party.posx) + Mathf.Abs(target.y - party.posy) > 1) { show_green_crosshair(); }
		moveToward(target, true);
	}
	
	
	
	
	// and then the rest
	
	public void moveToward(Int2 target, bool show_red_crosshair_if_not_acceptable) {
		// The target tile itself must be enterable, or the search never starts.
		if (!movementpossible(target)) {
			if (show_red_crosshair_if_not_acceptable) { show_red_crosshair_with_timer(1.5f); }
			
			return;
		}
		
		// While a step is in progress, the newest target overwrites any queued one; popStepAndMove
		// starts it when it next runs.
		if (currentStepAction) {
			pendingMove = new Int2(target.x, target.y);
			return;
		}
	
		spOpenSteps = new List<ShortestPathStep>();		
		spClosedSteps = new List<Int2>();
		
		shortestPath = new List<ShortestPathStep>();
		
		Int2 fromTileCoord = new Int2(party.posx, party.posy);
		Int2 toTileCoord = new Int2(target.x, target.y);
		
		// pathfind
		
		if (safetyticker > 0 & safetyticker < safeteythreshold) { safetyticker++; }
		
		if(fromTileCoord.x == toTileCoord.x && fromTileCoord.y == toTileCoord.y) {
			if (safetyticker > 0 & safetyticker < safeteythreshold) { safetyticker++; }
			
			clear_crosshair();
			return;
		}

		if (safetyticker > 0 & safetyticker < safeteythreshold) { safetyticker++; }

		// The start tile goes in with zero scores and no parent;
		// constructPathAndStartAnimationFromStep relies on that null parent to know where the path
		// begins.
		ShortestPathStep firstStep = new ShortestPathStep();
		firstStep.position = new Int2(fromTileCoord.x, fromTileCoord.y);
		insertInOpenSteps(firstStep);
		
		
		bool first_step_yet = true;
		
		// first_step_yet forces one pass even if the open list were empty. Reaching
		// safeteythreshold stops the search without a path.
		while((first_step_yet || spOpenSteps.Count > 0) && safetyticker < safeteythreshold) {
			first_step_yet = false;
			
			if (safetyticker > 0 & safetyticker < safeteythreshold) { safetyticker++; }

			
			// Index 0 holds the lowest f-score because insertInOpenSteps keeps the list sorted.
			ShortestPathStep currentStep = spOpenSteps[0];
			spClosedSteps.Add(new Int2(currentStep.position.x, currentStep.position.y));
			if (safetyticker > 0 & safetyticker < safeteythreshold) { safetyticker++; }
			
			spOpenSteps.RemoveAt(0);
			
			// Target reached: the path is built and the first move happens inside this call,
			// before the lists are cleared.
			if (currentStep.position.x == toTileCoord.x && currentStep.position.y == toTileCoord.y) {
				if (safetyticker > 0 & safetyticker < safeteythreshold) { safetyticker++; }
				
				constructPathAndStartAnimationFromStep(currentStep);
				
				spOpenSteps = new List<ShortestPathStep>();
				spClosedSteps = new List<Int2>();
				
				break;
			}
            
			List<Int2> walkableAdjacentTiles = walkableAdjacentTilesCoordForTileCoord(currentStep.position);
			foreach(Int2 pos in walkableAdjacentTiles) {
				if (safetyticker > 0 & safetyticker < safeteythreshold) { safetyticker++; }
				
				ShortestPathStep step = new ShortestPathStep();
				step.position = new Int2(pos.x, pos.y);
				
				
				int moveCost = costToMoveFromStep(currentStep, step);
				// Returns the index in the open list of the entry at the same position, or -1 when
				// none.
				int index_in_open = does_ShortestPathSteplist_contain_SPS(spOpenSteps, step); // faster with this structure because i only need to look once to find all positions
				
				if (index_in_open == -1) {
					step.parent = currentStep;
					step.gScore = currentStep.gScore + moveCost;
					step.hScore = computeHScoreFromCoord(step.position, toTileCoord);
						
					insertInOpenSteps (step);
				} else {
					step = spOpenSteps[index_in_open];
						
					// A cheaper route to a queued step: it takes the new parent and score, and is
					// removed and reinserted so the list stays sorted.
					if (currentStep.gScore + moveCost < step.gScore) {
						step.parent = currentStep;
						step.gScore = currentStep.gScore + moveCost;
						spOpenSteps.RemoveAt(index_in_open);
						insertInOpenSteps (step);
					}
				}
			}
		}
		
		// An empty path here means no route was found, or popStepAndMove already used up its only
		// step during this call; just_short_step keeps the red crosshair from showing then.
		if (shortestPath.Count == 0) {
			if (!just_short_step) { show_red_crosshair_with_timer(1.5f); }
			
			if (safetyticker > 0 & safetyticker < safeteythreshold) { safetyticker++; }
		}

	}
	
	
	/// <summary>
	/// Inserts before the first entry whose f-score (g+h) is equal or higher, so ties go ahead of
	/// older entries. Example: f-scores [4,6,6,8] and a new 6 lands at index 1.
	/// </summary>
	private void insertInOpenSteps(ShortestPathStep step) {
		int stepFScore = step.gScore + step.hScore;
		int count = spOpenSteps.Count;
		
		int i=0;
		for(; i < count; i++) {
			if(stepFScore <= spOpenSteps[i].gScore + spOpenSteps[i].hScore) {
				break;
			}
		}
		spOpenSteps.Insert(i, step);
	}
	
	/// <summary>
	/// Manhattan distance, e.g. (2,3) to (5,1) gives 3+2=5; with four-way moves at cost 1 it never
	/// overestimates.
	/// </summary>
	private int computeHScoreFromCoord(Int2 fromCoord, Int2 toCoord) {
		return Mathf.Abs(toCoord.x - fromCoord.x) + Mathf.Abs(toCoord.y - fromCoord.y);
	}
	
	/// <summary>
	/// Every move costs 1, so gScore is the number of steps from the start.
	/// </summary>
	private int costToMoveFromStep(ShortestPathStep fromStep, ShortestPathStep toStep) {
		return 1;
	}
	
	private void constructPathAndStartAnimationFromStep(ShortestPathStep step) {
		if (safetyticker > 0 & safetyticker < safeteythreshold) { safetyticker++; }
	
		shortestPath = new List<ShortestPathStep>();
		
		// the first and second steps seem identical, so i remove one
		if (step.parent != null) { shortestPath.Insert(0, step); }
		step = step.parent;
		
		// Walks back through parents, inserting at the front so the list runs from the first tile
		// to enter up to the target. The start tile, whose parent is null, is left out.
		while(step != null && safetyticker < safeteythreshold) {
			if (safetyticker > 0 & safetyticker < safeteythreshold) { safetyticker++; }
			
			if (step.parent != null) { shortestPath.Insert(0, step); }
			step = step.parent;
		}
		
			popStepAndMove();
			
	}
	
	
	private void popStepAndMove() {
			
		// A pending move is picked up before any path step, and the current path is dropped for
		// it.
		currentStepAction = false;
		
		if (pendingMove.x != -1 | pendingMove.y != -1) {
			Int2 newTarget = new Int2(pendingMove.x, pendingMove.y);
			
			pendingMove = new Int2(-1, -1);
			
			shortestPath = new List<ShortestPathStep>();
			
			// Restarting the search is refused once safetyticker has reached the threshold, so a
			// chain of queued moves cannot loop forever.
			if (safetyticker < safeteythreshold) {
				moveToward(newTarget, true);
			} else {
				Debug.LogWarning("killed the process due to safetyticker overrun");
			}
			return;
		}
		if (shortestPath.Count == 0) { clear_crosshair(); return; }
		
			ShortestPathStep s = shortestPath[0];
			
			// do things such as ticking away torches
			timepasses();
			
			// The tile is checked again because monsters and doors may have changed since the path
			// was planned; a blocked step throws away the whole path.
			if (movementpossible(s.position)) {
				shortestPath.RemoveAt(0);
				
				
				remove_party();
				
				
				party.posx = s.position.x;
				party.posy = s.position.y;
				
				// door sound
				door_tile = Tile.GetTile(new Int2(s.position.x, s.position.y), (int)WorldFunctions.TileSet.doorchest);
				// Entering a door/chest tile whose trigger is below 100 plays the door sound; with
				// a higher trigger no sound plays; any other tile plays the step sound.
				if (door_tile.tile != -1) {
					int t = Tile.GetTrigger(new Int2(s.position.x, s.position.y), (int)WorldFunctions.TileSet.doorchest);
					if (t < 100) { Music_mgr.play_door_sound(); }
				} else {
					Music_mgr.play_world_sound("step");
				}
				
				w_functions.draw_party();
				
				
				// check if monster popped up
				checkmonstersinvicinity();

			} else {
				show_red_crosshair_with_timer(1.5f);
				
				// somehow destroy path
				clear_pathfinding_variables();
		
				update_lighting(); // show lighting independent of pathfinding issues
			}

			// keep checking for things going on
			check_for_actionable_tiles(false);
			// These world updates run after every step attempt, whether the party moved or was
			// blocked.
			w_functions.despawnmonsters();
			spawnmonsters();
			

			// monsters react and despawn
			plfightcheck();
			
			w_functions.monstermoves();
			
			w_functions.party_timepasses();
		
		
			// move schedule and interrupt
			float stepdelay = (-0.999f + given_stepdelay) / 100 * 2.0f;
			if (stepdelay < 0.0001f) { stepdelay = 0.0001f; }
		
		// A fight stops further movement: no next step or dungeon-run move is scheduled.
		if (fights > 0) {
			prepare_for_fight();
		} else {
			if (shortestPath.Count == 0) {
				clear_crosshair();
			
				// handle dungeon run commands		
				if (dungeon_run_in_process & !has_dungeon_run_taken_me_here_before() & (party.dungeon_run_active
                    | (DM.GetComponent<SaveLoadScript>().hiddendungeon_run_walkmode | shiftclicked_dgnrun_in_progress))) {						
					dungeon_run_tiles_visited.Add(new Int2(party.posx, party.posy));
				
					
					// dungeon_run_restricted_to_ONE_so_far is set once a tile offers no other
					// options; any later tile with options then ends the run. Example: a plain
					// corridor sets the flag, and the next side opening stops the party there.
					if (can_I_continue_dungeon_run_direction()) {
						bool case_special = false;
						if (tell_me_direction_options_without_turnback_or_go(dungeon_run_direction).Count > 0 & dungeon_run_restricted_to_ONE_so_far) { case_special=true; }
				
						if (case_special) { stop_dungeon_run("routine says stop"); }
						else {							
							if (tell_me_direction_options_without_turnback_or_go(dungeon_run_direction).Count == 0) { dungeon_run_restricted_to_ONE_so_far=true; }
							
							going_through_timed_sequence = true;
							sequencetrigger = Time.time + stepdelay;
							sequence_instructions = "execute_dungeon_run_move";
						}
					} else {
						// The current direction is blocked: with exactly one option the run turns
						// into it, with none or two it stops, and any other count is logged as an
						// error and stops.
						List<Int2> option_tiles = tell_me_direction_options_without_turnback_or_go(dungeon_run_direction);
						if (option_tiles.Count == 0) { stop_dungeon_run("nowhere to go"); }
						else if (option_tiles.Count == 2) { stop_dungeon_run("can't decide between 2 directions"); }
						else if (option_tiles.Count == 1) {
							dungeon_run_restricted_to_ONE_so_far = true;
							dungeon_run_direction = new Int2(option_tiles[0].x, option_tiles[0].y);
							
							going_through_timed_sequence = true;
							sequencetrigger = Time.time + stepdelay;
							sequence_instructions = "execute_dungeon_run_move";
						} else {
							Debug.LogError("unreasonable sideway options: " + option_tiles.Count);
							stop_dungeon_run("unreasonable sideays options detected");
						}
					}
				}
			} else {
				// Path steps remain: stores the trigger time and instruction string for the next
				// step.
				going_through_timed_sequence = true;
				sequencetrigger = Time.time + stepdelay;
				sequence_instructions = "popStepAndMove";
			}
		}
			
	}
	
	
	/// <summary>
	/// Allowed x runs from 1 to map width minus 1, and y likewise; e.g. width 64 allows x 1..63.
	/// Later checks may overturn earlier ones, so their order matters.
	/// </summary>
	public bool movementpossible (Int2 placement) {
		bool possible = true;
		if (placement.x < 1 | placement.y < 1 | placement.x > Tile.GetMapSize().x - 1 | placement.y > Tile.GetMapSize().y - 1) { possible = false; }
		else {
			bg_tile = Tile.GetTile(new Int2(placement.x, placement.y), (int)WorldFunctions.TileSet.bg_a);
			fg_tile = Tile.GetTile(new Int2(placement.x, placement.y), (int)WorldFunctions.TileSet.bg_a_or);
			entity_tile = Tile.GetTile(new Int2(placement.x, placement.y), (int)WorldFunctions.TileSet.entity);
			doorchest_tile = Tile.GetTile(new Int2(placement.x, placement.y), (int)WorldFunctions.TileSet.doorchest);
			secret_tile = Tile.GetTile(new Int2(placement.x, placement.y), (int)WorldFunctions.TileSet.secret);
			
			tile_parameters = DM.GetComponent<TileParameters>();
						
			// The party's own tile and any tile holding an entity are always refused.
			if (party.posx == placement.x & party.posy == placement.y) { possible = false; }
			else if (entity_tile.tile != -1) { possible = false; } // there's something on this tile
			else if (bg_tile.tile != -1) {
				if (!tile_parameters.give_tile_walkproperty(bg_tile.set, bg_tile.tile)) {
					bool fg_brdgok = false;
					if (fg_tile.tile != -1 && tile_parameters.give_tile_bridgeproperty(fg_tile.set, fg_tile.tile)) { fg_brdgok = true; }
					if (!fg_brdgok) { possible = false; }
				}
				
				if (fg_tile.tile != -1 && !tile_parameters.give_tile_walkproperty(fg_tile.set, fg_tile.tile)) { possible = false; }
				
				// doorchest stuff
				if (doorchest_tile.tile != -1) {
					// The door/chest trigger can override the terrain result: 1 always allows, 9
					// always refuses, other values below 10 depend on the party having unlocked
					// this spot, and 10 or above leave the terrain result.
					int doorinfo = Tile.GetTrigger(new Int2(placement.x, placement.y), (int)WorldFunctions.TileSet.doorchest);
					
					if (doorinfo == 1) { possible = true; }
					else if (doorinfo == 9) { possible = false; }
					else if (doorinfo < 10) {
						possible = party.have_I_unlocked_a_door_here(party.currentmap, placement.x, placement.y);							
					}
				}
				
				// A secret tile overrides everything above: it is passable only once revealed.
				if (secret_tile.tile != -1) { possible = party.have_I_revealed_a_secret_here(party.currentmap, placement.x, placement.y); }
			}
		}
		return possible;
	}




	private void init_mapnotes() {
		mapnotes = party.what_mapnotes_are_in_this_map(party.currentmap);
		// Mathf.Min(0, Count-1) yields 0 when notes exist and -1 when the list is empty;
		// display_mapnotelist treats -1 as empty.
		mapnote_displaystart = Mathf.Min(0, mapnotes.Count - 1);
		mapnote_slotactive = -1;
	}
	
	private void set_static_mapnote_buttons() {
		MapNoteAddBtn.SetActive(true);
		MapNoteInstructionLabel.SetActive(true);
		MapNoteDeleteBtn.SetActive(false);
		MapNoteUnselectBtn.SetActive(false);
	}
	
	private void display_mapnotelist() {
		hide_mapnote_shown();
	
		set_static_mapnote_buttons();

		if (mapnotes.Count == 0 | mapnote_displaystart == -1) {
			MapNoteSlots[0].SetActive(false);
			MapNoteSlots[1].SetActive(false);
			MapNoteSlots[2].SetActive(false);
			MapNoteSlots[3].SetActive(false);
			
			MapNoteCounterText.GetComponent<Text>().text = "NO NOTES\nYET";
		} else {
			int moving_index = 0;
			string ydistance;
			string xdistance;
			
			int mapnote_count = mapnotes.Count;
			// Fills up to four slots starting at mapnote_displaystart and hides the slots past the
			// end of the list.
			for (int c = 0; c < 4; c++) {
				if (mapnote_count > mapnote_displaystart+c) {
					ydistance = string.Empty;
					xdistance = string.Empty;
	
					moving_index++;
					MapNoteSlots[c].SetActive(true);

					MapNoteSlot_highlight[c].SetActive(false);
					MapNoteSlot_name[c].GetComponent<Text>().text = mapnotes[mapnote_displaystart+c].note;
					
					// The offset to the note is shown as a count of tiles north or south, then
					// east or west. Example: note at (12,20), party at (10,25) gives "5S  2E".
					if (mapnotes[mapnote_displaystart+c].pos.y > party.posy) { ydistance += (mapnotes[mapnote_displaystart+c].pos.y - party.posy) + "N"; }
					else if (mapnotes[mapnote_displaystart+c].pos.y < party.posy) { ydistance += (party.posy - mapnotes[mapnote_displaystart+c].pos.y) + "S"; }
					if (mapnotes[mapnote_displaystart+c].pos.x > party.posx) { xdistance += (mapnotes[mapnote_displaystart+c].pos.x - party.posx) + "E"; }
					else if (mapnotes[mapnote_displaystart+c].pos.x < party.posx) { xdistance += (party.posx - mapnotes[mapnote_displaystart+c].pos.x) + "W"; }
					
					if (ydistance.Equals(string.Empty) & xdistance.Equals(string.Empty)) { MapNoteSlot_coords[c].GetComponent<Text>().text = "YOU ARE HERE"; }
					else if (ydistance.Equals(string.Empty) | xdistance.Equals(string.Empty)) { MapNoteSlot_coords[c].GetComponent<Text>().text = ydistance + xdistance; }
					else { MapNoteSlot_coords[c].GetComponent<Text>().text = ydistance + "  " + xdistance; }
					
					
					// The slot colour comes from the note's type, and an unknown type keeps the
					// slot's previous colour.
					if (mapnote_colors.ContainsKey(mapnotes[mapnote_displaystart+c].notetype)) {
						MapNoteSlots[c].GetComponent<Image>().color = mapnote_colors[mapnotes[mapnote_displaystart+c].notetype];
					} else { Debug.LogWarning("unsupported mapnote colour/type: " + mapnotes[mapnote_displaystart+c].notetype); }
				} else {
					MapNoteSlots[c].SetActive(false);
				}
			}
			
			// Example: with nine notes, start 0 shows "NOTES\n1-4 OF 9", and start 8 shows
			// "NOTE\n9 OF 9".
			if (moving_index == 1) { MapNoteCounterText.GetComponent<Text>().text = "NOTE\n" + (mapnote_displaystart+moving_index) + " OF " + mapnotes.Count; }
			else { MapNoteCounterText.GetComponent<Text>().text = "NOTES\n" + (mapnote_displaystart+1) + "-" + (mapnote_displaystart+moving_index) + " OF " + mapnotes.Count; }
		} // end list existing mapnotes
		
		// Plus is shown only while notes lie beyond this page. Example: nine notes, start 4 gives
		// 5 > 4, so it is shown; at start 8 it is hidden.
		MapNotePlusBtn.SetActive(mapnotes.Count-4 > mapnote_displaystart);
		MapNoteMinusBtn.SetActive(mapnote_displaystart > 0);
	}
	
	public void mapnote_clicked(int slotindex) {
		// slotindex counts within the visible page, so the note is mapnotes[mapnote_displaystart +
		// slotindex].
		if (mapnotes.Count <= mapnote_displaystart + slotindex) {
			Debug.LogError("mapnote_slot " + slotindex + " click with display start " + mapnote_displaystart + " violates array count of " + mapnotes.Count);
		} else {
			hide_mapnote_shown();
			
			mapnote_slotactive = slotindex;
			MapNoteSlot_highlight[mapnote_slotactive].SetActive(true);
			
			// center mapview on mapnote
			mapmode_currentx = Mathf.Min(mapnotes[mapnote_displaystart + slotindex].pos.x, Tile.GetMapSize().x - (int)TheCamera.GetComponent<Camera>().orthographicSize);
			mapmode_currenty = Mathf.Min(mapnotes[mapnote_displaystart + slotindex].pos.y, Tile.GetMapSize().y - (int)(TheCamera.GetComponent<Camera>().orthographicSize / 1.5f));
			set_tileposition(mapmode_currentx, mapmode_currenty, false);
			
			
			MapNoteAddBtn.SetActive(false);
			MapNoteInstructionLabel.SetActive(false);
			MapNoteDeleteBtn.SetActive(true);
			MapNoteUnselectBtn.SetActive(true);
		}
	}
	
	public void mapnote_deletenoteBtn_clicked() {
		if (mapnote_slotactive > -1) {
			if (mapnotes.Count <= mapnote_displaystart + mapnote_slotactive) {
				Debug.LogError("mapnote_slotactive " + mapnote_slotactive + " DELETE request with display start " + mapnote_displaystart + " violates array count of " + mapnotes.Count);
			} else {
				// The note is deleted by matching map, position, type and text.
				mn_mnd = mapnotes[mapnote_displaystart+mapnote_slotactive];

				party.delete_mapnote(party.currentmap, mn_mnd.pos.x, mn_mnd.pos.y, mn_mnd.notetype, mn_mnd.note);
				
				mapmode_currentx = party.posx;
				mapmode_currenty = party.posy;
				
				// Reloading resets mapnote_displaystart to the first page and clears the
				// selection, so display_mapnotelist sees no stale slot index.
				init_mapnotes();		
				LOS_script.add_mapnotes_to_map(mapnotes);
	
				display_mapnotelist();
			}
		} else { Debug.LogError("accepting mapnote DELETE click but none active??"); }
	}
	
	public void process_mapnotename_change() {
			// Keeps only ASCII letters, digits, spaces and commas, then upper-cases the result.
			// Example: "Fire-pit!" becomes "FIREPIT". Adding needs at least two characters.
			mapnote_proposed_name = Regex.Replace( MapNoteProposedNameEntryField.GetComponent<InputField>().text, "[^a-zA-Z0-9 ,]", "" ).ToUpper();
			MapNoteProposedNameEntryField.GetComponent<InputField>().text = mapnote_proposed_name + "";
		MapNoteAddThisNoteBtn.SetActive(mapnote_proposed_name.Length > 1);
	}
	
	private void clear_mapnotedetail() {
		mapnote_proposed_name = string.Empty;
		MapNoteProposedNameEntryField.GetComponent<InputField>().text = mapnote_proposed_name + "";
		
		// Red is the default colour for a new note.
		change_mapnote_color_to("red");
		
		MapNoteAddThisNoteBtn.SetActive(false);
	}
	
	public void mapnote_addnoteBtn_clicked() {
		clear_mapnotedetail();
		MapNoteDetailEntryPanel.SetActive(true);
		SceneMgr.GetComponent<SceneManagement>().change_key_state("map note interface");
	}
	
	public void mapnote_unselectBtn_clicked() {
		hide_mapnote_shown(); // simply hides highlight
		set_static_mapnote_buttons(); // back to defaults
	}
	
	
	
	private void hide_mapnote_shown() {
		if (mapnote_slotactive > -1) {
			// An out-of-range selection is only logged; the view still returns to the party and
			// the selection is still cleared.
			if (mapnotes.Count <= mapnote_displaystart + mapnote_slotactive) {
				Debug.LogError("mapnote_slotactive " + mapnote_slotactive + " HIDE request with display start " + mapnote_displaystart + " violates array count of " + mapnotes.Count);
			} else {
				MapNoteSlot_highlight[mapnote_slotactive].SetActive(false);
			}
			
			mapmode_currentx = party.posx;
			mapmode_currenty = party.posy;
			set_tileposition(mapmode_currentx, mapmode_currenty, false);
			
			mapnote_slotactive = -1;
		}
	}
	
	public void mapnotes_plusBtn_clicked() {
		hide_mapnote_shown();
		
		set_static_mapnote_buttons();
		
		mapnote_displaystart += 4;
		// Paging past the end is logged and clamped so that only the last note is shown.
		if (mapnotes.Count <= mapnote_displaystart) {
			Debug.LogError("mapnote_displaystart should not have increased to " + mapnote_displaystart + " because array count is " + mapnotes.Count);
			mapnote_displaystart = mapnotes.Count - 1; // show last one
		}
		
		display_mapnotelist();
	}
	
	public void mapnotes_minusBtn_clicked() {
		hide_mapnote_shown();
		
		set_static_mapnote_buttons();
		
		mapnote_displaystart -= 4;
		// Paging below zero is logged and reset to the first page, or to -1 when there are no
		// notes.
		if (0 > mapnote_displaystart) {
			Debug.LogError("mapnote_displaystart should not have decreased to " + mapnote_displaystart);
			mapnote_displaystart = Mathf.Min(0, mapnotes.Count - 1);
		}

		display_mapnotelist();
	}
	
	public void cancel_mapnoteadditionBtn_clicked() {
		MapNoteDetailEntryPanel.SetActive(false);
		SceneMgr.GetComponent<SceneManagement>().change_key_state("map view");
	}
	
	public void change_mapnote_color_to(string colorname) {

		if (mapnote_colors.ContainsKey(colorname)) {
			// An unknown colour name falls back to red, so "red" must be a key in both
			// mapnote_colors and mapnote_colors_ID.
			mapnote_proposed_color = string.Empty + colorname;
		} else {
			Debug.LogWarning("unsupported mapnote colour/type: " + colorname);
			mapnote_proposed_color = "red";
		}
								
		// Exactly one tick mark stays visible: all are cleared, then the one whose index
		// mapnote_colors_ID gives for the colour is shown.
		for (int i = 0; i < MapNoteColorTickmarks.Count; i++) { MapNoteColorTickmarks[i].SetActive(false); }

		MapNoteColorTickmarks[mapnote_colors_ID[mapnote_proposed_color]].SetActive(true);
	}
	
	public void add_this_mapnodeBtn_clicked() {
		// A new note is placed on the party's current tile, not on the tile the map view is
		// showing.
		party.add_mapnote_to_this_map(party.currentmap, party.posx, party.posy, mapnote_proposed_color, mapnote_proposed_name);
		
		init_mapnotes();
		LOS_script.add_mapnotes_to_map(mapnotes);

		display_mapnotelist();
		
		cancel_mapnoteadditionBtn_clicked();
	}
	
	
	private void show_mapnote_info_and_panels() {		
		MapNoteActionPanel.SetActive(true);
		MapNoteListPanel.SetActive(true);
		
		MapNoteDetailEntryPanel.SetActive(false);

		display_mapnotelist();
	}
	
	private void hide_mapnote_info_and_panels() {
		MapNoteActionPanel.SetActive(false);
		MapNoteListPanel.SetActive(false);

		MapNoteDetailEntryPanel.SetActive(false);
	}
	
	
	public void hide_powernodepanel() {
		PowerNodePanel.SetActive(false);		
	}
	
	
	// for dynamic actionable tiles
	
	private void define_usable_tiles() {
		// Keys have the form set@tile and map to a usability type name.
		each_tile_combination_and_their_usability_type = new Dictionary<string, string>();
		
		each_tile_combination_and_their_usability_type.Add("4@124", "daily mana fountain");
		each_tile_combination_and_their_usability_type.Add("4@125", "daily health fountain");
		
		// power node
		each_tile_combination_and_their_usability_type.Add("2@100", "power node");
		
		// 4@87, 4@88
		each_tile_combination_and_their_usability_type.Add("4@87", "daily health fountain");
		each_tile_combination_and_their_usability_type.Add("4@88", "daily mana fountain");
		
		// traps
		for (int i = 1; i < 17; i++) { each_tile_combination_and_their_usability_type.Add("10@" + (143+i), "trigger@" + i); }
		
		
		// Specs are defined only for the three named types; the trap entries get none.
		Types_of_usabilities = new Dictionary<string, Usable_Tile_Specs>();
		
		Types_of_usabilities.Add("daily mana fountain", new Usable_Tile_Specs("YOU DRINK AND REGAIN FULL MANA!", "IT SEEMS TEMPORARILY DEPLETED.\n", true, false, "mana refill"));
		Types_of_usabilities.Add("daily health fountain", new Usable_Tile_Specs("YOU DRINK AND REGAIN FULL HEALTH!", "IT SEEMS TEMPORARILY DEPLETED.\n", true, false, "health refill"));
		Types_of_usabilities.Add("power node", new Usable_Tile_Specs("YOU SENSE IMMENSE POWER!", "IT SEEMS TEMPORARILY DEPLETED.\n", true, true, "power node"));
	}
	
	
	/// <summary>
	/// Copies the given strings, in order, into a new list.
	/// </summary>
	private List<string> create_list(params string[] stringlist) {
		List<string> newlist = new List<string>();
		foreach (string s in stringlist) {
			newlist.Add(s);
		}
		return newlist;
	}
	
}
