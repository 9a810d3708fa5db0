using System.Collections.Generic;
using UnityEngine;

/////////////
///////////// COMMITTING CREATED CHARS AND LEAVING FOR THE WORLD
/////////////
public partial class CharCreationHandler : MonoBehaviour
{
    // Skill ids of the skills the feats name. 10 (perception) and 30 (lockpicking) are the ids the
    // world screen uses; the others are placeholders, as the skill table is not in this project.
    private Dictionary<string, int> feat_skill_ids = new Dictionary<string, int>()
    {
        {"PERCEPTION", 10}, {"LOCKPICKING", 30}, {"IDENTIFY", 40}, {"RAGE", 41}, {"SHADOW SHIFT", 42},
        {"NATURE ALLY", 43}, {"SUMMON DRAGON", 44}, {"BACKSTAB", 45}, {"TAUNT", 46}, {"EXORCISE", 47},
        {"DIV.EMP.", 48}, {"MAGIC LORE", 49}, {"MONSTER LORE", 50}, {"REPULSION", 51},
        {"BERS/WILL", 52}, {"NIMBLE", 53}, {"SPRINT", 54}, {"DARK CHANNEL", 55},
        {"SUMMON GOLEM", 56}, {"SUMMON DEMON", 57}, {"SUMMON UNDEAD", 58}
    };
    // Spell ids of the spells the feats name (placeholders, as above).
    private Dictionary<string, int> feat_spell_ids = new Dictionary<string, int>()
    {
        {"IGNITE", 20}, {"W/RAY", 21}
    };

    /// <summary>
    /// Puts the current candidate into the first free slot as a fresh outline. A fresh object is
    /// needed because a slot freed by a sort move may still share its outline with a filled slot.
    /// Speed, evade, resistances, crit chance and natural armor come from the three factors. Feat
    /// effects are applied on journey onward, so the stats popup shows the stats before the feat.
    /// </summary>
    void accept_person_and_supplement_stats()
    {
        for (int i = 0; i < 6; i++)
        {
            if (!player_initiated[i])
            {
                var pl = new player_outline();
                pl.plname = newname;
                pl.plclass = class_Selected;
                pl.picindex = classpic_index_selected;
                pl.is_male = is_male;
                pl.plchosenfeat = feat_selected;
                pl.plhp = newhp;
                pl.plsp = newsp;
                pl.plstr = newstr;
                pl.pldex = newdex;
                // Factors run 10..114 from a roll, so speed is 92..112 and evade 87..113.
                pl.plspeed = 90 + nimblefactor / 5;
                pl.plevade = 85 + nimblefactor / 4;
                pl.plAC_slice = physicalfactor / 25;
                pl.plAC_pierce = physicalfactor / 25;
                pl.plAC_bludg = physicalfactor / 25;
                // Body resistances follow physicalfactor, mind resistances psychfactor.
                pl.plreselec = 2 + physicalfactor / 10;
                pl.plresfire = 2 + physicalfactor / 10;
                pl.plrescold = 2 + physicalfactor / 10;
                pl.plrespoison = 2 + physicalfactor / 10;
                pl.plresstone = 2 + physicalfactor / 10;
                pl.plresparal = 2 + physicalfactor / 10;
                pl.plresmagic = 2 + psychfactor / 10;
                pl.plresdrain = 2 + psychfactor / 10;
                pl.plressleep = 2 + psychfactor / 10;
                pl.plrescrit = 2 + nimblefactor / 10;
                pl.plchancecrit = 1 + nimblefactor / 30;
                pl.plundeadboost = 0;
                // Each member brings 100 gold; feats may add more on journey onward.
                pl.plgold = 100;
                theplayers[i] = pl;
                player_initiated[i] = true;
                return;
            }
        }
    }

    /// <summary>
    /// Turns the six outlines, in slot order, into the Playerclass objects of Gamedata, gives the
    /// party its gold and difficulty and hands over to the world screen.
    /// </summary>
    void execute_journey_onward()
    {
        // A preset brings its own difficulty. This screen offers no choice, so any other party
        // plays at 3, NORMAL in difficulty_names.
        int difficulty = 3;
        if (fixedparty_chosen > -1)
        {
            difficulty = partyspecials[fixedparty_chosen].difficulty_fixed;
        }
        DM.GetComponent<SaveLoadScript>().difficulty = difficulty;

        players.Clear();
        party.partygold = 0;
        for (int i = 0; i < 6; i++)
        {
            var pl = theplayers[i];
            var p = new Playerclass();
            p.initiate_playerstuff();
            players.Add(p);
            p.playername = pl.plname;
            p.plclass = pl.plclass;
            p.plpic_index = pl.picindex;
            p.is_male = pl.is_male;
            p.fightstartposition_relative_x = default_fightpos_x[i];
            p.fightstartposition_relative_y = default_fightpos_y[i];
            p.plhp = pl.plhp;
            p.plbasehpmax = pl.plhp;
            p.plhpmax = pl.plhp;
            p.plsp = pl.plsp;
            p.plbasespmax = pl.plsp;
            p.plspmax = pl.plsp;
            p.plbaseSTR = pl.plstr;
            p.plrealSTR = pl.plstr;
            p.plbaseDEX = pl.pldex;
            p.plrealDEX = pl.pldex;
            p.plbasespeed = pl.plspeed;
            p.plrealspeed = pl.plspeed;
            p.plbaseevade = pl.plevade;
            p.plrealevade = pl.plevade;
            p.plbasetohit = 90 + pl.pldex;
            p.plrealtohit = 90 + pl.pldex;
            p.plbaseAC_slice = pl.plAC_slice;
            p.plbaseAC_pierce = pl.plAC_pierce;
            p.plbaseAC_bludg = pl.plAC_bludg;
            p.plAC_slice = pl.plAC_slice;
            p.plAC_pierce = pl.plAC_pierce;
            p.plAC_bludg = pl.plAC_bludg;
            p.plbasereselec = pl.plreselec;
            p.plbaseresfire = pl.plresfire;
            p.plbaserescold = pl.plrescold;
            p.plbaseresmagic = pl.plresmagic;
            p.plbaserespoison = pl.plrespoison;
            p.plbaseresdrain = pl.plresdrain;
            p.plbaseresstone = pl.plresstone;
            p.plbaserescrit = pl.plrescrit;
            p.plbaseressleep = pl.plressleep;
            p.plbaseresparal = pl.plresparal;
            p.plrealreselec = pl.plreselec;
            p.plrealresfire = pl.plresfire;
            p.plrealrescold = pl.plrescold;
            p.plrealresmagic = pl.plresmagic;
            p.plrealrespoison = pl.plrespoison;
            p.plrealresdrain = pl.plresdrain;
            p.plrealresstone = pl.plresstone;
            p.plrealrescrit = pl.plrescrit;
            p.plrealressleep = pl.plressleep;
            p.plrealresparal = pl.plresparal;
            p.plchancecritbase = pl.plchancecrit;
            p.plchancecritreal = pl.plchancecrit;
            p.plbaseundead_boost = pl.plundeadboost;
            p.plrealundead_boost = pl.plundeadboost;
            if (pl.plchosenfeat > -1)
            {
                p.playerfeats.Add(feat_data[pl.plchosenfeat].title);
                apply_feat(i, pl.plchosenfeat);
            }
            add_default_playerstuff(i);
            // After the feat, since FOUL ONE doubles the exp needed.
            p.plexpfornextlevel = p.what_exp_needed_for_next_level(0, difficulty);
            party.partygold += theplayers[i].plgold;
        }
        party.players = players;

        LoadingPopupPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().go_to_worldview_from_charcreation();
    }

    /// <summary>
    /// Applies the creation effects of feat featid (an index in feat_data) to player pc. Each +
    /// or - in the feat text is one step: 1 STR/DEX, 10% HP, 10% and 2 SP, 5 speed/evade/
    /// accuracy, 10 resistance, 3 armor per damage type, 2 crit chance, 10% regeneration, 1 skill
    /// or spell level, 100 gold. "ZERO ... B/F ITEMS" zeroes the base value. Effects without a
    /// helper here (damage types, lifesteal, item bans, halved resistances, per-kill gains, gold
    /// finds) are rules that the other screens read from playerfeats.
    /// </summary>
    void apply_feat(int pc, int featid)
    {
        switch (featid)
        {
            case 1: // ELVEN ANCESTRY
                change_dex(pc, 1);
                change_speed(pc, 5);
                change_evade(pc, 5);
                change_sp(pc, 1.1f, 2);
                change_hp(pc, 0.9f, 0);
                break;
            case 2: // DWARVISH ANCESTRY
                change_str(pc, 1);
                change_hp(pc, 1.2f, 0);
                change_resistances(pc, 10);
                change_speed(pc, -5);
                change_sp(pc, 0.9f, -2);
                add_gold(pc, 100);
                add_feat_gear("random", 1);
                increase_skill(pc, feat_skill_ids["LOCKPICKING"], 1);
                break;
            case 3: // ORCISH ANCESTRY
                change_str(pc, 1);
                change_hp(pc, 1.1f, 0);
                change_resistances(pc, 20);
                change_sp(pc, 0.7f, -6);
                increase_skill(pc, feat_skill_ids["RAGE"], 1);
                increase_skill(pc, feat_skill_ids["PERCEPTION"], 1);
                break;
            case 4: // NOBLE ORIGIN
                add_gold(pc, 300);
                add_feat_gear("random", 2);
                break;
            case 5: // INHERITANCE (ARMOR)
                add_feat_gear("armor", 1);
                break;
            case 6: // INHERITANCE (RING OR AMULET)
                add_feat_gear("jewelry", 1);
                break;
            case 7: // RIGHTEOUSNESS
                change_undead(pc, 10);
                if (players[pc].plclass == 5 | players[pc].plclass == 6) // MONK, CLERIC
                {
                    increase_skill(pc, feat_skill_ids["EXORCISE"], 1);
                    increase_skill(pc, feat_skill_ids["DIV.EMP."], 1);
                }
                break;
            case 8: // PHYSIQUE
                change_str(pc, 1);
                change_dex(pc, 1);
                change_hp(pc, 1.1f, 0);
                break;
            case 9: // INTELLECT
                change_sp(pc, 1.2f, 4);
                increase_skill(pc, feat_skill_ids["PERCEPTION"], 1);
                increase_skill(pc, feat_skill_ids["IDENTIFY"], 1);
                break;
            case 10: // TOUGHNESS
                change_resfire(pc, 20);
                change_rescold(pc, 20);
                change_reselec(pc, 20);
                break;
            case 11: // ANTINODE
                change_sp(pc, 0.7f, -6);
                change_resmagic(pc, 30);
                break;
            case 12: // SWIFTNESS
                change_speed(pc, 10);
                change_evade(pc, 5);
                break;
            case 13: // PROTEGE
                increase_skill(pc, feat_skill_ids["PERCEPTION"], 1);
                increase_skill(pc, feat_skill_ids["LOCKPICKING"], 1);
                increase_skill(pc, feat_skill_ids["IDENTIFY"], 1);
                // 11, 12 and 15 are the attack spells Playerclass names.
                increase_spell(pc, 11, 1);
                increase_spell(pc, 12, 1);
                increase_spell(pc, 15, 1);
                break;
            case 14: // BATTLEHARDY
                change_accuracy(pc, 10);
                break;
            case 15: // SUREHANDED
                change_critchance(pc, 4);
                break;
            case 16: // MENACE
                increase_skill(pc, feat_skill_ids["RAGE"], 2);
                break;
            case 17: // BLACK SHEEP
                increase_skill(pc, feat_skill_ids["SHADOW SHIFT"], 2);
                break;
            case 18: // IMMUNITY
                change_respoison(pc, 40);
                break;
            case 19: // BODYCONTROL
                change_ressleep(pc, 40);
                change_resparal(pc, 40);
                break;
            case 20: // DYNAMO
                change_resmagic(pc, -40);
                break;
            case 21: // NODEMASTER
                change_spregen(pc, 1.2f, 0);
                change_speed(pc, -5);
                change_evade(pc, -5);
                change_respoison(pc, -20);
                break;
            case 22: // TROLL ANCESTRY
                change_str(pc, 3);
                change_hp(pc, 1.3f, 0);
                change_hpregen(pc, 1.3f, 0);
                change_sp(pc, 0.8f, -4);
                change_speed(pc, -10);
                change_evade(pc, -10);
                change_dex(pc, -2);
                break;
            case 23: // CARRIE
                increase_spell(pc, feat_spell_ids["IGNITE"], 3);
                change_sp(pc, 1.2f, 4);
                change_speed(pc, -20);
                break;
            case 24: // NERD
                increase_skill(pc, feat_skill_ids["IDENTIFY"], 4);
                change_str(pc, -1);
                change_evade(pc, -5);
                break;
            case 25: // HALFLING ANCESTRY
                increase_skill(pc, feat_skill_ids["PERCEPTION"], 2);
                increase_skill(pc, feat_skill_ids["LOCKPICKING"], 2);
                change_hp(pc, 0.8f, 0);
                change_str(pc, -2);
                change_dex(pc, 1);
                change_evade(pc, 5);
                break;
            case 26: // GNOME ANCESTRY
                increase_skill(pc, feat_skill_ids["PERCEPTION"], 3);
                increase_skill(pc, feat_skill_ids["LOCKPICKING"], 3);
                increase_skill(pc, feat_skill_ids["IDENTIFY"], 3);
                change_hp(pc, 0.7f, 0);
                change_str(pc, -3);
                change_dex(pc, 2);
                change_speed(pc, 10);
                change_evade(pc, 10);
                break;
            case 27: // STONE SKIN
                increase_armor(pc, 6, 6, 6);
                change_speed(pc, -5);
                change_evade(pc, -10);
                break;
            case 28: // PRESIDENTIAL CANDIDATE
                increase_skill(pc, feat_skill_ids["BACKSTAB"], 1);
                increase_skill(pc, feat_skill_ids["TAUNT"], 2);
                change_evade(pc, 10);
                change_accuracy(pc, -20);
                break;
            case 29: // FROST HANDS
                change_dex(pc, -2);
                change_resfire(pc, -30);
                change_rescold(pc, 30);
                break;
            case 30: // TREE HUGGER
                increase_skill(pc, feat_skill_ids["NATURE ALLY"], 2);
                break;
            case 31: // BLOOD LUST
                change_resdrain(pc, 10);
                change_evade(pc, -15);
                break;
            case 32: // DRAGON BLOOD
                increase_skill(pc, feat_skill_ids["SUMMON DRAGON"], 1);
                change_hp(pc, 1.2f, 0);
                change_hpregen(pc, 1.1f, 0);
                change_rescold(pc, -40);
                break;
            case 33: // FAMOUS CHAMPION
                change_evade(pc, -15);
                break;
            case 34: // JUGGERNAUGHT
                change_str(pc, 4);
                change_hp(pc, 1.3f, 0);
                increase_skill(pc, feat_skill_ids["REPULSION"], 2);
                increase_skill(pc, feat_skill_ids["RAGE"], 2);
                increase_skill(pc, feat_skill_ids["BERS/WILL"], 2);
                change_evade(pc, -players[pc].plbaseevade);
                break;
            case 35: // DISPLACED
                increase_skill(pc, feat_skill_ids["SHADOW SHIFT"], 1);
                increase_skill(pc, feat_skill_ids["NIMBLE"], 2);
                increase_skill(pc, feat_skill_ids["SPRINT"], 2);
                change_hp(pc, 0.7f, 0);
                change_dex(pc, 2);
                change_evade(pc, 15);
                change_reselec(pc, -players[pc].plbasereselec);
                change_resfire(pc, -players[pc].plbaseresfire);
                change_rescold(pc, -players[pc].plbaserescold);
                change_resmagic(pc, -players[pc].plbaseresmagic);
                break;
            case 36: // GIFTED
                change_hp(pc, 1.1f, 0);
                change_sp(pc, 1.1f, 2);
                break;
            case 37: // DARK LORD
                increase_spell(pc, feat_spell_ids["W/RAY"], 1);
                increase_skill(pc, feat_skill_ids["SUMMON DEMON"], 1);
                increase_skill(pc, feat_skill_ids["DARK CHANNEL"], 1);
                change_sp(pc, 1.2f, 4);
                change_dex(pc, -2);
                change_resdrain(pc, -players[pc].plbaseresdrain);
                break;
            case 38: // BOOKWORM
                increase_skill(pc, feat_skill_ids["MAGIC LORE"], 3);
                increase_skill(pc, feat_skill_ids["MONSTER LORE"], 3);
                change_str(pc, -2);
                change_dex(pc, -2);
                change_evade(pc, -10);
                break;
            case 39: // APOTHECARY
                change_hp(pc, 0.85f, 0);
                break;
            case 40: // OBSESSED DWARF
                change_str(pc, 1);
                change_hp(pc, 1.1f, 0);
                break;
            case 41: // AEDUI SENATOR
                increase_skill(pc, feat_skill_ids["NATURE ALLY"], 2);
                increase_skill(pc, feat_skill_ids["SUMMON GOLEM"], 1);
                change_sp(pc, 1.2f, 4);
                change_spregen(pc, 0.5f, 0);
                set_skill_to_zero(pc, feat_skill_ids["DARK CHANNEL"]);
                break;
            case 42: // SYMBIANT
                change_sp(pc, 0.8f, -4);
                change_hp(pc, 0.9f, 0);
                break;
            case 43: // SOUL HARVESTER
                set_skill_to_zero(pc, feat_skill_ids["NIMBLE"]);
                change_evade(pc, -players[pc].plbaseevade);
                break;
            case 44: // FOUL ONE
                change_resdrain(pc, 20);
                increase_skill(pc, feat_skill_ids["SUMMON UNDEAD"], 1);
                change_hp(pc, 0.9f, 0);
                break;
            case 45: // ZOMOK APPRENTICE
                increase_skill(pc, feat_skill_ids["SUMMON DRAGON"], 3);
                increase_skill(pc, feat_skill_ids["SHADOW SHIFT"], 2);
                change_rescold(pc, -players[pc].plbaserescold);
                break;
            default: // EMITTER and the placeholder: nothing to apply at creation
                break;
        }
    }

    void change_resistances(int pc, int howmuch)
    {
        change_reselec(pc, howmuch);
        change_resfire(pc, howmuch);
        change_rescold(pc, howmuch);
        change_resmagic(pc, howmuch);
        change_respoison(pc, howmuch);
        change_resdrain(pc, howmuch);
        change_resstone(pc, howmuch);
        change_ressleep(pc, howmuch);
        change_resparal(pc, howmuch);
    }

    /// <summary>
    /// Feat gear goes into the party inventory, like the ranger's second starting item.
    /// </summary>
    void add_feat_gear(string itemclass, int count)
    {
        for (int i = 0; i < count; i++)
        {
            party.partyinvitems.Add(item_creator.give_identified_item(new Lootclass(-1, itemclass, "any", "good", "random", "random", "all", 650, 5140)));
        }
    }
}
