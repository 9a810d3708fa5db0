/*
 * Handles the party's local interactions in the world view: notification icons on the map, lock
 * picking for doors and chests, rolling and handing out chest loot, and a nine-button choice panel
 * for opening, talking and using. The determine_and_show_*_multichoices methods fill
 * multichoice_reaction and the button images for the eight tiles around the party plus its own
 * tile (index 8). multichoiceBtn_clicked later reads that dictionary and calls execute_open_door,
 * execute_open_chest, execute_talk_command or execute_USE_effect. A successful chest roll runs
 * give_loot, which fills InventoryScreenHandler's loot fields and then switches to the inventory
 * screen. Most working values live in class fields with _eoc, _eod, _gl or _ddm suffixes, and each
 * entry point sets the safety key state before it changes the panel or view.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;
using Random = UnityEngine.Random;

using SpriteTile;

public partial class WorldInput : MonoBehaviour {

  

  /// <summary>
  /// Draws one of two icons on tile layer 3 at pos and records pos in the list that matches the
  /// flag, so the question mark and exclamation mark positions are tracked apart.
  /// </summary>
  void set_new_notification(SpriteTile.Int2 pos, bool questionmark_not_exclamationmark) {
    if (questionmark_not_exclamationmark) {
      Tile.SetTile(pos, 3, 11, 183);
      notifications_questionmarks_shown.Add(pos);
    }
    else {
      Tile.SetTile(pos, 3, 11, 191);
      notifications_exclamationmarks_shown.Add(pos);
    }
  }
  /// <summary>
  /// The OPEN, TALK and USE markers below work the same way: one tile on layer 3 from set 10, and
  /// pos recorded in that marker's own list.
  /// </summary>
  void set_OPEN_notification(Int2 pos) {
    Tile.SetTile(pos, 3, 10, 280);
    notifications_OPEN_shown.Add(pos);
  }
  void set_TALK_notification(Int2 pos) {
    Tile.SetTile(pos, 3, 10, 240);
    notifications_TALK_shown.Add(pos);
  }
  void set_USE_notification(Int2 pos) {
    Tile.SetTile(pos, 3, 10, 200);
    notifications_USE_shown.Add(pos);
  }
  /// <summary>
  /// Leaves look mode: clears the crosshair, rescans actionable tiles, blanks the message with its
  /// countdown reset to 9, and returns the key state to walk view.
  /// </summary>
  public void StopLookBtn_clicked() {

    clear_LOOK_crosshair();
    check_for_actionable_tiles(false);
    MessageText.GetComponent<Text>().text = string.Empty;
    counter_till_message_cleared = 9;
    LookModeactive = false;

    SceneMgr.GetComponent<SceneManagement>().change_key_state("walk view");
  }

  /// <summary>
  /// Builds the loot for one chest in a fixed order (gold, former equipment, random items, minor
  /// insignia, fixed items and insignia, spellbooks), then moves it all into InventoryScreenHandler
  /// and opens the inventory screen.
  /// </summary>
  void give_loot(MapClass.loot_specs thischest) {

    Debug.Log("giving loot...");
    SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
    loot_gl = new List<Itemclass>();
    spellbooks_earned_gl = new List<MapClass.spellbook_find_specs>();
    spellbooks_rolled_gl = new List<Int2>();
    // The 666 default stays unless both min_gold and max_gold are above -1.
    gold_earned_gl = 666;
    if (thischest.min_gold > -1 & thischest.max_gold > -1) {
      // Unity's int Random.Range excludes its upper bound, so the +1 makes max_gold reachable: min
      // 10 and max 20 give 10 to 20.
      gold_earned_gl = Random.Range(thischest.min_gold, thischest.max_gold + 1);
    }
    //bonus through obsessed dwarf?
    int obsessed_dwarves_alive_gl = party.how_many_players_are_alive_and_obsessed_dwarves();
    // The bonus list is read as a percentage indexed by the count of living obsessed dwarves, but
    // only for counts 1 to 6 and only when the list is long enough. With 2 dwarves and bonus[2] =
    // 120, 50 gold becomes 50 * 120 / 100 = 60, and integer division drops any fraction.
    if (obsessed_dwarves_alive_gl>0 & obsessed_dwarves_alive_gl<7 && obsessed_dwarf_gold_bonus.Count > obsessed_dwarves_alive_gl) {
      gold_earned_gl = gold_earned_gl * obsessed_dwarf_gold_bonus [obsessed_dwarves_alive_gl] / 100;
    }

    // The gold total is shown on the loot screen and added to the party before any item is rolled.
    SceneMgr.GetComponent<InventoryScreenHandler> ().lootgoldgain = gold_earned_gl;
    party.partygold += gold_earned_gl;
    loot_gl = new List<Itemclass>();


    //new: check for former equipment
    if (thischest.should_this_give_out_former_equipment) {
      indexchosen_gl = 0;
      // Former items come back as strings. Each pass picks a random remaining entry, builds an
      // item from it and removes it, so they are added in random order until the list is empty.
      // Empty strings are only logged and skipped.
      former_stuff_found_gl = party.trigger_chaoschest_and_give_some_former_items (true);
      Debug.Log ("about to hand out " + former_stuff_found_gl.Count + " former equipment as loot ...");
      while (former_stuff_found_gl.Count > 0) {
        indexchosen_gl = Random.Range (0, former_stuff_found_gl.Count);
        if (former_stuff_found_gl [indexchosen_gl].Equals (string.Empty)) {
          Debug.Log ("something went wrong on retrieving former items to loot, string is empty");
        } else {
          loot_gl.Add (DM.GetComponent<SaveLoadScript> ().give_item_made_from_string (former_stuff_found_gl [indexchosen_gl]));
        }
        former_stuff_found_gl.RemoveAt (indexchosen_gl);
      }
    }

    //lets roll for random items next
    perceptionimpact_gl = 0;
    for (int i = 0; i < 6; i++) {
      if (players [i].plhp > 0) {
        perceptionimpact_gl += players [i].what_is_skill_prof (10, true);
      }
    }
    maxitems_gl = thischest.max_rdm_items;
    // The range runs from min*100 to max*100 + 98 inclusive, so dividing by 100 gives min to max
    // with near-equal odds. For min 1 and max 3, 100 to 398 becomes 1, 2 or 3.
    numtoadd_gl = Random.Range(thischest.min_rdm_items * 100, 99 + thischest.max_rdm_items * 100) / 100;
    luckends_gl = false;
    // Extra items keep coming until one check fails or max_rdm_items is reached, so the count
    // never exceeds the maximum. Because | is not short-circuit, both tests are rolled. The first
    // succeeds when perception beats four rolls totalling 0 to 335. The second needs
    // Random.Range(1, difficulty*10) to reach 40, which can only happen at difficulty 5 or above.
    while (numtoadd_gl < maxitems_gl & luckends_gl == false) {
      if (perceptionimpact_gl > Random.Range (0, 250) + Random.Range (0, 20) + Random.Range (0, 20) + Random.Range (0, 50) | (40 + Random.Range (1, DM.GetComponent<SaveLoadScript> ().what_is_difficulty() * 10)) > 79) {
        numtoadd_gl++;
      } else {
        luckends_gl = true;
      }
    }
    // Sum of all spec chances, which is the width of the weighted roll below.
    rartotal_gl = 0;
    for (int i2 = 0, to2 = thischest.rdm_itemspecs.Count; i2 < to2; i2++) {
      rartotal_gl += thischest.rdm_itemspecs [i2].chance;
    }
    chosenrarity_gl = 0;
    // Weighted pick: roll in [0, total) and subtract each chance until the roll no longer exceeds
    // the current one. With chances 50, 30, 20 and a roll of 65: 65 > 50 leaves 15, and 15 <= 30
    // picks index 1. With a single spec there is no roll, and index 0 is used.
    for (int i3 = 0; i3 < numtoadd_gl; i3++) {
      typechosen_gl = 0;
      Lootclass chosenitemfind = thischest.rdm_itemspecs [typechosen_gl];
      if (thischest.rdm_itemspecs.Count >= 2) {
        chosenrarity_gl = Random.Range (0, rartotal_gl);
        while (chosenitemfind.chance < chosenrarity_gl) {
          chosenrarity_gl -= chosenitemfind.chance;
          typechosen_gl += 1;
          // If subtraction runs past the last spec, the roll restarts from index 0 with a fresh
          // value instead of failing.
          if (typechosen_gl >= thischest.rdm_itemspecs.Count) {
            Debug.LogWarning ("problem: for chest, trying to find itemcharacteristics match for shop item, but it left the range. amount over: " + chosenrarity_gl + ".  will try again.");
            chosenrarity_gl = Random.Range (0, rartotal_gl);
            typechosen_gl = 0;
          }
          chosenitemfind = thischest.rdm_itemspecs [typechosen_gl];
        }
      }
      loot_gl.Add(add_item_to_loot(chosenitemfind));
    }

    // Chances here are out of 10000, so 250 means 2.5%. The insignia flag is true when quest 9 is
    // "fulfilled" or "rewarded".
    if (thischest.minorinsignia_chance > Random.Range (0, 10000)) {
      loot_gl.Add (insignia_creator.give_minor_insignia (party.what_is_queststatus (9).Equals ("fulfilled") | party.what_is_queststatus (9).Equals ("rewarded")));
    }

    // Fixed finds are added after the random ones, whatever the rolls were.
    for (int i4 = 0; i4 < thischest.fixed_itemfinds.Count; i4++) {
      loot_gl.Add(add_item_to_loot (thischest.fixed_itemfinds [i4]));
    }
    for (int i5 = 0; i5 < thischest.fixed_insigniafinds.Count; i5++) {
      loot_gl.Add (insignia_creator.create_insignia (thischest.fixed_insigniafinds [i5], false));
    }



    //now determine random spellbooks found
    if (thischest.minorspellbooks_chance > Random.Range (0, 10000)) {
      spellbooks_earned_gl.Add (spell_ref.give_random_minor_spellbook ());
    }

    // Between min and max spellbook rolls are made, bounds included. Each succeeds with
    // chancebyitem out of 10000 and picks a spec uniformly from rdm_spellbookspecs.
    if (thischest.max_rdm_spellbooks > 0 && thischest.spellbooks_chancebyitem > 0) {
      numofbooks_gl = Random.Range (thischest.min_rdm_spellbooks, 1 + thischest.max_rdm_spellbooks);
      for (int i5 = 0; i5 < numofbooks_gl; i5++) {
        if (UnityEngine.Random.Range (0, 10000) < thischest.spellbooks_chancebyitem) {
          //choose one randomly
          chosenone_gl = UnityEngine.Random.Range (0, (thischest.rdm_spellbookspecs.Count));
          spellbooks_earned_gl.Add (thischest.rdm_spellbookspecs [chosenone_gl]);
        }
      }
    }
    //fixed blue,red,green books
    for (int i5 = 0; i5 < thischest.fixed_spellbookfinds.Count; i5++) {
      spellbooks_earned_gl.Add (thischest.fixed_spellbookfinds [i5]);
    }

    //now, determine the specific level, and check for already owned
    spellbooks_rolled_gl = new List<Int2> ();
    for (int i5 = 0; i5 < spellbooks_earned_gl.Count; i5++) {
      maxbook_gl = UnityEngine.Random.Range (spellbooks_earned_gl [i5].min_spellbook_level, 1 + spellbooks_earned_gl [i5].max_spellbook_level);
      thebook_gl = maxbook_gl;
      spellid_gl = spellbooks_earned_gl [i5].spellid;
      Int2 rolled_book_gl = new Int2 (spellid_gl, maxbook_gl);
      while (party.is_spellbook_owned (spellid_gl, thebook_gl) && thebook_gl > 0) {
        thebook_gl = thebook_gl - 1;
      }
      if (thebook_gl < 1) {
        continue;
      } else {
        rolled_book_gl.y = thebook_gl;
        party.record_new_spell_discovered (spellid_gl);
        party.record_new_spellbook (rolled_book_gl.x, rolled_book_gl.y);
        spellbooks_rolled_gl.Add(rolled_book_gl);
         
      }
    }

    //prepare to go to inventory screen and show this precious loot
    accepting_mainBtn_clicks = false;
    SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
    SceneMgr.GetComponent<InventoryScreenHandler>().loot_spellbooks = new List<Int2>();
    // Copying runs backwards so RemoveAt stays cheap. The handler's lists therefore end up in
    // reverse order and the working lists end up empty.
    for (int i5 = (spellbooks_rolled_gl.Count - 1); i5 > -1; i5 -= 1) {
      SceneMgr.GetComponent<InventoryScreenHandler>().loot_spellbooks.Add(new Int2(spellbooks_rolled_gl[i5].x, spellbooks_rolled_gl[i5].y));
      spellbooks_rolled_gl.RemoveAt (i5);
    }
    SceneMgr.GetComponent<InventoryScreenHandler>().lootitems = new List<Itemclass>();
    for (int i5 = (loot_gl.Count - 1); i5 > -1; i5 -= 1) {
      SceneMgr.GetComponent<InventoryScreenHandler> ().lootitems.Add (loot_gl [i5]);
      loot_gl.RemoveAt (i5);
    }
    // A crosshair still waiting for removal is cleared before the view changes.
    if (waiting_for_crosshair_removal == true) {
      waiting_for_crosshair_removal = false;
      clear_crosshair ();
    }

    SceneMgr.GetComponent<SceneManagement> ().go_to_inventory_from_worldview (0, false, true, false);

  }

  /// <summary>
  /// Turns one rolled loot class into an item. An insignia class is only logged as an error and
  /// returns a blank Itemclass, because insignia go through insignia_creator instead. Otherwise the
  /// item is created with the achievement loot-value flag and marked "YES" or "NO" by the party's
  /// identification check at the current difficulty.
  /// </summary>
  Itemclass add_item_to_loot(Lootclass rolled_lootclass) {
    Itemclass adder = new Itemclass();
    if (rolled_lootclass.itemclass.Equals("insignia")) {
      Debug.LogError("not supposed to call normal loot_add with insignia result");
    } else {
      adder = item_creator.give_item(rolled_lootclass, 1, DM.GetComponent<SaveLoadScript>().AchievementRef.is_lootvalue_reward_triggered(DM.GetComponent<SaveLoadScript>().what_is_specialtag(false)));
      if (party.try_to_identify_itemfind(adder, DM.GetComponent<SaveLoadScript>().what_is_difficulty())) {
        adder.identified = "YES";
      } else {
        adder.identified = "NO";
      }

    }
    return adder;
  }

  /// <summary>
  /// Picks a chest lock by comparing a randomised party skill against the chest's difficulty scaled
  /// by game difficulty. Success loots the chest through give_loot; failure shows a message graded
  /// by how far the skill fell short.
  /// </summary>
  void execute_open_chest(int index) {
    //prohibit multiple button presses
    clear_pathfinding_variables();

    // Clicks are blocked and the safety key state is set before any roll, so a second press cannot
    // start another attempt.
    accepting_mainBtn_clicks = false;
    SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();

    //get coordinates and chest specs first
    chestx_eoc = openable_chests[index].x;
    chesty_eoc = openable_chests[index].y;
    chestid_eoc = openable_chests[index].id;

    difficulty = DM.GetComponent<SaveLoadScript>().what_is_difficulty();
    
    //make sure chest specs are as expected
    if (chestid_eoc > 0 & themap.chest_specifics.ContainsKey(chestid_eoc)) {
      thischest_eoc = themap.chest_specifics[chestid_eoc];
      supereasy_eoc = false;
      //judge skill
      partyskill_eoc = 0;
      // The y component of the returned pair is used as the party skill for skill 30.
      pskill_eoc = party.partyskill_highestpl_and_aggregate_rating(30);
      partyskill_eoc = pskill_eoc.y;

      doorlockcomplexity_eoc = thischest_eoc.difficulty_to_get;
      // At difficulty 3 the factor is 100 and complexity stays unchanged. Each step changes it by
      // 7 points, so complexity 100 becomes 93 at difficulty 2.
      diff_setting_Factor_eoc = (79 + (7 * difficulty)); //that means 86 at normal level
      doorlockcomplexity_eoc = doorlockcomplexity_eoc * diff_setting_Factor_eoc / 100;
      diff_text_eoc = "Might want to retry.";
      // The 0.0001 added to both sides keeps a party skill of 0 from dividing by zero. The ratio
      // only picks the failure text and does not affect the roll.
      diff_ratio_eoc = ((doorlockcomplexity_eoc + 0.0001f) / (partyskill_eoc + 0.0001f));
      if (diff_ratio_eoc > 1.05f) {
        diff_text_eoc = "This looks tough.";
        if (diff_ratio_eoc > 1.09f) {
          diff_text_eoc = "This looks very tough.";
          if (diff_ratio_eoc > 1.18f) {
            diff_text_eoc = "May be beyond your skills.";
            if (diff_ratio_eoc > 1.24f) {
              diff_text_eoc = "Too tough for you.";
              if (diff_ratio_eoc > 1.35f) {
                diff_text_eoc = "Way beyond your skills.";
              }
            }
          }
        }
      }
      // Five 0 to 9 rolls give 70 to 115, and the last term adds up to 14 only when 1 to 99 rolls
      // above 85. The total percentage therefore ranges from 70 to 129.
      skillperc_eoc = 70 + Random.Range(0, 10) + Random.Range(0, 10) + Random.Range(0, 10) + Random.Range(0, 10) + Random.Range(0, 10) + (Mathf.Max(0, (Random.Range(1, 100) - 85)));
      // Skill 40 at 95% rolls 38. A result below 1 is replaced by three 0 to 2 rolls, giving 0 to
      // 6.
      skillroll_eoc = (partyskill_eoc * skillperc_eoc / 100);
      if (skillroll_eoc < 1) {
        skillroll_eoc = Random.Range(0, 3) + Random.Range(0, 3) + Random.Range(0, 3);
      }
      used_unlockspell_eoc = false;

      // An active unlock spell bonus is added once and then used up, whether or not the pick
      // succeeds.
      if (unlockspellbenefit > 0) {
        skillroll_eoc += unlockspellbenefit;
        used_unlockspell_eoc = true;
        unlockspellbenefit = 0;
      }
      // The roll has a floor of 2 and must be strictly greater than the scaled complexity, so a
      // tie fails.
      skillroll_eoc = Mathf.Max(skillroll_eoc, 2);
      if (skillroll_eoc > doorlockcomplexity_eoc) {
        supereasy_eoc = true;
      }
      if (supereasy_eoc == true) {
        // On success the chest is recorded as looted before give_loot switches to the inventory.
        // The achievement check and any popup come afterwards.
        party.record_a_chest_being_looted(party.currentmap, chestx_eoc, chesty_eoc);
        Music_mgr.stop_music();
        Music_mgr.play_world_sound("unlock");
        party.check_for_skillgain_in_combined_skilluse(30, difficulty);
        give_loot(thischest_eoc);


        ach_check = DM.GetComponent<SaveLoadScript>().check_after_chest_opened(party.currentmap, chestx_eoc, chesty_eoc);
        if (ach_check.Equals(string.Empty) == false && DM.GetComponent<SaveLoadScript>().hide_all_popups == false) {
          SceneMgr.GetComponent<PopupManager>().popup_MapMood("ACHIEVEMENT MET:\n" + ach_check, false, "gold");
        }
      } else {

        // The failure message names the magic boost only when a spell bonus was used in this
        // attempt.
        if (used_unlockspell_eoc == false) {
          MessageText.GetComponent<Text>().text = "You failed to pick the lock. " + diff_text_eoc;
          counter_till_message_cleared = 9;
        }
        else {
          MessageText.GetComponent<Text>().text = "You failed to pick the lock, despite magic boost. "+diff_text_eoc;
            counter_till_message_cleared = 9;
        }

        Music_mgr.play_fail_sound();

      }
      check_for_actionable_tiles(false);

    } else {
      Debug.LogError("undefined chestid in map " + party.currentmap + ": " + chestid_eoc);
    }
  }
  /// <summary>
  /// Opens a door. Id 9 always refuses, id 8 needs the key named for its position, id 1 always
  /// opens, and other ids known to the map use the same skill roll as chests.
  /// </summary>
  void execute_open_door(int index) {
    //prohibit multiple button presses
    clear_pathfinding_variables();
    accepting_mainBtn_clicks = false;
    SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();

    //get coordinates and door id first
    doorx_eod = openable_doors[index].x;
    doory_eod = openable_doors[index].y;
    doorid_eod = openable_doors[index].id;

    difficulty = DM.GetComponent<SaveLoadScript>().what_is_difficulty();

    //first, make sure door specs are as expected
    //check for special handlings of door id first
    if (doorid_eod == 9) { //special id for final maze door, impossible to open.
      MessageText.GetComponent<Text>().text = "This is a powerful magical barrier. You don't know how to pass it.";
      counter_till_message_cleared = 9;
      Music_mgr.play_fail_sound();
      SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("walk view");
    } else if (doorid_eod == 8) { //special id for door that needs item for opening
      // The key is looked up from the door's coordinates, and the party must hold it for the
      // current map.
      keyid_eod = themap.what_key_needed_for_door8(doorx_eod, doory_eod);
      if (party.do_I_have_the_key(party.currentmap, keyid_eod)) {
        party.record_a_door_being_unlocked(party.currentmap, doorx_eod, doory_eod);
        Music_mgr.play_world_sound("unlock");
        MessageText.GetComponent<Text>().text = "You open the door with your key!";
        counter_till_message_cleared = 9;
      } else {
        MessageText.GetComponent<Text>().text = "This lock cannot be picked.  And you don't have the key.";
        counter_till_message_cleared = 9;
        Music_mgr.play_fail_sound();
      }
      SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("walk view");
    } else if (doorid_eod > 0 & themap.door_difficulties.ContainsKey(doorid_eod)) {
      doorlockcomplexity_eod = themap.door_difficulties[doorid_eod];
      used_unlockspell_eod = false;
      supereasy_eod = false;
      diff_text_eod = "Might want to retry.";
      diff_ratio_eod = 1.0f;
      // Id 1 skips the roll but still gets the success path, including the skill-gain check.
      if (doorid_eod == 1) {
        supereasy_eod = true;
      } else {
        //judge skill
        pskill_eod = party.partyskill_highestpl_and_aggregate_rating(30);
        partyskill_eod = pskill_eod.y;
        diff_setting_Factor_eod = (79 + (7 * difficulty)); //that means 86 at normal level
        doorlockcomplexity_eod = (doorlockcomplexity_eod * diff_setting_Factor_eod / 100);
        
        diff_text_eod = "Might want to retry.";
        // These ratio tiers are slightly lower than the chest tiers, so a door is called tough
        // earlier.
        diff_ratio_eod = ((doorlockcomplexity_eod + 0.0001f) / (partyskill_eod + 0.0001f));
        if (diff_ratio_eod > 1.02f) {
          diff_text_eod = "This looks tough.";
          if (diff_ratio_eod > 1.06f) {
            diff_text_eod = "This looks very tough.";
            if (diff_ratio_eod > 1.14f) {
              diff_text_eod = "May be beyond your skills.";
              if (diff_ratio_eod > 1.2f) {
                diff_text_eod = "Too tough for you.";
                if (diff_ratio_eod > 1.35f) {
                  diff_text_eod = "Way beyond your skills.";
                }
              }
            }
          } 
        }

        skillperc_eod = 70 + Random.Range(0, 10) + Random.Range(0, 10) + Random.Range(0, 10) + Random.Range(0, 10) + Random.Range(0, 10) + (Mathf.Max(0, (Random.Range(1, 100) - 85)));


        // A solo character gets 0 to 9 extra skill (three 0 to 2 rolls and three 0 to 1 rolls)
        // before the percentage is applied.
        if (party.am_I_soloing()) {
          //a big bonus for not in party...
          partyskill_eod = partyskill_eod + (Random.Range(0, 3) + Random.Range(0, 3) + Random.Range(0, 3) + Random.Range(0, 2) + Random.Range(0, 2) + Random.Range(0, 2));
        }
        skillroll_eod = (partyskill_eod * skillperc_eod / 100);
        if (unlockspellbenefit > 0) {
          skillroll_eod += unlockspellbenefit;
          used_unlockspell_eod = true;
          unlockspellbenefit = 0;
        }
        // There is no under-1 fallback roll here as there is for chests; only the floor of 2
        // applies.
        skillroll_eod = Mathf.Max(skillroll_eod, 2);
        if (skillroll_eod > doorlockcomplexity_eod) {
          supereasy_eod = true;
        }

      }
      //most doors don't require skilled members
      if (supereasy_eod == true) {
        party.record_a_door_being_unlocked(party.currentmap, doorx_eod, doory_eod);
        Music_mgr.play_world_sound("unlock");
        if (used_unlockspell_eod == false) {
          MessageText.GetComponent<Text>().text = "\nDoor unlocked!\n";
          counter_till_message_cleared = 9;
        } else {
          MessageText.GetComponent<Text>().text = "Door unlocked with some magic boost.";
          counter_till_message_cleared = 9;
        }
        party.check_for_skillgain_in_combined_skilluse(30, difficulty);

      } else {

        if (used_unlockspell_eod == false) {
          MessageText.GetComponent<Text>().text = "You failed to pick the lock. "+diff_text_eod;
          counter_till_message_cleared = 9;
        }
        else {
          MessageText.GetComponent<Text>().text = "You failed to pick the lock, despite magic boost. "+diff_text_eod;
          counter_till_message_cleared = 9;
        }
        Music_mgr.play_fail_sound();
      }
      check_for_actionable_tiles(false);

    } else {
      Debug.LogError("undefined doorid in map " + party.currentmap + ": " + doorid_eod);
    }
  }

  /// <summary>
  /// Each abort closes its panel. The spell-target abort returns to "map cast overview", while the
  /// other two return to walk view.
  /// </summary>
  public void abort_multichoice_Btn_click() {

    SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
    MultiChoicePanel.SetActive(false);
    SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("walk view");
  }
  public void abort_choosespell_Btn_click() {

    SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
    ChooseMapSpellPanel.SetActive(false);
    SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("walk view");
  }
  public void abort_choosespellTarget_Btn_click() {

    SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
    ChooseMapSpellTargetPanel.SetActive(false);
    SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("map cast overview");
  }

  void determine_and_show_use_multichoices() {

    SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
    passively_determine_use_multichoices();
    MultiChoiceInterActHeader.GetComponent<Text>().text = "USE WHAT:";
    MultiChoicePanel.SetActive(true);
    SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("multichoice view");
  }
  /// <summary>
  /// Rebuilding the dictionary drops entries from any earlier panel. Indices 0 to 7 go around the
  /// party's neighbours in a fixed order starting at (posx, posy+1), and index 8 is the party's own
  /// tile. Buttons are only activated here, never hidden.
  /// </summary>
  void passively_determine_use_multichoices() {

    multichoice_reaction = new Dictionary<int, multichoice_reactionClass>();
    decide_use_multichoice_for_direction(party.posx, (party.posy + 1), 0);
    decide_use_multichoice_for_direction(party.posx + 1, party.posy + 1, 1);
    decide_use_multichoice_for_direction(party.posx + 1, party.posy, 2);
    decide_use_multichoice_for_direction(party.posx + 1, party.posy - 1, 3);
    decide_use_multichoice_for_direction(party.posx, (party.posy - 1), 4);
    decide_use_multichoice_for_direction(party.posx - 1, (party.posy - 1), 5);
    decide_use_multichoice_for_direction((party.posx - 1), party.posy, 6);
    decide_use_multichoice_for_direction((party.posx - 1), (party.posy + 1), 7);
    decide_use_multichoice_for_direction(party.posx, party.posy, 8);
  }
  /// <summary>
  /// Every usable tile at (x, y) writes the entry, so a later match overwrites an earlier one. The
  /// icon is a question mark for lever id -1 or an unknown trigger. Otherwise it is the trigger's
  /// "after" picture when its quest status is "open" and the "before" picture in any other case.
  /// </summary>
  void decide_use_multichoice_for_direction(int x, int y, int buttonindex) {

    for (int i = 0; i < usable_tiles_pos.Count; i++) {
      NPCx_dum = usable_tiles_pos[i].x;
      NPCy_dum = usable_tiles_pos[i].y;
      if (x == NPCx_dum & y == NPCy_dum) {
        multichoice_reaction[buttonindex] = new multichoice_reactionClass("trigger", "use", i);
        if (usable_tiles_info[i].leverid == -1) {
          MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.questionmark;
        } else if (map_ref.map_data[party.currentmap].trigger_specs.ContainsKey(usable_tiles_info[i].leverid)) {
          if (party.what_is_queststatus(map_ref.map_data[party.currentmap].trigger_specs[usable_tiles_info[i].leverid].questid).Equals("open"))
            MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.give_trigger_pic(map_ref.map_data[party.currentmap].trigger_specs[usable_tiles_info[i].leverid].picid_after);
          else MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.give_trigger_pic(map_ref.map_data[party.currentmap].trigger_specs[usable_tiles_info[i].leverid].picid_before);
        }
        else {
          MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.questionmark;
          Debug.LogWarning("could not get mapdata for trigger " + usable_tiles_info[i].leverid);

        }

        MultiChoiceBtns[buttonindex].SetActive(true);
      }
    }

  }

  void determine_and_show_talk_multichoices() {

    SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
    passively_determine_talk_multichoices();
    MultiChoiceInterActHeader.GetComponent<Text>().text = "TALK TO WHOM:";
    MultiChoicePanel.SetActive(true);
    SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("multichoice view");
  }
  void passively_determine_talk_multichoices() {

    multichoice_reaction = new Dictionary<int, multichoice_reactionClass>();
    decide_talk_multichoice_for_direction(party.posx, (party.posy + 1), 0);
    decide_talk_multichoice_for_direction(party.posx + 1, party.posy + 1, 1);
    decide_talk_multichoice_for_direction(party.posx + 1, party.posy, 2);
    decide_talk_multichoice_for_direction(party.posx + 1, party.posy - 1, 3);
    decide_talk_multichoice_for_direction(party.posx, (party.posy - 1), 4);
    decide_talk_multichoice_for_direction(party.posx - 1, (party.posy - 1), 5);
    decide_talk_multichoice_for_direction((party.posx - 1), party.posy, 6);
    decide_talk_multichoice_for_direction((party.posx - 1), (party.posy + 1), 7);
    decide_talk_multichoice_for_direction(party.posx, party.posy, 8);
  }
  /// <summary>
  /// The stored index points into talkable_NPCs, and the button shows that NPC's picture for the
  /// current map.
  /// </summary>
  void decide_talk_multichoice_for_direction(int x, int y, int buttonindex) {
    for (int i = 0; i < talkable_NPCs.Count; i++) {
      NPCx_dum = talkable_NPCs[i].x;
      NPCy_dum = talkable_NPCs[i].y;
      if (x == NPCx_dum & y == NPCy_dum) {
        multichoice_reaction[buttonindex] = new multichoice_reactionClass("NPC", "talk", i);
        theNPC_dtm = NPC_ref.give_NPC(party.currentmap, talkable_NPCs[i].id);
        MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.give_npc_pic(theNPC_dtm.NPCpicid);
        MultiChoiceBtns[buttonindex].SetActive(true);
      }
    }
  }
  /// <summary>
  /// Doors are checked first and chests second, so a chest at the same tile replaces the door
  /// entry. If the tile under a door or chest is not from the expected set, a fixed fallback
  /// picture is shown.
  /// </summary>
  void decide_doorchest_multichoice_for_direction(int x, int y, int buttonindex) {
    
    for (int i = 0; i < openable_doors.Count; i++) {
      doorx_ddm = openable_doors[i].x;
      doory_ddm = openable_doors[i].y;
      if (x == doorx_ddm & y == doory_ddm) {
        multichoice_reaction[buttonindex] = new multichoice_reactionClass("door", "open", i);
        door_visual_tile = SpriteTile.Tile.GetTile(new Int2(doorx_ddm, doory_ddm), (int)WorldFunctions.TileSet.bg_a_or);
        if (door_visual_tile.set == 2)
          MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.set2_pics[door_visual_tile.tile];
        else MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.set2_pics[38];
        MultiChoiceBtns[buttonindex].SetActive(true);
      }
    }
    
    for (int i2 = 0; i2 < openable_chests.Count; i2++) {
      chestx_ddm = openable_chests[i2].x;
      chesty_ddm = openable_chests[i2].y;
      if (x == chestx_ddm & y == chesty_ddm) {
        multichoice_reaction[buttonindex] = new multichoice_reactionClass("chest", "open", i2);
        chest_visual_tile = SpriteTile.Tile.GetTile(new Int2(chestx_ddm, chesty_ddm), (int)WorldFunctions.TileSet.bg_a_or);
        if (chest_visual_tile.set == 4)
          MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.set4_pics[chest_visual_tile.tile];
        else MultiChoiceImages[buttonindex].GetComponent<Image>().sprite = pic_ref.set4_pics[2];
        MultiChoiceBtns[buttonindex].SetActive(true);
      }
    }

  }
  void passively_determine_doorchest_multichoices() {

    multichoice_reaction = new Dictionary<int, multichoice_reactionClass>();
    decide_doorchest_multichoice_for_direction(party.posx, (party.posy + 1), 0);
    decide_doorchest_multichoice_for_direction(party.posx + 1, party.posy + 1, 1);
    decide_doorchest_multichoice_for_direction(party.posx + 1, party.posy, 2);
    decide_doorchest_multichoice_for_direction(party.posx + 1, party.posy - 1, 3);
    decide_doorchest_multichoice_for_direction(party.posx, (party.posy - 1), 4);
    decide_doorchest_multichoice_for_direction(party.posx - 1, (party.posy - 1), 5);
    decide_doorchest_multichoice_for_direction((party.posx - 1), party.posy,6);
    decide_doorchest_multichoice_for_direction((party.posx - 1), (party.posy + 1), 7);
    decide_doorchest_multichoice_for_direction(party.posx, party.posy, 8);
  }


  void determine_and_show_doorchest_multichoices() {

    SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
    passively_determine_doorchest_multichoices();
    MultiChoiceInterActHeader.GetComponent<Text>().text = "OPEN WHICH OF THESE:";
    MultiChoicePanel.SetActive(true);
    SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("multichoice view");
  }

  /// <summary>
  /// Runs the action recorded for the clicked index. An index with no entry only logs an error.
  /// </summary>
  public void multichoiceBtn_clicked(int clockwise_index) {

    if (multichoice_reaction.ContainsKey(clockwise_index)) {
      if (multichoice_reaction[clockwise_index].action.Equals("open")) {
        if (multichoice_reaction[clockwise_index].type.Equals("door")) {
          MultiChoicePanel.SetActive(false);
          execute_open_door(multichoice_reaction[clockwise_index].index);
          // execute_open_door already rescans on its regular-door path, so after such doors this
          // second rescan repeats it.
          check_for_actionable_tiles(false);
        }
        else if (multichoice_reaction[clockwise_index].type.Equals("chest")) {
          MultiChoicePanel.SetActive(false);
          execute_open_chest(multichoice_reaction[clockwise_index].index);
        }
        else Debug.LogWarning("unexpected multi-btn type: " + multichoice_reaction[clockwise_index].type);
      }
      else if (multichoice_reaction[clockwise_index].action.Equals("talk")) {
        if(multichoice_reaction[clockwise_index].type.Equals("NPC")) {
          MultiChoicePanel.SetActive(false);
          execute_talk_command(talkable_NPCs[multichoice_reaction[clockwise_index].index].id);
        }
        else Debug.LogWarning("unexpected multi-btn type: " + multichoice_reaction[clockwise_index].type);
      } else if (multichoice_reaction[clockwise_index].action.Equals("use")) {
        if (multichoice_reaction[clockwise_index].type.Equals("trigger")) {
          MultiChoicePanel.SetActive(false);
          int i = multichoice_reaction[clockwise_index].index;
          int when_last_used = party.when_was_usable_tile_used_before(party.currentmap, usable_tiles_pos[i].x, usable_tiles_pos[i].y);
          // Since & binds tighter than |, works is true when the tile was never used (-1), when a
          // daily-reset tile was last used 240 or more game-time units ago, or when neither
          // once_only nor needs_daily_reset is set. At totalgametime 1000, a use at 700 passes
          // (700 <= 760) and a use at 800 fails.
          bool works = usable_tiles_info[i].once_only & when_last_used == -1 | (usable_tiles_info[i].needs_daily_reset & when_last_used <= (party.totalgametime - 240) | when_last_used == -1) | !usable_tiles_info[i].once_only & !usable_tiles_info[i].needs_daily_reset;
          execute_USE_effect(usable_tiles_info[i], usable_tiles_pos[i], works, works);
          check_for_actionable_tiles(false);
        } else Debug.LogWarning("unexpected multi-btn type: " + multichoice_reaction[clockwise_index].type);
      } else Debug.LogWarning("unexpected multi-btn action: " + multichoice_reaction[clockwise_index].action);
      
    } else Debug.LogError("click on multibtn " + clockwise_index + " occured but no instructions present");
  }

  /// <summary>
  /// Deactivates every multichoice button. The determine methods only switch buttons on.
  /// </summary>
  void hide_multibuttons() {
    for (int i = 0; i < MultiChoiceBtns.Count; i++) {
      MultiChoiceBtns[i].SetActive(false);
    }
  }

}
