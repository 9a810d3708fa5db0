/*
 * Part of the world-map controller that redraws the shading overlay around the party, decides
 * which monster-group sprites may show, halts movement near monsters, and rebuilds the walk-view
 * buttons and marker tiles from what lies next to the party. update_lighting fills
 * spots_blacked_out with the positions it paints opaque black. draw_monstergroup checks that list
 * through is_a_tile_blacked_out, so any drawing done outside a lighting pass relies on the list
 * from the most recent pass. check_for_actionable_tiles first hides every button and marker and
 * then turns back on only what it finds. It also fills position lists (talkable_NPCs,
 * openable_doors, openable_chests, usable_tiles_pos/info, affected_teleportpoint_index) for the
 * handlers of those buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using SpriteTile;

public partial class WorldInput : MonoBehaviour
{

    /// <summary>
    /// Does nothing unless ready_to_update_lighttiles is set. It builds a window around the party,
    /// clamped to the map, and then takes one of three routes: daylight off and already handled
    /// (skip), daylight off or quest 60 open (either remove layer 12 entirely or only paint known
    /// secret tiles black), or normal lighting (ask LOS_script for a light grid and turn each value
    /// into a shading tile on layer 12).
    /// </summary>
    private void update_lighting()
    {
        if (ready_to_update_lighttiles)
        {
            // Game time wraps into a 280-step day, so daytime_ul runs from 0 to 279.
            daytime_ul = party.totalgametime % 280;
            daytimefactor_ul = 100;
            daylight_ul = false;
            // Appending "" turns daynightcycle into a string so it can be compared with "off" and
            // "normal".
            daylighttype_ul = DM.GetComponent<SaveLoadScript>().daynightcycle + "";
            // daylightoff_processed is set only where known_areas_shaded is false, so with shading
            // on the "off" route is redone on every call.
            if (daylighttype_ul.Equals("off") && daylightoff_processed)
            {
                //no need to update anything
            }
            else
            {
                // Each spread is the visibility range cut at the map edge. Example: range 10 and
                // posx 4 give spreadleft 3, so the leftmost column is 1. A 50-wide map with posx
                // 45 gives spreadright 4, so the rightmost column is 49.
                spreadleft_ul = Mathf.Min(LOS_script.visibilityrange_x, party.posx - 1);
                spreadright_ul = Mathf.Min(LOS_script.visibilityrange_x, Tile.GetMapSize().x - party.posx - 1);
                spreaddown_ul = Mathf.Min(LOS_script.visibilityrange_y, party.posy - 1);
                spreadup_ul = Mathf.Min(LOS_script.visibilityrange_y, Tile.GetMapSize().y - party.posy - 1);
                // An open quest 60 forces the same route as a day/night cycle that is switched
                // off.
                if (daylighttype_ul.Equals("off") || party.what_is_queststatus(60).Equals("open"))
                {
                    // Without known-area shading, turning layer 12 off leaves everything at full
                    // brightness, and the flag stops later calls from repeating this.
                    if (!DM.GetComponent<SaveLoadScript>().known_areas_shaded)
                    {
                        daylightoff_processed = true;
                        daytimefactor_ul = 100; //daylight
                        daylight_ul = true;
                        Tile.SetLayerActive(12, false);
                        is_lighting_layer_active = false;
                    }
                    else
                    {
                        // Layer 12 is switched back on only when an earlier pass turned it off.
                        if (!is_lighting_layer_active)
                        {
                            Tile.SetLayerActive(12, true);
                            is_lighting_layer_active = true;
                        }
                        // A fresh list is made every pass, so spots from the last position do not
                        // keep monsters hidden.
                        spots_blacked_out = new List<Int2>();
                        // i and j count from the window's lower-left corner, so i = 0 is column
                        // posx - spreadleft and j = 0 is row posy - spreaddown.
                        for (int i = 0; i < spreadleft_ul + spreadright_ul + 1; i++)
                        {
                            for (int j = 0; j < spreaddown_ul + spreadup_ul + 1; j++)
                            {
                                blacked_out = false;
                                Int2 tilepos = new Int2(i - spreadleft_ul + party.posx, j - spreaddown_ul + party.posy);
                                // The clamped spreads should keep every position on the map; this
                                // guard only logs if one slips through.
                                if (tilepos.x < 0 || tilepos.y < 0 || tilepos.x >= Tile.GetMapSize().x || tilepos.y >= Tile.GetMapSize().y)
                                {
                                    Debug.LogWarning("trying to set non-existing (OFF) light for " + tilepos.x + "," + tilepos.y + " when this should have been prevented.");
                                }
                                else
                                {
                                    black_tile = Tile.GetTile(tilepos, 13);
                                    // A layer-13 tile on a tile the party already knows is swapped
                                    // for opaque black (tile 342 from set 11) on layer 12, and the
                                    // spot is recorded.
                                    if (black_tile.tile != -1 && party.maptile_known(party.currentmap, tilepos.x, tilepos.y)) //this tile shows a secret area too dense to see through --> no lighting needed
                                    {
                                        Tile.DeleteTile(tilepos, 13);
                                        Tile.SetTile(tilepos, 12, 11, 342); //set black opaque here without regard for load/save switch
                                        blacked_out = true;

                                        spots_blacked_out.Add(new Int2(tilepos.x, tilepos.y));
                                    }
                                    // Any other tile has its layer-12 shading removed, so it shows
                                    // fully lit on this route.
                                    if (!blacked_out)
                                    {
                                        Tile.DeleteTile(tilepos, 12);
                                    }
                                    //monsters
                                    int mgrs = party.mgrposx.Count;
                                    // Each monster group standing on this tile is redrawn, or its
                                    // entity tile is removed if the tile was blacked out, so
                                    // monsters do not show through the black cover.
                                    for (int k = 0; k < mgrs; k++)
                                    {
                                        if (tilepos.x == party.mgrposx[k] && tilepos.y == party.mgrposy[k])
                                        {
                                            if (!blacked_out)
                                            {
                                                draw_monstergroup(k);
                                            }
                                            else
                                            {
                                                Tile.DeleteTile(tilepos, (int)WorldFunctions.TileSet.entity);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (!is_lighting_layer_active)
                    {
                        Tile.SetLayerActive(12, true);
                        is_lighting_layer_active = true;
                    }
                    //determine indoor darkness OR day/night cycle outdoor (daytimefactor between 0 (night) and 100 (full daylight));
                    if (themap.is_this_outdoor_map)
                    {
                        // Daylight drops to zero at time 200. Normal cycle: factor = -50 + |200 -
                        // t| * 2.5, clamped to 0..100. It is 0 for t in 180..220 and 100 for t <=
                        // 140 or t >= 260; t = 170 gives -50 + 75 = 25.
                        if (daylighttype_ul.Equals("normal"))
                        {
                            daytimefactor_ul = -50 + (int)(Mathf.Abs(200 - daytime_ul) * 2.5f);
                        }
                        else
                        {//faster sundown and sunrise
                            // A factor of 2.8 makes the transitions shorter: t = 170 gives -50 +
                            // 84 = 34. Full light starts once |200 - t| reaches 54, and darkness
                            // holds only while |200 - t| is 18 or less.
                            daytimefactor_ul = -50 + (int)(Mathf.Abs(200 - daytime_ul) * 2.8f);
                        }
                        daytimefactor_ul = Mathf.Max(0, Mathf.Min(100, daytimefactor_ul));                        
                    }
                    else
                    {
                        // Indoor maps get no daylight at all.
                        daytimefactor_ul = 0;
                    }
                    // Only a clamped factor of exactly 100 counts as daylight for
                    // calculate_lighteffect.
                    if (daytimefactor_ul > 99)
                    {
                        daylight_ul = true;
                    }
                    daylightnotfullandneedsupdating = false;
                    // Light the party carries; calculate_lighteffect spreads it from the party
                    // position.
                    partylight_ul = 0; //strenght of light that the party carries
                    if (themap.is_this_outdoor_map)
                    {
                        // Outdoors the larger of 60% of the light spell or three times the
                        // daylight factor is added to a base of 115. Example: at full day (factor
                        // 100) with spell 200, 300 beats 120, giving 415 plus extra_light_added.
                        // At night the same spell gives 115 + 120 = 235.
                        partylight_ul = 115 + themap.extra_light_added + Mathf.Max((int)(party.lightspellstrength * 0.6f), daytimefactor_ul * 3); // daytime
                    }
                    else
                    {
                        // Indoors there is no daylight, so the value is 130 + extra_light_added +
                        // 80% of the spell; spell 100 gives 210 + extra.
                        partylight_ul = 130 + themap.extra_light_added + (int)(party.lightspellstrength * 0.8f);
                    }
                    // The result is a list of columns; l_result_ul[i][j] lines up with the same
                    // i/j window offsets used below.
                    l_result_ul = LOS_script.calculate_lighteffect(party.posx, party.posy, partylight_ul, spreadleft_ul, spreadright_ul, spreadup_ul, spreaddown_ul, daylight_ul);

                    spots_blacked_out = new List<Int2>();

                    int xs = l_result_ul.Count;
                    int ys;
                    for (int i = 0; i < xs; i++)
                    {
                        ys = l_result_ul[i].Count;
                        for (int j = 0; j < ys; j++)
                        {
                            blacked_out = false;

                            tilepos_ul = new Int2(i - spreadleft_ul + party.posx, j - spreaddown_ul + party.posy);
                            if (tilepos_ul.x < 0 || tilepos_ul.y < 0 || tilepos_ul.x >= Tile.GetMapSize().x || tilepos_ul.y >= Tile.GetMapSize().y)
                            {
                                Debug.LogWarning("trying to set light for " + tilepos_ul.x + "," + tilepos_ul.y + " when this should have been prevented.");
                            }
                            else
                            {
                                // A light value becomes tile 320 + value/5, clamped to 320..341.
                                // Example: value 40 gives 328. Negative values clamp to 320, the
                                // darkest.
                                tileid_ul = 320 + (l_result_ul[i][j]) / 5;
                                tileid_ul = Mathf.Max(320, tileid_ul);
                                tileid_ul = Mathf.Min(341, tileid_ul);
                                usetile_ul = 0;
                                // The clamped id falls into four bands: under 326 (value < 30)
                                // uses 320, 326–333 (30–69) uses 340, 334–337 (70–89) uses 341,
                                // and 338 or more (90+) uses no shading. Ids 321–325 are never
                                // drawn.
                                if (tileid_ul < 326)
                                {
                                    usetile_ul = 320;
                                }
                                else if (tileid_ul < 334)
                                {
                                    usetile_ul = 340;
                                }
                                else if (tileid_ul < 338)
                                {
                                    usetile_ul = 341;
                                }
                                else
                                {
                                    usetile_ul = -1;
                                }
                                if (usetile_ul == -1)
                                {
                                    Tile.DeleteTile(tilepos_ul, 12); //effectively allow full lighting on this pix
                                }
                                else
                                {//overwrite or create a new tile in layer 12
                                    // With known-area shading on, a known tile in the darkest band
                                    // is painted opaque black 342 instead and counts as blacked
                                    // out for the monster check.
                                    if (DM.GetComponent<SaveLoadScript>().known_areas_shaded && usetile_ul == 320 && party.maptile_known(party.currentmap, tilepos_ul.x, tilepos_ul.y))
                                    {
                                        usetile_ul = 342; //set darkblack
                                        blacked_out = true;
                                    }

                                    Tile.SetTile(tilepos_ul, 12, 11, usetile_ul);
                                }
                            }
                            // The secret-layer check and monster redrawing below happen only when
                            // known_areas_shaded is on; with it off, this pass leaves monster
                            // sprites alone.
                            if (DM.GetComponent<SaveLoadScript>().known_areas_shaded)
                            {
                                secret_tile = Tile.GetTile(tilepos_ul, 13);
                                // Any tile on layer 13 marks the position blacked out, whatever
                                // its light value.
                                if (secret_tile.tile != -1)
                                { //is this a tile in front of the secret area's real black?
                                    blacked_out = true;
                                }
                                // Only tiles the party knows get the opaque black and are added to
                                // spots_blacked_out; an unknown tile under layer 13 keeps that
                                // tile but still hides monsters on it.
                                if (blacked_out && party.maptile_known(party.currentmap, tilepos_ul.x, tilepos_ul.y))
                                { //this tile shows a secret area too dense to see through --> no lighting needed
                                    Tile.DeleteTile(tilepos_ul, 13);
                                    Tile.SetTile(tilepos_ul, 12, 11, 342); //set black opaque here without regard for load/save switch
                                    spots_blacked_out.Add(new Int2(tilepos_ul.x, tilepos_ul.y));
                                }
                                //process monsters
                                int mgrs = party.mgrposx.Count;
                                // Same monster rule as the other route: draw when visible, delete
                                // the entity tile when blacked out.
                                for (int k = 0; k < mgrs; k++)
                                {
                                    if (tilepos_ul.x == party.mgrposx[k] && tilepos_ul.y == party.mgrposy[k])
                                    {
                                        if (!blacked_out)
                                        {
                                            draw_monstergroup(k);
                                        }
                                        else
                                        {
                                            Tile.DeleteTile(tilepos_ul, (int)WorldFunctions.TileSet.entity);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Passes every tile LOS_script sees from the party position to party.consider_new_maptiles.
    /// </summary>
    public void cartographmap()
    { //uses LOS-algo to change known tiles on the minimap
        party.consider_new_maptiles(LOS_script.all_visible_tiles(party.posx, party.posy));
    }

    /// <summary>
    /// Stops pathfinding once when a visible monster group comes within given_movestopvicinity,
    /// counted as Manhattan distance. Its index is kept in monstersrecentlyseennexttoparty so the
    /// stop is not repeated. Example with vicinity 3: a stop happens at distance 3 or less, the
    /// entry stays at distance 4 (neither branch runs), and it is removed at 5 or more. This gap
    /// keeps a monster on the edge from stopping the party again and again.
    /// </summary>
    public void checkmonstersinvicinity()
    {
        int mgrs = party.mgrposx.Count;
        for (int i = 0; i < mgrs; i++)
        {//Manhattan distance method for interruption of movement
            dist_cmiv = Mathf.Abs(party.posx - party.mgrposx[i]) + Mathf.Abs(party.posy - party.mgrposy[i]);

            if (dist_cmiv < given_movestopvicinity + 1)
            {
                if (LOS_script.is_this_tile_visible(new Int2(party.mgrposx[i], party.mgrposy[i])))
                {
                    if (!monstersrecentlyseennexttoparty.Contains(i))
                    {
                        monstersrecentlyseennexttoparty.Add(i);
                        clear_pathfinding_variables();
                        // The message is shown and counter_till_message_cleared is set so it can
                        // be cleared later.
                        MessageText.GetComponent<UnityEngine.UI.Text>().text = "You sense a monster nearby and stop.";
                        counter_till_message_cleared = 9;
                    }
                }
            }
            else if (monstersrecentlyseennexttoparty.Contains(i) && dist_cmiv > given_movestopvicinity + 1)
            {
                // Removes by value: IndexOf finds where group i sits in the list.
                monstersrecentlyseennexttoparty.RemoveAt(monstersrecentlyseennexttoparty.IndexOf(i));
            }
        }
    }

    /// <summary>
    /// Hides every walk-view button. Only use, talk, open, search and "enter or leave" have key
    /// bindings turned off here; the other buttons are only hidden.
    /// </summary>
    private void clear_all_walkbuttons()
    {
        UseBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("use", false);
        TalkBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("talk", false);
        OpenBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("open", false);
        CastBtn.SetActive(false);
        LookBtn.SetActive(false);
        StopLookBtn.SetActive(false);
        SearchBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("search", false);
        RestBtn.SetActive(false);
        HelpBtn.SetActive(false);
        OptionsBtn.SetActive(false);
        TeleportBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("enter or leave", false);
        MapBtn.SetActive(false);
    }

    /// <summary>
    /// Each list holds the positions where markers were placed on layer 3. The markers are deleted
    /// and each list is replaced with an empty one, so a later call starts clean.
    /// </summary>
    private void clear_all_notifications()
    { //questionmark tiles
        for (int i = 0; i < notifications_questionmarks_shown.Count; i++)
        {
            Tile.DeleteTile(notifications_questionmarks_shown[i], 3);
        }
        notifications_questionmarks_shown = new List<Int2>();
        //find indicator tiles
        for (int i = 0; i < notifications_exclamationmarks_shown.Count; i++)
        {
            Tile.DeleteTile(notifications_exclamationmarks_shown[i], 3);
        }
        notifications_exclamationmarks_shown = new List<Int2>();
        //talk indicator tiles
        for (int i = 0; i < notifications_TALK_shown.Count; i++)
        {
            Tile.DeleteTile(notifications_TALK_shown[i], 3);
        }
        notifications_TALK_shown = new List<Int2>();
        //open indicator tiles
        for (int i = 0; i < notifications_OPEN_shown.Count; i++)
        {
            Tile.DeleteTile(notifications_OPEN_shown[i], 3);
        }
        notifications_OPEN_shown = new List<Int2>();
        //use indicator tiles
        for (int i = 0; i < notifications_USE_shown.Count; i++)
        {
            Tile.DeleteTile(notifications_USE_shown[i], 3);
        }
        notifications_USE_shown = new List<Int2>();
    }

    /// <summary>
    /// Rebuilds the walk view from the party's surroundings. The parameter is true when a dialogue
    /// is open on top; that skips the key-state switch and all perception checks (ghost, revealed
    /// secrets, hidden passages, random finds), while talk, open, use and teleport are still
    /// rebuilt.
    /// </summary>
    private void check_for_actionable_tiles(bool coming_AFTER_dialogue_opened_on_top)
    {
        // The unlocking bonus is reset so it cannot be counted twice.
        unlockspellbenefit = 0; //reset unlocking bonus to avoid dubble bonus

        // The current position and map are copied into the CHEAT_see fields on every check.
        CHEAT_see_posx = party.posx;
        CHEAT_see_posy = party.posy;
        CHEAT_see_map = party.currentmap;

        //turn off all controlbuttons, all notification tiles, and all notification UI text boxes
        clear_all_walkbuttons();
        clear_all_notifications();
        // accepting_mainBtn_clicks is switched on each time the view is rebuilt.
        accepting_mainBtn_clicks = true;
        
        if (!coming_AFTER_dialogue_opened_on_top)
        {
            SceneMgr.GetComponent<SceneManagement>().change_key_state("walk view"); 
        }

        //check for actionable tiles
        difficulty = DM.GetComponent<SaveLoadScript>().what_is_difficulty();
        // stopped_cfat makes sure only the first discovery in this pass stops movement and shows a
        // message.
        stopped_cfat = false;

        if (!coming_AFTER_dialogue_opened_on_top)
        {
            // Ghost detection runs when quest 60 is open and 61 rewarded, or on maps 89, 91, 95 or
            // 73. It scans a 7x7 square (offsets -3..3).
            if ((party.what_is_queststatus(60).Equals("open") && party.what_is_queststatus(61).Equals("rewarded")) || party.currentmap == 89
                || party.currentmap == 91 || party.currentmap == 95 || party.currentmap == 73)
            { //tell player that it can see a ghostly soul nearby

                for (int i = -3; i < 4; i++)
                {
                    for (int j = -3; j < 4; j++)
                    {
                        npc_tile = Tile.GetTile(new Int2(i + party.posx, j + party.posy), 9);
                        entity_tile = Tile.GetTile(new Int2(i + party.posx, j + party.posy), (int)WorldFunctions.TileSet.entity);
                        // An NPC-layer tile with no entity tile gets entity tile 71 from set 9
                        // drawn on it. Because the entity tile now exists, the same ghost does not
                        // trigger again on later passes.
                        if (npc_tile.tile != -1 && entity_tile.tile == -1)
                        {
                            Tile.SetTile(new Int2(i + party.posx, j + party.posy), (int)WorldFunctions.TileSet.entity, 9, 71);
                            stopped_cfat = true;
                            clear_pathfinding_variables();
                            stop_dungeon_run("NPC near");
                            MessageText.GetComponent<UnityEngine.UI.Text>().text = "You notice a ghostly soul nearby!";
                            counter_till_message_cleared = 9;
                            Music_mgr.play_hmm_sound(false);
                        }
                    }
                }
            }
            // Secrets the party has already revealed within the 7x7 square get a non-expansive
            // notification.
            for (int i = -3; i < 4; i++)
            {
                for (int j = -3; j < 4; j++)
                {
                    secret_tile = Tile.GetTile(new Int2(i + party.posx, j + party.posy), (int)WorldFunctions.TileSet.secret);
                    if (secret_tile.tile != -1 && party.have_I_revealed_a_secret_here(party.currentmap, i + party.posx, j + party.posy))
                    {
                        set_new_notification(new Int2(i + party.posx, j + party.posy), false);
                    }
                }
            }
            //check for unrevealed secret passages in sight one range around party (expansive notification only, other checks elsewhere)
            for (int i = -1; i < 2; i++)
            {
                // Only the 3x3 square around the party, including its own tile, is checked for
                // hidden passages.
                for (int j = -1; j < 2; j++)
                {
                    secret_tile = Tile.GetTile(new Int2(i + party.posx, j + party.posy), (int)WorldFunctions.TileSet.secret);
                    if (secret_tile.tile != -1)
                    {
                        secretid_cfat = Tile.GetTrigger(new Int2(i + party.posx, j + party.posy), (int)WorldFunctions.TileSet.secret);
                        // Secret ids 1 to 4 count as passages and index
                        // themap.secretpassage_difficulties; any other id on the secret layer is
                        // logged as invalid.
                        if (secretid_cfat > 0 && secretid_cfat < 5)
                        { //found a secret passage?
                            if (!party.have_I_revealed_a_secret_here(party.currentmap, i + party.posx, j + party.posy))
                            {
                                //calc difficulty
                                pskill_cfat = party.partyskill_highestpl_and_aggregate_rating(10); // perception = 10
                                // Eleven rolls of Random.Range(0, 4) (0..3 each) sum to 0..33, so
                                // luck is 0.001..0.331. The perception multiplier is then
                                // 0.335..0.665. Example: a sum of 16 with pskill.y 60 gives (0.334
                                // + 0.161) * 60 = 29.
                                luckychance_cfat = 0.001f + ((UnityEngine.Random.Range(0, 4) + UnityEngine.Random.Range(0, 4) + UnityEngine.Random.Range(0, 4)
                                                  + UnityEngine.Random.Range(0, 4) + UnityEngine.Random.Range(0, 4) + UnityEngine.Random.Range(0, 4)
                                                  + UnityEngine.Random.Range(0, 4) + UnityEngine.Random.Range(0, 4) + UnityEngine.Random.Range(0, 4)
                                                  + UnityEngine.Random.Range(0, 4) + UnityEngine.Random.Range(0, 4)) / 100f);
                                partyskill_cfat = (int)((0.334f + luckychance_cfat) * pskill_cfat.y);
                                sp_complexity_cfat = themap.secretpassage_difficulties[secretid_cfat];

                                // The difficulty setting scales passage complexity by (79 + 7 *
                                // difficulty)%: difficulty 3 gives 100%, difficulty 0 gives 79%.
                                // Example: complexity 40 at difficulty 1 gives 40 * 86 / 100 = 34
                                // with integer division.
                                diff_setting_Factor_cfat = 79 + 7 * difficulty;
                                sp_complexity_cfat = (sp_complexity_cfat * diff_setting_Factor_cfat) / 100;

                                skillroll_cfat = calculate_perception_fluctuationoutcome(partyskill_cfat, true);
                                // The roll is never below 2, so a complexity of 2 or less is
                                // always spotted.
                                skillroll_cfat = Mathf.Max(skillroll_cfat, 2);

                                // Passages are found when the roll ties or beats the complexity;
                                // random finds below need a strictly higher roll.
                                if (skillroll_cfat >= sp_complexity_cfat)
                                {
                                    // Every success checks for a perception skill gain and adds an
                                    // expansive notification. Only the first success stops the run
                                    // and plays the sound.
                                    party.check_for_skillgain_in_combined_skilluse(10, difficulty);
                                    set_new_notification(new Int2(i + party.posx, j + party.posy), true);
                                    if (!stopped_cfat)
                                    {
                                        stopped_cfat = true;
                                        clear_pathfinding_variables();
                                        stop_dungeon_run("secret passage spotted");
                                        MessageText.GetComponent<UnityEngine.UI.Text>().text = "You notice something and stop. Click to SEARCH";
                                        counter_till_message_cleared = 9;
                                        Music_mgr.play_hmm_sound(false);
                                    }
                                }
                            }
                        }
                        else
                        {
                            Debug.LogError("invalid secret id: " + secretid_cfat);
                        }
                    }
                    //check for unclaimed rdmfind in sight one range around party (expansive notification only, other checks elsewhere)
                    rdmfind_tile = Tile.GetTile(new Int2(i + party.posx, j + party.posy), 4);
                    // Random finds sit on layer 4 and are valid only with a positive trigger
                    // present in rdmfind_specifics.
                    if (rdmfind_tile.tile != -1)
                    {
                        rdmfindid_cfat = Tile.GetTrigger(new Int2(i + party.posx, j + party.posy), 4);
                        if (rdmfindid_cfat > 0 && themap.rdmfind_specifics.ContainsKey(rdmfindid_cfat))
                        { //found a random find?
                            if (!party.have_I_looted_a_rdmfind_here(party.currentmap, i + party.posx, j + party.posy))
                            {
                                //calc difficulty
                                pskill_cfat = party.partyskill_highestpl_and_aggregate_rating(10); // perception = 10
                                // Unlike passages, random finds get no luck bonus: always a third
                                // of the party's perception rating.
                                partyskill_cfat = (int)(0.334f * pskill_cfat.y);
                                rf_complexity_cfat = themap.rdmfind_specifics[rdmfindid_cfat].difficulty_to_get;

                                diff_setting_Factor_cfat = 79 + 7 * difficulty;
                                rf_complexity_cfat = (rf_complexity_cfat * diff_setting_Factor_cfat) / 100;

                                skillroll_cfat = calculate_perception_fluctuationoutcome(partyskill_cfat, true);
                                skillroll_cfat = Mathf.Max(skillroll_cfat, 2);
                                // Strictly greater, so a roll equal to the find's scaled
                                // difficulty does not spot it.
                                if (skillroll_cfat > rf_complexity_cfat)
                                {
                                    party.check_for_skillgain_in_combined_skilluse(10, difficulty);
                                    set_new_notification(new Int2(i + party.posx, j + party.posy), true);
                                    if (!stopped_cfat)
                                    {
                                        stopped_cfat = true;
                                        clear_pathfinding_variables();
                                        stop_dungeon_run("rdmfind spotted");
                                        MessageText.GetComponent<UnityEngine.UI.Text>().text = "You notice something and stop. Click to SEARCH";
                                        counter_till_message_cleared = 9;
                                        Music_mgr.play_hmm_sound(false);
                                    }
                                }
                            }
                        }
                        else
                        {
                            Debug.LogError("invalid rdmfind id: " + rdmfindid_cfat + " in map: " + party.currentmap);
                        }
                    }
                }

            }
        }

        //magic
        CastBtn.SetActive(true);
        //hybrid Use/Search + Look/Stop
        LookBtn.SetActive(true);
        // Look is offered, but Stop-look and Search stay hidden after a rebuild.
        StopLookBtn.SetActive(false);
        SearchBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("search", false);
        //rest
        RestBtn.SetActive(true);
        //misc
        HelpBtn.SetActive(true);
        OptionsBtn.SetActive(true);
        MapBtn.SetActive(true);

        //talk (check around the corners, but give no game mechanical reward)
        talkable_NPCs = new List<coords_and_index>();
        // Talk check covers the 3x3 square, including the party's own tile.
        for (int i = -1; i < 2; i++)
        {
            for (int j = -1; j < 2; j++)
            {
                npc_tile = Tile.GetTile(new Int2(i + party.posx, j + party.posy), 9);
                entity_tile = Tile.GetTile(new Int2(i + party.posx, j + party.posy), (int)WorldFunctions.TileSet.entity);
                if (npc_tile.tile != -1)
                {
                    // While quest 60 is open and 61 is not rewarded, an NPC is skipped if no
                    // entity tile is drawn on it or if it stands on the party's own tile.
                    if (party.what_is_queststatus(60).Equals("open") && !party.what_is_queststatus(61).Equals("rewarded")
                        && (entity_tile.tile == -1 || (i == 0 && j == 0)))
                    {
                        continue; //the ghost of the first barrow tomb is too ghost like and it is not visible to someone blind
                    }
                    NPCid_cfat = Tile.GetTrigger(new Int2(i + party.posx, j + party.posy), 9);
                    //is a legit NPC?
                    if (NPCid_cfat > -1 && NPCid_cfat < NPC_ref.max_NPCid_in_map(party.currentmap) + 1)
                    {
                        talkable_NPCs.Add(new coords_and_index(i + party.posx, j + party.posy, NPCid_cfat));
                        TalkBtn.SetActive(true);
                        SceneMgr.GetComponent<SceneManagement>().change_key_active("talk", true);
                        set_TALK_notification(new Int2(i + party.posx, j + party.posy));
                        // Each NPC found stops a running dungeon move; several NPCs stop it more
                        // than once.
                        stop_dungeon_run("NPC near");
                    }
                    else
                    {
                        Debug.LogError("undefined NPCid in map " + party.currentmap + ": " + NPCid_cfat);
                    }
                }
            }
        }

        //open door or chest (check around the corners, but give no game mechanical reward)
        openable_doors = new List<coords_and_index>();
        // On the door/chest layer a trigger above 100 is a chest whose id is the trigger minus 100
        // (103 gives chest 3). Anything at 100 or below is handled as a door id.
        openable_chests = new List<coords_and_index>();
        for (int i = -1; i < 2; i++)
        {
            for (int j = -1; j < 2; j++)
            {
                xcheck_cfat = i + party.posx;
                ycheck_cfat = j + party.posy;
                doorchest_tile = Tile.GetTile(new Int2(xcheck_cfat, ycheck_cfat), (int)WorldFunctions.TileSet.doorchest);
                if (doorchest_tile.tile != -1)
                {
                    doorchestid_cfat = Tile.GetTrigger(new Int2(xcheck_cfat, ycheck_cfat), (int)WorldFunctions.TileSet.doorchest);
                    if (doorchestid_cfat > 100)
                    { //is this a chest, not a door?
                        chestid_cfat = doorchestid_cfat - 100;
                        if (chestid_cfat > 0 && themap.chest_specifics.ContainsKey(chestid_cfat))
                        {
                            // A looted chest gets no button or marker.
                            if (party.have_I_looted_a_chest_here(party.currentmap, xcheck_cfat, ycheck_cfat))
                            {
                                //do not point out the chest, it is empty anyway
                            }
                            else
                            {
                                openable_chests.Add(new coords_and_index(xcheck_cfat, ycheck_cfat, chestid_cfat));
                                OpenBtn.SetActive(true);
                                SceneMgr.GetComponent<SceneManagement>().change_key_active("open", true);
                                set_OPEN_notification(new Int2(i + party.posx, j + party.posy));
                                stop_dungeon_run("chest near");
                            }
                        }
                        else
                        {
                            Debug.LogError("undefined chestid in map " + party.currentmap + ": " + chestid_cfat);
                        }
                    }
                    else
                    { //not a chest, so a door
                        doorid_cfat = doorchestid_cfat;
                        // Door ids above 1 that have an entry in door_difficulties are offered
                        // unless the party has already unlocked that door here.
                        if (doorid_cfat > 1 && themap.door_difficulties.ContainsKey(doorid_cfat))
                        {
                            //not opened yet?
                            if (party.have_I_unlocked_a_door_here(party.currentmap, xcheck_cfat, ycheck_cfat))
                            {
                                //do not point out that you can open it
                            }
                            else
                            {
                                //then possible to open with e.g. force or though procedure
                                openable_doors.Add(new coords_and_index(xcheck_cfat, ycheck_cfat, doorid_cfat));
                                OpenBtn.SetActive(true);
                                SceneMgr.GetComponent<SceneManagement>().change_key_active("open", true);
                                set_OPEN_notification(new Int2(i + party.posx, j + party.posy));
                                stop_dungeon_run("door near");
                            }
                        }
                        else
                        {
                            if (doorid_cfat == 1)
                            {//undoor/open passage or secret door that the player already transparently discovered: ignore it
                                // Id 1 is skipped; nothing follows in this iteration.
                                continue;
                            }
                            else if (doorid_cfat == 9)
                            { //magic doors that need to be open from magictech or supermagictech spells
                                // Id 9 reaches this branch only when it has no entry in
                                // door_difficulties, and it is then offered as a door without an
                                // unlocked check.
                                openable_doors.Add(new coords_and_index(xcheck_cfat, ycheck_cfat, doorid_cfat));
                                OpenBtn.SetActive(true);
                                SceneMgr.GetComponent<SceneManagement>().change_key_active("open", true);
                                set_OPEN_notification(new Int2(i + party.posx, j + party.posy));
                                stop_dungeon_run("magic door near");
                            }
                            else
                            {
                                Debug.LogError("undefined doorid in map " + party.currentmap + ": " + doorid_cfat);
                            }
                        }
                    }
                }
            }
        }

        //use
        usable_tiles_pos = new List<Int2>();
        // The two lists run in parallel: the same index pairs a position with its usability spec.
        usable_tiles_info = new List<Usable_Tile_Specs>();

        for (int i = -1; i < 2; i++)
        {
            for (int j = -1; j < 2; j++)
            {
                fg_tile = Tile.GetTile(new Int2(i + party.posx, j + party.posy), (int)WorldFunctions.TileSet.bg_a_or);
                if (fg_tile.tile != -1)
                {
                    // Usability is looked up by the key "set@tile" of the tile in the bg_a_or
                    // layer.
                    tile_specs_cfat = fg_tile.set + "@" + fg_tile.tile;
                    if (each_tile_combination_and_their_usability_type.ContainsKey(tile_specs_cfat))
                    {
                        usetype_cfat = each_tile_combination_and_their_usability_type[tile_specs_cfat];
                        if (Types_of_usabilities.ContainsKey(usetype_cfat))
                        {
                            usable_tiles_pos.Add(new Int2(i + party.posx, j + party.posy));
                            usable_tiles_info.Add(Types_of_usabilities[usetype_cfat]);
                            UseBtn.SetActive(true);
                            SceneMgr.GetComponent<SceneManagement>().change_key_active("use", true);
                            set_USE_notification(new Int2(i + party.posx, j + party.posy));
                            stop_dungeon_run("usable tile near");
                        }
                        else
                        {
                            Debug.LogError("usable tile of type " + usetype_cfat + " noted, but not in types_of_u array");
                        }
                    }
                }
                //check lever layer
                lever_tile = Tile.GetTile(new Int2(i + party.posx, j + party.posy), 5);
                // Lever tiles on layer 5 store a usability string; the part after '@' is parsed as
                // the lever id used in the map's trigger_specs.
                if (lever_tile.tile != -1)
                {
                    tile_specs_cfat = lever_tile.set + "@" + lever_tile.tile;
                    if (each_tile_combination_and_their_usability_type.ContainsKey(tile_specs_cfat))
                    {
                        leverdata_cfat = each_tile_combination_and_their_usability_type[tile_specs_cfat].Split('@');
                        leverid_cfat = 0;
                        if (int.TryParse(leverdata_cfat[1], out leverid_cfat))
                        {
                            allow_it_cfat = true;
                            if (map_ref.map_data[party.currentmap].trigger_specs.ContainsKey(leverid_cfat))
                            { //is it defined?)
                                // A lever that is not reversable is withheld while its quest is
                                // open, so it can be used once per open quest.
                                if (party.what_is_queststatus(map_ref.map_data[party.currentmap].trigger_specs[leverid_cfat].questid).Equals("open")
                                    && !map_ref.map_data[party.currentmap].trigger_specs[leverid_cfat].reversable)
                                { //only use this lever once as long as the quest is open
                                    allow_it_cfat = false;
                                }
                                if (allow_it_cfat)
                                {
                                    usable_tiles_pos.Add(new Int2(i + party.posx, j + party.posy));
                                    // A lever is stored with a spec built from its id rather than
                                    // from Types_of_usabilities.
                                    usable_tiles_info.Add(new Usable_Tile_Specs(leverid_cfat));
                                    UseBtn.SetActive(true);
                                    SceneMgr.GetComponent<SceneManagement>().change_key_active("use", true);
                                    set_USE_notification(new Int2(i + party.posx, j + party.posy));
                                    stop_dungeon_run("lever near");
                                }
                            }
                            else
                            {
                                Debug.LogError("leverid " + leverid_cfat+" not documented in trigger_specs of map " + party.currentmap);
                            }
                        }
                        else
                        {
                            Debug.LogError("lever/trigger tile of type " + each_tile_combination_and_their_usability_type[tile_specs_cfat] + " noted, but cannot read @ ID portion of it");
                        }
                    }
                    else
                    {
                        Debug.LogWarning("lever in layer5, but not supported: " + tile_specs_cfat);
                    }
                }
            }
        }

        //see if there is a viable teleportpoint
        for (int i = 0; i < themap.teleportpoints.Count; i++)
        {
            // The teleport button shows only when the party stands exactly on a teleport point. If
            // several points share the position, the last one sets the text and
            // affected_teleportpoint_index.
            if (themap.teleportpoints[i].posx == party.posx && themap.teleportpoints[i].posy == party.posy)
            {
                TeleportBtnText.GetComponent<UnityEngine.UI.Text>().text = themap.teleportpoints[i].buttontext;
                affected_teleportpoint_index = i;
                TeleportBtn.SetActive(true);
                SceneMgr.GetComponent<SceneManagement>().change_key_active("enter or leave", true);
                stop_dungeon_run("teleport point");
            }
        }
    }

    /// <summary>
    /// Grows party.monsterspawnerdata on demand: it adds empty lists until index mapnr exists, then
    /// pads that map's list with zeros up to spID. It returns the stored count, or 0 for a spawner
    /// never used. Example: mapnr 5 with 3 lists adds three lists. Calling it therefore changes the
    /// party data even for a plain read.
    /// </summary>
    private int what_is_spawncount(int mapnr, int spID)
    { //returns the amount of MGs spawned/killed of the given spawnpoint ID (false => means it gives the unspawned value (0) )
        while (mapnr >= party.monsterspawnerdata.Count)
        {//fill the gap if it exists
            party.monsterspawnerdata.Add(new List<int>());
        }
        thismapsdata_wis = party.monsterspawnerdata[mapnr];
        while (spID >= thismapsdata_wis.Count)
        {
            thismapsdata_wis.Add(0);
        }
        return thismapsdata_wis[spID];
    }


    /// <summary>
    /// Deletes the group's entity tile only when all five parallel monster lists reach mgr_ID;
    /// otherwise it logs an error and draws nothing.
    /// </summary>
    public void undraw_monstergroup(int mgr_ID)
    {
        if (party.mgrposx.Count > mgr_ID && party.mgrposy.Count > mgr_ID && party.mgrspawneroriginID.Count > mgr_ID && party.mgrTypename.Count > mgr_ID && party.mgrspawnermapID.Count > mgr_ID)
        {
            Tile.DeleteTile(new Int2(party.mgrposx[mgr_ID], party.mgrposy[mgr_ID]), (int)WorldFunctions.TileSet.entity);
        }
        else
        {
            Debug.LogError("cannot process monstergroup[" + mgr_ID + "], not all arrays have enough data");
        }
    }

    /// <summary>
    /// Linear scan over spots_blacked_out; the whole list is walked even after a match.
    /// </summary>
    private bool is_a_tile_blacked_out(int px, int py)
    {
        bool yes = false;
        int botc = spots_blacked_out.Count;
        Int2 spot;
        for (int i = 0; i < botc; i++)
        {
            spot = spots_blacked_out[i];
            if (spot.x == px && spots_blacked_out[i].y == py)
            {
                yes = true;
            }
        }
        return yes;
    }

    /// <summary>
    /// Checks that all seven parallel lists reach mgr_ID, then finds the group type by name and
    /// draws its picid on the entity layer from set 6. A group from another map is only warned
    /// about and still drawn. Groups on a spot recorded in the last lighting pass's
    /// spots_blacked_out are not drawn.
    /// </summary>
    public void draw_monstergroup(int mgr_ID)
    {
        //draw the monster group with appropriate animated tile
        if (party.mgrposx.Count > mgr_ID && party.mgrposy.Count > mgr_ID && party.mgrspottedparty.Count > mgr_ID
            && party.mgrspotted_by_party.Count > mgr_ID && party.mgrspawneroriginID.Count > mgr_ID && party.mgrTypename.Count > mgr_ID && party.mgrspawnermapID.Count > mgr_ID)
        {
            // The type name is turned into an index into mon_ref.monstergroups to read the picture
            // id.
            mgrouptype_index_dmg = mon_ref.give_monstergrouptype_index(party.mgrTypename[mgr_ID]);
            picid_dmg = mon_ref.monstergroups[mgrouptype_index_dmg].picid;
            if (party.mgrspawnermapID[mgr_ID] != party.currentmap)
            {
                Debug.LogWarning("monster group " + mgr_ID + " is not from this map !");
            }
            if (!is_a_tile_blacked_out(party.mgrposx[mgr_ID], party.mgrposy[mgr_ID]))
            {
                Tile.SetTile(new Int2(party.mgrposx[mgr_ID], party.mgrposy[mgr_ID]), (int)WorldFunctions.TileSet.entity, 6, picid_dmg);
            }
        }
        else
        {
            // The error lists every parallel list's length so the list that is too short can be
            // seen.
            Debug.LogError("cannot process monstergroup[" + mgr_ID + "], not all arrays have enough data.  posx: "
                + party.mgrposx.Count + ". posy: " + party.mgrposy.Count + ". spotted: " + party.mgrspottedparty.Count
                + ". beenspotted: " + party.mgrspotted_by_party.Count + ". spawnerorigin: " + party.mgrspawneroriginID.Count
                + ". typename: " + party.mgrTypename.Count + ". spawnermaps: " + party.mgrspawnermapID.Count);
        }
    }

}
