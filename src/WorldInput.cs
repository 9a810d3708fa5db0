/*
 * Sets up the world-map scene and handles several of its buttons and panels. initiate_my_stuff
 * caches components from DM, SceneMgr and this object, and passes the shared references on to
 * LogMgr, a new WorldFunctions and the line-of-sight script. It also fills lookup tables such as
 * monument texts and coordinates, per-player spell button lists and map note colours. The other
 * methods copy the party's light, wizard eye and invisibility spell values into active flags and
 * duration bar sprites, size the directional button panel from the saved setting, work out warp
 * powers from quest statuses, and continue random-dungeon entry through a timed sequence. Many
 * handlers only forward to w_functions, so initiate_my_stuff has to run before them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SpriteTile;


public partial class WorldInput : MonoBehaviour {

	/// <summary>
	/// Order matters here: pic_ref must be assigned before choose_button_sizes uses it, and the
	/// component references must be cached before they are handed to LogMgr and w_functions.
	/// mapnote_colors_ID is written to but not created in this method, so it must already exist.
	/// </summary>
	public void initiate_my_stuff() {
		// Ten patterns in which the colon moves from position 0 to position 5 and back to 1. Going
		// from the last entry to the first therefore continues the same back-and-forth movement.
		header_r = create_list(new string[]{
			":.....",
			".:....",
			"..:...",
			"...:..",
			"....:.",
			".....:",
			"....:.",
			"...:..",
			"..:...",
			".:...."});
		obsessed_dwarf_gold_bonus = create_intlist(new int[]{100, 500, 800, 1000, 1200, 1400, 1600});
		camsize_for_map_anchorvalue = 23;
		done_the_appstart_mapscale_config = false;
		option_safety_on = true;
		daylightoff_processed = false;
		any_WARP = 0;
		init_monument_location_texts_and_coords();
		// The label shows the version string held by SaveLoadScript on DM.
		VersionText.GetComponent<Text> ().text = "version " + this.DM.GetComponent<SaveLoadScript>().DoC_version;
		LOS_script = this.GetComponent<line_of_sight_script> ();
		LogMgr = this.GetComponent<LogViewManager> ();
		item_creator = DM.GetComponent<ItemCreator>();
		insignia_creator = DM.GetComponent<InsigniaCreator>();
		rdm_dgn_creator = DM.GetComponent<RdmDgnCreator>();
		dgn_builder = DM.GetComponent<DgnBuilder>();
		pic_ref = DM.GetComponent<ImageReferencer>();
		// LogMgr gets the same referencer objects that this class caches, instead of looking them
		// up itself.
		LogMgr.pic_ref = pic_ref;
		NPC_ref = DM.GetComponent<NPCReferencer>();
		LogMgr.NPC_ref = NPC_ref;
		map_ref = DM.GetComponent<MapData>();
		LogMgr.map_ref = map_ref;
		mon_ref = DM.GetComponent<MonsterReferencer>();
		LogMgr.mon_ref = mon_ref;
		Music_mgr = SceneMgr.GetComponent<MusicMgr>();
		LogMgr.Music_mgr = Music_mgr;
		Wiki_mgr = DM.GetComponent<WikiManager>();
		party = DM.GetComponent<Gamedata>().party_data;
		LogMgr.party = party;
		players = DM.GetComponent<Gamedata>().player_data;
		spell_ref = DM.GetComponent<SpellReferencer>();
		skill_ref = DM.GetComponent<SkillReferencer>();
		quest_ref = DM.GetComponent<QuestReferencer>();
		LogMgr.skill_ref = skill_ref;
		LogMgr.quest_ref = DM.GetComponent<QuestReferencer>();
		// WorldFunctions is created with new rather than fetched as a component. Its DM, w_scene
		// and players fields therefore have to be set by hand before any forwarding handler calls
		// into it.
		w_functions = new WorldFunctions();
		w_functions.DM = this.DM;
		w_functions.w_scene = this.WorldMgr.GetComponent<WorldInput> ();
		w_functions.players = players;
		LOS_script.w_scene = this.WorldMgr.GetComponent<WorldInput> ();


		// set some useful variables
		if (pathfindboundary_x == 0) {
			pathfindboundary_x = 12;
		}
		if (pathfindboundary_y == 0) {
			pathfindboundary_y = 7;
		}
		pathfindboundary_absolut = pathfindboundary_x + pathfindboundary_y - 1;
		// Four orthogonal unit steps (up, down, right, left) and no diagonals.
		all_possible_directions = new List<Int2>();
		all_possible_directions.Add(new Int2(0, 1));
		all_possible_directions.Add(new Int2(0, -1));
		all_possible_directions.Add(new Int2(1, 0));
		all_possible_directions.Add(new Int2(-1, 0));
		define_usable_tiles();
		// Both calls do nothing when SceneManagement.avoid_visual_flipping is set, because
		// flip_all_setactives checks that flag first.
		flip_all_setactives(true);
		flip_all_setactives(false); // because some buttons are flipped by changing the map scale

		mapmode_flipped_before = false;
		zoomed_in = false;

		// cast spell mode in general
		ChooseMapSpellBtns = new List<List<GameObject>>();
		ChooseMapSpellBtns.Add(Player0_mapspellBtns);
		ChooseMapSpellBtns.Add(Player1_mapspellBtns);
		ChooseMapSpellBtns.Add(Player2_mapspellBtns);
		ChooseMapSpellBtns.Add(Player3_mapspellBtns);
		ChooseMapSpellBtns.Add(Player4_mapspellBtns);
		ChooseMapSpellBtns.Add(Player5_mapspellBtns);
		ChooseMapSpellPics = new List<List<GameObject>>();
		ChooseMapSpellPics.Add(Player0_mapspellPics);
		ChooseMapSpellPics.Add(Player1_mapspellPics);
		ChooseMapSpellPics.Add(Player2_mapspellPics);
		ChooseMapSpellPics.Add(Player3_mapspellPics);
		ChooseMapSpellPics.Add(Player4_mapspellPics);
		ChooseMapSpellPics.Add(Player5_mapspellPics);
		ChooseMapSpellLevel = new List<List<GameObject>>();
		ChooseMapSpellLevel.Add(Player0_mapspellLevel);
		ChooseMapSpellLevel.Add(Player1_mapspellLevel);
		ChooseMapSpellLevel.Add(Player2_mapspellLevel);
		ChooseMapSpellLevel.Add(Player3_mapspellLevel);
		ChooseMapSpellLevel.Add(Player4_mapspellLevel);
		ChooseMapSpellLevel.Add(Player5_mapspellLevel);
		ChooseMapSpellCharges = new List<List<GameObject>>();
		ChooseMapSpellCharges.Add(Player0_mapspellCharges);
		ChooseMapSpellCharges.Add(Player1_mapspellCharges);
		ChooseMapSpellCharges.Add(Player2_mapspellCharges);
		ChooseMapSpellCharges.Add(Player3_mapspellCharges);
		ChooseMapSpellCharges.Add(Player4_mapspellCharges);
		ChooseMapSpellCharges.Add(Player5_mapspellCharges);

		// This depends on pic_ref, which is assigned earlier in this method.
		choose_button_sizes();
		// Alpha 124 out of 255 makes every note colour about half transparent. The ID numbering
		// (red 0, blue 1, green 2, yellow 3, white 4) does not follow the order in which the
		// colours are inserted.
		mapnote_colors = new Dictionary<string, Color>();
		mapnote_colors["blue"] = new Color32(83, 98, 255, 124);
		mapnote_colors["green"] = new Color32(121, 255, 183, 124);
		mapnote_colors["yellow"] = new Color32(255, 223, 121, 124);
		mapnote_colors["red"] = new Color32(255, 121, 135, 124);
		mapnote_colors["white"] = new Color32(255, 255, 255, 124);
		mapnote_colors_ID["red"] = 0;
		mapnote_colors_ID["blue"] = 1;
		mapnote_colors_ID["green"] = 2;
		mapnote_colors_ID["yellow"] = 3;
		mapnote_colors_ID["white"] = 4;
	}



	/// <summary>
	/// Sets every listed button and panel to the same active state. The loop reads indices 0 to 5,
	/// so each of the three RestChoice lists needs at least six entries.
	/// </summary>
	private void flip_all_setactives(bool value) {
		if (!SceneMgr.GetComponent<SceneManagement>().avoid_visual_flipping) {
			OptionsBtn.SetActive (value);
			UseBtn.SetActive (value);
			TalkBtn.SetActive (value);
			OpenBtn.SetActive (value);
			CastBtn.SetActive (value);
			LookBtn.SetActive (value);
			SearchBtn.SetActive (value);
			StopLookBtn.SetActive (value);
			RestBtn.SetActive (value);
			HelpBtn.SetActive (value);
			TeleportBtn.SetActive (value);

			RestingPanel.SetActive (value);
			RestingProgressPanel.SetActive (value);
			RestingChoicePanel.SetActive (value);
			for (int i = 0; i < 6; i++) {
				RestChoiceBtns[i].SetActive (value);
				RestChoiceTickmarks[i].SetActive (value);
				RestChoiceRedCrosses[i].SetActive (value);
			}

			// fight popup panel
			FightPopupPanel.SetActive (value);

			MultiChoicePanel.SetActive (value);
			ChooseMapSpellPanel.SetActive (value);
			ChooseMapSpellTargetPanel.SetActive (value);
			MapOptionsPanel.SetActive (value);
			PowerAPanel.SetActive (value);
			PowerBPanel.SetActive (value);
			PowerCPanel.SetActive (value);
			MapNoteListPanel.SetActive (value);
			MapNoteActionPanel.SetActive (value);
			MapNoteDetailEntryPanel.SetActive (value);
			PowerNodePanel.SetActive (value);
			PartyLogPanel.SetActive (value);
			SavingPopupPanel.SetActive (value);
			LoadingPopupPanel.SetActive (value);
			RecallingMapPopupPanel.SetActive (value);

			CreateRdmDgnPanel.SetActive (value);
		}
	}



	// ####################################################################################

	private void init_monument_location_texts_and_coords() {
		// Index 0 holds a placeholder text, so the real locations start at 1. There are thirteen
		// texts and thirteen coordinate entries, so the same index can be used for both lists.
		monument_location_text = create_list(new string[]{
			"*empty*",
			"DRUID'S COVE",
			"ICY VALLEY - FOREST",
			"MOUNTAIN PATH (SOUTH)",
			"VALLEY NORTH (EAST)",
			"VALLEY NORTH (NORTHWEST)",
			"BRACYA (SNOWY MOUNTAINS)",
			"BRACYA (BROWN MOUNTAINS)",
			"OUTLAW CAMP",
			"ABYSS",
			"PATH TO DRAGONS",
			"ICY VALLEY (ISOLATED)",
			"RIVER CITY"});
		monument_coords = new List<coords_and_index>();
		monument_coords.Add (new coords_and_index (108,186,32));
		monument_coords.Add (new coords_and_index (111,184,32));
		monument_coords.Add (new coords_and_index (126,177,21));
		monument_coords.Add (new coords_and_index (127,147,36));
		monument_coords.Add (new coords_and_index (226,112,38));
		monument_coords.Add (new coords_and_index (71,208,38));
		monument_coords.Add (new coords_and_index (48,41,0));
		monument_coords.Add (new coords_and_index (162,214,0));
		monument_coords.Add (new coords_and_index (139,196,30));
		monument_coords.Add (new coords_and_index (144,122,41));
		monument_coords.Add (new coords_and_index (80,221,36));
		monument_coords.Add (new coords_and_index (38,102,21));
		monument_coords.Add (new coords_and_index (100,114,43));
	}



	/// <summary>
	/// Marks the player pictures for resetting and then refreshes the hp/sp display right away
	/// through w_functions.
	/// </summary>
	public void refresh_playerpics() {
		playerpics_need_to_be_set = true;
		w_functions.update_hpspdisplay();
	}



	/// <summary>
	/// resize_directional_buttons shows or hides DungeonRunActiveImage according to the new value.
	/// When the saved button size is 0 it returns before reaching that line, so the image is not
	/// updated.
	/// </summary>
	public void DgnRunBtn_clicked() {
		party.dungeon_run_active = !party.dungeon_run_active;
		resize_directional_buttons();
	}



	/// <summary>
	/// Rebuilds the three spell flags and icons from the party data alone, so the display matches
	/// the party after its values change outside the tick in reduce_mapspellduration. A spell
	/// counts as active only when both its duration and its strength are positive. Light also sets
	/// daylightnotfullandneedsupdating before calling update_lighting, which forces a lighting
	/// refresh.
	/// </summary>
	public void reset_mapspell_pics() {
		// Both operands of the non-short-circuit & are always evaluated.
		if (party.lightspellduration > 0 & party.lightspellstrength > 0) {
			lightspell_active = true;
			LightSpellImage.SetActive(true);
			display_spellduration_light();
			daylightnotfullandneedsupdating = true;
			update_lighting();
		}
		else {
			lightspell_active = false;
			LightSpellImage.SetActive(false);
		}
		if (party.wizardeyespellduration > 0 & party.wizardeyespellstrength > 0) {
			wizardspell_active = true;
			WizardEyeSpellImage.SetActive(true);
			display_spellduration_wizardeye();
		}
		else {
			wizardspell_active = false;
			WizardEyeSpellImage.SetActive(false);
		}
		if (party.invisibilityspellduration > 0 & party.invisibilityspellstrength > 0) {
			invisibility_active = true;
			InvisibilityImage.SetActive(true);
			display_spellduration_invisibility();
		}
		else {
			invisibility_active = false;
			InvisibilityImage.SetActive(false);
		}
	}



	/// <summary>
	/// Returns an integer percentage, rounded down. For example, 30 and 40 give 3000 / 40 = 75. A
	/// max of 0 or less is treated as 1, so the method never divides by zero.
	/// </summary>
	private int ratio_calc(int current, int max) {
		return current * 100 / Mathf.Max(1, max);
	}
	/// <summary>
	/// Converts the percentage into a bar index: 75% gives 75 * 13 / 100 = 9, and 100% gives 13.
	/// The clamp keeps the index inside duration_bars even with fewer sprites or a duration above
	/// its initial value. duration_dsd and pic_dsd are shared fields that all three display methods
	/// overwrite.
	/// </summary>
	private void display_spellduration_light() {
		duration_dsd = ratio_calc(party.lightspellduration, party.lightspellduration_initial);
		pic_dsd = duration_dsd * 13 / 100;
		pic_dsd = Mathf.Min(duration_bars.Count - 1, Mathf.Max(0, pic_dsd));
		LightSpellDurationPic.GetComponent<Image>().sprite = duration_bars [pic_dsd];
	}
	private void display_spellduration_wizardeye() {
		duration_dsd = ratio_calc(party.wizardeyespellduration, party.wizardeyespellduration_initial);
		pic_dsd = duration_dsd * 13 / 100;
		pic_dsd = Mathf.Min(duration_bars.Count - 1, Mathf.Max(0, pic_dsd));
		WizardEyeDurationPic.GetComponent<Image>().sprite = duration_bars [pic_dsd];
	}
	private void display_spellduration_invisibility() {
		duration_dsd = ratio_calc(party.invisibilityspellduration, party.invisibilityspellduration_initial);
		pic_dsd = duration_dsd * 13 / 100;
		pic_dsd = Mathf.Min(duration_bars.Count - 1, Mathf.Max(0, pic_dsd));
		InvisibilityDurationPic.GetComponent<Image>().sprite = duration_bars [pic_dsd];
	}



	/// <summary>
	/// Each call removes one unit from every active spell. When a duration drops below 1, the
	/// strength is also set to 0, so a later reset_mapspell_pics will not switch the spell back on.
	/// The bar is redrawn only while the spell is still running, because the icon is hidden when it
	/// ends.
	/// </summary>
	private void reduce_mapspellduration() {
		if (lightspell_active) {
			party.lightspellduration--;
			if (party.lightspellduration < 1) {
				lightspell_active = false;
				party.lightspellstrength = 0;
				LightSpellImage.SetActive(false);
			}
			else {
				display_spellduration_light();
			}
		}
		if (wizardspell_active) {
			party.wizardeyespellduration--;
			if (party.wizardeyespellduration < 1) {
				wizardspell_active = false;
				party.wizardeyespellstrength = 0;
				WizardEyeSpellImage.SetActive(false);
			}
			else {
				display_spellduration_wizardeye();
			}
		}
		if (invisibility_active) {
			party.invisibilityspellduration--;
			if (party.invisibilityspellduration < 1) {
				invisibility_active = false;
				party.invisibilityspellstrength = 0;
				InvisibilityImage.SetActive(false);
			}
			else {
				display_spellduration_invisibility();
			}
		}
	}



	/// <summary>
	/// Total number of chests and doors currently listed as openable.
	/// </summary>
	public int number_of_openable_things() {
		return (openable_chests.Count + openable_doors.Count);
	}



	public void PlayerSpellTarget_clicked(int pl) {
		w_functions.PlayerSpellTarget_clicked(pl);
	}

	/// <summary>
	/// Passes the current difficulty so the spell reaction can depend on it.
	/// </summary>
	public void MapSpellClicked(int raster_id) {
		w_functions.react_to_MapSpellClicked(raster_id, this.DM.GetComponent<SaveLoadScript>().what_is_difficulty());
	}

	/// <summary>
	/// Pages through the choosable spells and skills six at a time. The start index never goes
	/// below 0.
	/// </summary>
	public void Playerspells_MinusBtn_clicked(int pl) {
		ChoosableSpellSkill_firstshown[pl] = Mathf.Max(0, ChoosableSpellSkill_firstshown[pl] - 6);
		w_functions.display_mapspells(pl);
	}

	/// <summary>
	/// The start index is capped at the last entry rather than at the start of a full page. For
	/// example, a start of 6 with 10 entries gives min(12, 9) = 9.
	/// </summary>
	public void Playerspells_PlusBtn_clicked(int pl) {
		ChoosableSpellSkill_firstshown[pl] = Mathf.Min(ChoosableSpellSkill_firstshown[pl] + 6, ChoosableSpellSkillType[pl].Count - 1);
		w_functions.display_mapspells(pl);
	}

	/// <summary>
	/// While quest 60 is open, casting is blocked and only a popup is shown. Otherwise the cast
	/// overview opens only while main button clicks are accepted. Pathfinding is cleared and the
	/// safety key state is set before the choices are built and the key state changes.
	/// </summary>
	public void CastBtn_clicked() {
		if (party.what_is_queststatus(60).Equals("open")) {
			SceneMgr.GetComponent<PopupManager>().popup_MapMood("You don't seem to have a body, no stats, no health, no hope? You don't know how to cast spells or use skills anymore ...", false, string.Empty);
		}
		else if (accepting_mainBtn_clicks) {
			clear_pathfinding_variables();
			SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
			w_functions.determine_and_show_mapspell_multichoices();
			SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("map cast overview");
		}
		else {
			Debug.LogWarning("click on CAST detected while mainclicks forbidden.");
		}
	}



	// TILE ANIMATIONS -------------------------------------------------------
	
	private void set_tile_animations() {
		// (!) it is important to know that the LAST listed will be the FIRST slided and vice versa THUS having the animation key frame sequence in reverse order here --- consider this and the FrameStart
		Tile.AnimateTile(new TileInfo(10,200),33,10,AnimType.Loop); // water
		// Each call registers a looping tile animation with SpriteTile. The integer overload names
		// a count of tiles starting at the given TileInfo, and the array overload lists the frames
		// explicitly.
		Tile.AnimateTile(new TileInfo(10,240),40,10,AnimType.Loop); // rushing water
		Tile.AnimateTile(new TileInfo(10,280),40,10,AnimType.Loop); // deep water
		Tile.AnimateTile(new TileInfo(4,340),8,4,AnimType.Loop); // entry teleporters shaking
		Tile.AnimateTile(new TileInfo(4,348),8,0.4f,AnimType.Loop); // bridges
		Tile.AnimateTile(new TileInfo(4,364),4,3,AnimType.Loop); // money stacks
		Tile.AnimateTile(new TileInfo(4,360),4,3,AnimType.Loop); // key
		Tile.AnimateTile(new TileInfo(9,92),8,6,AnimType.Loop); // fireflies
		Tile.AnimateTile(new TileInfo(2,66),3,5,AnimType.Loop); // torch

		// free standing doors
		for (int i=0;i<12;i++) {
			// Each of the twelve doors, tiles 100 to 111 in set 3, gets seven frames spaced 20
			// tiles apart. For example, i = 2 animates tile 102 through 122, 142 and so on up to
			// 242.
			Tile.AnimateTile(new TileInfo(3,100+i),new TileInfo[]{new TileInfo(3,120+i),new TileInfo(3,140+i),new TileInfo(3,160+i),new TileInfo(3,180+i),new TileInfo(3,200+i),new TileInfo(3,220+i),new TileInfo(3,240+i)},4,AnimType.Loop);
		}
		
		// speed is reused and reassigned before each group, so each animation uses the most recent
		// value above it. Most frames of the fog sequence repeat tile 225, which holds that look
		// for a long stretch before it steps through 226 to 228.
		float speed = 4f;
		// MAGIC FOG
		Tile.AnimateTile(new TileInfo(1,228),new TileInfo[]{
			new TileInfo(1,227),new TileInfo(1,226),new TileInfo(1,225),
			new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),
			new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),
			new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),
			new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),
			new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),
			new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),
			new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),
			new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),
			new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),new TileInfo(1,225),
			new TileInfo(1,226),new TileInfo(1,227),new TileInfo(1,228),new TileInfo(1,228)},speed,AnimType.Loop);

		speed = 6f;
		// Tiles 100 and 131 each show their base tile for ten frames and then six different frames
		// per loop.
		Tile.AnimateTile(new TileInfo(2,100),new TileInfo[]{
			new TileInfo(2,100),new TileInfo(2,100),new TileInfo(2,100),new TileInfo(2,100),
			new TileInfo(2,100),new TileInfo(2,100),new TileInfo(2,100),new TileInfo(2,100),
			new TileInfo(2,100),new TileInfo(2,100),
			new TileInfo(2,105),new TileInfo(2,106),new TileInfo(2,104),new TileInfo(2,103),
			new TileInfo(2,102),new TileInfo(2,101)},speed,AnimType.Loop);
		Tile.AnimateTile(new TileInfo(2,131),new TileInfo[]{
			new TileInfo(2,131),new TileInfo(2,131),new TileInfo(2,131),new TileInfo(2,131),
			new TileInfo(2,131),new TileInfo(2,131),new TileInfo(2,131),new TileInfo(2,131),
			new TileInfo(2,131),new TileInfo(2,131),
			new TileInfo(2,136),new TileInfo(2,137),new TileInfo(2,135),new TileInfo(2,134),
			new TileInfo(2,133),new TileInfo(2,132)},speed,AnimType.Loop);
		// The smoke rings use a speed of 12, and the ocean surf below uses 4.5.
		speed = 12f;
		Tile.AnimateTile(new TileInfo(2,125),6,speed,AnimType.Loop); // smokerings
		speed = 4.5f;

		Tile.AnimateTile(new TileInfo(2,107),12,speed,AnimType.Loop); // ocean surf
	}




	public void node_manipulate_Btn_clicked() {
		w_functions.node_manipulate_Btn_clicked();
	}



	/// <summary>
	/// Stores the newly generated dungeon under the current map index and clears the party's
	/// knowledge and traces for that map. With autosave on, the party is placed at the dungeon's
	/// first teleport point, so at least one must exist, and monster groups are cleared. A saving
	/// popup then appears, and a timed sequence starts 0.1 s later that saves and enters the map.
	/// Without autosave the map is entered directly, passing -1 for both coordinates.
	/// </summary>
	public void proceed_with_processing_created_map() {
		party.randommaps_saved[party.currentmap] = rdm_dgn_creator.retrieve_dungeon();
		// (!) this kind of map has NO occupied destinations -> only direct modification works!
		party.clear_any_map_knowledge_or_traces(party.currentmap, false);

		enter_map_instructions = "re-build random dungeon visited before";
		CreateRdmDgnPanel.SetActive(false);
		if (this.DM.GetComponent<SaveLoadScript>().autosave_eachmap) {
			// set party position at teleport
			party.posx = party.randommaps_saved[party.currentmap].teleportpoints[0].posx;
			party.posy = party.randommaps_saved[party.currentmap].teleportpoints[0].posy;
			clearmonstergroups(); // <- !
			SavingPopupPanel.SetActive(true);
			SavingPopupHintLabel.GetComponent<Text>().text = "" + Wiki_mgr.give_random_hint();
			going_through_timed_sequence = true;
			sequencetrigger = Time.time + 0.1f;
			sequence_instructions = "saving_then_rdm_dgn_enter_map";
		}
		else {
			enter_tilemap(party.currentmap, -1, -1, true, false);
		}
	}

	/// <summary>
	/// The loading popup is hidden while saving and shown again afterwards with a new hint. The
	/// "teleporting" step is scheduled 0.25 s later.
	/// </summary>
	private void save_dgn_on_mapchange_after_rdm_dgn_created() {
		LoadingPopupPanel.SetActive(false);
		execute_savedata_command();
		going_through_timed_sequence = true;
		sequencetrigger = Time.time + 0.25f;
		LoadingPopupPanel.SetActive(true);
		LoadingPopupHintLabel.GetComponent<Text>().text = "" + Wiki_mgr.give_random_hint();
		sequence_instructions = "teleporting";
	}



	/// <summary>
	/// Gives every button in the five size lists the matching sprite from pic_ref. The flag on
	/// sized_big_button picks the large or the normal variant.
	/// </summary>
	private void choose_button_sizes() {
		for (int i=0 ; i < to_be_sized_medium_buttons_LARGE.Count ; i++) {
			to_be_sized_medium_buttons_LARGE [i].GetComponent<Image> ().sprite = pic_ref.sized_medium_button_LARGE();
		}
		for (int i=0 ; i < to_be_sized_medium_buttons.Count ; i++) {
			to_be_sized_medium_buttons [i].GetComponent<Image> ().sprite = pic_ref.sized_medium_button ();
		}
		for (int i=0 ; i < to_be_sized_big_buttons.Count ; i++) {
			to_be_sized_big_buttons [i].GetComponent<Image> ().sprite = pic_ref.sized_big_button(false);
		}
		for (int i=0 ; i < to_be_sized_big_buttons_LARGE.Count ; i++) {
			to_be_sized_big_buttons_LARGE [i].GetComponent<Image> ().sprite = pic_ref.sized_big_button(true);
		}
		for (int i=0 ; i < to_be_sized_big_buttons_DOUBLELARGE.Count ; i++) {
			to_be_sized_big_buttons_DOUBLELARGE [i].GetComponent<Image> ().sprite = pic_ref.sized_big_button_doublebig ();
		}
	}



	/// <summary>
	/// A saved size of 0 hides the panel and returns before the frame and the active image are
	/// updated. For example, size 3 gives a factor of 0.10 + 0.21 = 0.31. Width is 0.31 * 0.76 =
	/// 0.2356 of the screen, so x_max = 0.2556. Height is 0.31 * 0.879 = 0.2725, so y_max = 0.3025.
	/// </summary>
	public void resize_directional_buttons() {
		db_size_rdb = DM.GetComponent<SaveLoadScript>().dirbutton_size;
		if (db_size_rdb == 0) {
			DirectionsPanel.SetActive(false); // button size 0 means off!
			return; // <- return
		}
		DirectionsPanel.SetActive(true);
		landscape_width_rdb = 0.76f * Screen.width;
		landscape_height_rdb = 0.879f * Screen.height;
		intended_width_rdb = (0.10f + 0.07f * db_size_rdb) * landscape_width_rdb; // will at max be 56% of wide landscape screen width, or less
		intended_height_rdb = (0.10f + 0.07f * db_size_rdb) * landscape_height_rdb;
		x_max_rdb = 0.02f + intended_width_rdb / Screen.width; // due to ancorMin = [0.00|1.00] -> 0.02 buffer from edge
		y_max_rdb = 0.03f + intended_height_rdb / Screen.height;
		RectTransform r = DirectionsPanel.GetComponent<RectTransform>();
		r.anchorMax = new Vector2(x_max_rdb,y_max_rdb);
		// The frame shows only when walk mode is on and the hidden walk mode is off.
		DungeonRunFrame.SetActive(this.DM.GetComponent<SaveLoadScript>().dungeon_run_walkmode & !this.DM.GetComponent<SaveLoadScript>().hiddendungeon_run_walkmode);
		DungeonRunActiveImage.SetActive(party.dungeon_run_active);
	}

	/// <summary>
	/// Only acts when the saved size is 0. It then lays out the panel as if the size were 3, and
	/// writes that value only to db_size_rdb, not to the saved setting. DungeonRunFrame is hidden
	/// in every case, even when the method returns early.
	/// </summary>
	private void force_show_dirbuttons_for_mapview() {
		db_size_rdb = DM.GetComponent<SaveLoadScript>().dirbutton_size;
		DungeonRunFrame.SetActive(false);
		if (!(db_size_rdb == 0)) {
			return; // skip unless size 0 -> size must be set to something
		}
		db_size_rdb = 3;
		DirectionsPanel.SetActive(true);
		landscape_width_rdb = 0.76f * Screen.width;
		landscape_height_rdb = 0.879f * Screen.height;
		intended_width_rdb = (0.10f + 0.07f * db_size_rdb) * landscape_width_rdb; // will at max be 56% of wide landscape screen width, or less
		intended_height_rdb = (0.10f + 0.07f * db_size_rdb) * landscape_height_rdb;
		x_max_rdb = 0.02f + intended_width_rdb / Screen.width; // due to ancorMin = [0.00|1.00] -> 0.02 buffer from edge
		y_max_rdb = 0.03f + intended_height_rdb / Screen.height;
		RectTransform r = DirectionsPanel.GetComponent<RectTransform>();
		r.anchorMax = new Vector2(x_max_rdb,y_max_rdb);
	}

	/// <summary>
	/// Quest trackers are checked at the current difficulty before the log opens, so the quest tab
	/// shows up-to-date statuses.
	/// </summary>
	public void LogBtn_click() {
		clear_pathfinding_variables();
		party.check_common_questtrackers(DM.GetComponent<SaveLoadScript>().what_is_difficulty());
		PartyLogPanel.SetActive(true);
		LogMgr.QuestBtn_clicked();
	}

	/// <summary>
	/// Closes the log and sets the key state to walk view.
	/// </summary>
	public void back_from_PartyLogView() {
		PartyLogPanel.SetActive(false);
		SceneMgr.GetComponent<SceneManagement>().change_key_state("walk view");
	}

	/// <summary>
	/// Counts the known warp powers. Once quest 32 is past "unknown", quests 34 to 36 are
	/// registered if they are missing. Power A comes from quest 35, B from 34 and C from 36. If
	/// quest 60 is open, fulfilled or rewarded, all powers are cleared no matter what was counted.
	/// For example, with 34 and 35 fulfilled and 60 unknown, any_WARP is 2 and the text reads "YOU
	/// KNOW OF 2 POWERS". The non-short-circuit | evaluates both status calls.
	/// </summary>
	public void CogwheelBtn_click() {
		clear_pathfinding_variables();
		Music_mgr.play_UIbeep_sound(); // alt: UI_ok3
		SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("map options cover");
		option_safety_on = false;
		deactivate_optionsafety();
		MapOptionsPanel.SetActive(true);
		// warp display
		any_WARP = 0; // counter for known warps
		power_A = false;
		power_B = false;
		power_C = false;
		if (!(party.what_is_queststatus(32).Equals("unknown"))) { // a.k.a. if open or higher
			for (int i=34; i<37; i++) {
				if (party.what_is_queststatus(i).Equals("unknown")) {
					party.register_new_quest_and_timestamp(i);
					Debug.LogWarning("kratos function quest #" + i + " wasn't open despite 32 was open. fixed now.");
				}
			}
			if (party.what_is_queststatus(35).Equals("fulfilled") | party.what_is_queststatus(35).Equals("rewarded")) {
				any_WARP++;
				power_A = true;
			}
			if (party.what_is_queststatus(34).Equals("fulfilled") | party.what_is_queststatus(34).Equals("rewarded")) {
				any_WARP++;
				power_B = true;
			}
			if (party.what_is_queststatus(36).Equals("fulfilled") | party.what_is_queststatus(36).Equals("rewarded")) {
				any_WARP++;
				power_C = true;
			}
		}
		WarpPanel.SetActive(false);
		if (party.what_is_queststatus(60).Equals("fulfilled") | party.what_is_queststatus(60).Equals("rewarded")) {
			any_WARP = 0;
			power_A = false;
			power_B = false;
			power_C = false;
			WarpText.GetComponent<Text>().text = "YOU NO LONGER POSSESS KRATOS' HEART.";
		}
		else if (party.what_is_queststatus(60).Equals("open")) {
			any_WARP = 0;
			power_A = false;
			power_B = false;
			power_C = false;
			WarpText.GetComponent<Text>().text = "KRATOS' HEART WAS LEFT WITH YOUR BODIES.";
		}
		else if (any_WARP == 1) {
			WarpText.GetComponent<Text>().text = "USE THE POWER OF KRATOS' HEART\n(YOU KNOW OF ONE POWER)";
		}
		else if (any_WARP > 1) {
			WarpText.GetComponent<Text>().text = "USE THE POWER OF KRATOS' HEART\n(YOU KNOW OF " + any_WARP + " POWERS)";
		}
		else if (party.what_is_queststatus(32).Equals("open")) {
			WarpText.GetComponent<Text>().text = "YOU DON'T KNOW HOW TO USE KRATOS' HEART YET. FIND SOMEONE TO TEACH YOU.";
		}
		else {
			WarpText.GetComponent<Text>().text = "YOU DON'T KNOW HOW TO DO THIS YET\n(YOU NEED A CERTAIN ARTEFACT)";
		}
	}



	/// <summary>
	/// Sets all three warp choice buttons back to white and hides every power panel, so no choice
	/// stays marked as selected.
	/// </summary>
	private void whiten_all_warpchoices_hide_all_panels() {
		WarpChoice_A_Btn.GetComponent<Image>().color = Color.white;
		WarpChoice_B_Btn.GetComponent<Image>().color = Color.white;
		WarpChoice_C_Btn.GetComponent<Image>().color = Color.white;
		PowerAPanel.SetActive(false);
		PowerBPanel.SetActive(false);
		PowerCPanel.SetActive(false);
	}
}
