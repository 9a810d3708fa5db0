/*
 * Runs three parts of the world screen. The first is the warp panel: it offers three teleport
 * powers, lets the player pick a saved mark, fixed targets or a remembered monument, and moves the
 * party onto a freshly loaded tilemap. The second handles the USE button, either applying a simple
 * effect or running a lever's quest-gated trigger. The third runs map mode, a timed zoom sequence
 * driven by string stages in mapmode_stage and re-armed through set_next_mapmode_timeinterval,
 * whose first zoom also feeds a stored performance tracker. Every warp path follows the same
 * order: set the position and map, set the place name, clear monsters, hide popups, enter the map,
 * close the options panel.
 */
using UnityEngine;
using System.Collections.Generic; 
using UnityEngine.UI;
using SpriteTile;

public partial class WorldInput : MonoBehaviour
{

    /// <summary>
    /// Blanks the counter and hides the warp, minus and plus controls, then shows only what the
    /// current choice supports. monument_known_index_chosen is a position in the known list, and
    /// the stored value at that position indexes monument_location_text. An out-of-range value
    /// leaves the controls hidden and logs a warning.
    /// </summary>
    private void show_chosen_monumentWarp()
    {
        MonumentWarpBtn.SetActive(false);
        MonumentCounterText.GetComponent<Text>().text = string.Empty;
        MonumentMinusBtn.SetActive(false);
        MonumentPlusBtn.SetActive(false);

        if (monuments_known_and_their_game_index.Count > monument_known_index_chosen)
        {
            int real_chosen_index = monuments_known_and_their_game_index[monument_known_index_chosen];

            if (monument_location_text.Count > real_chosen_index)
            {
                MonumentLocationText.GetComponent<Text>().text = "" + monument_location_text[real_chosen_index];
                MonumentWarpBtn.SetActive(true);

                // Shows a one-based position. For example, chosen index 1 with five known
                // monuments gives "#2 OF #5 KNOWN".
                MonumentCounterText.GetComponent<Text>().text = "#" + (monument_known_index_chosen + 1) + " OF #" + monuments_known_and_their_game_index.Count + " KNOWN";
                // Minus shows only above the first entry and plus only below the last. With one
                // known monument both stay hidden.
                MonumentMinusBtn.SetActive(monument_known_index_chosen > 0);
                MonumentPlusBtn.SetActive(monuments_known_and_their_game_index.Count - 1 > monument_known_index_chosen);
            }
            else
            {
                Debug.LogWarning("invalid index for mon_locationtexts: " + real_chosen_index);
                MonumentLocationText.GetComponent<Text>().text = "invalid index for mon_locationtexts: " + real_chosen_index;
            }
        }
        else
        {
            Debug.LogWarning("invalid index of known monuments: " + monument_known_index_chosen + " vs. array of knowns.Count of " + monuments_known_and_their_game_index.Count);
        }
    }



    /// <summary>
    /// Takes the same bound check as the plus button's visibility, so a stray click at the last
    /// entry changes nothing.
    /// </summary>
    public void Monument_PlusBtn_clicked()
    {
        if (monuments_known_and_their_game_index.Count - 1 > monument_known_index_chosen)
        {
            monument_known_index_chosen++;
            show_chosen_monumentWarp();
        }
    }

    public void Monument_MinusBtn_clicked()
    {
        if (monument_known_index_chosen > 0)
        {
            monument_known_index_chosen--;
            show_chosen_monumentWarp();
        }
    }

    /// <summary>
    /// Reads monument_coords at the same translated index that show_chosen_monumentWarp used. A
    /// stale chosen index only logs a warning.
    /// </summary>
    public void WarpPowerC_warpnow()
    {

        if (monuments_known_and_their_game_index.Count > monument_known_index_chosen)
        {
            int real_chosen_index = monuments_known_and_their_game_index[monument_known_index_chosen];

            // The delay popup is suppressed when the target lies on the map the party is already
            // on.
            bool show_warp_delaypopup = true;
            if (party.currentmap == monument_coords[real_chosen_index].id)
            {
                show_warp_delaypopup = false;
            }
            // Position and map are assigned before placename, because placename is looked up from
            // the new currentmap.
            party.posx = monument_coords[real_chosen_index].x;
            party.posy = monument_coords[real_chosen_index].y;
            party.currentmap = monument_coords[real_chosen_index].id;
            party.placename = map_ref.map_data[party.currentmap].mapdisplayname + "";
            clearmonstergroups();
            Music_mgr.play_spell_sound("teleport");
            SceneMgr.GetComponent<PopupManager>().hide_all_panels();
            // Receives the already-updated party fields, so the load happens at the new location.
            enter_tilemap_as_load(party.currentmap, party.posx, party.posy, show_warp_delaypopup, false);
            MapOptionsPanel.SetActive(false);
        }
        else
        {
            Debug.LogWarning("invalid index of known monuments: " + monument_known_index_chosen + " vs. array of knowns.Count of " + monuments_known_and_their_game_index.Count);
        }
    }





    /// <summary>
    /// Handles the three tab buttons: 0, 1 and 2 select powers A, B and C. Each branch whitens all
    /// tabs, hides all panels, marks its own tab cyan, then shows its panel only if that power is
    /// learned. Any other value logs an error and changes nothing.
    /// </summary>
    public void warp_choice_clicked(int choice)
    {
        Music_mgr.play_turnpage_sound();
        if (choice == 0) //power A
        {
            whiten_all_warpchoices_hide_all_panels();
            WarpChoice_A_Btn.GetComponent<Image>().color = Color.cyan;
            if (power_A)
            {
                PowerSourceText.GetComponent<Text>().text = "AS ZALAAN TAUGHT YOU, YOU CAN:";
                // teleportpointset holds map, x and y in slots 0 to 2. A map value of -1 or below
                // means no mark is set, and the count check covers a mark that points past the
                // current map list. Either case shows the no-longer-accessible text and hides the
                // warp button.
                if (party.teleportpointset[0] > -1 & map_ref.map_data.Count > party.teleportpointset[0])
                {
                    PowerAMarkLocationText.GetComponent<Text>().text = map_ref.map_data[party.teleportpointset[0]].mapdisplayname + "";
                    PowerAMarkLocationText2.GetComponent<Text>().text = "";
                    PowerAWarpBtn.SetActive(true);
                }
                else
                {
                    PowerAMarkLocationText.GetComponent<Text>().text = "NO LONGER ACCESSIBLE";
                    PowerAMarkLocationText2.GetComponent<Text>().text = "(RANDOM MAP RESET)";
                    PowerAWarpBtn.SetActive(false);
                }
            }
            else
            {
                PowerSourceText.GetComponent<Text>().text = "NO-ONE TAUGHT YOU THIS POWER YET.";
                PowerAMarkLocationText2.GetComponent<Text>().text = "";
                PowerAWarpBtn.SetActive(false);
            }
            PowerAPanel.SetActive(power_A);
        }
        else if (choice == 1) //power B
        {
            whiten_all_warpchoices_hide_all_panels();
            WarpChoice_B_Btn.GetComponent<Image>().color = Color.cyan;
            if (power_B)
            {
                PowerSourceText.GetComponent<Text>().text = "AS PARNOSZ TAUGHT YOU, YOU CAN:";

            }
            else
            {
                PowerSourceText.GetComponent<Text>().text = "NO-ONE TAUGHT YOU THIS POWER YET.";
            }
            PowerBPanel.SetActive(power_B);
        }
        else if (choice == 2) //power C
        {
            whiten_all_warpchoices_hide_all_panels();
            WarpChoice_C_Btn.GetComponent<Image>().color = Color.cyan;
            if (power_C)
            {
                PowerSourceText.GetComponent<Text>().text = "AS THE DRUIDS TAUGHT YOU, YOU CAN:";

                //setting up monuments 
                monuments_known_and_their_game_index = new List<int>();
                // Walks quests 40 to 51. A fulfilled quest i is stored as monument index i - 39,
                // so quest 43 becomes index 4 and the stored range is 1 to 12.
                for (int i = 40; i < 52; i++)
                {
                    if (party.what_is_queststatus(i).Equals("fulfilled"))
                    {
                        monuments_known_and_their_game_index.Add(i - 39);
                    }
                }
                if (monuments_known_and_their_game_index.Count > 0)
                {
                    // Each time tab C opens, the selection restarts at the first known monument.
                    monument_known_index_chosen = 0;
                    show_chosen_monumentWarp();
                }
                else
                {
                    // With no known monuments, the location text is replaced and every navigation
                    // and warp control is hidden.
                    MonumentLocationText.GetComponent<Text>().text = "NONE INVOKED YET";
                    MonumentWarpBtn.SetActive(false);
                    MonumentCounterText.GetComponent<Text>().text = string.Empty;
                    MonumentMinusBtn.SetActive(false);
                    MonumentPlusBtn.SetActive(false);
                }

            }
            else
            {
                PowerSourceText.GetComponent<Text>().text = "NO-ONE TAUGHT YOU THIS POWER YET.";
            }
            PowerCPanel.SetActive(power_C);
        }
        else
        {
            Debug.LogError("unsupported Kratos power choice: #" + choice);
        }

    }

    /// <summary>
    /// Overwrites all three mark slots with the current map and position, then re-runs tab A so the
    /// shown mark location and warp button update at once.
    /// </summary>
    public void WarpPowerA_set_new_mark()
    {
        Music_mgr.play_nice_effect();
        party.teleportpointset[0] = party.currentmap;
        party.teleportpointset[1] = party.posx;
        party.teleportpointset[2] = party.posy;
        warp_choice_clicked(0); //refreshes the display after setting 
    }


    public void WarpPowerA_go_to_mark()
    {
        // Accepts the mark only if the map index is inside map_data and x and y both lie in 0 to
        // 249. Otherwise it logs the stored values and plays the fail sound without moving the
        // party.
        if (party.teleportpointset[0] > -1 & party.teleportpointset[0] < map_ref.map_data.Count
            & party.teleportpointset[1] > -1 & party.teleportpointset[1] < 250
            & party.teleportpointset[2] > -1 & party.teleportpointset[2] < 250)
        {
            bool show_warp_delaypopup = true;
            if (party.currentmap == party.teleportpointset[0])
            {
                show_warp_delaypopup = false;
            }
            party.posx = party.teleportpointset[1];
            party.posy = party.teleportpointset[2];
            party.currentmap = party.teleportpointset[0];
            party.placename = map_ref.map_data[party.currentmap].mapdisplayname + "";
            clearmonstergroups();
            Music_mgr.play_spell_sound("teleport");
            SceneMgr.GetComponent<PopupManager>().hide_all_panels();
            enter_tilemap_as_load(party.currentmap, party.posx, party.posy, show_warp_delaypopup, false);
            MapOptionsPanel.SetActive(false);
        }
        else
        {
            Debug.LogError("invalid teleport_WARP_mark: map " + party.teleportpointset[0] + ", x " + party.teleportpointset[1] + ", y " + party.teleportpointset[2]);
            Music_mgr.play_fail_sound();
        }
    }

    /// <summary>
    /// Always targets map 2 at position 86,112. The popup is skipped only when the party is already
    /// on map 2.
    /// </summary>
    public void WarpPowerB_go_to_shelter()
    {
        bool show_warp_delaypopup = true;
        if (party.currentmap == 2)
        {
            show_warp_delaypopup = false;
        }
        party.posx = 86; //teleport target is 85,112   player starting point is 86,112
        party.posy = 112;
        party.currentmap = 2;
        party.placename = map_ref.map_data[party.currentmap].mapdisplayname + "";
        clearmonstergroups();
        Music_mgr.play_spell_sound("teleport");
        SceneMgr.GetComponent<PopupManager>().hide_all_panels();
        enter_tilemap_as_load(party.currentmap, party.posx, party.posy, show_warp_delaypopup, false);
        MapOptionsPanel.SetActive(false);


    }

    /// <summary>
    /// The target depends on quest 60. If that quest is fulfilled or rewarded, the party goes to
    /// map 76 at 123,83; otherwise it goes to map 23 at 30,220.
    /// </summary>
    public void WarpPowerB_go_to_castle()
    {
        bool show_warp_delaypopup = true;
        if (party.currentmap == 23)
        {
            show_warp_delaypopup = false;
        }
        if (party.what_is_queststatus(60).Equals("fulfilled") | party.what_is_queststatus(60).Equals("rewarded"))
        {
            // Replaces the map-23 popup decision made above, because the real target in this
            // branch is map 76.
            show_warp_delaypopup = party.currentmap != 76;
            party.posx = 123;
            party.posy = 83;
            party.currentmap = 76;
        }
        else
        {
            party.posx = 30; //teleport target is 30,219 player starting point is 30, 220  
            party.posy = 220;
            party.currentmap = 23;
        }
        party.placename = map_ref.map_data[party.currentmap].mapdisplayname + "";
        clearmonstergroups();
        Music_mgr.play_spell_sound("teleport");
        SceneMgr.GetComponent<PopupManager>().hide_all_panels();
        enter_tilemap_as_load(party.currentmap, party.posx, party.posy, show_warp_delaypopup, false);
        MapOptionsPanel.SetActive(false);


    }

    public void WarpExitBtn_clicked()
    {
        WarpPanel.SetActive(false);
    }

    /// <summary>
    /// Opens the first learned power, checked in the order A, B, C. If none is learned, it logs an
    /// error and still opens tab A, since givechoice stays 0.
    /// </summary>
    private void show_warp_choices()
    {
        int givechoice = 0;// A 
        if (!power_A)
        {
            if (power_B)
            {
                givechoice = 1; //B
            }
            else if (power_C)
            {
                givechoice = 2; //C
            }
            else
            {
                Debug.LogError("tried all 3 Kratos powers but none are available, how did it get to this screen?");
            }
        }
        warp_choice_clicked(givechoice);

    }

    public void warpBtn_clicked()
    {
        // With any_WARP below 1, the panel is never opened and only the fail sound plays.
        if (any_WARP < 1)
        {
            Music_mgr.play_fail_sound();
        }
        else
        {
            show_warp_choices();
            WarpPanel.SetActive(true);
        }
    }

    // COGWHEEL options menu etc 

    public void backfrom_cogwheelmenu()
    {
        // Lighting is recalculated before the party is redrawn, and the walk key state and 20 fps
        // walk framerate are restored last.
        try_and_reset_lighting_after_change();
        w_functions.draw_party();
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("walk view");
        MapOptionsPanel.SetActive(false);
        set_mapwalk_framerate();

    }

    public void try_and_reset_lighting_after_change()
    {
        // Clearing daylightoff_processed lets the daylight-off handling run again. Visibility is
        // then rebuilt at zoom level 1, before the lighting pass that depends on it.
        daylightoff_processed = false;
        clear_visibility_overrides();
        update_visibility(1); //zoom out for re-calculation (part1)
        update_lighting();
    }

    public void deactivate_optionsafety()
    {
        // Flips the safety flag. The save panel shows while safety is on and the load panel while
        // it is off, so exactly one of the two is visible.
        option_safety_on = !option_safety_on;
        AllowSavePanel.SetActive(option_safety_on);
        AllowLoadPanel.SetActive(!option_safety_on);
    }








    //levers and pure usables 
    /// <summary>
    /// Executes use effect, reduces the USE selector - this can be combined with journal updates to quests.  
    /// </summary>
    /// <param name="register_timereset_in_partydata">If set to <c>true</c> register timereset in partydata.</param>
    public void execute_USE_effect(Usable_Tile_Specs specs, Int2 specs_pos, bool success, bool register_timereset_in_partydata)
    {
        // success comes from UseBtn_clicked's reuse checks. When it is false, only the no-success
        // text is shown, for the same 9-count message duration.
        if (success) //the quest-gating has been solved, the usable has been set "working". 
        {
            if (specs.leverid == -1) //this is not a lever, pure usable. need to give text, and effect on usage 
            {
                // "power node" opens its panel under the safety key state and never reaches the
                // use-recording or refill code below.
                if (specs.effect.Equals("power node"))
                {
                    SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
                    PowerNodePanel.SetActive(true);
                    w_functions.prepare_powernode_view(); //afterwards higher party levels just delete the quest status, no powers will be unlocked until necessary other quests went down as well 
                }
                else
                {
                    MessageText.GetComponent<Text>().text = "" + specs.successtext;
                    // Keeps the message up until this counter runs out.
                    counter_till_message_cleared = 9;
                    Music_mgr.play_nice_effect();


                    if (register_timereset_in_partydata)
                    {
                        // Only simple usables are recorded, and that record is what later
                        // once-only and daily-reset checks read. Levers are never recorded here.
                        party.record_usable_tile_use(party.currentmap, specs_pos.x, specs_pos.y);
                    }//only for non-levers, turning levers off is also possible so resetting those to ungiven (see #188's text) 

                    if (specs.effect.Equals("mana refill"))
                    {
                        // Refills only the six party members whose hp is above 0, so dead members
                        // stay empty. The hp/sp display is refreshed once after the loop.
                        for (int i = 0; i < 6; i++)
                        {
                            if (players[i].plhp > 0)
                            {
                                players[i].plsp = players[i].plspmax;
                            }
                        }
                        w_functions.update_hpspdisplay();
                    }
                    else if (specs.effect.Equals("health refill"))
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            if (players[i].plhp > 0)
                            {
                                players[i].plhp = players[i].plhpmax;
                            }
                        }
                        w_functions.update_hpspdisplay();
                    }
                    else
                    {
                        Debug.LogWarning("unknown outcome for non-trigger USE effect: " + specs.effect);
                    }
                }
            }
            else //this was a lever, and semi-replaces OnTrigger()
            {
                // Checks every prerequisite list in full, with no early exit. Any single mismatch
                // clears lever_enabledwithollegalquests. An empty list adds no condition.
                tr = map_ref.map_data[party.currentmap].trigger_specs[specs.leverid];
                bool lever_enabledwithollegalquests = true;
                to_be_unkown = tr.quests_that_are_requirements_to_be_ungiven;
                for (int i = 0; i < to_be_unkown.Count; i++)
                {
                    if (!party.what_is_queststatus(to_be_unkown[i]).Equals("unknown"))
                    {
                        lever_enabledwithollegalquests = false;
                    }
                }
                to_be_open = tr.quests_that_are_requirements_to_be_open;
                for (int i = 0; i < to_be_open.Count; i++)
                {
                    if (!party.what_is_queststatus(to_be_open[i]).Equals("open"))
                    {
                        lever_enabledwithollegalquests = false;
                    }
                }
                to_be_fulfilled = tr.quests_that_are_requirements_to_be_completed_but_unrewarded;
                for (int i = 0; i < to_be_fulfilled.Count; i++)
                {
                    if (!party.what_is_queststatus(to_be_fulfilled[i]).Equals("fulfilled"))
                    {
                        lever_enabledwithollegalquests = false;
                    }
                }
                to_be_rewarded = tr.quests_that_are_requirements_to_be_rewarded; //can use this but go through ifs if different text is needed 
                for (int i = 0; i < to_be_rewarded.Count; i++)
                {
                    if (!party.what_is_queststatus(to_be_rewarded[i]).Equals("rewarded"))
                    {
                        lever_enabledwithollegalquests = false;
                    }
                }
                to_be_UNrewarded = tr.quests_that_are_requirements_to_be_UNrewarded; //can use this but go through ifs if different text is needed 
                for (int i = 0; i < to_be_UNrewarded.Count; i++)
                {
                    // Here a quest counts as "unrewarded" only if its status is open or fulfilled.
                    // unknown and rewarded both refuse the lever.
                    if (!party.what_is_queststatus(to_be_UNrewarded[i]).Equals("open") & !party.what_is_queststatus(to_be_UNrewarded[i]).Equals("fulfilled"))
                    {
                        lever_enabledwithollegalquests = false;
                    }
                }
                to_be_DONE_whether_or_not_rewarded = tr.quests_that_are_requirements_to_be_completed_or_rewarded; //can use this but go through ifs if different text is needed 
                for (int i = 0; i < to_be_DONE_whether_or_not_rewarded.Count; i++)
                {
                    // Accepts either rewarded or fulfilled. Any other status refuses the lever.
                    if (!party.what_is_queststatus(to_be_DONE_whether_or_not_rewarded[i]).Equals("rewarded") & !party.what_is_queststatus(to_be_DONE_whether_or_not_rewarded[i]).Equals("fulfilled"))
                    {
                        lever_enabledwithollegalquests = false;
                    }
                }
                if (!lever_enabledwithollegalquests) //refusal message, needed quests were not given 
                {
                    // The refusal popup is skipped when popups are globally hidden, but the fail
                    // sound still plays.
                    if (!DM.GetComponent<SaveLoadScript>().hide_all_popups)
                    {
                        SceneMgr.GetComponent<PopupManager>().popup_MapMood("" + tr.refusal_text, false, "");
                    }
                    Music_mgr.play_fail_sound();
                }
                else //prerequisites line up, on or off doesn't matter 
                {
                    // The lever's own quest acts as its on/off state. Open means on, so using it
                    // resets the quest to unknown; any other status registers the quest anew. A
                    // non-reversible lever found open only logs an error.
                    if (party.what_is_queststatus(tr.questid).Equals("open"))
                    {
                        if (!tr.reversable)
                        {
                            Debug.LogError("error. allowing reversal of non-reversable trigger #" + specs.leverid + " in map " + party.currentmap);
                        }
                        else
                        {
                            party.reset_quest_status_to_unknown(tr.questid);
                            //no rewarding

                            if (!tr.working_text.Equals(string.Empty) && !DM.GetComponent<SaveLoadScript>().hide_all_popups)
                            {
                                SceneMgr.GetComponent<PopupManager>().popup_MapMood("" + tr.working_text, false, "");
                            }
                            Music_mgr.play_spell_sound("explode");
                        }
                    }
                    else //currently has no status/ungiven status, need to go through what happens
                    {
                        party.register_new_quest_and_timestamp(tr.questid);
                        //no rewarding 
                        if (!tr.working_text.Equals(string.Empty) && !DM.GetComponent<SaveLoadScript>().hide_all_popups)
                        {
                            SceneMgr.GetComponent<PopupManager>().popup_MapMood("" + tr.working_text, false, "");
                        }
                        Music_mgr.play_spell_sound("explode");

                    }
                    //side-effects 
                    foreach (int questid in tr.quests_this_toggles)
                    {
                        if (party.what_is_queststatus(questid).Equals("open")) //switch it off 
                        {
                            party.reset_quest_status_to_unknown(questid);
                        }
                        else if (party.what_is_queststatus(questid).Equals("unknown")) //switch it on 
                        {
                            party.register_new_quest_and_timestamp(questid);
                        }
                        else
                        {
                            Debug.LogError("unsupported questid to be toggled: " + questid);
                        }
                    }
                    // Each rewarded quest's gold and experience come from quest_ref as a pair:
                    // index 0 and index 1. These are passed with the current difficulty.
                    for (int i = 0; i < tr.quests_this_rewards.Count; i++) //rewarding itself 
                    {
                        rewards_eue = quest_ref.what_is_gold_and_exp_gain_from_quest_reward(tr.quests_this_rewards[i]);
                        party.update_partyquest_as_rewarded(tr.quests_this_rewards[i], rewards_eue[0], rewards_eue[1], DM.GetComponent<SaveLoadScript>().what_is_difficulty());
                    }
                    // Resets, completions and starts run in this fixed order. A quest that appears
                    // in several lists ends in the status of the last list that touches it, so a
                    // quest in both resets and starts ends up registered.
                    for (int i = 0; i < tr.quests_this_resets_to_ungiven.Count; i++)
                    {
                        party.reset_quest_status_to_unknown(tr.quests_this_resets_to_ungiven[i]);
                    }
                    for (int i = 0; i < tr.quests_this_completes.Count; i++)
                    {
                        party.update_quest_as_fulfilled(tr.quests_this_completes[i], false);
                    }
                    for (int i = 0; i < tr.quests_this_starts.Count; i++)
                    {
                        party.register_new_quest_and_timestamp(tr.quests_this_starts[i]);
                    }
                    if (!tr.soundname.Equals(string.Empty))
                    {
                        Music_mgr.play_spell_sound(tr.soundname);
                    }

                    // Map changes come last, after every quest status above has settled.
                    execute_questtriggered_mapchanges();

                }
            }
        }
        else //need at least one of 
        {
            MessageText.GetComponent<Text>().text = "" + specs.nosuccesstext;
            counter_till_message_cleared = 9;
        }
    }

    /// <summary>
    /// Hides multichoice USE buttons for sure, calls the single lever out and handles actions accordingly. a) no levers b) 1 lever c) more levers 
    /// </summary>
    public void UseBtn_clicked()
    {
        // Ignored while accepting_mainBtn_clicks is false, which map mode sets. The use key is
        // switched off before any outcome is chosen.
        if (accepting_mainBtn_clicks)
        {
            SceneMgr.GetComponent<SceneManagement>().change_key_active("use", false);
            if (usable_tiles_pos.Count == 1) //the lever is active and booleans are in place upon screen call 
            {
                specs = usable_tiles_info[0];
                specs_pos = usable_tiles_pos[0];
                // A value of -1 means the tile at this position was never recorded as used.
                when_last_used_ubc = party.when_was_usable_tile_used_before(party.currentmap, usable_tiles_pos[0].x, usable_tiles_pos[0].y);
                if (specs.leverid == -1) //no trigger effects, just take this one and use. Do we have a dead-time for this one? (waterwell scenario)
                {
                    // once_only succeeds only while no use is recorded. The successful call
                    // records a use, so every later click fails.
                    if (specs.once_only)
                    {
                        if (when_last_used_ubc == -1) //never been used 
                        {
                            execute_USE_effect(specs, usable_tiles_pos[0], true, true);
                        }
                        else
                        {
                            execute_USE_effect(specs, usable_tiles_pos[0], false, false);
                        }
                    }
                    else if (specs.needs_daily_reset)
                    {
                        // Fails if the last use is within 240 game minutes. For example, with
                        // totalgametime 1000, a use at 800 is above 760 and fails, while a use at
                        // 700 succeeds. The -1 check keeps a never-used tile from counting as
                        // recent.
                        if (when_last_used_ubc > party.totalgametime - 240 & when_last_used_ubc != -1)//too soon, 240 mins is 4 hours= 1 real day 
                        {
                            execute_USE_effect(specs, usable_tiles_pos[0], false, false);
                        }
                        else
                        {
                            execute_USE_effect(specs, usable_tiles_pos[0], true, true);
                        }
                    }
                    else
                    {
                        execute_USE_effect(specs, usable_tiles_pos[0], true, true);
                    }

                }
                else if (map_ref.map_data[party.currentmap].trigger_specs.ContainsKey(specs.leverid)) //discussed above 
                {
                    tr = map_ref.map_data[party.currentmap].trigger_specs[specs.leverid];

                    // A non-reversible lever with a recorded use is refused with its already-used
                    // text. Otherwise the effect runs with recording off, because lever state
                    // lives in the lever's quest status.
                    if (!tr.reversable & when_last_used_ubc != -1)
                    {
                        Debug.LogWarning("i thought this was never possible, non-reversable trigger that was already on, clicked ...");
                        if (!DM.GetComponent<SaveLoadScript>().hide_all_popups)
                        {
                            SceneMgr.GetComponent<PopupManager>().popup_MapMood("" + tr.already_used_text, false, "");
                        }
                        Music_mgr.play_fail_sound();
                    }
                    else
                    {
                        execute_USE_effect(specs, specs_pos, true, false);
                    }

                }
                else //didn't have trigger entry --> not really a lever 
                {
                    SceneMgr.GetComponent<PopupManager>().popup_MapMood("You try to operate the lever but it seems the developer forgot to make this do anything useful. Please tell him about trigger #" + specs.leverid + " in map #" + party.currentmap, false, "");
                    Debug.LogWarning("no trigger support, trigger #" + specs.leverid + " in map #" + party.currentmap);
                    Music_mgr.play_hmm_sound(false);
                }
                //right now only checks whether there is one usable tile in range 

            }
            else if (usable_tiles_pos.Count > 1)
            {
                // With several usable tiles in range, leftover buttons are hidden and the safety
                // key state is set before the choices are built, so the choice flow owns the
                // input.
                hide_multibuttons(); //just in case 
                SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();// so no second safetybutton is generated while multichoices are running
                determine_and_show_use_multichoices();
            }
            else
            {
                Debug.LogError("USE button clicked but no entries in list.  map: " + party.currentmap + " and party pos: " + party.posx + " , " + party.posy);
            }
        }
        else
        {
            Debug.LogWarning("click on USE detected while mainclicks forbidden.");
        }
    }




    // MAP MODE ---------------------------------------------





    void Flip_camsize_once(float quicktarget)
    {
        // Saves the current size before overwriting it. Flip_camsize_back restores that saved
        // value, so the two calls must come in this order.
        mapmode_quickflipstartcamsize = TheCamera.GetComponent<Camera>().orthographicSize;
        TheCamera.GetComponent<Camera>().orthographicSize = quicktarget;
    }

    void Flip_camsize_back()
    {
        TheCamera.GetComponent<Camera>().orthographicSize = mapmode_quickflipstartcamsize;
        RecallingMapPopupPanel.SetActive(false); 
    }

    /// <summary>
    /// Locks the walk view: unlimited framerate, safety key state, and all pathing, walk, crosshair
    /// and special buttons cleared. Main clicks are blocked until the return stage finishes. The
    /// first-ever map opening also shows the recalling popup with a random hint.
    /// </summary>
    public void MapBtn_clicked() //resets crosshair to playerstand, plus zoom in afterwards, if not too narrow 
    {
        SceneMgr.GetComponent<SceneManagement>().set_framerate(-1);
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        clear_pathfinding_variables();
        clear_all_walkbuttons();
        clear_crosshair();
        clear_all_specialbuttons();
        accepting_mainBtn_clicks = false;
        in_map_mode = true;
        if (!mapmode_flipped_before)
        {
            RecallingMapPopupPanel.SetActive(true);
            RecallingMapPopupHintLabel.GetComponent<Text>().text = "" + Wiki_mgr.give_random_hint();
        }
        construct_mapview();
        mapmode_stage = "quickflipin_before_zooming";
        // The target zoom starts at 22, or 14 when zoom is restricted. Performance scaling
        // overrides both with the anchor value plus the stored tracker. For example, an anchor of
        // 20 and a tracker of -3 give 17.
        mapmode_targetcamsize = 22;
        if (DM.GetComponent<SaveLoadScript>().mapzoom_restricted)
        {
            mapmode_targetcamsize = 14;
        }
        if (SceneMgr.GetComponent<SceneManagement>().scale_map_performance)
        {
            mapmode_targetcamsize = camsize_for_map_anchorvalue + DM.GetComponent<SaveLoadScript>().map_performance_tracker;
        }

        // The map cursor starts at the party position.
        mapmode_currentx = party.posx;
        mapmode_currenty = party.posy;
        set_next_mapmode_timeinterval();
        show_mapmode_buttons(); 
        init_mapnotes();
        // Map notes are initialised before they are passed to the LOS script and before their info
        // panels are shown.
        LOS_script.add_mapnotes_to_map(mapnotes);
        show_mapnote_info_and_panels(); 
    }

    /// <summary>
    /// These two methods are exact opposites: zoom and map buttons are hidden and only the exit-map
    /// button is shown in map mode.
    /// </summary>
    private void clear_all_specialbuttons()
    {
        ZoomBtn.SetActive(false);
        MapBtn.SetActive(false);
        ExitMapBtn.SetActive(true);
    }

    private void show_all_specialbuttons()
    {
        ZoomBtn.SetActive(true);
        MapBtn.SetActive(true);
        ExitMapBtn.SetActive(false);
    }

    private void hide_mapmode_buttons()
    {
        resize_directional_buttons();
    }

    private void show_mapmode_buttons()
    {
        force_show_dirbuttons_for_mapview();
        //this also shows TOGGLEBtn which won't do anything in map mode (forced by  LOS_script.forget_crosshair_location (); but might later want craft/combine
    }



    /// <summary>
    /// Builds a new list of Int2 from the current map's teleport point coordinates on each call, in
    /// the stored order.
    /// </summary>
    private List<Int2> give_teleportpoints()
    {
        List<Int2> givelist = new List<Int2>();
        int count = themap.teleportpoints.Count;
        for (int i = 0; i < count; i++)
        {
            givelist.Add(new Int2(themap.teleportpoints[i].posx, themap.teleportpoints[i].posy));
        }
        return givelist;
    }


    /// <summary>
    /// Selective display of the tiles in preparation of the map mode. sets start of timer for test of performance
    /// </summary>
    void construct_mapview()
    {
        // Records both game time and real time at the start, so mapmode_update can later measure
        // the display lag as the difference between the two elapsed spans.
        timecapture_map_start = Time.time;
        realtimecapture_map_start = Time.realtimeSinceStartup;
        set_simplified_tilelayer_visibility_for_minimap();
        // Masks the whole current map by the party's knowledge of it. The cheat flag, party
        // position and teleport points go to the LOS script, which decides what is shown.
        LOS_script.mask_wholemap_as_minimap_using_knowledge(party.mapknowledge[party.currentmap], CHEATMODE_fullmap, party.posx, party.posy, give_teleportpoints());
    }

    void clean_up_tilemap_after_mapmode()
    {
        // Removes the tile on layer 13 at the party position whether that spot is known or not,
        // then restores the normal tile layer visibility.
        Tile.DeleteTile(new Int2(party.posx, party.posy), 13); //clean out players pos indicator, independent of known or not
        set_proper_tilelayer_visibility();
    }

    /// <summary>
    /// Sets the shared timed-sequence fields: the running flag, a trigger time 0.02 seconds ahead,
    /// and the "mapmode" tag. Each unfinished mapmode_update step sets them again.
    /// </summary>
    private void set_next_mapmode_timeinterval()
    {
        going_through_timed_sequence = true;
        sequencetrigger = Time.time + 0.02f;
        sequence_instructions = "mapmode";
    }

    
    public void more_zoomout_mapmode()
    {
        Debug.LogError("this should not be called...");
        // Grows the target by 10 percent with a cap of 50. For example, 22 * 110 = 2420, divided
        // by 100 gives 24.2.
        mapmode_targetcamsize = Mathf.Min(5000, mapmode_targetcamsize * 110) / 100;
        mapmode_stage = "reach_zoomtarget";
        set_next_mapmode_timeinterval();
    }

    public void more_zoomin_mapmode()
    {
        // Shrinks the target by 10 percent with a floor of 0.3. For example, 22 * 90 = 1980 gives
        // 19.8, while 0.2 gives the floor value 30 / 100 = 0.3.
        mapmode_targetcamsize = Mathf.Max(30, mapmode_targetcamsize * 90) / 100; //increase would be *110
        mapmode_stage = "reach_zoomtarget";
        set_next_mapmode_timeinterval();
    }

    private void mapmode_update()
    {
        current_camsize_mu = TheCamera.GetComponent<Camera>().orthographicSize;

        // Before the first flip, the size jumps straight to the target, and on the next step it
        // jumps back and enters reach_zoomtarget. Once mapmode_flipped_before is true, the
        // starting stage is handled as reach_zoomtarget directly.
        if (mapmode_stage.Equals("quickflipin_before_zooming") & !mapmode_flipped_before)
        {
            Flip_camsize_once(mapmode_targetcamsize);//small flip
            mapmode_stage = "quickflipback_before_zooming";
            set_next_mapmode_timeinterval();
        }
        else if (mapmode_stage.Equals("quickflipback_before_zooming") & !mapmode_flipped_before)
        {
            Flip_camsize_back(); //small flip
            mapmode_stage = "reach_zoomtarget";
            set_next_mapmode_timeinterval();
            SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("map view"); 
        }
        else if (mapmode_stage.Equals("reach_zoomtarget") | ((mapmode_stage.Equals("quickflipin_before_zooming")) & mapmode_flipped_before)) //zoom smooth IN, reaching target 
        {
            var_mu = mapmode_targetcamsize - current_camsize_mu;
            // The step is 30 percent of the current size, capped at 3. For example, size 5 gives
            // 1.5 and any size of 10 or more gives 3. The sign of the remaining distance sets the
            // direction.
            stepsize_mu = Mathf.Min(30, current_camsize_mu * 3) / 10; 
            nextstep_mu = stepsize_mu * (var_mu / Mathf.Abs(var_mu));

            // Snaps to the target once the remaining distance is smaller than one step plus 0.01,
            // so the zoom cannot overshoot and oscillate.
            if (Mathf.Abs(var_mu) < Mathf.Abs(nextstep_mu) + 0.01f | Mathf.Abs(var_mu) < 0.01f)
            {
                current_camsize_mu = mapmode_targetcamsize;

                timecapture_map_end = Time.time;
                realtimecapture_map_end = Time.realtimeSinceStartup;
                // Lag is the real elapsed time minus the game-clock elapsed time. For example, 3.0
                // s real against 0.8 s internal gives 2.2 s.
                float realtimepassed_mapdelay_mu = realtimecapture_map_end - realtimecapture_map_start - (timecapture_map_end - timecapture_map_start); 

                string append_this = string.Empty;
                if (SceneMgr.GetComponent<SceneManagement>().scale_map_performance)
                {
                    int oldperftracker = DM.GetComponent<SaveLoadScript>().map_performance_tracker;
                    int newperftracker = oldperftracker;
                    // Above 5 s of lag the tracker drops by 3, and above 2 s by 1, never below
                    // -10. Under 0.7 s it rises by 2, and under 1.1 s by 1, never above 3. Lag
                    // from 1.1 s to 2 s leaves it unchanged. The 2.2 s example drops the tracker
                    // by 1.
                    if (realtimepassed_mapdelay_mu > 5f)
                    {
                        newperftracker = newperftracker - 3;
                        if (newperftracker < -10)
                            newperftracker = -10;
                    }
                    else if (realtimepassed_mapdelay_mu > 2f)
                    {
                        newperftracker--;
                        if (newperftracker < -10)
                            newperftracker = -10;
                    }
                    else if (realtimepassed_mapdelay_mu < 0.7f)
                    {
                        newperftracker = newperftracker + 2;
                        if (newperftracker > 3)
                            newperftracker = 3;
                    }
                    else if (realtimepassed_mapdelay_mu < 1.1f)
                    {
                        newperftracker++;
                        if (newperftracker > 3)
                            newperftracker = 3;
                    }
                    // Only the first measured zoom after app start stores and saves the new
                    // tracker. Later openings only report what the value would have been.
                    if (!done_the_appstart_mapscale_config)
                    {
                        done_the_appstart_mapscale_config = true;
                        append_this = "\nEnd zoom was " + mapmode_targetcamsize + " which leads to camera adjustment changed from " + oldperftracker + " to " + newperftracker;
                        DM.GetComponent<SaveLoadScript>().map_performance_tracker = newperftracker;
                        DM.GetComponent<SaveLoadScript>().save_overarching_data(false);
                    }
                    else
                    {
                        append_this = "\nEnd zoom was " + mapmode_targetcamsize + " but this is NOT after fresh app start so may just be re-opened map...";
                    }

                    // After a scaled zoom ends, the framerate drops to 10 while the map stays
                    // open.
                    SceneMgr.GetComponent<SceneManagement>().set_framerate(10);
                }
                if (SceneMgr.GetComponent<SceneManagement>().show_delay_popup)
                {
                    SceneMgr.GetComponent<PopupManager>().popup_MapMood("Map view took: " + (realtimecapture_map_end - realtimecapture_map_start) + "sec" + "\nInternal interval thinks " + (timecapture_map_end - timecapture_map_start) + "sec." + "\nMap sprite display lag is " + realtimepassed_mapdelay_mu + ", with map_restriction set to: " + DM.GetComponent<SaveLoadScript>().mapzoom_restricted + "." + append_this, false, ""); //display a delay warning 
                }
            }
            else
            {
                current_camsize_mu = current_camsize_mu + nextstep_mu;
                set_next_mapmode_timeinterval();
            }
            TheCamera.GetComponent<Camera>().orthographicSize = current_camsize_mu;
        }
        else if (mapmode_stage.Equals("return_to_normal")) //this could mean smooth flip outwards 
        {
            // The return target is the zoomed-in size, or the zoomed-out size when zoomed_in is
            // false. The step is 1.5, or 3 above size 15.
            mapmode_targetcamsize = what_is_zoomedin_camsize();
            if (!zoomed_in)
                mapmode_targetcamsize = what_is_zoomedout_camsize();
            
            
            var_mu = mapmode_targetcamsize - current_camsize_mu;
            stepsize_mu = 1.5f;
            if (current_camsize_mu > 15f)
                stepsize_mu = 3f;
            nextstep_mu = stepsize_mu * (var_mu / Mathf.Abs(var_mu));

            if (Mathf.Abs(var_mu) < nextstep_mu + 0.01f | Mathf.Abs(var_mu) < 0.01f)
            {
                // On arrival everything the map button turned off is restored: map mode ends, map
                // tiles are cleaned up, special buttons and actionable tiles come back, main
                // clicks are accepted again, the party is redrawn, and the walk framerate is set.
                current_camsize_mu = mapmode_targetcamsize;
                in_map_mode = false;
                hide_mapmode_buttons();
                hide_mapnote_info_and_panels();
                clean_up_tilemap_after_mapmode();
                show_all_specialbuttons();
                check_for_actionable_tiles(false);
                accepting_mainBtn_clicks = true;

                w_functions.draw_party();

                set_mapwalk_framerate(); 


            }
            else
            {
                current_camsize_mu = current_camsize_mu + nextstep_mu;
                set_next_mapmode_timeinterval();
            }
            TheCamera.GetComponent<Camera>().orthographicSize = current_camsize_mu;
        }

    }

    /// <summary>
    /// Walk view runs at 20 fps. Both leaving the options menu and finishing the map return use
    /// this rate.
    /// </summary>
    private void set_mapwalk_framerate()
    {
        SceneMgr.GetComponent<SceneManagement>().set_framerate(20);
    }

    public void Leave_mapmode_Btn_clicked() //not zoom out, but exit map btn 
    {
        // Starts the return sequence, and the view moves back to the party's tile before the
        // zoom-out steps begin.
        mapmode_stage = "return_to_normal";
        set_tileposition(party.posx, party.posy, false); 
        set_next_mapmode_timeinterval();
        hide_mapmode_buttons();

        Music_mgr.play_UIbeep_sound(); 
        SceneMgr.GetComponent<SceneManagement>().change_key_state("walk view"); 
    }


    /// <summary>
    /// Public entry point for the private item removal below.
    /// </summary>
    public void ask_WorldMgr_to_Take_all_party_items()
    {
        take_all_the_parties_items();
    }

    //this happens when death is calculated to be soon upon rest 
    private void take_all_the_parties_items()
    {
        //equipped items: wear breaks and order of ids does not stay 
        //i: player.  k: equipmentspot 
        for (int i = 0; i < 6; i++)
        {
            for (int k = 0; k < 12; k++)
            {
                if (players[i].playerequipmenttracker[k].Equals("filled"))
                {
                    // give string copy to party, which automatically increases rules storage var, then undo
                    party.store_itemstorage_string_and_increment_storagecounter(DM.GetComponent<SaveLoadScript>().give_string_version_of_item(players[i].playerequipment[k]), true, false);
                    SceneMgr.GetComponent<InventoryScreenHandler>().execute_equipped_item_destruction_from_external(i, k, false); 
                }
            }
        }

        // Both lists are emptied by always taking index 0 until they are empty. Inventory and
        // stash items pass different flag pairs to the storage call.
        while (party.partyinvitems.Count > 0)
        {
            party.store_itemstorage_string_and_increment_storagecounter(DM.GetComponent<SaveLoadScript>().give_string_version_of_item(party.partyinvitems[0]), false, true); /*confinepositiontoitemspareainsteadof...*/
            party.partyinvitems.RemoveAt(0); 
        }
        while (party.partystashitems.Count > 0)
        {
            party.store_itemstorage_string_and_increment_storagecounter(DM.GetComponent<SaveLoadScript>().give_string_version_of_item(party.partystashitems[0]), false, false); /* false as extra/confinepositiontoitemspare*/
            party.partystashitems.RemoveAt(0);
        }
    }


    private void clean_memory()
    {
        // Releases unused assets first, then forces a garbage collection, so memory those assets
        // held can be reclaimed in the same pass.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        Debug.Log("memory collected.");
    }

    public void testclicker()
    {
        Debug.Log("click on test margin"); 
    }

}
