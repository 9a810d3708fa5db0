/*
 * Applies the current map's entry impacts whose quest conditions all hold. For each entry in
 * themap.impacts_on_mapentry, up to seven requirement lists are checked against the party's quest
 * statuses ("unknown", "open", "fulfilled", "rewarded"). Only when every listed quest matches does
 * the impact run: it rewards, fulfils and starts quests, raises spawner kill counts, deletes and
 * places tiles, removes or adds teleport points and adds light sources. Tile, teleport and light
 * entries are strings split on 'x' or '@' and parsed with int.TryParse, and malformed entries are
 * logged and skipped. The _eqtmc variables are class-level scratch state that each iteration
 * reuses.
 */
using UnityEngine;
using SpriteTile;

public partial class WorldInput : MonoBehaviour {
	public void execute_questtriggered_mapchanges() {
		// Impacts are evaluated one after another in list order. Quest updates made by an earlier
		// impact therefore change the statuses that later impacts are tested against in the same
		// call.
		for (int i = 0; i < themap.impacts_on_mapentry.Count; i++) {
			oneimpact_eqtmc = themap.impacts_on_mapentry[i];
			// All requirement lists are combined with AND. An empty list adds no condition, so an
			// impact whose lists are all empty runs on every call.
			bool all_triggers_apply = true;
			to_be_unkown = oneimpact_eqtmc.quests_that_are_requirements_to_be_ungiven;
			for (int k = 0; k < to_be_unkown.Count; k++) {
				if (!party.what_is_queststatus(to_be_unkown[k]).Equals("unknown")) {
					all_triggers_apply = false;
				}
			}//ungiven quests
			to_be_open = oneimpact_eqtmc.quests_that_are_requirements_to_be_open;
			for (int p = 0; p < to_be_open.Count; p++) {
				if (!party.what_is_queststatus(to_be_open[p]).Equals("open")) {
					all_triggers_apply = false;
				}
			}//open quests
			to_be_fulfilled = oneimpact_eqtmc.quests_that_are_requirements_to_be_completed_but_unrewarded;
			for (int r = 0; r < to_be_fulfilled.Count; r++) {
				if (!party.what_is_queststatus(to_be_fulfilled[r]).Equals("fulfilled")) {
					all_triggers_apply = false;
				}
			}//fulfilled quests
			to_be_rewarded = oneimpact_eqtmc.quests_that_are_requirements_to_be_rewarded;
			if (to_be_rewarded.Count > 0) {
			}
			for (int rew = 0; rew < to_be_rewarded.Count; rew++) {
				if (!party.what_is_queststatus(to_be_rewarded[rew]).Equals("rewarded")) {
					all_triggers_apply = false;
				}
			}//rewarded quests
			to_be_UNrewarded = oneimpact_eqtmc.quests_that_are_requirements_to_be_UNrewarded;
			for (int unrew = 0; unrew < to_be_UNrewarded.Count; unrew++) {
				// Passes when the status is "open" or "fulfilled"; "unknown" and "rewarded" both
				// fail.
				if (!party.what_is_queststatus(to_be_UNrewarded[unrew]).Equals("open") & !party.what_is_queststatus(to_be_UNrewarded[unrew]).Equals("fulfilled")) {
					all_triggers_apply = false;
				}
			}//fulfilled OR open quests ONLY
			to_be_DONE_whether_or_not_rewarded = oneimpact_eqtmc.quests_that_are_requirements_to_be_completed_or_rewarded;
			for (int eitherdone = 0; eitherdone < to_be_DONE_whether_or_not_rewarded.Count; eitherdone++) {
				// Passes for "fulfilled" or "rewarded", so the impact still fires after the reward
				// has been handed out.
				if (!party.what_is_queststatus(to_be_DONE_whether_or_not_rewarded[eitherdone]).Equals("rewarded") & !party.what_is_queststatus(to_be_DONE_whether_or_not_rewarded[eitherdone]).Equals("fulfilled")) {
					all_triggers_apply = false;
				}
			}//fulfilled OR rewarded quests
			to_be_UNKNOWN_OR_OPEN = oneimpact_eqtmc.quests_that_are_requirements_to_be_NOT_completed_or_rewarded;
			for (int eitherpending = 0; eitherpending < to_be_UNKNOWN_OR_OPEN.Count; eitherpending++) {
				// Passes for "open" or "unknown"; negating the OR means any "fulfilled" or
				// "rewarded" quest in this list blocks the impact.
				if (!(party.what_is_queststatus(to_be_UNKNOWN_OR_OPEN[eitherpending]).Equals("open") | party.what_is_queststatus(to_be_UNKNOWN_OR_OPEN[eitherpending]).Equals("unknown"))) {
					all_triggers_apply = false;
				}
			}//opened OR unknown quests
			if (all_triggers_apply) {
				// Order is rewards first, then fulfilments, then newly started quests. Gold and
				// experience are taken from the first two entries returned by quest_ref and passed
				// along with the saved difficulty.
				for (int rew = 0; rew < oneimpact_eqtmc.quests_this_rewards.Count; rew++) {
					rewards_eqtmc = quest_ref.what_is_gold_and_exp_gain_from_quest_reward(oneimpact_eqtmc.quests_this_rewards[rew]);
					party.update_partyquest_as_rewarded(oneimpact_eqtmc.quests_this_rewards[rew], rewards_eqtmc[0], rewards_eqtmc[1], DM.GetComponent<SaveLoadScript>().what_is_difficulty());
				}//reward quests
				for (int rew = 0; rew < oneimpact_eqtmc.quests_this_completes.Count; rew++) {
					party.update_quest_as_fulfilled(oneimpact_eqtmc.quests_this_completes[rew],false);
				}//fullfill quests
				for (int rew = 0; rew < oneimpact_eqtmc.quests_this_starts.Count; rew++) {
					party.register_new_quest_and_timestamp(oneimpact_eqtmc.quests_this_starts[rew]);
				}//open new quests
				if (oneimpact_eqtmc.deactivate_spawners) {
					for (int n = 0; n < oneimpact_eqtmc.deactivate_what_spawners.Count; n++) {
						spawnerindex_eqtmc = oneimpact_eqtmc.deactivate_what_spawners[n];
						// A spawner index beyond themap.monsterspawners is only logged, which also
						// avoids an out-of-range access.
						if (themap.monsterspawners.Count > spawnerindex_eqtmc) {
							monskilledeverfromthisspawner_eqtmc = what_is_spawncount(party.currentmap, spawnerindex_eqtmc);
							// The kill count is only ever raised to maxever_spawnedgroups, never
							// lowered. Example: with a max of 4, a count of 1 is overridden to 4,
							// while a count of 5 is left untouched.
							if (monskilledeverfromthisspawner_eqtmc < themap.monsterspawners[spawnerindex_eqtmc].maxever_spawnedgroups) {
								party.override_spawnergroupkill(spawnerindex_eqtmc, themap.monsterspawners[spawnerindex_eqtmc].maxever_spawnedgroups);
							}
						} else {
							Debug.LogWarning("deactivating more spawners than present: #"+spawnerindex_eqtmc);
						}
					}
				}//deactivate spawners
				if (oneimpact_eqtmc.changes_tiles) {
					for (int t = 0; t < oneimpact_eqtmc.tiles_it_removes.Count; t++) {
						// Remove entries read layer, x and y joined by 'x': "3x10x12" deletes the
						// tile at (10,12) on layer 3. The single & evaluates all TryParse calls
						// even after one fails.
						tiledata_eqtmc = oneimpact_eqtmc.tiles_it_removes[t].Split('x');
						layerid_eqtmc = 0; xcoord_eqtmc = 0; ycoord_eqtmc = 0;
						if (int.TryParse(tiledata_eqtmc[0],out layerid_eqtmc) & int.TryParse(tiledata_eqtmc[1],out xcoord_eqtmc) & int.TryParse(tiledata_eqtmc[2],out ycoord_eqtmc)) {
							Tile.DeleteTile(new Int2(xcoord_eqtmc, ycoord_eqtmc), layerid_eqtmc);
						} else {
							Debug.LogError("un-parseable tile_remove data in mapentryimpact: "+oneimpact_eqtmc.tiles_it_removes[t]);
						}
					}//remove tiles
					for (int t = 0; t < oneimpact_eqtmc.tiles_it_sets.Count; t++) {
						// Set entries add a set id and a tile id: "2x5x7x10x45" places tile 45 of
						// set 10 at (5,7) on layer 2.
						tiledata_eqtmc = oneimpact_eqtmc.tiles_it_sets[t].Split('x');
						layerid_eqtmc = 0; xcoord_eqtmc = 0; ycoord_eqtmc = 0; setid_eqtmc = 0; tileid_eqtmc = 0;
						if (int.TryParse(tiledata_eqtmc[0],out layerid_eqtmc) & int.TryParse(tiledata_eqtmc[1],out xcoord_eqtmc) & int.TryParse(tiledata_eqtmc[2],out ycoord_eqtmc) & int.TryParse(tiledata_eqtmc[3],out setid_eqtmc)& int.TryParse(tiledata_eqtmc[4],out tileid_eqtmc)) {
							Tile.SetTile(new Int2(xcoord_eqtmc, ycoord_eqtmc), layerid_eqtmc, new TileInfo(setid_eqtmc, tileid_eqtmc));
							// Tiles from set 10 also receive a trigger number, derived from the
							// band the tile id falls in so that each band counts up from 1.
							if (setid_eqtmc == 10) {
								trigger_eqtmc = 0;
								// Examples: tile 5 gives trigger 6, tile 45 gives 6 (45-39), tile
								// 70 gives 11, tile 182 gives 3. An id outside every band, such as
								// 15, leaves the trigger at 0 and only logs an error, while the
								// tile itself stays placed.
								if (tileid_eqtmc > -1 & tileid_eqtmc < 12) {//doors etc
									trigger_eqtmc = tileid_eqtmc + 1;
								} else if (tileid_eqtmc > 19 & tileid_eqtmc < 32) {//boxes etc
									trigger_eqtmc = tileid_eqtmc - 19;
								} else if (tileid_eqtmc > 39 & tileid_eqtmc < 52) {//holes, chests etc
									trigger_eqtmc = tileid_eqtmc - 39;
								} else if (tileid_eqtmc > 59 & tileid_eqtmc < 84) {//more holes
									trigger_eqtmc = tileid_eqtmc - 59;
								} else if (tileid_eqtmc > 99 & tileid_eqtmc < 108) {//monument
									trigger_eqtmc = tileid_eqtmc - 99;
								} else if (tileid_eqtmc > 119 & tileid_eqtmc < 127) {//monument
									trigger_eqtmc = tileid_eqtmc - 119;
								} else if (tileid_eqtmc > 139 & tileid_eqtmc < 144) {//monument
									trigger_eqtmc = tileid_eqtmc - 139;
								} else if (tileid_eqtmc > 159 & tileid_eqtmc < 172) {//holes, chests etc
									trigger_eqtmc = tileid_eqtmc - 159;
								} else if (tileid_eqtmc > 179 & tileid_eqtmc < 186) {//holes etc
									trigger_eqtmc = tileid_eqtmc - 179;
								}
								if (trigger_eqtmc > 0) {
									Tile.SetTrigger(new Int2(xcoord_eqtmc, ycoord_eqtmc), layerid_eqtmc, trigger_eqtmc);
								} else {
									Debug.LogError("dynamically set tile from system set #10, tileid "+tileid_eqtmc+" but not within the expected ranges, so could not set trigger.");
								}
							}
						} else {
							Debug.LogError("un-parseable tile_set data in mapentryimpact: "+oneimpact_eqtmc.tiles_it_sets[t]);
						}
					}//place things
				} else {
					// With changes_tiles false, the listed removes and sets are ignored; the
					// warning prints the set count before the remove count.
					if (oneimpact_eqtmc.tiles_it_removes.Count+oneimpact_eqtmc.tiles_it_sets.Count > 0) {
						Debug.LogWarning("not requesting tile changes, but listing sets/removes: "+oneimpact_eqtmc.tiles_it_sets.Count+"/"+oneimpact_eqtmc.tiles_it_removes.Count);
					}
				}
				if (oneimpact_eqtmc.removes_teleportpoints) {
					for (int tpr = 0; tpr < oneimpact_eqtmc.teleports_it_removes.Count; tpr++) {
						// Removal entries read "X@Y", and every teleport point at those
						// coordinates is removed.
						tpdata_eqtmc = oneimpact_eqtmc.teleports_it_removes[tpr].Split('@');
						xcoord_eqtmc = 100; ycoord_eqtmc = 100;
						if (int.TryParse(tpdata_eqtmc[0],out xcoord_eqtmc) & int.TryParse(tpdata_eqtmc[1],out ycoord_eqtmc)) {
							// Iterating from the end keeps RemoveAt from shifting entries not yet
							// visited, so duplicates at the same spot are all removed.
							for (int tpr2 = themap.teleportpoints.Count-1; tpr2 >-1; tpr2--) {
								if (themap.teleportpoints[tpr2].posx == xcoord_eqtmc & themap.teleportpoints[tpr2].posy == ycoord_eqtmc) {
									themap.teleportpoints.RemoveAt(tpr2);
								}
							}
						} else {
							Debug.LogError("un-parseable remove_tp data in mapentryimpact: "+oneimpact_eqtmc.teleports_it_removes[tpr]);
						}
					}//teleportpoint removes
				} else {
					if (oneimpact_eqtmc.teleports_it_removes.Count > 0) {
						Debug.LogWarning("not requesting teleport point removals, but listing: "+oneimpact_eqtmc.teleports_it_removes.Count);
					}
				}
				if (oneimpact_eqtmc.adds_teleportpoints) {
					for (int tpa = 0; tpa < oneimpact_eqtmc.teleports_it_adds.Count; tpa++) {
						// Add entries carry seven '@'-separated fields: x, y, a TRUE/FALSE flag
						// (case-insensitive via ToUpper), a free string passed through unparsed,
						// target x, target y and target map.
						tpdata_eqtmc = oneimpact_eqtmc.teleports_it_adds[tpa].Split('@');
						xcoord_eqtmc = 100; ycoord_eqtmc = 100; targetx_eqtmc = 100; targety_eqtmc = 100; targetmap_eqtmc = 0;
						if (int.TryParse(tpdata_eqtmc[0],out xcoord_eqtmc) & int.TryParse(tpdata_eqtmc[1],out ycoord_eqtmc) & (tpdata_eqtmc[2].ToUpper().Equals("FALSE")|tpdata_eqtmc[2].ToUpper().Equals("TRUE"))& int.TryParse(tpdata_eqtmc[4],out targetx_eqtmc) & int.TryParse(tpdata_eqtmc[5],out targety_eqtmc) & int.TryParse(tpdata_eqtmc[6],out targetmap_eqtmc)) {
							themap.teleportpoints.Add(new TeleportpointClass(xcoord_eqtmc,ycoord_eqtmc,tpdata_eqtmc[2].ToUpper().Equals("TRUE"),string.Empty+tpdata_eqtmc[3],targetx_eqtmc,targety_eqtmc,targetmap_eqtmc));
						} else {
							Debug.LogError("un-parseable add_tp data in mapentryimpact: "+oneimpact_eqtmc.teleports_it_adds[tpa]);
						}
					}//teleportpoint adds
				} else {
					if (oneimpact_eqtmc.teleports_it_adds.Count > 0) {
						Debug.LogWarning("not requesting teleport point adds, but listing: "+oneimpact_eqtmc.teleports_it_adds.Count);
					}
				}
				// Light entries read x, y and intensity joined by 'x': "4x9x3" adds a light of
				// intensity 3 at (4,9).
				if (oneimpact_eqtmc.adds_lightsources) {
					for (int t = 0; t < oneimpact_eqtmc.lightsources_it_adds.Count; t++) {
						tiledata_eqtmc = oneimpact_eqtmc.lightsources_it_adds[t].Split('x');
						xcoord_eqtmc = 0; ycoord_eqtmc = 0; intensity_eqtmc = 0;
						if (int.TryParse(tiledata_eqtmc[0],out xcoord_eqtmc) & int.TryParse(tiledata_eqtmc[1],out ycoord_eqtmc) & int.TryParse(tiledata_eqtmc[2],out intensity_eqtmc)) {
							themap.lightsources.Add(new LightsourceClass(xcoord_eqtmc,ycoord_eqtmc,intensity_eqtmc));
						} else {
							Debug.LogError("un-parseable add_light data in mapentryimpact: "+oneimpact_eqtmc.lightsources_it_adds[t]);
						}
					}//lightsource adds
				} else {
					if (oneimpact_eqtmc.lightsources_it_adds.Count > 0) {
						Debug.LogWarning("not requesting lightsource adds, but listing: "+oneimpact_eqtmc.lightsources_it_adds.Count);
					}
				}
			}
		}
	}
}
