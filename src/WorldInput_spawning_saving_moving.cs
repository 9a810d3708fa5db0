/*
 * Runs the overworld side of play on a tile map: it spawns monster groups from the current map's
 * spawners near the party, queues a fight for each group next to the party, saves and loads,
 * enters maps, places the camera, and moves the party by single steps or dungeon runs. Monster
 * groups live in seven parallel party lists (mgrposx, mgrposy, mgrspottedparty,
 * mgrspotted_by_party, mgrTypename, mgrspawneroriginID, mgrspawnermapID) that must stay
 * index-aligned. spawnmonsters appends one entry to each list, clearmonstergroups replaces them
 * all, and plfightcheck and enter_tilemap read them by index. Save, load, inventory and first map
 * entry do not act at once: they set going_through_timed_sequence, sequencetrigger and
 * sequence_instructions, and the matching execute_ or proceed_ methods here do the work.
 */
using System.Collections.Generic;
using UnityEngine;
using SpriteTile;
public partial class  WorldInput  :  MonoBehaviour   {
  

private void spawnmonsters () {
msg_debug_spm =  false ;
// A day cycle is 280 game-time units, and night is strictly between 150 and 250. For example, a
// totalgametime of 430 gives 150, which is day, and 431 gives 151, which is night.
daytime_spm =  party.totalgametime%( 280 ) ;
night_spm =  daytime_spm>( 150 ) & daytime_spm<( 250 ) ;

// k is the spawner's ID on this map and is later matched against party.mgrspawneroriginID.
for ( int k = 0; k<themap.monsterspawners.Count; k++) {
spawner_spm = themap.monsterspawners[k];
xkey_spm = spawner_spm.posx ;
ykey_spm = spawner_spm.posy ;
spID_spm = k ;
maxever_spm =  spawner_spm.maxever_spawnedgroups ;
sp_monstergroupname_spm = spawner_spm.monstergroupname ;

// Day values are loaded first and replaced as a set when it is night.
trigger_spm =  spawner_spm.spawn_too_far_to_spawn_DAY ;
safety_spm = spawner_spm.spawn_too_close_to_spawn_DAY ;
chance_spm = spawner_spm.spawn_change_DAY ;
radius_spm = spawner_spm.spawn_radius_DAY ;
monmax_spm = spawner_spm.max_around_at_one_time_DAY ;
if ( night_spm ) {
trigger_spm =  spawner_spm.spawn_too_far_to_spawn_NIGHT ;
safety_spm = spawner_spm.spawn_too_close_to_spawn_NIGHT ;
chance_spm = spawner_spm.spawn_change_NIGHT ;
radius_spm = spawner_spm.spawn_radius_NIGHT ;
monmax_spm = spawner_spm.max_around_at_one_time_NIGHT ;
}
xdist_spm = Mathf.Abs(party.posx - xkey_spm) ;
ydist_spm = Mathf.Abs(party.posy - ykey_spm) ;

// These logs print only when msg_debug_spm is true, and it is set false at the top of this method.
if (xkey_spm == 200 & ykey_spm == 209 & msg_debug_spm == true) {
Debug.Log("checking ant spawner") ;
}
// The party must be outside the safety square on at least one axis but closer than trigger in
// summed steps. With safety 3 and trigger 12: dx 2, dy 2 fails; dx 5, dy 4 (sum 9) spawns; dx 8,
// dy 5 (sum 13) fails.
if ( (xdist_spm>safety_spm | ydist_spm>safety_spm) & xdist_spm+ydist_spm<trigger_spm ) {
mons_walkingaround_fromthisspawner_spm = 0 ;
int mgroupslisted =  party.mgrspawneroriginID.Count;
// Spawner IDs are only unique within a map, so groups recorded with another map ID are skipped and
// are not counted as this spawner's live groups.
for ( int counting =  mgroupslisted-1 ; counting >-1 ; counting -- )
{if (spID_spm == party.mgrspawneroriginID[ counting ]) {if (party.mgrspawnermapID[ counting ]!=party.currentmap) {Debug.LogWarning("monster group "+counting+" is not from this map ! NOT Counting it now when determining spawner abilities");
} else {mons_walkingaround_fromthisspawner_spm++ ;
}


}


}
monskilledeverfromthisspawner_spm = what_is_spawncount (party.currentmap,spID_spm);
// The int overload of Random.Range excludes its maximum, so the roll is 0–999 and chance_spm is
// per mille. A chance of 50 spawns on 5% of checks, and 1000 or more always passes.
roll_spm = Random.Range(0,1000) ;
// Live groups must stay under the per-moment cap, and live plus counted groups under the lifetime
// cap. With maxever 10 and 1 alive, a count of 8 allows a spawn (9 < 10) but a count of 9 does
// not.
if (mons_walkingaround_fromthisspawner_spm<monmax_spm & mons_walkingaround_fromthisspawner_spm + monskilledeverfromthisspawner_spm < maxever_spm &roll_spm<chance_spm) {
if (xkey_spm == 200 & ykey_spm == 209 & msg_debug_spm == true) {Debug.Log("spawning one from ant spawner!") ;}
foundspot_spm = false ;
spotx_spm = 0 ;
spoty_spm = 0 ;
rollcount_spm = 0 ;
// Up to 15 random tiles within the square radius are tried; the +1 makes the range inclusive.
// Setting rollcount to 16 ends the loop on the first walkable tile.
rollcount_spm = 0 ; while (rollcount_spm<15) {spotx_spm = xkey_spm + Random.Range(-radius_spm,radius_spm+1) ;
spoty_spm = ykey_spm + Random.Range(-radius_spm,radius_spm+1) ;
moveok_spm = movementpossible(new Int2(spotx_spm,spoty_spm)) ;
if (moveok_spm) {rollcount_spm = 16 ;
foundspot_spm = true ;
}rollcount_spm++ ;
}if (foundspot_spm) {party.mgrposx.Add(spotx_spm );
party.mgrposy.Add(spoty_spm) ;
party.mgrspottedparty.Add(false) ;
party.mgrspotted_by_party.Add(false) ;
party.mgrTypename.Add(sp_monstergroupname_spm+string.Empty) ;
party.mgrspawneroriginID.Add(spID_spm) ;
party.mgrspawnermapID.Add(party.currentmap) ;
// The new group is the last index in the lists.
draw_monstergroup((party.mgrTypename.Count-1)) ;
// Vicinity is measured from the party to the spawner, not to the spawned group.
if (ydist_spm+xdist_spm<given_movestopvicinity+1) {checkmonstersinvicinity() ;
}
} else if(xkey_spm == 200 & ykey_spm == 209 & msg_debug_spm == true) {Debug.Log("could NOT find a suitable position though!") ; }

} else {if (xkey_spm == 200 & ykey_spm == 209 & msg_debug_spm == true) {Debug.Log("could spawn, but roll missed or maxed out.") ; }
if (monskilledeverfromthisspawner_spm >= maxever_spm) {if (xkey_spm == 200 & ykey_spm == 209 & msg_debug_spm == true) { Debug.Log("max out") ; }
} 
}
}else {if (xkey_spm == 200 & ykey_spm == 209 & msg_debug_spm == true) {Debug.Log(" no spawn yet. spawn: "+xkey_spm+","+ykey_spm+". dist: "+xdist_spm+","+ydist_spm+".  trigger: "+trigger_spm) ;}


}
}
}


/// <summary>
/// A group exactly one orthogonal step away queues a fight; a diagonal neighbour sums to 2 and does
/// not. Each queued group adds its type index, spawner ID, background tile and list index to four
/// lists in step. Input is blocked even when the index was already queued, in which case nothing is
/// added.
/// </summary>
private void plfightcheck ()
 {int mgroupslisted= party.mgrposx.Count;
for (   int   counting = mgroupslisted-1;counting >-1;counting--){
distx_plfc   = Mathf.Abs(party.posx - party.mgrposx[counting]) ;
disty_plfc = Mathf.Abs(party.posy - party.mgrposy[counting]) ;

if (distx_plfc + disty_plfc == 1) {accepting_mainBtn_clicks = false ;
SceneMgr.GetComponent<SceneManagement>().set_safety_key_state() ;
if (index_of_mgroups_to_remove_and_undraw .Contains( counting) == true) {Debug.LogWarning("prevented duplicate mgroup fight entry") ;} else {
fights = fights +1 ;
fightparticipants_mgrouptypeindex.Add( mon_ref.give_monstergrouptype_index(party.mgrTypename[counting])) ;
fightparticipants_spawnerorigin.Add(party.mgrspawneroriginID[counting]) ;
fightlocation_tiles.Add(Tile.GetTile(new Int2(party.mgrposx[counting],party.mgrposy[counting]), (int)WorldFunctions.TileSet.bg_a_or)) ;
index_of_mgroups_to_remove_and_undraw.Add(counting) ;
}}}}
/// <summary>
/// Linear scan that keeps going after a match; returns true if any entry has the same x and y.
/// </summary>
private bool does_Int2list_contain_Int2 (List<Int2> thelist, Int2 candidate ) {bool result = false ;
for (   int   counting = 0; counting <thelist.Count; counting ++) { Int2 itemtocheck = thelist[counting];if (itemtocheck.x == candidate.x & thelist[counting].y == candidate.y) { result = true ;} 
}return result ;
}
/// <summary>
/// Returns the index of the last step at the same position, or -1 when none matches or the list is
/// empty.
/// </summary>
private int does_ShortestPathSteplist_contain_SPS (List<ShortestPathStep> thelist, ShortestPathStep thestep ) {int result = -1 ;
for (int counting = 0; counting <thelist.Count; counting ++) { if (thelist[counting].position.x == thestep.position.x & thelist[counting].position.y == thestep.position.y) { result = counting ;} 
}return result ;
}

/// <summary>
/// Overrides are cleared before visibility is recomputed, and lighting is updated after visibility.
/// </summary>
public void perform_pre_partydraw_functions () {clear_visibility_overrides() ;
update_visibility(1) ;
update_lighting() ;

}

private void remove_party () {
// Deletes the party sprite at the stored position, so it must run before posx and posy change.
Tile.DeleteTile(new Int2 (party.posx,party.posy), (int)WorldFunctions.TileSet.entity);

}

/// <summary>
/// Shows the saving popup with a hint and schedules "saving" 0.25 s from now.
/// </summary>
public void save_Btn_clicked () {
SavingPopupPanel.SetActive(true) ;
SavingPopupHintLabel.GetComponent<UnityEngine.UI.Text>().text = "" + Wiki_mgr.give_random_hint();
going_through_timed_sequence = true ; sequencetrigger = Time.time+0.25f ; sequence_instructions ="saving" ;
}

public void load_Btn_clicked () {
// Monster groups are cleared before loading so the current map's groups do not carry over into the
// loaded game.
clearmonstergroups() ;
LoadingPopupPanel.SetActive(true) ;
LoadingPopupHintLabel.GetComponent<UnityEngine.UI.Text>().text = "" + Wiki_mgr.give_random_hint();

going_through_timed_sequence = true ;
SceneMgr.GetComponent<PopupManager>().hide_all_panels() ;
sequencetrigger = Time.time+0.1f ; sequence_instructions ="loading" ;
}



private void execute_saving_then_mapchange () {
SceneMgr.GetComponent<SceneManagement>().set_safety_key_state() ;
LoadingPopupPanel.SetActive(false) ;
execute_savedata_command() ;
// complete_steps_after_saving schedules teleporting when slow_saving is true and this line does so
// when it is false, so teleporting is scheduled on one path or the other.
if (DM.GetComponent<SaveLoadScript>().slow_saving == false){
going_through_timed_sequence = true ; sequencetrigger = Time.time+0.25f ; LoadingPopupPanel.SetActive(true) ;LoadingPopupHintLabel.GetComponent<UnityEngine.UI.Text>().text = "" + Wiki_mgr.give_random_hint();
sequence_instructions ="teleporting" ;}
}
private void execute_savedata_command () {
DM.GetComponent<SaveLoadScript>().regular_save_from_options_menu = true ;
if (DM.GetComponent<SaveLoadScript>().slow_saving ==  false | 1==1) {
// Quick save, then complete_steps_after_saving closes the saving popup.
DM.GetComponent<SaveLoadScript>().save_all_partydata_quick(false) ;
complete_steps_after_saving () ;
} else { DM.GetComponent<SaveLoadScript>().save_all_partydata_stepbystep_DONTUSE(0,0) ; 
}
}

public void complete_steps_after_saving () {
DM.GetComponent<SaveLoadScript>().clear_rdm_map_used_list() ;
SavingPopupPanel.SetActive(false) ;
if (DM.GetComponent<SaveLoadScript>().slow_saving == true){
going_through_timed_sequence = true ; sequencetrigger = Time.time+0.15f ; LoadingPopupPanel.SetActive(true) ; LoadingPopupHintLabel.GetComponent<UnityEngine.UI.Text>().text = "" + Wiki_mgr.give_random_hint(); 
sequence_instructions ="teleporting" ;}
}

private void execute_loaddata_command () {
SceneMgr.GetComponent<SceneManagement>().set_safety_key_state() ;
DM.GetComponent<SaveLoadScript>().loadallpartydata() ;
DM.GetComponent<SaveLoadScript>().clear_rdm_map_used_list() ;
LoadingPopupPanel.SetActive(false) ;
// Re-enters the map stored by the load. The two false flags keep the loaded monster groups and let
// a random dungeon be rebuilt.
enter_tilemap_as_load(party.currentmap,party.posx,party.posy,false,false) ;
}

public void enter_tilemap_as_load (int mapid,int xcoord,int ycoord, bool need_to_delete_monstergroupdata, bool simple_return_no_rebuild_for_random) {

// The choice uses party.currentmap, not mapid, so the party's current map must already be the one
// being entered.
if (map_ref.is_this_map_a_random_one (party.currentmap) == false ) {
enter_map_instructions = "normal" ;
} else {
if (simple_return_no_rebuild_for_random == true ) {
enter_map_instructions = "random dungeon already showing" ;
} else {
enter_map_instructions = "re-build random dungeon visited before" ;}

}//end not regular map and a random map from load
// from_load is always true on this path.
enter_tilemap(mapid,xcoord,ycoord,need_to_delete_monstergroupdata,
true) ;
}
/// <summary>
/// Each list is replaced with a new empty one rather than cleared, so any other reference to the
/// old lists keeps the old contents.
/// </summary>
public void clearmonstergroups () {party.mgrposx = new List<int>() ;
party.mgrposy = new List<int>() ;
party.mgrspottedparty = new List<bool>() ;
party.mgrspotted_by_party = new List<bool>() ;
party.mgrspawneroriginID = new List<int>() ;
party.mgrspawnermapID = new List<int>() ;
party.mgrTypename = new List<string>() ;
}
public void read_options () {
given_stepdelay = DM.GetComponent<SaveLoadScript>().stepdelay ;
// given_movestopvicinity is the distance spawnmonsters uses to decide whether to check nearby
// monsters after a spawn.
given_movestopvicinity = DM.GetComponent<SaveLoadScript>().movestopvicinity;
resize_directional_buttons() ;
}

private void proceed_messagefont_sizing () {
if (SceneMgr.GetComponent<SceneManagement>().avoid_visual_flipping == false) {
// Index 0 is read before any count check, so fontsizing_list must hold at least one entry.
MessageText.GetComponent<UnityEngine.UI.Text>().text = "" + fontsizing_list[sequence_detail];
sequence_detail ++;
if (sequence_detail < fontsizing_list.Count) {
going_through_timed_sequence = true ; sequencetrigger = 0.02f ; sequence_instructions ="proceed_messagefont_sizing" ;
} else {
messages_initiated = true ;
// messages_initiated is now true, so this second call to enter_tilemap takes its full branch with
// the arguments stored on the first call.
enter_tilemap(delayed_mapstart_detail.mapid +0, delayed_mapstart_detail.xcoord+0, delayed_mapstart_detail.ycoord+0, delayed_mapstart_detail.need_to_delete_monstergroupdata, delayed_mapstart_detail.from_load) ;
}
} else {
messages_initiated = true ;
enter_tilemap(delayed_mapstart_detail.mapid +0, delayed_mapstart_detail.xcoord+0, delayed_mapstart_detail.ycoord+0, delayed_mapstart_detail.need_to_delete_monstergroupdata, delayed_mapstart_detail.from_load) ;
}
}
private void commence_messagefont_sizing () {
// sequence_detail is also used by playerpic_clicked to hold a player index; here it is reset to
// count font sizes.
sequence_detail = 0 ;
proceed_messagefont_sizing () ;
}

private void quote_playerdeaths ()
{
// Reads players 0 through 5, so players must hold at least six entries.
for (int pl_index = 0; pl_index < 6; pl_index ++)
{Debug.Log("player "+pl_index+" had "+players[pl_index].facts_deaths+" deaths.");
}
}

public void wait_action () {

// A wait runs the same passive outcome as a step, then starts a fight if one was queued.
playerpassiveactionoutcome() ; try_and_reset_lighting_after_change() ;
if (fights > 0) {prepare_for_fight();} 

}
	 public void enter_tilemap (int mapid,int xcoord,int ycoord, bool need_to_delete_monstergroupdata, bool from_load ) {

SceneMgr.GetComponent<SceneManagement>().set_framerate(-1) ;
// Records the entry together with the current difficulty.
party.record_a_map_entry(mapid,DM.GetComponent<SaveLoadScript>().what_is_difficulty(),true) ;
// Maps above 66 set the chapter 3 start flag once and save it. Visual map knowledge of the listed
// maps is cleared on every such entry, not just the first.
if (mapid >66) {
if (DM.GetComponent<SaveLoadScript>().ever_finished_ch3_startcinematics == false) {
DM.GetComponent<SaveLoadScript>().ever_finished_ch3_startcinematics = true ;
DM.GetComponent<SaveLoadScript>().save_overarching_data (false) ;

Debug.Log("from now on, ch3 start cinematics can be skipped.") ;
}
maps_that_can_be_cleared_once_in_ch3 = create_intlist (new int[]{0,1,2,4,5,7,8,9,10,11,12,13,14,15,16,17,19,20,21,22,23,24,25,26,27,28,29,30,32,33,34,35,36,37,38,39,40,42,43,44,45,46,47,48,49,50,51,52,53,54,55,56,57,58,59,60,61,62,63,64,65}) ;
foreach (int map_subject_to_clear in maps_that_can_be_cleared_once_in_ch3) 
{party.clear_just_visual_mapknowledge(map_subject_to_clear) ;

}
}

// Each later story flag also sets the earlier ones, so reaching a later point marks all previous
// cinematics as finished.
if (party.what_is_queststatus(110) != "unknown") {
if (DM.GetComponent<SaveLoadScript>().ever_finished_ch3_fleecinematics == false) {
DM.GetComponent<SaveLoadScript>().ever_finished_ch3_fleecinematics = true ;
DM.GetComponent<SaveLoadScript>().ever_finished_ch3_startcinematics = true ;
DM.GetComponent<SaveLoadScript>().save_overarching_data (false) ;
Debug.Log("from now on, ch3 flee cinematics can be skipped.") ;
}
}


if (party.what_is_queststatus(173) == "open") {
if (DM.GetComponent<SaveLoadScript>().ever_finished_ch3_2ndnodecinematics == false) {
DM.GetComponent<SaveLoadScript>().ever_finished_ch3_2ndnodecinematics = true ;
DM.GetComponent<SaveLoadScript>().ever_finished_ch3_fleecinematics = true ;
DM.GetComponent<SaveLoadScript>().ever_finished_ch3_startcinematics = true ;
DM.GetComponent<SaveLoadScript>().save_overarching_data (false) ;
Debug.Log("from now on, ch3 node cinematics can be skipped.") ;

}
}

counter_till_message_cleared = 10 ;
ready_to_update_lighttiles = false ;
reset_mapspell_pics() ;

daylightnotfullandneedsupdating = true ;
monstersrecentlyseennexttoparty = new List<int>() ;
in_rest_mode = false ;
RestingPanel.SetActive(false) ;
MapOptionsPanel.SetActive(false) ; PartyLogPanel.SetActive(false) ;
MapNoteActionPanel.SetActive(false) ; MapNoteListPanel.SetActive(false) ; MapNoteDetailEntryPanel.SetActive(false) ; 

// themap comes from party.currentmap, while the normal-map branch loads the_levels[mapid], so the
// two must match for map data and tiles to agree.
themap = map_ref.map_data[party.currentmap] ;

FightPopupPanel.SetActive(false) ;MultiChoicePanel.SetActive(false) ;SavingPopupPanel.SetActive(false) ;LoadingPopupPanel.SetActive(false) ;
RecallingMapPopupPanel.SetActive(false) ;
CreateRdmDgnPanel.SetActive(false) ;


waiting_for_fightcommencement = false ;
LookModeactive = false ;
playerpics_need_to_be_set = true ;
// Input stays off while the map is being built.
accepting_mainBtn_clicks = false ;
SceneMgr.GetComponent<SceneManagement>().set_safety_key_state() ;

read_options() ;

clear_fightvariables() ;

show_all_specialbuttons() ;
// On the first entry, font sizing runs first. The arguments are stored in delayed_mapstart_detail,
// and proceed_messagefont_sizing calls this method again with them, so the setup above runs twice.
if (messages_initiated == false) {
LoadingPopupPanel.SetActive(true) ;
LoadingPopupHintLabel.GetComponent<UnityEngine.UI.Text>().text = "" + Wiki_mgr.give_random_hint();

going_through_timed_sequence = true ; sequencetrigger = 0.02f ; sequence_instructions ="commence_messagefont_sizing" ;
delayed_mapstart_detail =  new mapstart_capture (mapid,xcoord,ycoord,need_to_delete_monstergroupdata, from_load) ;
} else {
// Clears any pending timed step before the map is drawn.
going_through_timed_sequence = false ; sequencetrigger = 0 ; sequence_instructions = "nothing" ;


w_functions.update_hpspdisplay() ;
MapNameText.GetComponent<UnityEngine.UI.Text>().text = themap.mapdisplayname ;
MessageText.GetComponent<UnityEngine.UI.Text>().text = "" ;
Tile.SetCamera() ;
if (enter_map_instructions == "create random dungeon") {
CreateRdmDgnPanel.SetActive(true) ;
// A new random dungeon is generated from the map it was entered from and recorded as used.
rdm_dgn_creator.create_dungeon(mapid,rdm_map_entered_FROM_mapid, rdm_map_entered_FROM_posx,rdm_map_entered_FROM_posy)  ;
DM.GetComponent<SaveLoadScript>().take_note_of_rdm_map_being_used(mapid)  ;
} else {
if (enter_map_instructions == "random dungeon already showing" | enter_map_instructions == "re-build random dungeon visited before") {
// The saved dungeon's lights, teleports, spawners and dangers are written into the shared map_data
// entry that themap points to.
dgn_etm = party.randommaps_saved[mapid] ;
themap.lightsources = dgn_etm.lightsources ;
themap.teleportpoints = dgn_etm.teleportpoints ;
themap.monsterspawners = dgn_etm.monsterspawners ;
themap.tiledangers = dgn_etm.tiledangers ;
// A rebuild outside loading starts the party at the first teleport point, which therefore must
// exist.
if (enter_map_instructions == "re-build random dungeon visited before" & from_load == false) 
{party.posx = themap.teleportpoints[0].posx ; party.posy = themap.teleportpoints[0].posy ;}
//via the load panels you can go with coords at -1 which will lead to LoadLevel exceptions. replace coords here.
if (enter_map_instructions == "re-build random dungeon visited before" & from_load == true) 
{if (party.posx==-1 | party.posy==-1) {party.posx = themap.teleportpoints[0].posx ; party.posy = themap.teleportpoints[0].posy ;Debug.Log("HAD TO set to teleport entry point @ "+party.posx+ ","+party.posy+" because they were -1") ;}}
// The camera follows the party position. The generic random level is loaded, then overwritten with
// this dungeon's tiles, and the instruction is set to "already showing" so later entries skip the
// rebuild.
set_tileposition(party.posx,party.posy,true) ;
Tile.LoadLevel(rdm_dgn_level);
prepare_map_lighting() ;
ready_to_update_lighttiles = true ;
dgn_builder.overwrite_Tile_from_dgn_data(dgn_etm) ;
enter_map_instructions = "random dungeon already showing" ;
} else {
if (enter_map_instructions != "normal") {Debug.LogError("invalid enter_map instructions: "+enter_map_instructions) ;}
// An out-of-range mapid is logged and falls back to level 0, although themap was already chosen
// from party.currentmap.
if (the_levels .Count <= mapid) {Debug.LogError("calling invalid mapid: "+mapid) ;mapid = 0 ;}
// Normal maps focus on xcoord and ycoord rather than on the party position.
set_tileposition(xcoord,ycoord,true) ;
Tile.LoadLevel(the_levels[mapid]);
prepare_map_lighting() ;
ready_to_update_lighttiles = true ;
}//end normal map
set_proper_tilelayer_visibility() ;
set_tile_animations() ;
// Monster groups are either dropped or redrawn one by one from the parallel lists.
if (need_to_delete_monstergroupdata == true) {clearmonstergroups() ;} 
else {for (int counting = 0; counting < party.mgrposx.Count; counting ++)
{draw_monstergroup(counting) ;}}
execute_questtriggered_mapchanges() ;
w_functions.execute_multimap_entry_checks() ;
check_for_actionable_tiles(false) ;
w_functions.draw_party() ;
if (DM.GetComponent<SaveLoadScript>().known_areas_shaded == true) {
clear_visibility_overrides() ;
update_visibility(1) ;
}
playerpassiveactionoutcome() ;
SceneMgr.GetComponent<SceneManagement>().play_ambience_music(themap.music_id) ;
// The walking frame rate is set only when no fight is pending.
if (fights > 0) {prepare_for_fight() ;} else {set_mapwalk_framerate() ;}
}
}
	}

/// <summary>
/// Layers 0–3, 13 and 14 are shown, 4–11 are hidden, and the clouds layer 12 follows
/// is_lighting_layer_active.
/// </summary>
private void set_proper_tilelayer_visibility () {Tile.SetLayerActive(0,true) ; //THE FLOOR + WALLS + TELEPORTS etc
Tile.SetLayerActive(1,true) ; //THE AIR IS 1
Tile.SetLayerActive(2,true) ; //CEIL (RDM DGN ONLY)
Tile.SetLayerActive(3,true) ; //THE ACT TILES ARE 3
Tile.SetLayerActive(4,false) ; //GROUP SHAPES
Tile.SetLayerActive(5,false) ; //TLSD
Tile.SetLayerActive(6,false) ; //ARROWS ARE 6
Tile.SetLayerActive(7,false) ; //INTERACTIVES ARE 7
Tile.SetLayerActive(8,false) ; //ANTENNAS ARE 8
Tile.SetLayerActive(9,false) ; //STARS ARE 9
Tile.SetLayerActive(10,false) ; //HOUSE WORLD ONLY SIGNS
Tile.SetLayerActive(11,false) ; //HOUSE WORLD ONLY INSIGNIA
Tile.SetLayerActive(12,is_lighting_layer_active) ; //CLOUDS ARE 12
Tile.SetLayerActive(13,true) ; //LABELSISONLYFEEDBACK WINDOW WITH TEXT WHEN YOU WALK OVER A SIGN
Tile.SetLayerActive(14,true) ; //WINDOW
}

/// <summary>
/// Minimap variant: only layers 0, 1 and 13 are shown.
/// </summary>
private void set_simplified_tilelayer_visibility_for_minimap () {Tile.SetLayerActive(0,true) ; 
Tile.SetLayerActive(1,true) ; //THE AIR IS 1
Tile.SetLayerActive(2,false) ; //CEIL + RDM WALK MAP
Tile.SetLayerActive(3,false) ; //THE ACT TILES ARE 3
Tile.SetLayerActive(4,false) ; //GROUP SHAPES
Tile.SetLayerActive(5,false) ; //TLSD
Tile.SetLayerActive(6,false) ; //ARROWS ARE 6
Tile.SetLayerActive(7,false) ; //INTERACTIVES ARE 7
Tile.SetLayerActive(8,false) ; //ANTENNAS ARE 8
Tile.SetLayerActive(9,false) ; //STARS ARE 9
Tile.SetLayerActive(10,false) ; //HOUSE WORLD ONLY SIGNS
Tile.SetLayerActive(11,false) ; //HOUSE WORLD ONLY INSIGNIA
Tile.SetLayerActive(12,false) ; //CLOUDS ARE 12
Tile.SetLayerActive(13,true) ; //LABELSISONLYFEEDBACK
Tile.SetLayerActive(14,false) ; //WINDOW

}

public void zoomchange () {
// Clearing the flag makes set_tileposition recompute the offsets and camera size for the new zoom.
screen_coords_determined = false ;
zoomed_in  = !zoomed_in ;
set_tileposition(last_set_tilefocus_x,last_set_tilefocus_y,true) ;
}

/// <summary>
/// A larger orthographic size shows more of the world; zoomed out is 9 and zoomed in is 5.
/// </summary>
private float what_is_zoomedout_camsize() {return 9.0f ;}
private float what_is_zoomedin_camsize() {return 5.0f ;}
public void set_tileposition(int tilecoordx,int tilecoordy,bool reset_zoom) {

// The focus is stored so zoomchange can re-center on the same tile.
last_set_tilefocus_x = tilecoordx ;
last_set_tilefocus_y = tilecoordy ;

if (screen_coords_determined == false )	{screen_coords_determined = true ;
// The tiny additions keep the division defined when the height is 0.
screenratio_stp =((Screen.width+0.00001f))/((Screen.height+0.00001f)) ;

// The offset scales with how far the aspect ratio is from 16:9. At 1.7777 the factor is 0, giving
// an x offset of 3.18. At 4:3 (1.3333) the factor is 0.8, giving 2.38. The y factor is always 0,
// so y stays 0.55. Results are rounded to two decimals.
if (zoomed_in == false) {extracamerapos_xfactor_stp =-0.8f*((1.7777f-screenratio_stp)/(-0.44439995f)) ;
extracamerapos_yfactor_stp = 0*((1.7777f-screenratio_stp)/(-0.44439995f)) ;
finalposxvariant = Mathf.Round(((3.18f-extracamerapos_xfactor_stp)*100))/100 ;
finalposyvariant = Mathf.Round((0.55f-extracamerapos_yfactor_stp)*100)/100 ;
TheCamera.GetComponent<Camera>().orthographicSize = what_is_zoomedout_camsize() ;

}
else {extracamerapos_xfactor_stp =-0.46f*((1.7777f-screenratio_stp)/(-0.44439995f)) ;
extracamerapos_yfactor_stp = 0*((1.7777f-screenratio_stp)/(-0.44439995f)) ;
finalposxvariant = Mathf.Round(((1.8f-extracamerapos_xfactor_stp)*100))/100 ;
finalposyvariant = Mathf.Round(((0.3f-extracamerapos_yfactor_stp))*100)/100 ;
TheCamera.GetComponent<Camera>().orthographicSize = what_is_zoomedin_camsize() ;
}

}


// Reapplies the camera size even when the offsets are already cached.
if (reset_zoom == true) {
if (zoomed_in == false) {
TheCamera.GetComponent<Camera>().orthographicSize = what_is_zoomedout_camsize() ;} else {
TheCamera.GetComponent<Camera>().orthographicSize = what_is_zoomedin_camsize() ; }
}
targetcoord_x_stp = (tilecoordx*0.972f) + finalposxvariant ;
targetcoord_y_stp = (tilecoordy*0.972f) + finalposyvariant ;
TheCamera.transform.position = new Vector3(targetcoord_x_stp,targetcoord_y_stp,TheCamera.transform.position.z) ;

} 
/// <summary>
/// The sprite at the old position is removed before the coordinates change and redrawn after; if
/// the move is not possible, nothing changes and false is returned.
/// </summary>
public bool try_to_move_to(Int2 newposition ) {if (movementpossible(newposition) == true){
remove_party () ;
party.posx  = newposition.x ; party.posy = newposition.y ;
w_functions.draw_party() ;
return true ;}
return false   ; 
}



/// <summary>
/// Tile (1,1) is used as the "no target" value.
/// </summary>
private void nullify_crosshair () {steptarget = new Int2(1,1) ;}
/// <summary>
/// Returns the directions other than the current one and its reverse whose neighbouring tile is
/// valid. Going (0,1) leaves only sideways options such as (1,0) and (-1,0).
/// </summary>
private List<Int2> tell_me_direction_options_without_turnback_or_go (Int2 go_direction) {
result_tmdo = new List<Int2>() ;
for (   int   index= 0; index <all_possible_directions.Count; index ++ )
{dir_tmdo = all_possible_directions[index] ;
if ( (dir_tmdo.x != go_direction.x | dir_tmdo.y != go_direction.y) & ( dir_tmdo.x != -go_direction.x | dir_tmdo.y != -go_direction.y)) {
tilepos_tmdo = new Int2(party.posx+ dir_tmdo.x,party.posy+dir_tmdo.y) ;
if (isValidTileCoord(tilepos_tmdo) == true) { 
result_tmdo.Add(dir_tmdo) ;} 
}
}return result_tmdo ;
		 }


/// <summary>
/// True when the party's current tile is already in dungeon_run_tiles_visited.
/// </summary>
private bool has_dungeon_run_taken_me_here_before () {
bool result = false ;
for ( int index= 0; index <dungeon_run_tiles_visited.Count; index ++ ) {
Int2 xy = dungeon_run_tiles_visited[index] ;
if (xy.x == party.posx & dungeon_run_tiles_visited[index].y == party.posy)  {result = true ;} 
} return result ;
}

private void execute_dungeon_run_move () {
// Only the four unit directions continue the run, each passed on as a non-fresh click; any other
// vector ends the run.
if (dungeon_run_direction.x ==0 & dungeon_run_direction.y ==1 ) //straight up
{DIRBtn_clicked_detail(false,shiftclicked_dgnrun_in_progress,0,1);
} else if (dungeon_run_direction.x ==0 & dungeon_run_direction.y ==-1 ) //straight down
{DIRBtn_clicked_detail(false,shiftclicked_dgnrun_in_progress,0,-1);
} else if (dungeon_run_direction.x ==1 & dungeon_run_direction.y ==0 ) //right
{DIRBtn_clicked_detail(false,shiftclicked_dgnrun_in_progress,1,0);
} else if (dungeon_run_direction.x ==-1 & dungeon_run_direction.y ==0 ) //left
{DIRBtn_clicked_detail(false,shiftclicked_dgnrun_in_progress,-1,0);
} else {Debug.LogWarning("not a valid dungeon run direction to execute: "+ dungeon_run_direction.x + ","+ dungeon_run_direction.y) ;
stop_dungeon_run("invalid run direction") ;
 check_for_actionable_tiles(false) ;
}
}

private void stop_dungeon_run (string reason) {
// Resets the visited tiles so the next run starts with an empty trail.
dungeon_run_in_process = false ;
dungeon_run_tiles_visited = new List<Int2>() ;
shiftclicked_dgnrun_in_progress = false ;
}


/// <summary>
/// Manual clicks pass fresh_click through and never carry the shift run flag.
/// </summary>
public void UpBtn_clicked (bool fresh_click) {DIRBtn_clicked_detail (fresh_click,false,0,1) ; }
public void DownBtn_clicked (bool fresh_click) {DIRBtn_clicked_detail (fresh_click,false,0,-1) ;}
public void RightBtn_clicked (bool fresh_click) {DIRBtn_clicked_detail (fresh_click,false,1,0) ;}
public void LeftBtn_clicked (bool fresh_click) {DIRBtn_clicked_detail (fresh_click,false,-1,0) ;}


/// <summary>
/// While quest 60 is open, clicking a portrait only shows a message, and nothing when popups are
/// hidden.
/// </summary>
public void playerpic_clicked (int pl) {if (party.what_is_queststatus(60) == "open") {
if (DM.GetComponent<SaveLoadScript>().hide_all_popups == false) {
SceneMgr.GetComponent<PopupManager>().popup_MapMood("You don't seem to have a body, no stats, no health, no hope? You can sense each other, which preserves a rudimentary sense of sanity.",false,"");}
} else {
clear_pathfinding_variables () ; //to avoid the move AFTER the action
accepting_mainBtn_clicks = false ;
SceneMgr.GetComponent<SceneManagement>().set_safety_key_state() ;

// The player index waits in sequence_detail until the "inventory_noloot" step runs after
// restdelay.
sequence_detail = pl ;
LoadingPopupPanel.SetActive(true) ;
LoadingPopupHintLabel.GetComponent<UnityEngine.UI.Text>().text = "" + Wiki_mgr.give_random_hint();

going_through_timed_sequence = true ; sequencetrigger = Time.time+restdelay ;
sequence_instructions ="inventory_noloot" ;}
}

private void execute_playerinventory_noloot_command() {
SceneMgr.GetComponent<SceneManagement>().set_safety_key_state() ;
// A pending crosshair is cleared before the inventory opens.
if (waiting_for_crosshair_removal == true ) {waiting_for_crosshair_removal = false ; clear_crosshair();

}
SceneMgr.GetComponent<SceneManagement>().go_to_inventory_from_worldview(sequence_detail,false,false,true) ;
LoadingPopupPanel.SetActive(false) ;
}

private bool can_I_continue_dungeon_run_direction () {
if (dungeon_run_in_process == true) {
// Checks the tile one step ahead in the run direction; returns false with a warning when no run is
// active.
tilepos_cic = new Int2(party.posx + dungeon_run_direction.x,party.posy + dungeon_run_direction.y) ;
return isValidTileCoord(tilepos_cic) ;
} else {Debug.LogWarning("asking for dungeon run check when NOT active") ;return false ;}
}
private bool isValidTileCoord( Int2 coords )
    {
    // || short-circuits, so movementpossible is only called for coordinates inside the map bounds.
    if ( coords.x  < 0 || coords.y  < 0 || coords.x  >= Tile.GetMapSize().x || coords.y  >= Tile.GetMapSize().y ||  (movementpossible(coords) == false))	{return false ;}	
    return true;
    }






}
