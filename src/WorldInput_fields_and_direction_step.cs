using UnityEngine;
using System.Collections.Generic;
using SpriteTile;


public partial class WorldInput : MonoBehaviour {

	// scene objects, set in the inspector
	public GameObject DM, SceneMgr, WorldMgr, TheCamera;
	// panels, buttons and labels of the world view, set in the inspector
	public GameObject AllowLoadPanel, AllowSavePanel, CastBtn, ChooseMapSpellPanel, ChooseMapSpellTargetPanel,
		CreateRdmDgnPanel, DirectionsPanel, DungeonRunActiveImage, DungeonRunFrame, ExitMapBtn, FightPopupPanel,
		HelpBtn, InvisibilityDurationPic, InvisibilityImage, LightSpellDurationPic, LightSpellImage,
		LoadingPopupHintLabel, LoadingPopupPanel, LookBtn, MapBtn, MapNameText, MapNoteActionPanel, MapNoteAddBtn,
		MapNoteAddThisNoteBtn, MapNoteCounterText, MapNoteDeleteBtn, MapNoteDetailEntryPanel,
		MapNoteInstructionLabel, MapNoteListPanel, MapNoteMinusBtn, MapNotePlusBtn, MapNoteProposedNameEntryField,
		MapNoteUnselectBtn, MapOptionsPanel, MessageText, MonumentCounterText, MonumentLocationText,
		MonumentMinusBtn, MonumentPlusBtn, MonumentWarpBtn, MultiChoiceInterActHeader, MultiChoicePanel, OpenBtn,
		OptionsBtn, PartyLogPanel, PowerAMarkLocationText, PowerAMarkLocationText2, PowerAPanel, PowerAWarpBtn,
		PowerBPanel, PowerCPanel, PowerNodePanel, PowerSourceText, RecallingMapPopupHintLabel,
		RecallingMapPopupPanel, RestBtn, RestingChoicePanel, RestingGoalLabel, RestingPanel, RestingProgressLabel,
		RestingProgressPanel, SavingPopupHintLabel, SavingPopupPanel, SearchBtn, StopLookBtn, TalkBtn,
		TeleportBtn, TeleportBtnText, UseBtn, VersionText, WarpChoice_A_Btn, WarpChoice_B_Btn, WarpChoice_C_Btn,
		WarpPanel, WarpText, WizardEyeDurationPic, WizardEyeSpellImage, ZoomBtn;
	// lists of UI objects, set in the inspector
	public List<GameObject> FightLabels, MapNoteColorTickmarks, MapNoteSlot_coords, MapNoteSlot_highlight,
		MapNoteSlot_name, MapNoteSlots, MultiChoiceBtns, MultiChoiceImages, RestChoiceBtns, RestChoiceRedCrosses,
		RestChoiceTexts, RestChoiceTickmarks, to_be_sized_big_buttons, to_be_sized_big_buttons_DOUBLELARGE,
		to_be_sized_big_buttons_LARGE, to_be_sized_medium_buttons, to_be_sized_medium_buttons_LARGE;
	// the six heroes' portraits (picture, name, HP and SP) by player slot, set in the inspector
	public List<GameObject> PlayerPics;
	// map spell raster of each player slot, set in the inspector
	public List<GameObject> Player0_mapspellBtns, Player0_mapspellCharges, Player0_mapspellLevel, Player0_mapspellPics,
		Player1_mapspellBtns, Player1_mapspellCharges, Player1_mapspellLevel, Player1_mapspellPics,
		Player2_mapspellBtns, Player2_mapspellCharges, Player2_mapspellLevel, Player2_mapspellPics,
		Player3_mapspellBtns, Player3_mapspellCharges, Player3_mapspellLevel, Player3_mapspellPics,
		Player4_mapspellBtns, Player4_mapspellCharges, Player4_mapspellLevel, Player4_mapspellPics,
		Player5_mapspellBtns, Player5_mapspellCharges, Player5_mapspellLevel, Player5_mapspellPics;
	// the six player rasters above, indexed by player slot (built in initiate_my_stuff)
	public List<List<GameObject>> ChooseMapSpellBtns, ChooseMapSpellCharges, ChooseMapSpellLevel, ChooseMapSpellPics;
	// pictures and level files, set in the inspector
	public List<Sprite> duration_bars;
	public List<TextAsset> the_levels;
	public TextAsset rdm_dgn_level;

	// components looked up in initiate_my_stuff
	public line_of_sight_script LOS_script;
	public LogViewManager LogMgr;
	public MusicMgr Music_mgr;
	public NPCReferencer NPC_ref;
	public WikiManager Wiki_mgr;
	public ImageReferencer pic_ref;
	public MapData map_ref;
	public MonsterReferencer mon_ref;
	public QuestReferencer quest_ref;
	public SpellReferencer spell_ref;
	public SkillReferencer skill_ref;
	public ItemCreator item_creator;
	public InsigniaCreator insignia_creator;
	public RdmDgnCreator rdm_dgn_creator;
	public DgnBuilder dgn_builder;
	public TileParameters tile_parameters;
	public WorldFunctions w_functions;
	// the live party, its players and the map it is in
	public Partyclass party;
	public List<Playerclass> players;
	public MapClass themap;
	public List<Partyclass.mapnote> mapnotes;

	// game data objects held while one method works on them
	private NPCclass theNPC_dtm, thenpc_pls;
	private MonsterSpawnerClass spawner_spm;
	private MapClass.loot_specs thischest_eoc;
	private MapClass.mapentry_impact oneimpact_eqtmc;
	private MapClass.trigger_spec tr;
	private RdmDgnData dgn_etm;
	private Partyclass.mapnote mn_mnd;

	// state flags
	public bool CHEATMODE_fullmap, LOOK_crosshair_active, LookModeactive, accepting_mainBtn_clicks, blacked_out,
		currentStepAction, daylightnotfullandneedsupdating, daylightoff_processed, done_the_appstart_mapscale_config,
		dungeon_run_in_process, dungeon_run_restricted_to_ONE_so_far, going_through_timed_sequence, in_map_mode,
		in_rest_mode, invisibility_active, is_lighting_layer_active, just_short_step, lightspell_active,
		mapmode_flipped_before, messages_initiated, option_safety_on, playerpics_need_to_be_set, power_A, power_B,
		power_C, ready_to_update_lighttiles, screen_coords_determined, shiftclicked_dgnrun_in_progress,
		waiting_for_crosshair_removal, waiting_for_fightcommencement, wizardspell_active, zoomed_in;
	// counters, indices and settings
	public int CHEAT_see_map, CHEAT_see_posx, CHEAT_see_posy, affected_teleportpoint_index, any_WARP,
		camsize_for_map_anchorvalue, counter_till_message_cleared, difficulty, fightpopupcounter, fights,
		given_movestopvicinity, given_stepdelay, last_set_tilefocus_x, last_set_tilefocus_y, mapmode_currentx,
		mapmode_currenty, mapnote_displaystart, mapnote_slotactive, monument_known_index_chosen, obs_dwarves_loss,
		pathfindboundary_absolut, pathfindboundary_x, pathfindboundary_y, rdm_map_entered_FROM_mapid,
		rdm_map_entered_FROM_posx, rdm_map_entered_FROM_posy, rest_option_selected, restcounter, safeteythreshold,
		safetyticker, sequence_detail, unlockspellbenefit;
	// timers, camera offsets and zoom targets
	public float crosshair_removal_trigger, finalposxvariant, finalposyvariant, fightwait_next_step,
		mapmode_quickflipstartcamsize, mapmode_targetcamsize, realtimecapture_map_end, realtimecapture_map_start,
		restdelay, sequencetrigger, timecapture_map_end, timecapture_map_start;
	// instructions and texts
	public string ach_check, enter_map_instructions, mapmode_stage, mapnote_proposed_color, mapnote_proposed_name,
		sequence_instructions;
	// (-1,-1) means no run direction, no pending move and no crosshair shown
	public Int2 dungeon_run_direction = new Int2(-1, -1), pendingMove = new Int2(-1, -1),
		steptarget = new Int2(-1, -1), last_set_LOOKcrosshair = new Int2(-1, -1);

	// tile lists
	public List<Int2> all_possible_directions, spots_blacked_out, usable_tiles_pos;
	// popStepAndMove reads this after every walk (its & does not short-circuit), even before the first clear_pathfinding_variables
	public List<Int2> dungeon_run_tiles_visited = new List<Int2>();
	// marker tiles shown; clear_all_notifications reads them before anything creates them
	public List<Int2> notifications_OPEN_shown = new List<Int2>(), notifications_TALK_shown = new List<Int2>(),
		notifications_USE_shown = new List<Int2>(), notifications_exclamationmarks_shown = new List<Int2>(),
		notifications_questionmarks_shown = new List<Int2>();
	// fight participants, monster groups, monuments and quest requirement lists
	public List<int> fightparticipants_mgrouptypeindex, fightparticipants_spawnerorigin,
		index_of_mgroups_to_remove_and_undraw, maps_that_can_be_cleared_once_in_ch3, monstersrecentlyseennexttoparty,
		monuments_known_and_their_game_index, obsessed_dwarf_gold_bonus, to_be_DONE_whether_or_not_rewarded,
		to_be_UNKNOWN_OR_OPEN, to_be_UNrewarded, to_be_fulfilled, to_be_open, to_be_rewarded, to_be_unkown;
	// map spell page of each player slot (first entry shown, choosable entries), built by WorldFunctions
	public List<int> ChoosableSpellSkill_firstshown;
	public List<List<string>> ChoosableSpellSkillType;
	public List<string> fontsizing_list, monument_location_text;
	public List<TileInfo> fightlocation_tiles;
	public List<Usable_Tile_Specs> usable_tiles_info;
	public Dictionary<string, string> each_tile_combination_and_their_usability_type;
	public Dictionary<string, Usable_Tile_Specs> Types_of_usabilities;
	// map note colours; initiate_my_stuff fills the IDs without creating them
	public Dictionary<string, Color> mapnote_colors;
	public Dictionary<string, int> mapnote_colors_ID = new Dictionary<string, int>();
	// of WorldInput's own nested classes
	private List<coords_and_index> monument_coords, openable_chests, openable_doors, talkable_NPCs;
	private Dictionary<int, multichoice_reactionClass> multichoice_reaction;
	private multichoice_reactionClass mc_caat;
	private mapstart_capture delayed_mapstart_detail;

	// path search
	private List<ShortestPathStep> shortestPath, spOpenSteps;
	private List<Int2> spClosedSteps, rdmorder_watc, tmp_watc, result_tmdo;
	private Int2 p1, p2, p3, p4, dir_tmdo, tilepos_tmdo, tilepos_cic;

	// scratch values of single methods (suffix = method initials)
	private bool SP_restricted_rbc, allow_it_cfat, breakitoff_r, danger_r, daylight_ul, foundspot_spm,
		looktarget_adjacent_lbc, luckends_gl, moveok_spm, msg_debug_spm, night_spm, someonelefttorecoverHP_r,
		someonelefttorecoverHP_rbc, someonelefttorecoverSP_r, someonelefttorecoverSP_rbc, somethingtotalkabout_pls,
		specialaction_lsc, stopped_cfat, supereasy_eoc, supereasy_eod, therebefore_tbc, used_unlockspell_eoc,
		used_unlockspell_eod, works_caat;
	private int NPCid_cfat, NPCid_pls, NPCx_dum, NPCy_dum, chance_spm, chestid_cfat, chestid_eoc, chestid_pls,
		chestx_ddm, chestx_eoc, chesty_ddm, chesty_eoc, chosenone_gl, chosenrarity_gl, daytime_spm, daytime_ul,
		daytimefactor_ul, db_size_rdb, detect_complexity_r, diff_setting_Factor_cfat, diff_setting_Factor_eoc,
		diff_setting_Factor_eod, diff_setting_Factor_r, dist_cmiv, distx_plfc, disty_plfc, doorchestid_cfat,
		doorchestid_pls, doorid_cfat, doorid_eod, doorid_pls, doorlockcomplexity_eoc, doorlockcomplexity_eod,
		doorx_ddm, doorx_eod, doory_ddm, doory_eod, duration_dsd, fullstops_r, gold_earned_gl, hp_r, hp_rbc,
		hpmax_r, hpmax_rbc, indexchosen_gl, intensity_eqtmc, keep_unlock_obc, keyid_eod, layerid_eqtmc,
		leverid_cfat, maxbook_gl, maxever_spm, maxitems_gl, mgrouptype_index_dmg, mgrouptype_index_pls,
		mgrouptype_index_r, monmax_spm, mons_walkingaround_fromthisspawner_spm, monskilledeverfromthisspawner_eqtmc,
		monskilledeverfromthisspawner_spm, movethis_watc, multiindex_caat, newmapid_tbc, numofbooks_gl, numtoadd_gl,
		partylight_ul, partyskill_cfat, partyskill_eoc, partyskill_eod, partyskill_r, perceptionimpact_gl, pic_dsd,
		picid_dmg, radius_spm, rartotal_gl, rdmfindid_cfat, rf_complexity_cfat, roll_spm, rollcount_spm,
		safety_spm, secretid_cfat, setid_eqtmc, skillperc_cpf, skillperc_eoc, skillperc_eod, skillroll_cfat,
		skillroll_cpf, skillroll_eoc, skillroll_eod, skillroll_r, sp_complexity_cfat, sp_r, sp_rbc, spID_spm,
		spawnerindex_eqtmc, spellid_gl, spmax_r, spmax_rbc, spotx_spm, spoty_spm, spreaddown_ul, spreadleft_ul,
		spreadright_ul, spreadup_ul, targetmap_eqtmc, targetx_eqtmc, targety_eqtmc, thebook_gl, tileid_eqtmc,
		tileid_ul, trigger_eqtmc, trigger_spm, typechosen_gl, usetile_ul, when_last_used_caat, when_last_used_ubc,
		xcheck_cfat, xcoord_eqtmc, xdist_spm, xkey_spm, ycheck_cfat, ycoord_eqtmc, ydist_spm, ykey_spm;
	private float current_camsize_mu, diff_ratio_eoc, diff_ratio_eod, extracamerapos_xfactor_stp,
		extracamerapos_yfactor_stp, intended_height_rdb, intended_width_rdb, landscape_height_rdb,
		landscape_width_rdb, luckychance_cfat, nextstep_mu, screenratio_stp, stepsize_mu, targetcoord_x_stp,
		targetcoord_y_stp, var_mu, x_max_rdb, y_max_rdb;
	private string compiledmessage_pls, daylighttype_ul, diff_text_eoc, diff_text_eod, filler_pls, newbit_pls,
		preference_rbc, sp_monstergroupname_spm, thename_pls, tile_specs_cfat, usetype_cfat;
	private string[] leverdata_cfat, tiledata_eqtmc, tpdata_eqtmc;
	private Int2 pskill_cfat, pskill_eoc, pskill_eod, pskill_r, specs_pos, thetilepos_lsc, tilepos_ul;
	private TileInfo bg_tile, black_tile, chest_visual_tile, door_tile, door_visual_tile, doorchest_tile, entity_tile,
		fg_tile, info_tile, lever_tile, notification_tile, npc_tile, party_feature, party_floor, rdmfind_tile,
		secret_tile;
	private Usable_Tile_Specs specs;
	private List<int> rewards_eqtmc, rewards_eue, thismapsdata_wis;
	private List<string> former_stuff_found_gl, header_r;
	private List<bool> options_available_rbc;
	private List<List<int>> l_result_ul;
	private List<Itemclass> loot_gl;
	private List<MapClass.spellbook_find_specs> spellbooks_earned_gl;
	private List<Int2> spellbooks_rolled_gl;



	/// <summary>
	/// One step by (dx, dy): an arrow button, or the next step of a dungeon run. A fresh click drops
	/// any walk in progress and, with dungeon run on, starts a run that way; popStepAndMove then
	/// schedules the run's further steps.
	/// </summary>
	void DIRBtn_clicked_detail(bool fresh_click, bool shift_run, int dx, int dy) {
		if (!accepting_mainBtn_clicks) { return; }
		check_for_message_to_be_cleared_on_move();
		safetyticker = 0;
		if (fresh_click) {
			// This also empties dungeon_run_tiles_visited.
			clear_pathfinding_variables();
			if (party.dungeon_run_active | DM.GetComponent<SaveLoadScript>().hiddendungeon_run_walkmode | shift_run) {
				dungeon_run_in_process = true;
				dungeon_run_direction = new Int2(dx, dy);
				shiftclicked_dgnrun_in_progress = shift_run;
			}
		}
		just_short_step = true;
		// Sets steptarget first, so a blocked step shows its red crosshair on that tile.
		moveToward_with_CrossHair_set(new Int2(party.posx + dx, party.posy + dy));
	}
}
