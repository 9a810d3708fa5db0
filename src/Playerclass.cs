using UnityEngine; 
using System.Collections.Generic;   	//mit spitzen Klammern

public class Playerclass {

	public string playername; 
	public int pllevel; //playerlevel
	public int plclasslevel; //playerclasslevel, only the playerlevel of the lowest level class
	public int pllevelups;
	public int plleveluppoints;
	public int plexp;
	public int plexpfornextlevel;
	public int plclass;
	public int plpic_index;
	public bool is_male;
	public List<string> playerfeats;

	//eq
	public List<Itemclass> playerequipment; //places correspond to the tracker
	public List<string> playerequipmenttracker; //{"main hand", "aux hand", "head", "shoulders", "armor", "quiver", "insignia pin", "misc item", "gem slot now something different"}
	public int plweaponhands; //"plcurrent_weaponhands"
	public string plautomaticinterrupt;
	public string plsavedautomaticinterrupt;
	public string plautomatic_main_tactic; //constellations
	public string plsavedautomatic_main_tactic; 
	public int plautomatic_magic_cap; //how much of available magic to spend at once: 10(1);20(2);30(3);50(5);90(9);100(10)
	public int plsavedautomatic_magic_cap;
	public bool plautomatic_use_cooldowns; //allow fury or absorb or sprint use if those are quickbar skills
	public bool plsavedautomatic_use_cooldowns;
	public bool plautomatic_use_sprint;
	public bool plsavedautomatic_use_sprint;
	public bool plautomatic_heal;
	public bool plsavedautomatic_heal;
	public bool plautomatic_QArestriction;
	public bool plautoactivated; //if true, that's when autobattle kicks in when we're out of fights. 
	public int fightstartposition_relative_x; //relative to the lower left corner of the field of play, so starts from 0,0
	public int fightstartposition_relative_y; 
	
	//main points
    public int plhp; //"plcurrent_hp"
	public int plbasehpmax; //"plbase_hp"
	public int plhpmax; //"plrealmax_hp"
	public int plsp; //"plcurrent_sp"
	public int plbasespmax; //"plbase_sp"
	public int plspmax; //"plrealmax_sp"
	public int plhpsmallcount; // "pl_small_hp_count"
	public int plspsmallcount; // "pl_small_sp_count"
	public int plhpregen; // "pl_hp_regen"
	public int plbasehpregen;
	public int plspregen; // "pl_sp_regen"
	public int plbasespregen;

	//derived points
	public int plbasespeed;
	public int plrealspeed;
	public int plbaseevade;
	public int plrealevade;
	public int plattackspeed; //how many player action attempts per second. 100 = once per sec; could be also <100, e.g., 50 for a heavier weapon, let's say
	public int plattackrange;
	public int plbasetohit; //base accuracy
	public int plrealtohit; 
	//boosts accrued on dailies
	public int plhpperkill;
	public int plspperkill;
	public int plspeedperkill;

	//stats
	public int plbaseSTR;
    public int plrealSTR;
    public int plbaseDEX;
    public int plrealDEX;
	//resistances
	public int plbasereselec;
	public int plbaseresfire;
	public int plbaserescold;
	public int plbaseresmagic;
	public int plbaserespoison;
	public int plbaseresdrain;
	public int plbaseresstone;
	public int plbaserescrit;
	public int plbaseressleep;
	public int plbaseresparal;
	public int plrealreselec;
	public int plrealresfire;
	public int plrealrescold;
	public int plrealresmagic;
	public int plrealrespoison;
	public int plrealresdrain;
	public int plrealresstone;
    public int plrealrescrit;
	public int plrealressleep;
	public int plrealresparal;

	//special damodes
	public int plchancecut;
	public int plchancestun;
	public int plchancecritbase;
	public int plchancecritreal;
	public int plchancestone;
	//basedamage
	public int pldam_slice_min;
	public int pldam_slice_max;
	public int pldam_pierce_min;
	public int pldam_pierce_max;
	public int pldam_bludg_min;
	public int pldam_bludg_max;
	public int pldam_fire_min;
	public int pldam_fire_max;
	public int pldam_cold_min;
	public int pldam_cold_max;
	public int pldam_cold_slow;
	public int pldam_elec_min;
	public int pldam_elec_max;
	public int pldam_magic_min;
	public int pldam_magic_max;
	public int pldam_poison_min;
	public int pldam_poison_max;
	public int pldam_drain_min;
	public int pldam_drain_max;
	public int pllifesteal; //shared by all damtypes
	public int plbaseundead_boost; //hits of most besit undead counted as the non-undead type with boosted damage. only extended to the undead damagetypes, not. 
	public int plrealundead_boost;

	//armor
	public int plbaseAC_slice;
	public int plbaseAC_pierce;
	public int plbaseAC_bludg;
	public int plAC_slice;
	public int plAC_pierce;
	public int plAC_bludg;

	//past fight related states
	public string platwillaction_name; //defaults to 'punch'
	public int platwillaction_weaponid; //-1
	public int platwillaction_actionid; //0	
	public List<quickaction> plquickactions;

	//skillwerte
	public List<int> plskilllevels;
	public List<int> plskillincrementallearnings;
	public List<int> plskillcooldailytracker;
	//spellwerte
	public List<int> plspelllevels;
	public List<int> plspellincrementallearnings;
	
	//mind the setmeup and class and spell and skill records to be modified in initialisation and record writer and loader
	//the plincrementallearnings are personalized spell/skill use counts. When the plskilllevel/plspelllevel increase, they go back to 0.

	//facts. 
	public int facts_damage_dealt;
	public int facts_damage_taken;
    public int facts_deaths;
	public int facts_mobkills;
    /// <summary>
    /// The skill and spell lists hold this value + 1 entries, ids 0 to 97.
    /// </summary>
    private int maxnumofskillsandspells = 97;




    public Playerclass () {}

	public void sanitise_autotactics () {
		// Only the bare "magicattack" form is rewritten, to "magicattack#<spell id>". Tactics that
		// already carry an id are left alone.
		if (plautomatic_main_tactic.Equals("magicattack")) {
			Debug.LogWarning ("have to sanitise old autotactic: " + plautomatic_main_tactic);
			int wit_bb = what_is_spell_prof (11, true);
			int wit_ey = what_is_spell_prof (12, true);
			int wit_lev = what_is_spell_prof (15, true);
			int pointed_to = 15;
			// Picks the strongest of spells 11, 12 and 15, insignia included. On ties 11 beats
			// both; between 12 and 15, 15 wins. The lookup may pad the spell lists.
			if (wit_bb >= wit_ey) {
				if (wit_bb >= wit_lev) {
					pointed_to = 11;
				} else {
					pointed_to = 15;
				}
			} else {
				if (wit_ey > wit_lev) {
					pointed_to = 12;
				} else {
					pointed_to = 15;
				}
			}
			plautomatic_main_tactic = "magicattack#" + pointed_to;
			Debug.Log ("changed to " + plautomatic_main_tactic);
		}
		if (plsavedautomatic_main_tactic.Equals("magicattack")) {
			Debug.LogWarning ("have to sanitise old saved autotactic: " + plsavedautomatic_main_tactic);
			int wit_bb = what_is_spell_prof (11, true);
			int wit_ey = what_is_spell_prof (12, true);
			int wit_lev = what_is_spell_prof (15, true);
			int pointed_to = 15;
			if (wit_bb >= wit_ey) {
				if (wit_bb >= wit_lev) {
					pointed_to = 11;
				} else {
					pointed_to = 15;
				}
			} else {
				if (wit_ey > wit_lev) {
					pointed_to = 12;
				} else {
					pointed_to = 15;
				}
			}
			plsavedautomatic_main_tactic = "magicattack#" + pointed_to;
			Debug.Log ("changed to " + plsavedautomatic_main_tactic);
		}
	}

	public bool do_I_carry_a_real_bow () {
		// Slot 3 is the weapon slot as used here. Any other ranged item there counts as a real
		// bow.
		if (playerequipmenttracker [3].Equals ("filled")) {
			if (playerequipment [3].item_class.Equals ("ranged")) {
				// Single | evaluates every comparison, which has no effect beyond the cost.
				if (playerequipment[3].item_ID == 130 | playerequipment[3].item_ID == 131 | playerequipment[3].item_ID == 132 | 
					playerequipment[3].item_ID == 133 | playerequipment[3].item_ID == 137 | playerequipment[3].item_ID == 143) {
					return false; //slings, hurthly, javelins, and blowtubes
				} else {
					return true;
				}
			} else {
				return false;
			}
		} else {
			return false;
		}

	}
	public bool do_I_carry_ranged_weapon () {
		if (playerequipmenttracker [3].Equals ("filled")) {
			if (playerequipment [3].item_class.Equals ("ranged")) {
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	}

	public bool do_I_have_weaponswap_skill () {
		return what_is_skill_prof(36, true) > 0;
	}

	public string can_I_execute_weapon_swap () {
		// The order of the checks decides which reason is returned. Success is exactly the string
		// "yes".
		if (!playerequipmenttracker [3].Equals ("filled")) {
			return "no, unarmed";
		} else if (!playerequipmenttracker [5].Equals ("filled")) {
			return "no, no second equipped";
		} else  if (!do_I_have_weaponswap_skill ()) {
			return "no, because you don't have the skill";
		} else if (playerequipment [5].item_class.Equals ("shield")) {
			return "no, shield";
		} else if (playerequipment [5].item_class.Equals ("offhand")) {
			return "no, offhand";
		} else {
			return "yes";
		}
	}

	public bool can_I_shield_bash (bool in_fight, bool need_to_check_skilltracker) {
		// Single & always calls what_is_skill_prof(26), which pads the skill lists, even when slot
		// 5 is empty.
		if (playerequipmenttracker [5].Equals ("filled") & what_is_skill_prof (26, true) > 0) {
			// Outside a fight a shield and the skill are enough. In a fight, skill 26's tracker
			// must be below 1 unless the caller skips that check.
			if (!in_fight & playerequipment [5].item_class.Equals ("shield")) {
				return true;
			} else if ((!need_to_check_skilltracker | plskillcooldailytracker [26] < 1) & playerequipment [5].item_class.Equals ("shield")) {
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	}

	public void record_a_monsterkill () {
		facts_mobkills = facts_mobkills + 1;
	}

	public bool can_this_player_overcome_manarecoveryblock () {
		bool manaovercome = false;
		// Requires item 389 in slot 6; any other item there gives false.
		if (playerequipmenttracker [6].Equals ("filled") && playerequipment [6].item_ID == 389) {
			manaovercome = true;
		}
		return manaovercome;
	}

	public void lose_exp (int xploss) {
		if (xploss > 0) {
			// Both comparisons fail only if the int arithmetic would wrap. In that case the whole
			// loss is skipped, not clamped.
			if (plexp - xploss < plexp & plexpfornextlevel + xploss > plexpfornextlevel) { //to prevent overflow. we don't check for maximum level reach, because you wouldn't lose exp at that level because there isn't a next level
				plexp = plexp - xploss;
				plexpfornextlevel = plexpfornextlevel + xploss;
			}
		} else {
			Debug.LogWarning ("xploss not communicated as a positive figure: " + xploss);
		}
	}

	public int what_would_xp_cap_be_for_two_levels (int difficulty) {
		return plexpfornextlevel + what_exp_needed_for_next_level (pllevelups, difficulty);
	}

	public SpriteTile.Int2 gain_exp (int expgain, int difficulty, bool cap_to_two_levelgains) {
		int ticks = 0;
		if (expgain > -1) {
			if (cap_to_two_levelgains) {
				// The cap is the remaining exp plus the distance the first tick adds. Together
				// these bring the countdown to exactly 0 after the second tick, so one gain yields
				// at most two level-ups.
				expgain = Mathf.Min(expgain, what_would_xp_cap_be_for_two_levels (difficulty));
			}
			plexp = plexp + expgain;
			// exp for the next level can briefly drop to 0 or below before the loop tops it up.
			plexpfornextlevel = plexpfornextlevel - expgain; //we only count this one down, so we get a more realistic fraction when doing the GUI stuff
			// exp for the next level counts down. One large gain can cross several thresholds, and
			// each crossing adds one tick and one pending level-up. pllevel itself is not changed
			// here.
			while (plexpfornextlevel < 1) { //in case we gain more than exp required for next level, else this is if(plexpfornext level < 1) 
				ticks = ticks + 1;
				pllevelups = pllevelups + 1;
				// pllevel does not move here, so already_raised has to be the level-ups counted
				// before this tick. Otherwise the next distance would be priced one level too high
				// or too low.
				int nextleveldistance = what_exp_needed_for_next_level (pllevelups - 1, difficulty);
				plexpfornextlevel = plexpfornextlevel + nextleveldistance; 
			}
		} else {
			Debug.LogWarning ("ignoring negative exp gain of " + expgain);
		}
		// Returns (level-ups gained, exp actually credited after the cap). A negative gain returns
		// (0, the untouched negative value).
		return new SpriteTile.Int2 (ticks, expgain);
	}
	
	public int what_hp_gained_on_levelup() {
		// One entry per class index. The order must match the sp, tp and extra tables and the exp
		// factors, 22 entries each.
		List<int> automatic_list_of_hp_gains = create_intlist (28, 34, 21, 15, 17, 15, 8, 7, 12, 31, 29, 25,
			38, 18, 19, 9, 11, 12, 7, 13, 18, 6);
		
		if (plclass < automatic_list_of_hp_gains.Count) {
			int hp_working_value_from_list = automatic_list_of_hp_gains[plclass];
			// Only the first matching feat in this order applies; a second feat adds nothing. The
			// cast truncates, e.g. class 0 with ELVEN ANCESTRY: 28 * 0.88 = 24.64 gives 24.
			if (playerfeats.Contains("ELVEN ANCESTRY")) {
				hp_working_value_from_list = (int)(hp_working_value_from_list * 0.88f);
			} else if (playerfeats.Contains("DWARVISH ANCESTRY")) {
				hp_working_value_from_list = (int)(hp_working_value_from_list * 1.2f); 
			} else if (playerfeats.Contains("ORCISH ANCESTRY")) {
				hp_working_value_from_list = (int)(hp_working_value_from_list * 1.22f); //best took 21, worst took 10, and it needs to be mitigateable since it's a strengthy race
			} else if (playerfeats.Contains("PHYSIQUE")) {
				hp_working_value_from_list = (int)(hp_working_value_from_list * 1.17f);
			} else if (playerfeats.Contains("TROLL ANCESTRY")) {
				hp_working_value_from_list = (int)(hp_working_value_from_list * 1.37f);
			} else if (playerfeats.Contains("HALFLING ANCESTRY")) {
				hp_working_value_from_list = (int)(hp_working_value_from_list * 0.83f); 
			} else if (playerfeats.Contains("GNOME ANCESTRY")) {
				hp_working_value_from_list = (int)(hp_working_value_from_list * 0.69f); //worst race, punished for that
			} else if (playerfeats.Contains("DRAGON BLOOD")) {
				hp_working_value_from_list = (int)(hp_working_value_from_list * 1.27f);
			} else if (playerfeats.Contains("JUGGERNAUGHT")) {
				hp_working_value_from_list = (int)(hp_working_value_from_list * 1.37f);
			} else if (playerfeats.Contains("DISPLACED")) {
				hp_working_value_from_list = (int)(hp_working_value_from_list * 0.69f);
			} else if (playerfeats.Contains("APOTHECARY")) {
				hp_working_value_from_list = (int)(hp_working_value_from_list * 0.85f);
			} else if (playerfeats.Contains("OBSESSED DWARF")) {
				hp_working_value_from_list = (int)(hp_working_value_from_list * 1.15f);
			} else if (playerfeats.Contains("SYMBIANT")) {
				hp_working_value_from_list = (int)(hp_working_value_from_list * 0.88f);
			} else if (playerfeats.Contains("FOUL ONE")) {
				hp_working_value_from_list = (int)(hp_working_value_from_list * 0.88f);
			}
			return hp_working_value_from_list;
		} else {
			Debug.LogWarning ("playerclass " + plclass + " has no set hpgain on levelup");
			return 15; 
		}
	}

	public int what_sp_gained_on_levelup() {
		List<int> automatic_list_of_sp_gains = create_intlist (0, 0, 2, 0, 1, 9, 22, 26, 19, 0, 0, 5, 
			0, 1, 6, 29, 23, 30, 35, 28, 7, 42);
		
		if (plclass < automatic_list_of_sp_gains.Count) {
			int sp_working_value_from_list = automatic_list_of_sp_gains [plclass];
			// Only the first matching feat applies. Some branches set a floor, e.g. an ELVEN class
			// 0 with 0 sp still gains 3.
			if (playerfeats.Contains ("ELVEN ANCESTRY")) { 
				sp_working_value_from_list = (int)(1.15f * sp_working_value_from_list);
				sp_working_value_from_list = Mathf.Max (3, sp_working_value_from_list);
			} else if (playerfeats.Contains ("DWARVISH ANCESTRY")) {
				sp_working_value_from_list = (int)(0.75f * sp_working_value_from_list);
			} else if (playerfeats.Contains ("ORCISH ANCESTRY")) {
				sp_working_value_from_list = (int)(0.3f * sp_working_value_from_list); //punished 
			} else if (playerfeats.Contains ("INTELLECT")) {
				sp_working_value_from_list = (int)(1.25f * sp_working_value_from_list);
				sp_working_value_from_list = Mathf.Max (4, sp_working_value_from_list);
			} else if (playerfeats.Contains ("ANTINODE")) {
				// ANTINODE always yields 0 sp per level.
				sp_working_value_from_list = (int)(0f * sp_working_value_from_list);
			} else if (playerfeats.Contains ("TROLL ANCESTRY")) {
				sp_working_value_from_list = (int)(0.25f * sp_working_value_from_list); //punished 
			} else if (playerfeats.Contains ("CARRIE")) { 
				sp_working_value_from_list = (int)(1.1f * sp_working_value_from_list);
				sp_working_value_from_list = Mathf.Max (3, sp_working_value_from_list);
			} else if (playerfeats.Contains ("DARK LORD")) { 
				sp_working_value_from_list = (int)(1.05f * sp_working_value_from_list);
				sp_working_value_from_list = Mathf.Max (2, sp_working_value_from_list);
			} else if (playerfeats.Contains ("AEDUI SENATOR")) { 
				sp_working_value_from_list = (int)(1.1f * sp_working_value_from_list);
				sp_working_value_from_list = Mathf.Max (3, sp_working_value_from_list);
			} else if (playerfeats.Contains ("SYMBIANT")) {
				sp_working_value_from_list = (int)(0.8f * sp_working_value_from_list); //punished 
			}
			return sp_working_value_from_list;
		} else {
			Debug.LogWarning ("playerclass " + plclass + " has no set spgain on levelup");
			return 15; 
		}
	}

	public int what_tp_gained_on_levelup() {
		List<int> automatic_list_of_tp_gains = create_intlist (2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,
			2,3,3,1,3);
		if (plclass < automatic_list_of_tp_gains.Count) { 
			return automatic_list_of_tp_gains[plclass];
		} else {
			Debug.LogWarning ("playerclass " + plclass + " has no set tpgain on levelup");
			return 3;
		}
	}

	public string what_extra_gained_on_levelup(bool random_for_penalty) { 
		List<List<string>> automatic_list_of_extra_learnings = new List<List<string>> ();
		automatic_list_of_extra_learnings.Add(create_list("str", "hp", "acc +3", "dex", "armor +5", "tp +2", "evade +2")); //warrior human
		automatic_list_of_extra_learnings.Add(create_list("str", "hp", "armor +8", "str", "resist elem +3", "str", "hp"));//dwarven warrior padded
		automatic_list_of_extra_learnings.Add(create_list("dex", "acc +3", "tp +2", "resist elem +3", "str", "hp"));//elven warrior
		automatic_list_of_extra_learnings.Add(create_list("dex", "acc +4", "str", "dex", "acc +4", "speed +2", "crit +2"));//archer
		automatic_list_of_extra_learnings.Add(create_list("evade +4", "crit +1", "speed +3", "tp +2", "dex", "crit +1")); //warden
		automatic_list_of_extra_learnings.Add(create_list("dex", "evade +3", "vs undead +05", "tp +2", "speed +4")); //undeadslayer
		automatic_list_of_extra_learnings.Add(create_list("vs undead +10", "sp", "tp +2")); //martyr
		automatic_list_of_extra_learnings.Add(create_list("tp +2", "sp")); //occultist
		automatic_list_of_extra_learnings.Add(create_list("tp +2", "sp", "resist elem +4", "tp +2", "sp", "tp +1", "sp")); //sapper
		automatic_list_of_extra_learnings.Add(create_list("str", "hp", "acc +3", "dex", "armor +5", "tp +3", "evade +2")); //knight
		automatic_list_of_extra_learnings.Add(create_list("tp +2", "hp", "armor +5", "str")); //bersek
		automatic_list_of_extra_learnings.Add(create_list("hp", "evade +3", "speed +3", "tp +2", "dex")); //sneak
		automatic_list_of_extra_learnings.Add(create_list("str", "hp", "armor +8", "str", "resist elem +3", "str", "hp")); //clanwarrior
		automatic_list_of_extra_learnings.Add(create_list("dex", "acc +6", "str", "dex", "acc +6", "speed +2")); //oakman
		automatic_list_of_extra_learnings.Add(create_list("evade +5", "crit +2", "speed +4", "tp +2", "crit +1", "dex", 
			"evade +5", "crit +2", "speed +3", "tp +2", "crit +1", "hp")); //thief
		automatic_list_of_extra_learnings.Add(create_list("vs undead +10", "sp", "tp +2", "sp")); //knightofvirtue
		automatic_list_of_extra_learnings.Add(create_list("vs undead +20", "sp", "tp +3", "hp")); //saint
		automatic_list_of_extra_learnings.Add(create_list("sp", "tp +3"));//sybil
		automatic_list_of_extra_learnings.Add(create_list("sp", "tp +4"));//shaman
		automatic_list_of_extra_learnings.Add(create_list("sp", "tp +4", "hp", "sp", "tp +4"));//priestofkarma
		automatic_list_of_extra_learnings.Add(create_list("hp", "speed +2", "str", "dex", "tp +2", "evade +3", "sp"));//commander 
		automatic_list_of_extra_learnings.Add(create_list("sp", "tp +5"));//hierarchos

		if (plclass < automatic_list_of_extra_learnings.Count) {
			if (random_for_penalty) {
				// The random pick is uniform over the whole class list and ignores the class
				// level.
				return automatic_list_of_extra_learnings[plclass][UnityEngine.Random.Range(0, automatic_list_of_extra_learnings[plclass].Count)];
			} else {
				List<string> retrieved_list = automatic_list_of_extra_learnings [plclass];
				int effective_leveloflookup = plclasslevel;
				// Walks the list cyclically by class level, e.g. a 7-entry list at plclasslevel 9
				// gives index 2.
				while (effective_leveloflookup >= retrieved_list.Count) {
					effective_leveloflookup = effective_leveloflookup - retrieved_list.Count;
				}
				return retrieved_list [effective_leveloflookup];
			}
		} else {
			Debug.LogWarning ("playerclass " + plclass + " has no set extragain on levelup");
			return "tp"; 
		}
	}

	/// <summary>
	/// current_class indexes the factor list directly, so it must be below 22.
	/// </summary>
	public int manual_calc_exp_needed(int current_class, int current_level, int already_raised, int difficulty) { 
		int exp_needed = 100;
		List<int> automatic_list_of_exp_factors = new List<int> ();
		//easy enough to simply adjust these whenever things turn out unbalanced
		automatic_list_of_exp_factors.Add(110);
		automatic_list_of_exp_factors.Add(110);
		automatic_list_of_exp_factors.Add(111);
		automatic_list_of_exp_factors.Add(110);
		automatic_list_of_exp_factors.Add(111);
		automatic_list_of_exp_factors.Add(111);
		automatic_list_of_exp_factors.Add(112);
		automatic_list_of_exp_factors.Add(113);
		automatic_list_of_exp_factors.Add(112);
		automatic_list_of_exp_factors.Add(111);
		automatic_list_of_exp_factors.Add(114);
		automatic_list_of_exp_factors.Add(114);
		automatic_list_of_exp_factors.Add(112);
		automatic_list_of_exp_factors.Add(113);
		automatic_list_of_exp_factors.Add(114);
		automatic_list_of_exp_factors.Add(114); //new classes start here
		automatic_list_of_exp_factors.Add(114);
		automatic_list_of_exp_factors.Add(114);
		automatic_list_of_exp_factors.Add(114);
		automatic_list_of_exp_factors.Add(114);
		automatic_list_of_exp_factors.Add(114);
		automatic_list_of_exp_factors.Add(114);

		// The middle term is 10 minus half of (level + already_raised), with the half capped at 5,
		// so it stays between 5 and 10. At least 104 comes out. Example: class 0 (110) at level 1
		// with nothing raised gives 110 + 10 = 120; at level 10 or above it gives 110 + 5 = 115.
		int exp_factor_working = Mathf.Max(104, automatic_list_of_exp_factors[current_class] + Mathf.Max(-17, 10 - Mathf.Min(5, (int)((current_level + already_raised) * 0.5f))));

		int compensation = 0;
		// The loop runs once per level up to level + already_raised. Example: level 1 gives one
		// pass, 100 * 120 / 100 = 120 exp. Level 2 uses factor 119 twice: 119, then 119 * 119 /
		// 100 = 141.
		for (int i = 1; i < (current_level + already_raised + 1); i++) {
			// Up to level 10 the cost grows by the class factor. Above that it grows by a flat
			// min(25, (level + raised) / 2) per level, e.g. +10 per pass at level 20.
			if (i < 11) {
				exp_needed = compensation + ((exp_needed * exp_factor_working) / 100);
			} else {
				exp_needed = compensation +	exp_needed + Mathf.Min(25, (current_level + already_raised) / 2); 
				//(level + already_raised) /2 because it goes steeply up normally and that's wrong
			}

			// (140 - i) / 30 is 2 for every i from 60 to 80. So compensation rises by 2 per level
			// in that band, reaching 42, and keeps being added on every later pass.
			if (i > 59 && i < 81) {
				//everything above consumes plexp fast, so we need compensation so we have maximum 30 more exp needed per level by lvl 80. 
				compensation = compensation + Mathf.Max(1, (((140 - i) / 30)));
			}
		}
		// Example: 1000 at difficulty 7 becomes 1300.
		if (difficulty > 4) { //10% exp more needed per difficulty step above 4
			exp_needed = (exp_needed * (100 + 10 * (difficulty-4))) / 100;
		}

		if (playerfeats.Contains ("FOUL ONE")) { //twice the exp needed
			exp_needed = (int)(2.0f * exp_needed);
		}

		return exp_needed;
	}

	public int what_exp_needed_for_next_level(int already_raised, int difficulty) { //already_raised is output of level_up_lottery_handles_player
		return manual_calc_exp_needed (plclass, pllevel, already_raised, difficulty);
	}

	/// <summary>
	/// The tally counts the full damage, including any beyond the remaining hp. hp never drops
	/// below 0, and true means hp reached 0.
	/// </summary>
	public bool take_damage (int damage) {
		bool dead = false;
		facts_damage_taken = facts_damage_taken + damage;
		plhp = Mathf.Max (0, plhp - damage);
		dead = (plhp < 1);
		return dead; 
	}

	public void record_damage_dealt (int damage) {
		facts_damage_dealt = facts_damage_dealt + damage;
	}

	public void increase_spelllevel (int spellid, int byhowmuch) {
		raise_spelllevel_safely_by (spellid, byhowmuch);
	}

	public void increase_skilllevel(int skillid, int byhowmuch) {
		raise_skilllevel_by (skillid, byhowmuch);
	}

	/// <summary>
	/// Unlike the raise methods, the tracker is never padded here. An id outside it is logged and
	/// the change is dropped.
	/// </summary>
	public void add_to_tracker(int skillid, int addon) {
		if (plskillcooldailytracker.Count > skillid) {
			plskillcooldailytracker [skillid] = plskillcooldailytracker [skillid] + addon;
		} else {
			Debug.LogError ("unsupported skillid to add to tracker: " + skillid);
		}
	}

	/// <summary>
	/// An id outside the tracker logs an error and reads as 0.
	/// </summary>
	public int what_is_tracker(int skillid) {
		if (plskillcooldailytracker.Count > skillid) {
			return plskillcooldailytracker [skillid];
		} else {
			Debug.LogError ("unsupported skillid to ask for tracker: " + skillid);
			return 0;
		}
	}

	public int what_is_effective_bardpower_prof_before_drunkness (int skillid) {
		if (what_is_skill_prof (skillid, true) > 0) {
			// Integer average with skill 64, e.g. 7 and 4 give 5. Without the skill itself the
			// result is 0 whatever skill 64 is.
			return ((what_is_skill_prof (skillid, true) + what_is_skill_prof (64, true)) / 2);
		} else {
			return 0;
		}
	}

	public int what_is_spell_prof (int spellid, bool include_insignia) {
		int returnvalue = 0;
		if (plspelllevels.Count > spellid) {
			returnvalue = plspelllevels[spellid];
			if ((playerequipmenttracker [6].Equals ("filled")) & include_insignia) {
				List<Itemclass.insignia_boosts> insignia_boost_list = playerequipment [6].boosts ?? new List<Itemclass.insignia_boosts> ();
				// Every matching spell boost on the slot 6 item is summed, so two entries for the
				// same id both count.
				for (int i = 0; i < insignia_boost_list.Count; i++) {
					if (insignia_boost_list [i].boost_type.Equals ("spell") && insignia_boost_list [i].boost_ID == spellid) {
						returnvalue = returnvalue + insignia_boost_list [i].boost_impact;
					}
				}
			}
		} else { 
			returnvalue = 0;
			// An unknown id pads both spell lists with zeros and returns 0, even if the insignia
			// would boost it, so reading also grows the lists.
			while (plspelllevels.Count <= spellid) {
				plspelllevels.Add (0);
			}
			while (plspellincrementallearnings.Count <= spellid) {
				plspellincrementallearnings.Add (0);
			}
		}
		return returnvalue;
	}

	public void raise_spelllevel_safely_by(int spellid, int spellgain) {
		while (plspelllevels.Count <= spellid) {
			plspelllevels.Add (0);
		}
		// The learning list is padded too, so later use records can index this spell.
		while (plspellincrementallearnings.Count <= spellid) {
			plspellincrementallearnings.Add (0);
		}
		plspelllevels [spellid] = plspelllevels [spellid] + spellgain;
	}

	void raise_spelllevel_safely_to(int spellid, int newlevel) {
		while (plspelllevels.Count <= spellid) {
			plspelllevels.Add (0);
		}
		while (plspellincrementallearnings.Count <= spellid) {
			plspellincrementallearnings.Add (0);
		}
		plspelllevels[spellid] = newlevel;
	}

	public void raise_skilllevel_by(int skillid, int skillgain) {
		while (plskilllevels.Count <= skillid) {
			plskilllevels.Add (0);
		}
		// The tracker and learning lists are padded with the level list so all three can be
		// indexed by the same id.
		while (plskillcooldailytracker.Count <= skillid) {
			plskillcooldailytracker.Add (0);
		}
		while (plskillincrementallearnings.Count <= skillid) {
			plskillincrementallearnings.Add (0);
		}
		plskilllevels [skillid] = plskilllevels [skillid] + skillgain;
	}

	void raise_skilllevel_to(int skillid, int newlevel) {
		while (plskilllevels.Count <= skillid) {
			plskilllevels.Add (0);
		}
		while (plskillcooldailytracker.Count <= skillid) {
			plskillcooldailytracker.Add (0);
		}
		while (plskillincrementallearnings.Count <= skillid) {
			plskillincrementallearnings.Add (0);
		}
		plskilllevels[skillid] = newlevel;
	}

	/// <summary>
	/// Reads plspelllevels by index without padding, so spellid must already be inside the list.
	/// </summary>
	int tell_me_spelluse_threshold (int spellid, int spellrepeatstoadvance, int difficulty, int classmax) {
		int threshold = spellrepeatstoadvance;
		int current_level = plspelllevels [spellid];
		int internalplus = 120;
		// Growth factor per step: 120 up to difficulty 4, 124 at 5, 130 at 6, 134 at 7, 139 at 8
		// and above.
		if (difficulty > 4) {
			internalplus = internalplus + 4;
			if (difficulty > 5) {
				internalplus = internalplus + 6;
				if (difficulty > 6) {
					internalplus = internalplus + 4;
					if (difficulty > 7) {
						internalplus = internalplus + 5;
					}
				}
			}
		}
		// Only i = 0, 10, 20, ... multiply, so the count is level / 10 rounded up. Level 0 leaves
		// the base unchanged. Example: 300 repeats at level 1 and difficulty 4 gives max(36000,
		// 30100) / 100 = 360. At level 11 it gives 432.
		for (int i = 0; i < current_level; i++) {
			if ((i % 10) == 0) { //[0,10), so that first time it's insta your level, and another time you're on the level where nextdoorlevel is twice the base effort.
				// The +100 term guarantees the threshold rises by at least 1 even when 120% would
				// not change it, e.g. 2 repeats: max(240, 300) / 100 = 3. classmax plays no part
				// in the result.
				threshold = Mathf.Max (threshold * internalplus, threshold * 100 + 100) / 100;
			} //else nothing, because it already was modified the next time backwards.
		}
		return threshold;
	}

	/// <summary>
	/// Progress toward the next level in percent, e.g. 90 uses against a threshold of 360 gives 25.
	/// Any use at all shows at least 1. -1 means the spell is neither known nor practised.
	/// </summary>
	public int how_advanced_is_spell (int spellid, int spellrepeatstoadvance, int difficulty, int classmax) {
		int power = plspelllevels [spellid];
		int uses = plspellincrementallearnings [spellid];
		if (power > 0 || uses > 0) {
			int threshold = tell_me_spelluse_threshold (spellid, spellrepeatstoadvance, difficulty, classmax);
			int output = (uses * 100) / Mathf.Max (1, threshold);
			if (output < 1 && uses > 0) {
				output = 1;
			}
			return output;
		} else {
			return -1;
		}
	}

	public bool record_spelluse (int spellid, int spellrepeatstoadvance, int difficulty, int classmax, int howmanyspellbooks) {
		// Each cast first trains skill 29 and may raise it, with classmax 50. The bonus roll below
		// therefore reads skill 29 after this use.
		record_skilluse_and_the_gain (29, 300 + pllevel * 5, difficulty, 50);
		bool mayilevelyou = false;
		int uses = plspellincrementallearnings [spellid];
		int power = plspelllevels [spellid]; 
		uses++;
		// Bonus use needs all three conditions. The first roll succeeds with chance
		// howmanyspellbooks / (14 + 2 * difficulty), e.g. 4 books at difficulty 3 gives 4/20. The
		// second succeeds with chance skill 29 level / 50. The spell may also sit at most 10
		// levels above classmax. Single & evaluates every roll even after one has failed.
		if (((UnityEngine.Random.Range (0, 14 + (difficulty * 2)) < howmanyspellbooks))
			& (UnityEngine.Random.Range (0, 50) < what_is_skill_prof (29, true))
			& classmax >= power - 10) {
			uses++; // you have a chance to double your uses in reading your spells according to how many spellbooks exist for this class in the ruleset you are playing and with how much concentration you prepare your spells before battles begin
		}
		int threshold = tell_me_spelluse_threshold (spellid, spellrepeatstoadvance, difficulty, classmax);

		// This method never raises the spell level; it only reports whether the caller may. The
		// threshold is taken from the level before any raise.
		if (power < classmax) { 
			//the given spell can be advanced because you haven't reached maximum attainable proficiency
			if (uses >= threshold) {
				mayilevelyou = true;
				uses = 0;
			}
			plspellincrementallearnings [spellid] = uses;
		} else { //so in the case that the player has already reached the maximum in this skill, we have an issue. We want to be able to go over the cap, but not gain skilllevel. We'll use the same mechanics as we'll later us when new classes attain and men decline in skilllevel increases: not yes, just maybe
			if (uses >= threshold) {
				mayilevelyou = true;
				uses = 0;
			} else { //you haven't surpassed your accustomed threshold but there is more coming
				bool stepbackawhile = false;
				// Only reached with power >= classmax. At exactly classmax the loop does nothing.
				// Each level above it is an 8% roll, and one hit cancels this use. Example: 3
				// levels above gives 1 - 0.92^3, about 22%.
				for (int j = 0; j < Mathf.Abs(power - classmax); j++) { // <== j then is 0 if you're on the top, up to 99 if you're 99 levels above classmax"
					if (UnityEngine.Random.Range (0, 100) < 8) {
						stepbackawhile = true;
					} //slowly set plincrementallearning back as you advance skill proficiency beyond what your class offers so it's not too easy to advance when you have reached the top
				}
				if (stepbackawhile) {
					uses--;
				}
			}
			plspellincrementallearnings [spellid] = uses;
		}
		return mayilevelyou;
	}

	int tell_me_skilluse_threshold (int skillid, int skillrepeatstoadvance, int difficulty, int classmax) {
		int threshold = skillrepeatstoadvance;
		int current_level = plskilllevels [skillid];
		int internalplus = 120;
		if (difficulty > 4) {
			internalplus = internalplus + 4;
			if (difficulty > 5) {
				internalplus = internalplus + 6;
				if (difficulty > 6) {
					internalplus = internalplus + 4;
					if (difficulty > 7) {
						internalplus = internalplus + 5;
					}
				}
			}
		}
		for (int i = 0; i < current_level; i++) {
			if ((i % 10) == 0) { //[0,10), so that first time it's insta your level, and another time you're on the level where nextdoorlevel is twice the base effort.
				threshold = Mathf.Max (threshold * internalplus, threshold * 100 + 100) / 100;
			} //else nothing, because it already was modified the next time backwards.
		}
		return threshold;
	}

	/// <summary>
	/// Same percent scale as for spells: -1 when both level and uses are 0, at least 1 once there
	/// is a use.
	/// </summary>
	public int how_advanced_is_skill (int skillid, int skillrepeatstoadvance, int difficulty, int classmax) {
		int power = plskilllevels [skillid];
		int uses = plskillincrementallearnings [skillid];
		if (power > 0 || uses > 0) {
			int threshold = tell_me_skilluse_threshold (skillid, skillrepeatstoadvance, difficulty, classmax);
			int output = (uses * 100) / Mathf.Max (1, threshold);
			if (output < 1 && uses > 0) {
				output = 1;
			}
			return output;
		} else {
			return -1;
		}
	}

	void record_skilluse_and_the_gain(int skillid, int skillrepeatstoadvance, int difficulty, int classmax) {
		bool mayilevelyou = record_skilluse_without_the_gain (skillid, skillrepeatstoadvance, difficulty, classmax);
		if (mayilevelyou) {
			increase_skilllevel (skillid, 1);
		}
	}

	/// <summary>
	/// Reads both skill lists by index without padding, so skillid must already be inside them,
	/// e.g. after what_is_skill_prof or check_skill_completeness. The returned flag is the caller's
	/// signal to raise the level.
	/// </summary>
	public bool record_skilluse_without_the_gain(int skillid, int skillrepeatstoadvance, int difficulty, int classmax) {
		bool mayilevelyou = false; //can be altered
		int uses = plskillincrementallearnings [skillid];
		int power = plskilllevels [skillid]; 
		uses++;
		int threshold = tell_me_skilluse_threshold (skillid, skillrepeatstoadvance, difficulty, classmax);
		if (power < classmax) {
			//the given skill can be advanced because you haven't reached maximum attainable proficiency
			if (uses >= threshold) {
				mayilevelyou = true;
				uses = 0;
			}
			plskillincrementallearnings [skillid] = uses;
		} else { //so in the case that the player has already reached the maximum in this skill, we have an issue. We want to be able to go over the cap, but not gain skilllevel. We'll use the same mechanics as we'll later us when new classes attain and men decline in skilllevel increases: not yes, just maybe
			if (uses >= threshold) {
				mayilevelyou = true;
				uses = 0;
			} else { //you haven't surpassed your accustomed threshold but there is more coming
				bool stepbackawhile = false;
				// Zero rolls at exactly classmax; one 8% roll per level above it.
				for (int j = 0; j < Mathf.Abs(power - classmax); j++) { // <== j then is 0 if you're on the top, up to 99 if you're 99 levels above classmax"
					if (UnityEngine.Random.Range (0, 100) < 8) {
						stepbackawhile = true;
					} //slowly set plincrementallearning back as you advance skill proficiency beyond what your class offers so it's not too easy to advance when you have reached the top
				}
				if (stepbackawhile) {
					uses--;
				}
			}
			plskillincrementallearnings [skillid] = uses;
		}
		return mayilevelyou;
	} 

	public int what_is_skill_prof (int skillid, bool include_insignia) {
		int returnvalue = 0;
		if (plskilllevels.Count > skillid) {
			returnvalue = plskilllevels [skillid];
			// With 6 or fewer tracker entries no insignia is read and only the base level is
			// returned.
			if (playerequipmenttracker.Count > 6) { //some requests would evaluate by default, anyway (boosts are null), but it is a vulnerability. 
				if (playerequipmenttracker [6].Equals ("filled") & include_insignia) {
					List<Itemclass.insignia_boosts> insignia_boost_list = playerequipment [6].boosts; //position of gems in playerequipment is 6
					// A filled slot 6 whose item has no boost list gets an empty list and an error
					// log, and then counts as no boost.
					if (playerequipment [6].boosts == null) {
						playerequipment [6].boosts = new List<Itemclass.insignia_boosts> (); //so we can add stuff to it
						insignia_boost_list = playerequipment [6].boosts;
						Debug.LogError ("falsely thinking there is an insigniaitem in slot 6 of player " + playername + " because it says: " + playerequipmenttracker [6]);
					}
					if (playerequipment [6].boosts != null) {
						for (int i = 0; i < insignia_boost_list.Count; i++) {
							if (insignia_boost_list [i].boost_type.Equals ("skill") && insignia_boost_list [i].boost_ID == skillid) {
								returnvalue = returnvalue + insignia_boost_list [i].boost_impact;
							}
						}
					}
				}
			} else {
				Debug.LogWarning ("corrupt playerequipmenttracker, count not 12 but " + playerequipmenttracker.Count);
			}
		} else { //so we insert a not possessed skill, so we can raise it later (barest chance we work with something level 1 here, let's say 3% chance to hit with vs kobald here for a character that doesn't have it (and SKILL_TO-HIT stats would otherwise include accbase)) 
			returnvalue = 0;
			// This one loop pads all three skill lists together. Their lengths stay in step only
			// if they were equal before.
			while (plskilllevels.Count <= skillid) {
				plskilllevels.Add (0);
				plskillincrementallearnings.Add (0);
				plskillcooldailytracker.Add (0);
			}
		}
		return returnvalue;
	}

	public void initiate_playerstuff(){
		playername = "dummy";
		pllevel = 1;
		plclasslevel = 1;
		pllevelups = 0;
		plleveluppoints = 40;
		plexp = 0;
		plexpfornextlevel = 100;
		// Range with ints excludes the maximum, so classes 0 to 20 are rolled.
		plclass = UnityEngine.Random.Range (0, 21);
		playerfeats = new List<string> ();

		//lists are built here
		//eq


		playerequipment = new List<Itemclass> ();
		playerequipmenttracker = new List<string> ();
		// Every one of the 12 slots gets a placeholder item so index access works. The tracker
		// string, not the item, tells whether a slot is filled.
		for (int i = 0; i < 12; i++) {
			playerequipmenttracker.Add ("free");
			playerequipment.Add (new Itemclass ()); 
		}


		plweaponhands = 1;
		plautomatic_main_tactic = "attack";
		plsavedautomatic_main_tactic = "attack";
		plautomatic_magic_cap = 30; //default
		plsavedautomatic_magic_cap = 30; //default
		plautomatic_use_cooldowns = true; //default
		plsavedautomatic_use_cooldowns = true; //default
		plautomatic_use_sprint = true; //default
		plsavedautomatic_use_sprint = true; //default
		plautomatic_heal = true; //default
		plsavedautomatic_heal = true; //default
		plautomaticinterrupt = "own HP < 50%";
		plsavedautomaticinterrupt = "own HP < 50%";
		plautoactivated = true;
		plautomatic_QArestriction = false;
		//main points
		plhp = 122 + UnityEngine.Random.Range (0, 20);
		// The divisor is 70 to 100, so max hp is 1 to about 1.43 times starting hp, e.g. 130 * 100
		// / 80 = 162. Starting hp never exceeds the max.
		plbasehpmax = (plhp * 100) / UnityEngine.Random.Range (70, 101); //70 - 100, dividing by this will get 1.43x - 1x
		plhpmax = plbasehpmax; //for the first fight
		plsp = 20 + UnityEngine.Random.Range (0, 10);
		plbasespmax = (plsp * 100) / UnityEngine.Random.Range (70, 101); //70 - 100, dividing by this will get 1.43x - 1x
		plspmax = plbasespmax; //for the first fight
		plhpsmallcount = 0;
		plspsmallcount = 0;
		plhpregen = 2600;
		plbasehpregen = 2600;
		plspregen = 1000; //this should not get any of the sp modifiers of its decendent, the skillpoint, so we do a cumulative approach instead. makes more sense anyway. 
		plbasespregen = 1000; //this should not get any of the sp modifiers of its decendent, the skillpoint, so we do a cumulative approach instead. makes more sense anyway. 

		//derived

		plbasespeed = 90 + UnityEngine.Random.Range (0, 20);
		plrealspeed = plbasespeed;
		plbaseevade = 90 + UnityEngine.Random.Range (0, 20); 
		plrealevade = plbaseevade;
		plattackspeed = 100;
		plattackrange = 1; //the max tile distance you can shoot from
		plbasetohit = 90 + UnityEngine.Random.Range (0, 20);
		plrealtohit = plbasetohit;
		plhpperkill = 0;
		plspperkill = 0;
		plspeedperkill = 0;

		//stats
		plbaseSTR = 8 + UnityEngine.Random.Range(0, 4) + UnityEngine.Random.Range(0, 4); 
		plrealSTR = plbaseSTR;
		plbaseDEX = 8 + UnityEngine.Random.Range(0, 4) + UnityEngine.Random.Range(0, 4); 
		plrealDEX = plbaseDEX;
		//resistances
		plbasereselec = 2 + UnityEngine.Random.Range (0, 20);
		plbaseresfire = 2 + UnityEngine.Random.Range (0, 20);
		plbaserescold = 2 + UnityEngine.Random.Range (0, 20);
		plbaseresmagic = 2 + UnityEngine.Random.Range (0, 20);
		plbaserespoison = 2 + UnityEngine.Random.Range (0, 20);
		plbaseresdrain = 2 + UnityEngine.Random.Range (0, 20); 
		plbaseresstone = 2 + UnityEngine.Random.Range (0, 20);
		plbaserescrit = 2 + UnityEngine.Random.Range (0, 20);
		plbaseressleep = 2 + UnityEngine.Random.Range (0, 20);
		plbaseresparal = 2 + UnityEngine.Random.Range (0, 20);
		plrealreselec = plbasereselec;
		plrealresfire = plbaseresfire;
		plrealrescold = plbaserescold;
		plrealresmagic = plbaseresmagic;
		plrealrespoison = plbaserespoison;
		plrealresdrain = plbaseresdrain;
		plrealresstone = plbaseresstone;
		plrealrescrit = plbaserescrit;
		plrealressleep = plbaseressleep;
		plrealresparal = plbaseresparal;
		//special damodes
		plchancecut = 0;
		plchancestun = 5; 
		plchancecritbase = 1; //baseanyhowchanceofcrits
		plchancecritreal = 1; //baseanyhowchanceofcrits
		plchancestone = 0; 
		//base damage, unarmed punch
		pldam_slice_min = 5 + UnityEngine.Random.Range(0, 5);
		pldam_slice_max = 13 + UnityEngine.Random.Range(0, 13);
		pldam_pierce_min = 0;
		pldam_pierce_max = 0;
		pldam_bludg_min = 1 + UnityEngine.Random.Range(0, 2);
		pldam_bludg_max = 5 + UnityEngine.Random.Range(0, 7);
		pldam_fire_min = 0;
		pldam_fire_max = 0;
		pldam_cold_min = 0;
		pldam_cold_max = 0;
		pldam_cold_slow = 0;
		pldam_elec_min = 0;
		pldam_elec_max = 0;
		pldam_magic_min = 0;
		pldam_magic_max = 0;
		pldam_poison_min = 0;
		pldam_poison_max = 0;
		pldam_drain_min = 0;
		pldam_drain_max = 0;
		pllifesteal = 0; //shared by all damtypes, medals don't matter since this will always be permanent, and they can be handled when executing the sapping
		plbaseundead_boost = 0;
		plrealundead_boost = 0;
		//armor
		plbaseAC_slice = 0;
		plbaseAC_pierce = 0;
		plbaseAC_bludg = 0;
		plAC_slice = 0;
		plAC_pierce = 0;
		plAC_bludg = 0;
		//preparation
		platwillaction_name = "punch";
		platwillaction_weaponid = -1;
		platwillaction_actionid = 0;
		set_empty_quickactions ();


		plskilllevels = new List<int> ();
		plskillincrementallearnings = new List<int> ();
		plskillcooldailytracker = new List<int> ();
		plspelllevels = new List<int> ();
		plspellincrementallearnings = new List<int> ();
		// Each of the 98 ids starts with a random level of 1 to 34 for both skills and spells, and
		// no progress.
		for (int i = 0; i < maxnumofskillsandspells + 1; i++) {
			plskilllevels.Add(UnityEngine.Random.Range(1, 35)); 
			plspelllevels.Add(UnityEngine.Random.Range(1, 35)); 
			plskillincrementallearnings.Add(0);
			plspellincrementallearnings.Add(0);
			plskillcooldailytracker.Add(0);
		}

		//facts
		facts_deaths = 0;
		facts_mobkills = 0;
		facts_damage_taken = 0;
		facts_damage_dealt = 0;


	}


    public void check_skill_completeness() { //mind you to add new skills to THIS check, and! to the file writer AND to the file loader, my friend. But the check might not be that used for the new skill, but for the player skills in general, as they are populated randomly in the beginning. 
        // Only appends zeros up to 98 entries per list. Existing values and longer lists are left
        // untouched.
        for (var i = 0; i < maxnumofskillsandspells + 1; i++) {
            if (plskilllevels.Count <= i) {
                plskilllevels.Add(0);
            }
            if (plspelllevels.Count <= i) {
                plspelllevels.Add(0);
            }
            if (plskillincrementallearnings.Count <= i) {
                plskillincrementallearnings.Add(0);
            }
            if (plspellincrementallearnings.Count <= i) {
                plspellincrementallearnings.Add(0);
            }
            if (plskillcooldailytracker.Count <= i) {
                plskillcooldailytracker.Add(0);
            }
        }
    }

    public void set_empty_quickactions() {
        // Replaces any existing quickbar with nine free slots. -1 marks no skill or spell.
        plquickactions = new List<quickaction>();
        for (int i = 0; i < 9; i++) { //quickactions of nine slots
            quickaction holding = new quickaction();
            holding.actionname = "--free--";
            holding.actiontype = "--free--";
            holding.skillspellnumber = -1;
            holding.skillspelllevel = -1;
            plquickactions.Add (holding);
        }
    }

	List<int> create_intlist(params int[] intlist) {
		List<int> result = new List<int>();
		foreach (var i in intlist) {
			result.Add(i);
		}
		return result;
	}
	List<string> create_list(params string[] stringlist) {
		List<string> result = new List<string>();
		foreach (var i in stringlist) {
			result.Add(i);
		}
		return result;
	}
}
