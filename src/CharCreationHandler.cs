/*
 * Drives the character-creation screens. A candidate's stats are rolled, then a class and a birth
 * feat are picked, then the candidate is named and given a picture. Members are sorted into six
 * party slots, or a prebuilt fixed party is loaded instead. A candidate is staged in shared
 * fields, and accept_person_and_supplement_stats, which takes no arguments, is called once they
 * are all set. Slots live in theplayers alongside the player_initiated flags, and every reader
 * here ignores a slot whose flag is false. Start must build the six slots and initiate_my_stuff
 * must fetch references and build the feat and challenge tables before the screens are used.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/////////////
///////////// THIS SCRIPT HANDLES THE CHAR CREATION PANEL
///////////// SO YOU CAN ROLL CHARS, NAME AND SORT THEM
/////////////
public partial class CharCreationHandler : MonoBehaviour
{
    /// <summary>
    /// Describes one birth feat. chance is its weight in the weighted pick in rollBtn_clicked, and
    /// a chance below 1 makes that roll reject the feat. A feat with chance 0 is therefore never
    /// offered by rolling, but it can still be assigned directly by index.
    /// </summary>
    public class feat_specs
    {
        public int chance;
        public string title;
        public string specs;
        /// <summary>
        /// Matched against game_data.shortnames_for_playerclasses[class] in display_featbuttons; an
        /// empty list lets every class take the feat.
        /// </summary>
        public List<string> forbid_playerclasses; // shortnames like fi ba etc
        /// <summary>
        /// Compared as an exact string with feat_category when rolls are filtered; the distinct
        /// values also build feat_cat_list.
        /// </summary>
        public string category; // like PHYSICAL, MENTAL, DAMAGE, FREAK, RICHES,...
        public feat_specs(string thecategory, int thechance,string thetitle, string thespecs, List<string> forbids)
        {
            chance = thechance;
            title = thetitle;
            specs = thespecs;
            forbid_playerclasses = forbids;
            category = thecategory;
        }
    }
    /// <summary>
    /// Staging record for one of the six party slots in theplayers. A new instance starts with
    /// every number at 0 and the name null. Only the name, class, picture index, chosen feat and
    /// the stats passed to the popup are read in this class.
    /// </summary>
    private class player_outline
    {
        public string plname;
        public int plclass;
        public int picindex;
        public bool is_male;
        /// <summary>
        /// Index into feat_data; -1 shows as NO FEAT in the stats popup.
        /// </summary>
        public int plchosenfeat;
        public int plhp;
        public int plsp;
        public int plspeed;
        public int plevade;
        public int plstr;
        public int pldex;
        /// <summary>
        /// Raised by add_gold, so gold sits on this staging slot rather than on the game-data
        /// player.
        /// </summary>
        public int plgold;
        public int plreselec;
        public int plresfire;
        public int plrescold;
        public int plresmagic;
        public int plrespoison;
        public int plresdrain;
        public int plresstone;
        public int plrescrit;
        public int plressleep;
        public int plresparal;
        public int plchancecrit;
        public int plundeadboost;
        public int plAC_slice;
        public int plAC_pierce;
        public int plAC_bludg;
        public player_outline()
        {
        }
    }
    /// <summary>
    /// One fixed-party challenge for the challenge panel. record_name is the key accept_fixedparty
    /// matches with string equality to choose which six characters to build, so it must equal one
    /// of the branch keys there exactly. display_name is only shown on screen.
    /// </summary>
    public class fixed_party_special
    {
        public string display_name;
        public string record_name;
        /// <summary>
        /// Indexes difficulty_names, whose entry 0 is empty; the shown challenges use values 3 to
        /// 6.
        /// </summary>
        public int difficulty_fixed;
        /// <summary>
        /// -1 means the achievement XP bonus is uncapped; any other value is shown as a percentage
        /// cap, for example 50 gives 'CAPPED AT: +50%'.
        /// </summary>
        public int ach_xp_bonus_cap;
        public string display_longtext;
        /// <summary>
        /// Passed to pic_ref.give_fixedparty_pic when the challenge is displayed.
        /// </summary>
        public int image_ID;
        public fixed_party_special(string shown_name, int imageID, string internal_name, int difficulty, int ach_xp_cap, string longtext)
        {
            display_name = shown_name;
            record_name = internal_name;
            difficulty_fixed = difficulty;
            ach_xp_bonus_cap = ach_xp_cap;
            display_longtext = longtext;
            image_ID = imageID;
        }
    }
    /// <summary>
    /// Carries the data components (Gamedata, NameReferencer, ImageReferencer, ItemCreator,
    /// InsigniaCreator, SaveLoadScript and others) that initiate_my_stuff fetches.
    /// </summary>
    public GameObject DM;

    /// <summary>
    /// These references stay null until initiate_my_stuff fills them from DM and SceneMgr.
    /// </summary>
    [HideInInspector] Partyclass party;
    /// <summary>
    /// Game-side player list from Gamedata; the stat helpers below edit it using the same slot
    /// index as theplayers.
    /// </summary>
    [HideInInspector] List<Playerclass> players;
    [HideInInspector] Gamedata game_data;
    [HideInInspector] NameReferencer name_ref;
    [HideInInspector] ImageReferencer pic_ref;
    [HideInInspector] WeaponactionsReferencer waction_ref;
    [HideInInspector] ItemCreator item_creator;
    [HideInInspector] public InsigniaCreator insignia_creator;
    [HideInInspector] MusicMgr Music_mgr;
    
    public GameObject SceneMgr;
    
    [HideInInspector] PopupManager Popup_Mgr;

    /// <summary>
    /// choose_button_sizes gives these three lists the medium, big and large-big sprites from
    /// ImageReferencer respectively.
    /// </summary>
    public List<GameObject> to_be_sized_medium_buttons;
    public List<GameObject> to_be_sized_big_buttons;
    public List<GameObject> to_be_sized_big_buttons_LARGE;

    /// <summary>
    /// Counts name-roll attempts: AcceptBtn_clicked sets it to 1 and each duplicate name raises it,
    /// until 100 stops the retries.
    /// </summary>
    private int safetycounter;

    /// <summary>
    /// Filled in initiate_fixed_partychallenges; entry 0 is empty, so difficulty values starting at
    /// 1 line up with their names.
    /// </summary>
    private List<string> difficulty_names;
    /// <summary>
    /// Current selective-roll filter. 'ALL' disables filtering; any other value must equal a feat's
    /// category for that feat to be offered.
    /// </summary>
    private string feat_category;
    /// <summary>
    /// Key state saved when the cancel warning opens, restored if the player backs out.
    /// </summary>
    private string state_from_which_you_tried_to_cancel;

    public GameObject LoadingPopupPanel;
    /// <summary>
    /// While true, Update waits until sequencetrigger passes and then runs the action named in
    /// sequence_instructions, once.
    /// </summary>
    public bool going_through_timed_sequence;
    private float sequencetrigger;
    private string sequence_instructions;

    private List<fixed_party_special> partyspecials = new List<fixed_party_special>();

    // stuff shared across all that
    public GameObject CharRollPanel;
    public GameObject HeaderText;
    public GameObject HPText;
    public GameObject SPText;
    public GameObject STRText;
    public GameObject DEXText;
    public GameObject CharGenHeaderPanel;
    // now CLASS PANEL STUFF
    public GameObject CharGenClassPanel;
    public List<GameObject> ClassChoiceBtns;
    public List<GameObject> ClassChoiceTicks;
    public List<GameObject> ClassChoiceRedcrosses;
    // now FEAT PANEL STUFF
    public GameObject CharGenFeatPanel;
    public List<GameObject> FeatHeaderTexts;
    public List<GameObject> FeatDetailTexts;
    public List<GameObject> FeatChoiceBtns;
    public List<GameObject> FeatChoiceTicks;
    public List<GameObject> FeatChoiceRedcrosses;
    /// <summary>
    /// Index into feat_data of the candidate's feat; -1 means none. Reset on every roll and every
    /// class change.
    /// </summary>
    private int feat_selected;
    /// <summary>
    /// How many of the four offered feats the selected class may take; 0 lets the candidate be
    /// accepted without a feat.
    /// </summary>
    private int feats_possible;
    public GameObject AcceptBtn;
    /// <summary>
    /// 'ALL' followed by each distinct feat category in the order first met in feat_data;
    /// next_feat_category_click cycles through it.
    /// </summary>
    private List<string> feat_cat_list = new List<string>();
    /// <summary>
    /// The four feat_data indices offered by the current roll; on-screen slot n shows entry n.
    /// </summary>
    private List<int> the_feats_selectable;
    /// <summary>
    /// Parallel to the_feats_selectable: true where the selected class is not on that feat's forbid
    /// list.
    /// </summary>
    private List<bool> feats_classfit;
    private List<feat_specs> feat_data;
    /// <summary>
    /// Sum of chance over feat_data from index 1, used as the upper bound of the weighted feat
    /// roll.
    /// </summary>
    private int totalfeatchances;
    public GameObject RegularRollBtn;
    public GameObject SelectiveRollPanel;
    public GameObject FeatCatText;
    // now NAMING PANEL STUFF
    public GameObject CharNamingPanel;
    public GameObject CandidateImage;
    public GameObject CandidateClassText;
    public GameObject CandidateHPText;
    public GameObject CandidateSPText;
    public GameObject CandidateSTRText;
    public GameObject CandidateDEXText;
    public GameObject CandidateFeatHeaderText;
    public GameObject CandidateFeatDetailText;
    public GameObject CandidateNameTextField;
    public GameObject CandidateNameWarning;
    public GameObject AddToPartyBtn;
    /// <summary>
    /// Class index 0–8, in the order labelled in display_classes; -1 after a roll until a class is
    /// clicked.
    /// </summary>
    private int class_Selected;
    /// <summary>
    /// Picture index 0–11 within the class. Rolls start it at 0–5, and the plus and minus buttons
    /// move it within 0–11.
    /// </summary>
    private int classpic_index_selected;
    /// <summary>
    /// Read from pic_ref for the chosen picture, but the female toggle buttons can override it.
    /// </summary>
    private bool is_male;
    public GameObject ClassPicPlusBtn;
    public GameObject ClassPicMinusBtn;
    public GameObject FemaleEnableBtn;
    public GameObject FemaleDisableBtn;
    public GameObject CancelWarningPanel;
    // now PARTYSORT PANEL STUFF
    public List<bool> player_initiated = new List<bool>();
    public GameObject PartySortPanel;
    public List<GameObject> MemberPics;
    public List<GameObject> MemberNameTexts;
    public List<GameObject> SlotUPBtns;
    public List<GameObject> SlotDownBtns;
    public List<GameObject> SlotDeleteBtns;
    public GameObject CreateAnotherBtn;
    public GameObject JourneyOnwardBtn;
    // now FIXED PARTY CHALLENGES PANEL STUFF
    public GameObject FixedPartiesPanel;
    public GameObject FixedPartiesImage;
    public GameObject FixedPartiesNameText;
    public GameObject FixedPartiesDescription;
    /// <summary>
    /// Index into partyspecials. -1 marks a party not taken from a fixed challenge; 0 is set when
    /// the challenge panel opens.
    /// </summary>
    public int fixedparty_chosen;
    // vectors used for default fight positions
    private Dictionary<int, int> default_fightpos_x = new Dictionary<int, int>();
    /// <summary>
    /// Together with default_fightpos_x this gives each of the six slots a starting offset. Slot 0
    /// sits at (1,0), slots 1–2 at x 0 with y 1 and -1, and slots 3–5 at x -1 with y 2, 0 and -2.
    /// </summary>
    private Dictionary<int, int> default_fightpos_y = new Dictionary<int, int>();
    // now NAMING STUFF
    private List<player_outline> theplayers = new List<player_outline>();
    /// <summary>
    /// Staged candidate stats, written by rollBtn_clicked or by the fixed-party builders and read
    /// when the candidate is committed.
    /// </summary>
    private int newstr;
    private int newdex;
    private int newhp;
    private int newsp;
    private string newname;
    /// <summary>
    /// Hidden roll factors behind the stats: physical drives STR and most of HP, nimble drives DEX
    /// and part of HP, and psych drives SP.
    /// </summary>
    private int physicalfactor;
    private int psychfactor;
    private int nimblefactor;

    /// <summary>
    /// Scratch fields reassigned to a new list on each create_list and create_intlist call, so
    /// lists returned earlier keep their contents.
    /// </summary>
    private List<string> result_cl;
    private List<int> result_cil = new List<int>();

    /// <summary>
    /// Sets every panel, button, tick and cross of the creation screens active or inactive at once,
    /// unless SceneManagement asks to skip visual flipping. The loops index 9 class entries, 4 feat
    /// entries and 6 slot entries, so those lists must hold at least that many.
    /// </summary>
    void flip_all_setactives(bool value) //include flip gameobject, which is the whole panel
    {
        if (!SceneMgr.GetComponent<SceneManagement>().avoid_visual_flipping)
        {
            // now CHAR ROLL PANEL STUFF
            CharRollPanel.SetActive(value);
            // now CLASS PANEL STUFF
            CharGenClassPanel.SetActive(value);
            for (int a = 0; a < 9; a++)
            {
                ClassChoiceBtns[a].SetActive(value);
                ClassChoiceTicks[a].SetActive(value);
                ClassChoiceRedcrosses[a].SetActive(value);
            }
            // now FEAT PANEL STUFF
            CharGenFeatPanel.SetActive(value);
            for (int i = 0; i < 4; i++)
            {
                FeatChoiceBtns[i].SetActive(value);
                FeatChoiceTicks[i].SetActive(value);
                FeatChoiceRedcrosses[i].SetActive(value);
            }
            AcceptBtn.SetActive(value);
            // now NAMING PANEL STUFF
            CharNamingPanel.SetActive(value);
            // now PARTYSORT PANEL STUFF
            PartySortPanel.SetActive(value);
            // now FIXED PARTY CHALLENGES PANEL STUFF
            FixedPartiesPanel.SetActive(value);
            CreateAnotherBtn.SetActive(value);
            JourneyOnwardBtn.SetActive(value);
            // MemberNameTexts is not part of this loop, so the name labels keep their current
            // state.
            for (int s = 0; s < 6; s++)
            {
                SlotUPBtns[s].SetActive(value);
                SlotDownBtns[s].SetActive(value);
                MemberPics[s].SetActive(value);
                SlotDeleteBtns[s].SetActive(value);
            }
            // now CANCEL WARNING SEQUENCE
            CancelWarningPanel.SetActive(value);
            // now GENERAL STUFF
            LoadingPopupPanel.SetActive(value);
        }
    }

    /// <summary>
    /// Opens the stats popup for one sort-panel slot. A free slot only writes a log line, so
    /// clicking it shows nothing.
    /// </summary>
    public void display_stats_in_SortView(int slot)
    {
        if (player_initiated[slot])
        {
            string ft = "NO FEAT";
            string fs = string.Empty;
            // A feat index of -1 keeps the 'NO FEAT' title and leaves the details empty.
            if (theplayers[slot].plchosenfeat > -1)
            {
                ft = feat_data[theplayers[slot].plchosenfeat].title;
                fs = feat_data[theplayers[slot].plchosenfeat].specs;
            }
            // Argument order matters here: the popup receives the armour values in the order
            // bludgeon, pierce, slice.
            Popup_Mgr.popup_Stats(
                theplayers[slot].plname,
                theplayers[slot].plhp,
                theplayers[slot].plsp,
                theplayers[slot].plstr,
                theplayers[slot].pldex,
                theplayers[slot].plevade,
                theplayers[slot].plspeed,
                theplayers[slot].plAC_bludg,
                theplayers[slot].plAC_pierce,
                theplayers[slot].plAC_slice,
                ft,
                fs);
        }
        else
        { Debug.Log("click on slot " + slot + " but no one is there.");}
    }

    /// <summary>
    /// Opens the cancel confirmation. The current key state is saved as a string before switching
    /// to 'chargen cancel confirm', so cancel_revoke_clicked can restore it.
    /// </summary>
    public void cancel_Btn_clicked()
    {
        CancelWarningPanel.SetActive(true);
        state_from_which_you_tried_to_cancel = string.Empty + SceneMgr.GetComponent<SceneManagement>().key_state;
        SceneMgr.GetComponent<SceneManagement>().change_key_state("chargen cancel confirm");
        Popup_Mgr.hide_all_panels();
    }

    /// <summary>
    /// Closes the warning and switches back to the key state saved when it opened.
    /// </summary>
    public void cancel_revoke_clicked()
    {
        CancelWarningPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_state(string.Empty + state_from_which_you_tried_to_cancel);
    }

    /// <summary>
    /// Checks the typed name on every edit and shows or hides AddToPartyBtn. A name needs at least
    /// 2 characters and must not exactly equal, case included, the name of any filled slot. For
    /// example, 'A' shows TOO SHORT, while 'AB' passes the length check and then the duplicate
    /// test.
    /// </summary>
    public void name_changed()
    {
        newname = CandidateNameTextField.GetComponent<InputField>().text;
        CandidateNameTextField.GetComponent<InputField>().text = newname;

        if (newname.Length > 1)
        {
            // length is right, now look for duplicate
            bool succeed = true;
            // Only slots flagged in player_initiated count. The scan keeps going after a match,
            // but one match is enough to block the name.
            for (int scani = 0; scani < 6; scani++)
            {
                if (player_initiated[scani])
                {
                    // there is a char that's not empty
                    if (theplayers[scani].plname.Equals(newname))
                    { succeed = false; }
                }
            }
            if (!succeed)
            {
                // a char with that name already exists
                AddToPartyBtn.SetActive(false);
                CandidateNameWarning.GetComponent<Text>().text = "DUPLICATE";
            }
            else
            {
                AddToPartyBtn.SetActive(true);
                CandidateNameWarning.GetComponent<Text>().text = string.Empty;
            }
        }
        else
        {
            AddToPartyBtn.SetActive(false);
            CandidateNameWarning.GetComponent<Text>().text = "TOO SHORT";
        }
    }

    /// <summary>
    /// Builds the standard six-member party and departs at once. Each member is staged through the
    /// shared fields and then committed, so set-then-commit order must be kept for every member.
    /// The feat coin is Random.Range(0, 100) &gt; threshold. With threshold 15, draws 16–99 (84 of
    /// 100) give feat 5, the armour inheritance, and the rest give feat 6. The later thresholds are
    /// 22, 35, 65, 85 and 80.
    /// </summary>
    public void create_default_party_and_continue()
    {
        // -1 marks the party as not taken from partyspecials.
        fixedparty_chosen = -1; // no fix
        // Starts from six empty slots so the six commits below fill the party from scratch.
        clear_players();

        // Dakkone CALL 1
        if (UnityEngine.Random.Range(0, 100) > 15)
        { feat_selected = 5; } //INHERITANCE (ARMOR)
        else
        { feat_selected = 6; } //INHERITANCE (RING OR AMULET)
        class_Selected = 0;//FIGHTER;
        // Picture 0–5, since the integer upper bound is exclusive; gender is then read from the
        // picture rather than chosen.
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
        newstr = 15;
        newdex = 13;
        newhp = 101;
        newsp = 4;
        newname = "Dakkone";
        physicalfactor = 90;
        psychfactor = 15;
        nimblefactor = 65;
        // Takes no arguments, so it relies on every field above having been set for this member
        // before the call.
        accept_person_and_supplement_stats();

        // Talberon CALL 2
        if (UnityEngine.Random.Range(0, 100) > 22)
        { feat_selected = 5; } //INHERITANCE (ARMOR)
        else
        { feat_selected = 6; } //INHERITANCE (RING OR AMULET)
        class_Selected = 2;//RANGER;
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
        newstr = 13;
        newdex = 15;
        newhp = 92;
        newsp = 7;
        newname = "Talberon";
        physicalfactor = 70;
        psychfactor = 18;
        nimblefactor = 80;
        accept_person_and_supplement_stats();

        // Jamik CALL 3
        if (UnityEngine.Random.Range(0, 100) > 35)
        { feat_selected = 5; } //INHERITANCE (ARMOR)
        else
        { feat_selected = 6; } //INHERITANCE (RING OR AMULET)
        class_Selected = 4;//ROGUE;
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
        newstr = 12;
        newdex = 15;
        newhp = 84;
        newsp = 6;
        newname = "Jamik";
        physicalfactor = 58;
        psychfactor = 16;
        nimblefactor = 90;
        accept_person_and_supplement_stats();

        // Berorm CALL 4
        if (UnityEngine.Random.Range(0, 100) > 65)
        { feat_selected = 5; } //INHERITANCE (ARMOR)
        else
        { feat_selected = 6; } //INHERITANCE (RING OR AMULET)
        class_Selected = 8;//DRUID;
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
        newstr = 12;
        newdex = 12;
        newhp = 82;
        newsp = 36;
        newname = "Berorm";
        physicalfactor = 54;
        psychfactor = 72;
        nimblefactor = 40;
        accept_person_and_supplement_stats();

        // Bienor CALL 5
        if (UnityEngine.Random.Range(0, 100) > 85)
        { feat_selected = 5; } //INHERITANCE (ARMOR)
        else
        { feat_selected = 6; } //INHERITANCE (RING OR AMULET)
        class_Selected = 7;//MAGE;
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
        newstr = 9;
        newdex = 10;
        newhp = 67;
        newsp = 51;
        newname = "Bienor";
        physicalfactor = 35;
        psychfactor = 105;
        nimblefactor = 30;
        accept_person_and_supplement_stats();

        // Arlais CALL 6
        if (UnityEngine.Random.Range(0, 100) > 80)
        { feat_selected = 5; } //INHERITANCE (ARMOR)
        else
        { feat_selected = 6; } //INHERITANCE (RING OR AMULET)
        class_Selected = 6;//CLERIC;
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
        newstr = 9;
        newdex = 9;
        newhp = 68;
        newsp = 54;
        newname = "Arlais";
        physicalfactor = 33;
        psychfactor = 107;
        nimblefactor = 27;
        accept_person_and_supplement_stats();

        //ok lets go:
        JourneyOnwardBtn_clicked(); // I know, this is a bit weird but it works
    }

    /// <summary>
    /// Shows the loading popup and schedules departure 0.1 s later, and Update runs
    /// execute_journey_onward once Time.time passes the trigger. Time.time is fixed within a frame,
    /// so departure never runs in the frame that scheduled it and the popup is active for at least
    /// one frame first.
    /// </summary>
    public void JourneyOnwardBtn_clicked()
    {
        LoadingPopupPanel.SetActive(true);
        Popup_Mgr.hide_all_panels();
        going_through_timed_sequence = true;
        sequencetrigger = Time.time + 0.1f;
        sequence_instructions = "journeyonward";
    }

    /// <summary>
    /// The stat helpers from here take a slot index into the game-data players list and edit that
    /// player in place; no helper checks the index.
    /// </summary>
    void increase_armor(int pc, int howmuchpierce, int howmuchbludg, int howmuchslice)
    {
        players[pc].plbaseAC_pierce += howmuchpierce;
        players[pc].plbaseAC_bludg += howmuchbludg;
        players[pc].plbaseAC_slice += howmuchslice;
    }

    /// <summary>
    /// Writes the skill level directly, without increase_skilllevel and without recording a
    /// discovery.
    /// </summary>
    void set_skill_to_zero(int pc, int skillid)
    {
        players[pc].plskilllevels[skillid] = 0;
    }

    /// <summary>
    /// Raises the skill through the player's own method, then records the skill as discovered for
    /// the party so the party list stays in step.
    /// </summary>
    void increase_skill(int pc, int skillid, int howmuch)
    {
        players[pc].increase_skilllevel(skillid, howmuch);
        party.record_new_skill_discovered(skillid);
    }

    /// <summary>
    /// Spell levels are added to directly, unlike skills; the party also records the spell as
    /// discovered.
    /// </summary>
    void increase_spell(int pc, int spellid, int howmuch)
    {
        players[pc].plspelllevels[spellid] += howmuch;
        party.record_new_spell_discovered(spellid);
    }

    /// <summary>
    /// Gold is added to the staging outline in theplayers, not to the game-data player.
    /// </summary>
    void add_gold(int pc, int howmuch)
    {
        theplayers[pc].plgold += howmuch;
    }

    /// <summary>
    /// Base and real DEX move together, so any difference between them from bonuses already applied
    /// is kept.
    /// </summary>
    void change_dex(int pc, int howmuch)
    {
        players[pc].plbaseDEX += howmuch;
        players[pc].plrealDEX += howmuch;
    }

    /// <summary>
    /// Raises STR only when it is below the minimum. For example, base 9 with minimum 12 sets both
    /// base and real to 12, while base 14 is left alone.
    /// </summary>
    void set_min_str(int pc, int minimum)
    {
        if (players[pc].plbaseSTR < minimum)
        {
            players[pc].plbaseSTR = minimum;
            players[pc].plrealSTR = minimum;
        }
    }

    void change_str(int pc, int howmuch)
    {
        players[pc].plbaseSTR += howmuch;
        players[pc].plrealSTR += howmuch;
    }

    /// <summary>
    /// Critical chance follows the same rule of changing base and real by the same amount.
    /// </summary>
    void change_critchance(int pc, int howmuch)
    {
        players[pc].plchancecritbase += howmuch;
        players[pc].plchancecritreal += howmuch;
    }

    void change_speed(int pc, int howmuch)
    {
        players[pc].plbasespeed += howmuch;
        players[pc].plrealspeed += howmuch;
    }

    void change_evade(int pc, int howmuch)
    {
        players[pc].plbaseevade += howmuch;
        players[pc].plrealevade += howmuch;
    }

    void change_accuracy(int pc, int howmuch)
    {
        players[pc].plbasetohit += howmuch;
        players[pc].plrealtohit += howmuch;
    }

    /// <summary>
    /// Scales then offsets current, maximum and base maximum HP alike, truncating to int and
    /// clamping at 0. For example, HP 80 with multi 0.5 and howmuch -10 becomes 30, and with multi
    /// 1 and howmuch -100 it becomes 0. Pass multi 1 for a pure offset.
    /// </summary>
    void change_hp(int pc, float multi, int howmuch)
    {
        players[pc].plhp = Mathf.Max(0, (int)(players[pc].plhp * multi + howmuch));
        players[pc].plhpmax = Mathf.Max(0, (int)(players[pc].plhpmax * multi + howmuch));
        players[pc].plbasehpmax = Mathf.Max(0, (int)(players[pc].plbasehpmax * multi + howmuch));
    }

    /// <summary>
    /// Applies the change_hp rule (multiply, add, truncate, clamp at 0) to current and base HP
    /// regeneration.
    /// </summary>
    void change_hpregen(int pc, float multi, int howmuch)
    {
        players[pc].plhpregen = Mathf.Max(0, (int)(players[pc].plhpregen * multi + howmuch));
        players[pc].plbasehpregen = Mathf.Max(0, (int)(players[pc].plbasehpregen * multi + howmuch));
    }

    /// <summary>
    /// Applies the same rule to current and base SP regeneration.
    /// </summary>
    void change_spregen(int pc, float multi, int howmuch)
    {
        players[pc].plspregen = Mathf.Max(0, (int)(players[pc].plspregen * multi + howmuch));
        players[pc].plbasespregen = Mathf.Max(0, (int)(players[pc].plbasespregen * multi + howmuch));
    }

    /// <summary>
    /// Applies the same rule to current, maximum and base maximum SP; for example, SP 40 with multi
    /// 1.5 and howmuch 0 becomes 60.
    /// </summary>
    void change_sp(int pc, float multi, int howmuch)
    {
        players[pc].plsp = Mathf.Max(0, (int)(players[pc].plsp * multi + howmuch));
        players[pc].plspmax = Mathf.Max(0, (int)(players[pc].plspmax * multi + howmuch));
        players[pc].plbasespmax = Mathf.Max(0, (int)(players[pc].plbasespmax * multi + howmuch));
    }

    /// <summary>
    /// Each resistance helper adds the same amount to the base and real value. Negative amounts
    /// lower both, and nothing clamps the result.
    /// </summary>
    void change_rescold(int pc, int howmuch)
    {
        players[pc].plbaserescold += howmuch;
        players[pc].plrealrescold += howmuch;
    }

    void change_resfire(int pc, int howmuch)
    {
        players[pc].plbaseresfire += howmuch;
        players[pc].plrealresfire += howmuch;
    }

    void change_respoison(int pc, int howmuch)
    {
        players[pc].plbaserespoison += howmuch;
        players[pc].plrealrespoison += howmuch;
    }

    void change_reselec(int pc, int howmuch)
    {
        players[pc].plbasereselec += howmuch;
        players[pc].plrealreselec += howmuch;
    }

    void change_resstone(int pc, int howmuch)
    {
        players[pc].plbaseresstone += howmuch;
        players[pc].plrealresstone += howmuch;
    }

    void change_ressleep(int pc, int howmuch)
    {
        players[pc].plbaseressleep += howmuch;
        players[pc].plrealressleep += howmuch;
    }

    void change_resparal(int pc, int howmuch)
    {
        players[pc].plbaseresparal += howmuch;
        players[pc].plrealresparal += howmuch;
    }

    void change_resdrain(int pc, int howmuch)
    {
        players[pc].plbaseresdrain += howmuch;
        players[pc].plrealresdrain += howmuch;
    }

    void change_resmagic(int pc, int howmuch)
    {
        players[pc].plbaseresmagic += howmuch;
        players[pc].plrealresmagic += howmuch;
    }

    /// <summary>
    /// Undead boost follows the same base-and-real pattern as the resistances.
    /// </summary>
    void change_undead(int pc, int howmuch)
    {
        players[pc].plbaseundead_boost += howmuch;
        players[pc].plrealundead_boost += howmuch;
    }
    
    /// <summary>
    /// Gives the starting gear for the player's class. Each item comes from
    /// item_creator.give_identified_item with a Lootclass whose first argument is the item type.
    /// The item goes into slot 3, 4 or 10 of playerequipment, and the matching
    /// playerequipmenttracker entry is set to 'filled'. Classes outside 0–8 only log a warning.
    /// </summary>
    void add_default_playerstuff(int pc)
    {
        switch (players[pc].plclass)
        {
            case 0:// FIGHTER: type181, type283, type3
                players[pc].playerequipment[4] = item_creator.give_identified_item(new Lootclass(181, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[4] = "filled";
                players[pc].playerequipment[10] = item_creator.give_identified_item(new Lootclass(283, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[10] = "filled";
                players[pc].playerequipment[3] = item_creator.give_identified_item(new Lootclass(3, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[3] = "filled";
                break;
            case 1: // BARBARIAN: type181, type283, type107
                players[pc].playerequipment[4] = item_creator.give_identified_item(new Lootclass(181, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[4] = "filled";
                players[pc].playerequipment[10] = item_creator.give_identified_item(new Lootclass(283, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[10] = "filled";
                players[pc].playerequipment[3] = item_creator.give_identified_item(new Lootclass(107, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[3] = "filled";
                // Sets weapon hands to 2 for this class's starting weapon.
                players[pc].plweaponhands = 2;
                break;
            case 2: // RANGER: type3/type1, type123, type181, type283
                // Rangers with STR 13 or more get type 3 in slot 3; the others get type 1.
                if (players[pc].plbaseSTR > 12)
                {
                    players[pc].playerequipment[3] = item_creator.give_identified_item(new Lootclass(3, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                    players[pc].playerequipmenttracker[3] = "filled";
                }
                else
                {
                    players[pc].playerequipment[3] = item_creator.give_identified_item(new Lootclass(1, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                    players[pc].playerequipmenttracker[3] = "filled";
                }
                // This item goes into the party inventory instead of an equipment slot.
                party.partyinvitems.Add(item_creator.give_identified_item(new Lootclass(123, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000)));
                players[pc].playerequipment[4] = item_creator.give_identified_item(new Lootclass(181, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[4] = "filled";
                players[pc].playerequipment[10] = item_creator.give_identified_item(new Lootclass(283, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[10] = "filled";
                break;
            case 3: // ARCHER: type123, type181, type286
                players[pc].playerequipment[3] = item_creator.give_identified_item(new Lootclass(123, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[3] = "filled";
                players[pc].plweaponhands = 2;
                players[pc].playerequipment[4] = item_creator.give_identified_item(new Lootclass(181, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[4] = "filled";
                players[pc].playerequipment[10] = item_creator.give_identified_item(new Lootclass(286, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[10] = "filled";
                break;
            case 4: // ROGUE: type1, type283, type181
                players[pc].playerequipment[3] = item_creator.give_identified_item(new Lootclass(1, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[3] = "filled";
                players[pc].playerequipment[10] = item_creator.give_identified_item(new Lootclass(283, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[10] = "filled";
                players[pc].playerequipment[4] = item_creator.give_identified_item(new Lootclass(181, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[4] = "filled";
                break;
            case 5: // MONK: type180, type60, weaponhands
                players[pc].playerequipment[4] = item_creator.give_identified_item(new Lootclass(180, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[4] = "filled";
                players[pc].playerequipment[3] = item_creator.give_identified_item(new Lootclass(60, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[3] = "filled";
                players[pc].plweaponhands = 2;
                break;
            case 6: // CLERIC: type180, type60, type291
                players[pc].playerequipment[4] = item_creator.give_identified_item(new Lootclass(180, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[4] = "filled";
                players[pc].playerequipment[3] = item_creator.give_identified_item(new Lootclass(60, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[3] = "filled";
                players[pc].plweaponhands = 2;
                players[pc].playerequipment[10] = item_creator.give_identified_item(new Lootclass(291, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[10] = "filled";
                break;
            case 7: // MAGE: type180, type60, type291
                players[pc].playerequipment[4] = item_creator.give_identified_item(new Lootclass(180, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[4] = "filled";
                players[pc].playerequipment[3] = item_creator.give_identified_item(new Lootclass(60, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[3] = "filled";
                players[pc].plweaponhands = 2;
                players[pc].playerequipment[10] = item_creator.give_identified_item(new Lootclass(291, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[10] = "filled";
                break;
            case 8: // DRUID: type180, type60, weaponhands
                players[pc].playerequipment[4] = item_creator.give_identified_item(new Lootclass(180, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[4] = "filled";
                players[pc].playerequipment[3] = item_creator.give_identified_item(new Lootclass(60, "random", "any", "<blank>", "<blank>", "<blank>", "all", 1, 20000));
                players[pc].playerequipmenttracker[3] = "filled";
                players[pc].plweaponhands = 2;
                break;
            default:
                Debug.LogWarning("can't assign equipment to unknown playerclass: " + players[pc].plclass);
                break;
        }
    }

    /// <summary>
    /// Returns to the roll panel to add another member while keeping the filled slots, unlike
    /// reset_and_show_charcreation_start. Keys are locked first, and show_charcreation_start then
    /// sets the next key state.
    /// </summary>
    public void create_another_character()
    {
        SceneMgr.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
        show_charcreation_start();
        Popup_Mgr.hide_all_panels();
    }

    /// <summary>
    /// Cycles forward through partyspecials and wraps from the last entry to 0; with ten entries, 9
    /// steps to 0.
    /// </summary>
    public void fixedparty_PlusBtn_click()
    {
        Music_mgr.play_turnpage_sound();
        fixedparty_chosen++;
        if (partyspecials.Count <= fixedparty_chosen)
        { fixedparty_chosen = 0; }
        display_fixedparty();
    }

    /// <summary>
    /// Cycles backward and wraps from 0 to the last index, Count - 1.
    /// </summary>
    public void fixedparty_MinusBtn_click()
    {
        Music_mgr.play_turnpage_sound();
        fixedparty_chosen--;
        if (fixedparty_chosen < 0)
        { fixedparty_chosen = partyspecials.Count-1; }
        display_fixedparty();
    }

    // ##### THE FIXED PARTIES

    public void accept_fixedparty()
    {
        // Builds the fixed party chosen in the challenge panel, picking the branch by the entry's
        // record_name. Each branch clears the slots, stages and commits six characters in slot
        // order, and departs via JourneyOnwardBtn_clicked. An out-of-range index only logs an
        // error, and a record_name that matches no branch does nothing.
        if (partyspecials.Count <= fixedparty_chosen)
        {
            Debug.LogError("cannot accept fixed party because index " + fixedparty_chosen + " does not work with array.count of " + partyspecials.Count);
        }
        else if (partyspecials[fixedparty_chosen].record_name.Equals("DRAGONS"))
        {
            clear_players();
            // ME CALL 1
            feat_selected = 32; // DRAGON BLOOD
            // All six members get feat 32, the DRAGON BLOOD entry. It is assigned directly by
            // index, so it applies even while that feat's roll chance is 0.
            class_Selected = 0;//FIGHTER;
            classpic_index_selected = UnityEngine.Random.Range(0, 6);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 15;
            newdex = 13;
            newhp = 101;
            newsp = 4;
            newname = "Brigo";
            physicalfactor = 90;
            psychfactor = 15;
            nimblefactor = 65;
            accept_person_and_supplement_stats();
            // BROTHER 1
            feat_selected = 32; // DRAGON BLOOD
            class_Selected = 2;//RANGER;
            classpic_index_selected = UnityEngine.Random.Range(0, 6);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 13;
            newdex = 15;
            newhp = 92;
            newsp = 7;
            newname = "Lodreoth";
            physicalfactor = 70;
            psychfactor = 18;
            nimblefactor = 80;
            accept_person_and_supplement_stats();
            // H-BRO 1
            feat_selected = 32; // DRAGON BLOOD
            class_Selected = 4;//ROGUE;
            classpic_index_selected = UnityEngine.Random.Range(0, 6);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 12;
            newdex = 15;
            newhp = 84;
            newsp = 6;
            newname = "Aljiqah";
            physicalfactor = 58;
            psychfactor = 16;
            nimblefactor = 90;
            accept_person_and_supplement_stats();
            // FATHER 1
            feat_selected = 32; // DRAGON BLOOD
            class_Selected = 8;//DRUID;
            classpic_index_selected = UnityEngine.Random.Range(0, 6);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 12;
            newdex = 12;
            newhp = 82;
            newsp = 36;
            newname = "Keodoor";
            physicalfactor = 54;
            psychfactor = 72;
            nimblefactor = 40;
            accept_person_and_supplement_stats();
            // MOTHER 1
            feat_selected = 32; // DRAGON BLOOD
            class_Selected = 7;//MAGE;
            classpic_index_selected = UnityEngine.Random.Range(0, 6);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 9;
            newdex = 10;
            newhp = 67;
            newsp = 51;
            newname = "Wizquea";
            physicalfactor = 35;
            psychfactor = 105;
            nimblefactor = 30;
            accept_person_and_supplement_stats();
            // other S 1
            feat_selected = 32; // DRAGON BLOOD
            class_Selected = 6;//CLERIC;
            classpic_index_selected = UnityEngine.Random.Range(0, 6);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 9;
            newdex = 9;
            newhp = 68;
            newsp = 54;
            newname = "Deadori";
            physicalfactor = 33;
            psychfactor = 107;
            nimblefactor = 27;
            accept_person_and_supplement_stats();
            //ok lets go:
            JourneyOnwardBtn_clicked(); // I know, this is a bit weird but it works
        }
        else if (partyspecials[fixedparty_chosen].record_name.Equals("PRESIDENTS"))
        {
            clear_players();
            // Six rogues, each with feat 28 and with pictures 0 to 5 in turn.
            for (int i = 0; i < 6; i++)
            {
                feat_selected = 28; // PRESIDENTIAL CANDIDATE
                class_Selected = 4;
                classpic_index_selected = i;
                is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
                // Sum of three 0/1 draws, so 0–3, trading STR against DEX, HP and the nimble
                // factor. With 2, for example, STR is 13, DEX 17 or 18, HP 81–87, physical 64 and
                // nimble 84.
                var shared_factor = UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 2);
                newstr = 15 - shared_factor;
                // Range(0, 130) / 100 is integer division, so draws 100–129 add one point, in 30
                // of 130 cases.
                newdex = 15 + shared_factor + UnityEngine.Random.Range(0, 130)/100;
                newhp = 85 - 2 * shared_factor + UnityEngine.Random.Range(0, 7);
                newsp = 4+UnityEngine.Random.Range(0,12);
                newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
                physicalfactor = 68 - 2 * shared_factor;
                psychfactor = 16;
                nimblefactor =  80 + 2 * shared_factor;
                accept_person_and_supplement_stats();
            }
            JourneyOnwardBtn_clicked();
        }
        else if (partyspecials[fixedparty_chosen].record_name.Equals("MONKEYS"))
        {
            clear_players();
            for (int i = 0; i < 6; i++)
            {
                // Feats and pictures are looked up by member index i in parallel lists, so both
                // lists need six entries.
                var tempfeatid = create_intlist(20, 20, 29, 29, 35, 7);
                feat_selected = tempfeatid[i]; // DYNAMO, FROST HANDS, DISPLACED, RIGHTEOUSNESS
                class_Selected = 5;
                var temppicid = create_intlist(0, 2, 9, 11, 6, 3);
                classpic_index_selected = temppicid[i];
                is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
                var shared_factor = UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 2);
                newstr = 14 - shared_factor;
                newdex = 13 + shared_factor + UnityEngine.Random.Range(0, 130) / 100;
                newhp = 85 - 3 * shared_factor + UnityEngine.Random.Range(0, 17);
                newsp = 24 + UnityEngine.Random.Range(0, 15);
                newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
                physicalfactor = 68 - 2 * shared_factor;
                psychfactor = 26 + UnityEngine.Random.Range(0,7);
                nimblefactor = 65 + 2 * shared_factor;
                accept_person_and_supplement_stats();
            }
            JourneyOnwardBtn_clicked();
        }
        else if (partyspecials[fixedparty_chosen].record_name.Equals("TROLLS"))
        {
            clear_players();
            for (int i = 0; i < 6; i++)
            {
                var temppicid = create_intlist(8, 4, 11, 7, 0, 10);
                feat_selected = 22; // TROLL ANCESTRY
                class_Selected = 8;
                classpic_index_selected = temppicid[i];
                is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
                // Two 0/1 draws are added and three subtracted, so the factor runs from -3 to 2. A
                // negative factor raises STR and HP: -3 gives STR 15 and HP 64–80.
                var shared_factor = UnityEngine.Random.Range(0, 2) + UnityEngine.Random.Range(0, 2) - UnityEngine.Random.Range(0, 2) - UnityEngine.Random.Range(0, 2) - UnityEngine.Random.Range(0, 2);
                newstr = 12 - shared_factor;
                newdex = 12 + shared_factor + UnityEngine.Random.Range(0, 130) / 100;
                newhp = 55 - 3* shared_factor + UnityEngine.Random.Range(0, 17);
                newsp = 54 + UnityEngine.Random.Range(0, 12);
                newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
                physicalfactor = 48 - 2*shared_factor;
                psychfactor = 36 + UnityEngine.Random.Range(0, 7);
                nimblefactor = 45 + 2*shared_factor;
                accept_person_and_supplement_stats();
            }
            JourneyOnwardBtn_clicked();
        }
        else if (partyspecials[fixedparty_chosen].record_name.Equals("FELLOWSHIP"))
        {
            clear_players();
            // HALFLING ROGUE
            feat_selected = 25;
            class_Selected = 4;
            // Pictures and gender are set directly in this party, so pic_ref is not consulted for
            // gender.
            classpic_index_selected = 6;
            is_male = true;
            newstr = 13;
            newdex = 17;
            newhp = 81;
            newsp = 4;
            newname = "Frido";
            physicalfactor = 50;
            psychfactor = 15;
            nimblefactor = 105;
            accept_person_and_supplement_stats();
            // HALFLING ROGUE
            feat_selected = 25;
            class_Selected = 4;
            classpic_index_selected = 1;
            is_male = true;
            newstr = 15;
            newdex = 15;
            newhp = 91;
            newsp = 3;
            newname = "Somm";
            physicalfactor = 70;
            psychfactor = 10;
            nimblefactor = 75;
            accept_person_and_supplement_stats();
            // ELF ARCHER
            feat_selected = 1;
            class_Selected = 3;
            classpic_index_selected = 7;
            is_male = true;
            newstr = 14;
            newdex = 18;
            newhp = 84;
            newsp = 16;
            newname = "Brickilas";
            physicalfactor = 68;
            psychfactor = 16;
            nimblefactor = 90;
            accept_person_and_supplement_stats();
            // DWARF BARBARIAN
            feat_selected = 2;
            class_Selected = 1;
            classpic_index_selected = 3;
            is_male = true;
            newstr = 18;
            newdex = 12;
            newhp = 102;
            newsp = 6;
            newname = "Grimly";
            physicalfactor = 99;
            psychfactor = 2;
            nimblefactor = 30;
            accept_person_and_supplement_stats();
            // CHAMPION RANGER
            feat_selected = 33;
            class_Selected = 2;
            classpic_index_selected = 5;
            is_male = true;
            newstr = 16;
            newdex = 16;
            newhp = 87;
            newsp = 32;
            newname = "Argheon";
            physicalfactor = 85;
            psychfactor = 25;
            nimblefactor = 60;
            accept_person_and_supplement_stats();
            // INTELLECT MAGE
            feat_selected = 9;
            class_Selected = 7;
            classpic_index_selected = 7;
            is_male = true;
            newstr = 13;
            newdex = 13;
            newhp = 68;
            newsp = 64;
            newname = "Gonphold";
            physicalfactor = 33;
            psychfactor = 107;
            nimblefactor = 27;
            accept_person_and_supplement_stats();
            //OK LET'S GO
            JourneyOnwardBtn_clicked();
        }
        else if (partyspecials[fixedparty_chosen].record_name.Equals("DARK LORD"))
        {
            clear_players();
            // TROLL BARBARIAN
            feat_selected = 22;
            class_Selected = 1;
            // Pictures here are drawn from 0–10, a wider range than the 0–5 used by normal rolls.
            classpic_index_selected = UnityEngine.Random.Range(0, 11);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            // Range(-1, 2) yields -1, 0 or 1, so STR is 16–18.
            newstr = 17 + UnityEngine.Random.Range(-1,2);
            newdex = 13 + UnityEngine.Random.Range(-1, 2);
            newhp = 94;
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 88;
            psychfactor = 16;
            nimblefactor = 30;
            accept_person_and_supplement_stats();
            // ORC BARBARIAN
            feat_selected = 3;
            class_Selected = 1;
            classpic_index_selected = UnityEngine.Random.Range(0, 11);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 17 + UnityEngine.Random.Range(-1, 2);
            newdex = 13 + UnityEngine.Random.Range(-1, 2);
            // Range(-9, 8) yields -9 to 7, so HP is 85–101.
            newhp = 94 + UnityEngine.Random.Range(-9, 8);
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 88;
            psychfactor = 16;
            nimblefactor = 30;
            accept_person_and_supplement_stats();
            // ORC BARBARIAN
            feat_selected = 3;
            class_Selected = 1;
            classpic_index_selected = UnityEngine.Random.Range(0, 11);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 17 + UnityEngine.Random.Range(-1, 2);
            newdex = 13 + UnityEngine.Random.Range(-1, 2);
            newhp = 94 + UnityEngine.Random.Range(-9, 8);
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 88;
            psychfactor = 16;
            nimblefactor = 30;
            accept_person_and_supplement_stats();
            // ORC RANGER
            feat_selected = 3;
            class_Selected = 2;
            classpic_index_selected = UnityEngine.Random.Range(0, 11);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 16 + UnityEngine.Random.Range(-1, 2);
            newdex = 14 + UnityEngine.Random.Range(-1, 2);
            newhp = 84 + UnityEngine.Random.Range(-9, 8);
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 78;
            psychfactor = 16;
            nimblefactor = 50;
            accept_person_and_supplement_stats();
            // DARK LORD DRUID
            feat_selected = 37;
            class_Selected = 8;
            classpic_index_selected = UnityEngine.Random.Range(0, 11);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 13 - UnityEngine.Random.Range(0, 2) - UnityEngine.Random.Range(0, 2);
            newdex = 13;
            newhp = 61;
            newsp = 44;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 30;
            psychfactor = 95;
            nimblefactor = 25;
            accept_person_and_supplement_stats();
            // BOOKWORM MAGE
            feat_selected = 38;
            class_Selected = 7;
            classpic_index_selected = UnityEngine.Random.Range(0, 11);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 13;
            newdex = 12;
            newhp = 51;
            newsp = 63;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 40;
            psychfactor = 90;
            nimblefactor = 25;
            accept_person_and_supplement_stats();
            //OK LET'S GO
            JourneyOnwardBtn_clicked();
        }
        else if (partyspecials[fixedparty_chosen].record_name.Equals("STRANGER"))
        {
            clear_players();
            // DARK LORD MAGE
            feat_selected = 37;
            class_Selected = 7;
            classpic_index_selected = 0;
            is_male = true;
            newstr = 12;
            newdex = 11;
            newhp = 51;
            newsp = 63;
            newname = "Bill";
            physicalfactor = 40;
            psychfactor = 90;
            nimblefactor = 25;
            accept_person_and_supplement_stats();
            // SUREHANDED RANGER
            feat_selected = 15;
            class_Selected = 2;
            classpic_index_selected = 6;
            is_male = true;
            newstr = 15;
            newdex = 15;
            newhp = 71;
            newsp = 3;
            newname = "Loki";
            physicalfactor = 70;
            psychfactor = 10;
            nimblefactor = 75;
            accept_person_and_supplement_stats();
            // BOOKWORM MAGE
            feat_selected = 38;
            class_Selected = 7;
            classpic_index_selected = 6;
            is_male = false;
            newstr = 13;
            newdex = 12;
            newhp = 51;
            newsp = 63;
            newname = "Twelve";
            physicalfactor = 40;
            psychfactor = 90;
            nimblefactor = 25;
            accept_person_and_supplement_stats();
            // NERD DRUID
            feat_selected = 24;
            class_Selected = 8;
            classpic_index_selected = 0;
            is_male = true;
            newstr = 11;
            newdex = 11;
            newhp = 52;
            newsp = 56;
            newname = "Cleanin";
            physicalfactor = 39;
            psychfactor = 92;
            nimblefactor = 30;
            accept_person_and_supplement_stats();
            // SWIFT ROGUE
            feat_selected = 12;
            class_Selected =4 ;
            classpic_index_selected = 6;
            is_male = true;
            newstr = 13;
            newdex = 16;
            newhp = 77;
            newsp = 5;
            newname = "Mickey";
            physicalfactor = 55;
            psychfactor = 15;
            nimblefactor = 90;
            accept_person_and_supplement_stats();
            // DISPLACED FEMALE BARBARIAN
            feat_selected = 35;
            class_Selected = 1;
            classpic_index_selected = 9;
            is_male = false;
            newstr = 17 + UnityEngine.Random.Range(-1, 2);
            newdex = 13 + UnityEngine.Random.Range(-1, 2);
            newhp = 94 + UnityEngine.Random.Range(-9, 8);
            newsp = 6;
            newname = "Min";
            physicalfactor = 88;
            psychfactor = 16;
            nimblefactor = 30;
            accept_person_and_supplement_stats();
            //OK LET'S GO
            JourneyOnwardBtn_clicked();
        }
        else if (partyspecials[fixedparty_chosen].record_name.Equals("MISFITS"))
        {            
            clear_players();

            // DARK LORD MONK
            feat_selected = 37;
            class_Selected = 5;
            classpic_index_selected = 10;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            // Two 0/1 subtractions leave STR between 11 and 13.
            newstr = 13 - UnityEngine.Random.Range(0,2) - UnityEngine.Random.Range(0,2);
            newdex = 13;
            newhp = 61;
            newsp = 39;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 40;
            psychfactor = 95;
            nimblefactor = 25;
            accept_person_and_supplement_stats();

            // TROLL MAGE
            feat_selected = 22;
            class_Selected = 7;
            classpic_index_selected = 6;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 13;
            newdex = 12;
            newhp = 51;
            newsp = 63;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 40;
            psychfactor = 90;
            nimblefactor = 25;
            accept_person_and_supplement_stats();

            // HALFLING BARBARIAN
            feat_selected = 25;
            class_Selected = 1;
            classpic_index_selected = 11;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 16;
            newdex = 14;
            newhp = 94;
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 88;
            psychfactor = 16;
            nimblefactor = 30;
            accept_person_and_supplement_stats();

            // APOTHECARY ARCHER
            feat_selected = 39;
            class_Selected = 3;
            classpic_index_selected= 8;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 15 + UnityEngine.Random.Range(-1, 2);
            newdex = 15 + UnityEngine.Random.Range(-1, 2);
            newhp = 74 + UnityEngine.Random.Range(-9, 8);
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 68;
            psychfactor = 16;
            nimblefactor = 50;
            accept_person_and_supplement_stats();

            // ORC ROGUE
            feat_selected = 3;
            class_Selected = 4;
            classpic_index_selected = 3;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 13 + UnityEngine.Random.Range(-1, 2);
            newdex = 17 + UnityEngine.Random.Range(-1, 2);
            newhp = 94 + UnityEngine.Random.Range(-9, 8);
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 68;
            psychfactor = 16;
            nimblefactor = 60;
            accept_person_and_supplement_stats();

            // JUGGERNAUGHT CLERIC
            feat_selected = 34;
            class_Selected = 6;
            classpic_index_selected = 11;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 13 - UnityEngine.Random.Range(0, 2) - UnityEngine.Random.Range(0, 2);
            newdex = 13;
            newhp = 61;
            newsp = 44;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 30;
            psychfactor = 95;
            nimblefactor = 25;
            accept_person_and_supplement_stats();

            //OK LET'S GO
            JourneyOnwardBtn_clicked();
        }
        else if (partyspecials[fixedparty_chosen].record_name.Equals("THE CLAN"))
        {
            clear_players();

            // NERD FIGHTER
            feat_selected = 24;
            class_Selected = 0;
            classpic_index_selected = 1;
            is_male = true;
            newstr = 15;
            newdex = 13;
            newhp = 91;
            newsp = 9;
            newname = "Squiggy";
            physicalfactor = 90;
            psychfactor = 15;
            nimblefactor = 55;
            accept_person_and_supplement_stats();

            // OBSESSED DWARF BARBARIAN
            feat_selected = 40;
            class_Selected = 1;
            classpic_index_selected = 3;
            is_male = true;
            newstr = 17;
            newdex = 13;
            newhp = 101;
            newsp = 3;
            newname = "Jack";
            physicalfactor = 100;
            psychfactor = 5;
            nimblefactor = 35;
            accept_person_and_supplement_stats();

            // RIGHTEOUS RANGER
            feat_selected = 7;
            class_Selected = 2;
            classpic_index_selected = 4;
            is_male = false;
            newstr = 15;
            newdex = 15;
            newhp = 84;
            newsp = 16;
            newname = "Sophie";
            physicalfactor = 78;
            psychfactor = 16;
            nimblefactor = 70;
            accept_person_and_supplement_stats();

            // HALFLING ROGUE
            feat_selected = 25;
            class_Selected = 4;
            classpic_index_selected = 4;
            is_male = false;
            newstr = 14;
            newdex = 16;
            // Range(-4, 4) yields -4 to 3, so HP is 70–77.
            newhp = 74 + UnityEngine.Random.Range(-4, 4);
            newsp = 6;
            newname = "Chelsea";
            physicalfactor = 68;
            psychfactor = 12;
            nimblefactor = 70;
            accept_person_and_supplement_stats();

            // GNOME DRUID
            feat_selected = 26;
            class_Selected = 8;
            classpic_index_selected = 10;
            is_male = false;
            newstr = 13;
            newdex = 12;
            newhp = 69;
            newsp = 42;
            newname = "Katie";
            physicalfactor = 38;
            psychfactor = 96;
            nimblefactor = 20;
            accept_person_and_supplement_stats();

            // BOOKWORM MAGE
            feat_selected = 38;
            class_Selected = 7;
            classpic_index_selected = 5;
            is_male = false;
            newstr = 12;
            newdex = 11;
            newhp = 51;
            newsp = 77;
            newname = "Kath";
            physicalfactor = 40;
            psychfactor = 90;
            nimblefactor = 25;
            accept_person_and_supplement_stats();

            //OK LET'S GO
            JourneyOnwardBtn_clicked();
        }
        else if (partyspecials[fixedparty_chosen].record_name.Equals("THE FURIOUS SIX"))
        {
            clear_players();

            // DWARF BARBARIAN
            feat_selected = 2;
            class_Selected = 1;
            classpic_index_selected = 3;
            is_male = true;
            newstr = 17;
            newdex = 13;
            newhp = 101;
            newsp = 3;
            newname = "PHIL";
            physicalfactor = 100;
            psychfactor = 5;
            nimblefactor = 35;
            accept_person_and_supplement_stats();

            // MENACE RANGER
            feat_selected = 16;
            class_Selected = 2;
            classpic_index_selected = UnityEngine.Random.Range(0, 11);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 16 + UnityEngine.Random.Range(-1, 2);
            newdex = 14 + UnityEngine.Random.Range(-1, 2);
            newhp = 84 + UnityEngine.Random.Range(-9, 8);
            newsp = 6;
            newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();
            physicalfactor = 78;
            psychfactor = 16;
            nimblefactor = 50;
            accept_person_and_supplement_stats();

            // ANTINODE ROGUE
            feat_selected = 11;
            class_Selected = 4;
            classpic_index_selected = 6;
            is_male = true;
            newstr = 13;
            newdex = 16;
            newhp = 77;
            newsp = 5;
            newname = "MICHAEL";
            physicalfactor = 55;
            psychfactor = 15;
            nimblefactor = 90;
            accept_person_and_supplement_stats();

            // TOUGH MONK
            feat_selected = 10;
            class_Selected = 5;
            classpic_index_selected = 10;
            is_male = true;
            // STR is 16 or 17.
            newstr = 17 - UnityEngine.Random.Range(0, 2);
            newdex = 13;
            newhp = 81;
            newsp = 19;
            newname = "TWICKY";
            physicalfactor = 90;
            psychfactor = 45;
            nimblefactor = 45;
            accept_person_and_supplement_stats();

            // ELVEN CLERIC
            feat_selected = 1;
            class_Selected = 6;
            classpic_index_selected = UnityEngine.Random.Range(0, 6);
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            newstr = 9;
            newdex = 9;
            newhp = 68;
            newsp = 54;
            newname = "DAVID";
            physicalfactor = 33;
            psychfactor = 107;
            nimblefactor = 27;
            accept_person_and_supplement_stats();

            // NOBLE MAGE
            feat_selected = 4;
            class_Selected = 7;
            classpic_index_selected = 0;
            is_male = true;
            newstr = 12;
            newdex = 11;
            newhp = 51;
            newsp = 77;
            newname = "SIR M";
            physicalfactor = 40;
            psychfactor = 90;
            nimblefactor = 25;
            accept_person_and_supplement_stats();

            //OK LET'S GO
            JourneyOnwardBtn_clicked();
        }
    }

    /// <summary>
    /// Fills the challenge panel for fixedparty_chosen with the picture, the name, and a
    /// description that ends with the difficulty name and the XP-cap line. For example, difficulty
    /// 6 with cap 50 shows SPARTA and then 'CAPPED AT: +50%'. An index past the list leaves the
    /// screen through SceneManagement's cancel handler.
    /// </summary>
    void display_fixedparty()
    {
        if (partyspecials.Count > fixedparty_chosen)
        {
            FixedPartiesImage.GetComponent<Image>().sprite = pic_ref.give_fixedparty_pic(partyspecials[fixedparty_chosen].image_ID);
            FixedPartiesNameText.GetComponent<Text>().text = string.Empty + partyspecials[fixedparty_chosen].display_name;
            string fpdesc = string.Empty + partyspecials[fixedparty_chosen].display_longtext + "\n\nFIXED DIFFICULTY:  " + difficulty_names[partyspecials[fixedparty_chosen].difficulty_fixed]+"\n";
            // -1 is the uncapped marker; a cap of 0 still prints as '+0%'.
            if (partyspecials[fixedparty_chosen].ach_xp_bonus_cap == -1)
            {
                fpdesc += "FULL ACCESS TO EXP BONUS FROM ACHIEVEMENTS";
            }
            else
            {
                fpdesc += "EXP BONUS FROM ACHIEVEMENTS CAPPED AT:  +" + partyspecials[fixedparty_chosen].ach_xp_bonus_cap + "%";
            }
            FixedPartiesDescription.GetComponent<Text>().text = string.Empty + fpdesc;
        }
        else
        {
            SceneMgr.GetComponent<SceneManagement>().CharGenCancelBtn_clicked();
        }
    }

    /// <summary>
    /// Moves slot contents one slot up, in four cases decided by the two flags. Filled over empty
    /// copies the reference up and swaps the flags, empty under filled pulls the member down, both
    /// empty only redraws, and both filled swaps the two references. The up button is hidden on
    /// slot 0, so slot - 1 is always valid from the UI.
    /// </summary>
    public void partySortUpBtn_clicked(int slot)
    {        
        Music_mgr.play_UIbeep_sound();
        if (player_initiated[slot] == true & player_initiated[slot-1]==false)
        {
            // up swap while player to move but above empty space
            theplayers[slot-1] = theplayers[slot];
            // The source entry still holds the same object, but its false flag makes every reader
            // treat that slot as free.
            player_initiated[slot] = false;
            player_initiated[slot-1] = true;
            display_partysortpanel();
        }
        else if (player_initiated[slot] == false & player_initiated[slot-1] == true)
        {
            // up swap while empty space to move but below a player
            theplayers[slot] = theplayers[slot-1];
            player_initiated[slot-1] = false;
            player_initiated[slot] = true;
            display_partysortpanel();
        }
        else if (player_initiated[slot] == false & player_initiated[slot-1] == false)
        {
            // up swap while empty space to move but below an empty space
            display_partysortpanel();
        }
        else
        {
            // up swap while both filled
            var temp = theplayers[slot];
            theplayers[slot] = theplayers[slot-1];
            theplayers[slot-1] = temp;
            display_partysortpanel();
        }
    }

    /// <summary>
    /// Mirror of the up handler one slot down; the down button is hidden on slot 5, so slot + 1
    /// stays within the six slots.
    /// </summary>
    public void partySortDownBtn_clicked(int slot)
    {
        Music_mgr.play_UIbeep_sound();
        if (player_initiated[slot] == true & player_initiated[slot+1]==false)
        {
            // down swap while player to move but above empty space
            theplayers[slot+1] = theplayers[slot];
            player_initiated[slot] = false;
            player_initiated[slot+1] = true;
            display_partysortpanel();
        }
        else if (player_initiated[slot] == false & player_initiated[slot+1] == true)
        {
            // down swap while empty space to move but above a player
            theplayers[slot] = theplayers[slot+1];
            player_initiated[slot+1] = false;
            player_initiated[slot] = true;
            display_partysortpanel();
        }
        else if (player_initiated[slot] == false & player_initiated[slot+1] == false)
        {
            // down swap while empty space to move but above an empty space
            display_partysortpanel();
        }
        else
        {
            // down swap while both filled
            var temp = theplayers[slot];
            theplayers[slot] = theplayers[slot + 1];
            theplayers[slot + 1] = temp;
            display_partysortpanel();
        }
    }

    /// <summary>
    /// Freeing a slot only clears its flag; the outline stays in place until overwritten, and
    /// readers skip it. The redraw brings back Create Another because a slot is now free.
    /// </summary>
    public void partySlotDeleteBtn_clicked(int slot)
    {
        Music_mgr.play_UIbeep_sound();
        if(player_initiated[slot])
        {
            player_initiated[slot] = false;
            display_partysortpanel();
        }
        else
        {
            Debug.LogError("delete button " + slot + " clicked but no player_initiated logged there");
        }
    }
    
    /// <summary>
    /// Pictures run 0–11 and stepping stops at both ends. Gender is re-read from the new picture,
    /// replacing any manual toggle.
    /// </summary>
    public void ClassPic_Plus_clicked()
    {
        if (classpic_index_selected < 11)
        {
            classpic_index_selected++;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            display_namingpanel();
        }
    }
    public void ClassPic_Minus_clicked()
    {
        if (classpic_index_selected > 0)
        {
            classpic_index_selected--;
            is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
            display_namingpanel();
        }
    }
    /// <summary>
    /// Sets gender independently of the picture; a later picture change reads gender from pic_ref
    /// again.
    /// </summary>
    public void Female_enable_click()
    {
        is_male = false;
        display_namingpanel();
    }

    public void Female_disable_click()
    {
        is_male = true;
        display_namingpanel();
    }

    /// <summary>
    /// Redraws the naming panel from the staged fields. The female-enable button shows while the
    /// candidate is male and its counterpart while female, so exactly one toggle is visible. The
    /// plus and minus buttons hide at pictures 11 and 0.
    /// </summary>
    void display_namingpanel()
    {
        HeaderText.GetComponent<Text>().text = "Choose name and appearance.";

        // Puts newname back in the field; name_changed keeps newname equal to the typed text, so a
        // redraw keeps the player's edits.
        CandidateNameTextField.GetComponent<InputField>().text = newname;
        CandidateClassText.GetComponent<Text>().text = name_ref.give_classname(class_Selected);
        CandidateImage.GetComponent<Image>().sprite = pic_ref.give_playerclass_pic(class_Selected,  classpic_index_selected);
        FemaleEnableBtn.SetActive(is_male);
        FemaleDisableBtn.SetActive(!is_male);
        ClassPicMinusBtn.SetActive((classpic_index_selected > 0));
        ClassPicPlusBtn.SetActive((classpic_index_selected < 11));

        CandidateHPText.GetComponent<Text>().text =""+ newhp;
        CandidateSPText.GetComponent<Text>().text = ""+ newsp;
        CandidateSTRText.GetComponent<Text>().text = ""+ newstr;
        CandidateDEXText.GetComponent<Text>().text = ""+ newdex;

        // Guards against both -1 (no feat) and indices past the end of feat_data.
        if (feat_selected > -1 & feat_selected < feat_data.Count)
        {
            CandidateFeatDetailText.GetComponent<Text>().text = feat_data[feat_selected].specs;
            CandidateFeatHeaderText.GetComponent<Text>().text = feat_data[feat_selected].title;
        }
        else
        {
            CandidateFeatDetailText.GetComponent<Text>().text = string.Empty;
            CandidateFeatHeaderText.GetComponent<Text>().text = "NO FEAT";
        }
    }

    /// <summary>
    /// Redraws all six slots and the departure controls. Journey Onward and its key are available
    /// only when no slot is free, and Create Another only while a slot is free, so exactly one of
    /// the two is offered.
    /// </summary>
    void display_partysortpanel()
    {
        bool emptyslotpresent = false;

        HeaderText.GetComponent<Text>().text = "CLICK ON A PIC TO SEE STATS";

        for (int i = 0; i < 6; i++)
        {
            // Slot 0 has no up button and slot 5 no down button, which keeps the swap handlers
            // within range.
            SlotUPBtns[i].SetActive((i > 0));
            SlotDownBtns[i].SetActive((i < 5));

            if (player_initiated[i])
            {
                MemberPics[i].SetActive(true);
                MemberPics[i].GetComponent<Image>().sprite = pic_ref.give_playerclass_pic(theplayers[i].plclass, theplayers[i].picindex);
                MemberNameTexts[i].GetComponent<Text>().text = string.Empty + theplayers[i].plname;
                SlotDeleteBtns[i].SetActive(true);
            }
            else
            {
                MemberPics[i].SetActive(false);
                MemberNameTexts[i].GetComponent<Text>().text = "--FREE--";
                SlotDeleteBtns[i].SetActive(false);
                emptyslotpresent = true;
            }
        }

        JourneyOnwardBtn.SetActive(!emptyslotpresent);
        CreateAnotherBtn.SetActive(emptyslotpresent);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("add another", emptyslotpresent);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("journey onward", !emptyslotpresent);
    }

    /// <summary>
    /// Drops the current candidate and returns to the roll panel; the staged values remain until
    /// the next roll overwrites them.
    /// </summary>
    public void DismissAndRerollCharBtn_clicked()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        Music_mgr.play_turnpage_sound();
        CharRollPanel.SetActive(true);
        CharNamingPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("char creation roll");
    }

    public void RerollNameBtn_clicked()
    {
        Music_mgr.play_turnpage_sound();
        roll_a_name_and_displaynamingpanel();
    }

    /// <summary>
    /// Draws a random uppercased name and retries while a filled slot already uses it. Each retry
    /// raises safetycounter and recurses; once the counter reaches 100 it settles on a fixed
    /// fallback name and only redraws the panel. On success it redraws and then runs name_changed
    /// so the add button and warning match the new name.
    /// </summary>
    void roll_a_name_and_displaynamingpanel()
    {
        newname = name_ref.playerrandomnames[UnityEngine.Random.Range(0, name_ref.playerrandomnames.Count)].ToUpper();

        bool succeed = true;
        for (int scani = 0; scani < 6; scani++)
        {
            if (player_initiated[scani])
            {
                // there is a char that's not empty
                if (theplayers[scani].plname.Equals(newname))
                { succeed = false; }
            }
        }
        if (!succeed)
        {
            // a char with that name already exists
            safetycounter++;
            // The counter starts at 1 from AcceptBtn_clicked, so at most 99 duplicate draws happen
            // before the fallback is used.
            if (safetycounter < 100)
            { roll_a_name_and_displaynamingpanel(); }
            else
            {
                // well, enough is enough. we got a duplicate name, yes, just type in your own
                newname = "dummy";
                Debug.LogWarning("could not find a free name in 100 attempts.");
                display_namingpanel();
            }
        }
        else
        {
            display_namingpanel();
            name_changed();
        }
    }

    /// <summary>
    /// Full reset for a fresh party. It empties all slots, sets the feat filter back to ALL, hides
    /// accept, shows the header panel and clears the fixed-party choice before the normal start
    /// screen.
    /// </summary>
    public void reset_and_show_charcreation_start() //same as show, but also "full-resets" for create-another only...
    {
        clear_players();
        feat_category = "ALL";
        AcceptBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("accept char", false);
        CharGenHeaderPanel.SetActive(true);
        fixedparty_chosen = -1;
        show_charcreation_start();
    }

    /// <summary>
    /// Shows the roll panel for the next member. If the feat-category achievement reward is active
    /// for the current special tag, the selective roll panel with its category label replaces the
    /// plain roll button.
    /// </summary>
    public void show_charcreation_start()
    {
        SceneMgr.GetComponent<SceneManagement>().set_safety_key_state();
        LoadingPopupPanel.SetActive(false);
        AcceptBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("accept char", false);
        var msgdesc = create_list("first", "second", "third", "fourth", "fifth", "sixth");
        var msgind = 0;
        for (int i = 0; i < 6; i++)
        {
            if (player_initiated[i])
            { msgind++; }
        }
        // msgind equals the number of filled slots; with two filled, the header reads 'ROLL your
        // third character'.
        HeaderText.GetComponent<Text>().text = "ROLL your " + msgdesc[msgind] + " character";
        HPText.GetComponent<Text>().text = "---";
        SPText.GetComponent<Text>().text = "---";
        STRText.GetComponent<Text>().text = "---";
        DEXText.GetComponent<Text>().text = "---";
        CharGenClassPanel.SetActive(false);
        CharGenFeatPanel.SetActive(false);
        CharNamingPanel.SetActive(false);
        PartySortPanel.SetActive(false);
        FixedPartiesPanel.SetActive(false);
        CharRollPanel.SetActive(true);
        CancelWarningPanel.SetActive(false);
        string specialname = DM.GetComponent<SaveLoadScript>().what_is_specialtag(false);
        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_featcat_reward_triggered(specialname))
        {
            RegularRollBtn.SetActive(false);
            SelectiveRollPanel.SetActive(true);
            show_featcat_text();
        }
        else
        {
            RegularRollBtn.SetActive(true);
            SelectiveRollPanel.SetActive(false);
        }
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("char creation roll");
    }

    /// <summary>
    /// Advances feat_category to the next entry of feat_cat_list and wraps after the last back to
    /// 'ALL'; an unknown value is reset to 'ALL'. With the shown table, the cycle is ALL, ANCESTRY,
    /// RICHES, POWERS, PHYSICAL, MENTAL, FREAK, DAMAGE.
    /// </summary>
    public void next_feat_category_click() // selective feat roll
    {
        if (feat_cat_list.Contains(feat_category))
        {
            var new_cat_id = feat_cat_list.IndexOf(feat_category) + 1;
            if (feat_cat_list.Count <= new_cat_id)
            { new_cat_id = 0; }
            feat_category = feat_cat_list[new_cat_id];
        }
        else
        {
            Debug.LogWarning("unknown feat category: " + feat_category);
            feat_category = "ALL";
        }
        Music_mgr.play_turnpage_sound();
        show_featcat_text();
    }

    void show_featcat_text()
    {
        FeatCatText.GetComponent<Text>().text = string.Empty + feat_category.ToUpper();
    }

    /// <summary>
    /// Sets each of the four offered feats to a red cross if the class's short name is on its
    /// forbid list, or to a clickable button otherwise. It rebuilds feats_classfit and
    /// feats_possible from scratch. All ticks are cleared, so a caller that wants a tick sets it
    /// afterwards. class_Selected must be 0–8 here.
    /// </summary>
    void display_featbuttons()
    {
        feats_possible = 0;
        feats_classfit = new List<bool>();
        // forbid_playerclasses holds these short names, so this table and the feat lists must use
        // the same codes.
        var short_classname = game_data.shortnames_for_playerclasses[class_Selected];
        for (int fci=0; fci<4; fci++)
        {
            if (feat_data[the_feats_selectable[fci]].forbid_playerclasses.Contains(short_classname))
            {
                FeatChoiceBtns[fci].SetActive(false);
                FeatChoiceRedcrosses[fci].SetActive(true);
                FeatChoiceTicks[fci].SetActive(false);
                feats_classfit.Add(false);
                SceneMgr.GetComponent<SceneManagement>().change_key_active("choose feat " + fci, false);
            }
            else
            {
                feats_possible++;
                feats_classfit.Add(true);
                FeatChoiceBtns[fci].SetActive(true);
                FeatChoiceRedcrosses[fci].SetActive(false);
                FeatChoiceTicks[fci].SetActive(false);
                SceneMgr.GetComponent<SceneManagement>().change_key_active("choose feat " + fci, true);
            }
        }
    }

    /// <summary>
    /// Records the feat in the clicked slot. For an allowed feat, display_featbuttons first resets
    /// all four slots; then this slot gets a tick instead of its button and accepting is enabled. A
    /// forbidden slot only logs an error.
    /// </summary>
    public void feat_clicked(int slotindex)
    {
        Music_mgr.play_UIbeep_sound();
        feat_selected = the_feats_selectable[slotindex];
        if (feats_classfit[slotindex])
        {
            display_featbuttons();
            AcceptBtn.SetActive(true);
            SceneMgr.GetComponent<SceneManagement>().change_key_active("accept char", true);
            HeaderText.GetComponent<Text>().text = "Join the party if you wish now";
            FeatChoiceTicks[slotindex].SetActive(true);
            FeatChoiceBtns[slotindex].SetActive(false);
        }
        else
        {
            Debug.LogError("feat " + slotindex + " should not have been clickable, nota class fit!");
        }
    }

    /// <summary>
    /// Switches the class: it clears the feat, rolls a picture 0–5 and reads gender from it, then
    /// redraws the class and feat slots. If none of the four feats suits the class, the candidate
    /// can be accepted at once with no feat. Otherwise accept stays hidden until a feat is clicked.
    /// </summary>
    public void ClassChoiceClicked(int classid)
    {
        Music_mgr.play_UIbeep_sound();
        class_Selected = classid;
        feat_selected = -1; // a feat picked for the previous class may be forbidden for this one
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        is_male = pic_ref.confirm_playerclass_male(class_Selected, classpic_index_selected);
        display_classes();
        display_featbuttons();
        if (feats_possible > 0)
        {
            AcceptBtn.SetActive(false);
            SceneMgr.GetComponent<SceneManagement>().change_key_active("accept char", false);
            HeaderText.GetComponent<Text>().text = "Now choose a character feature";
        }
        else
        {
            HeaderText.GetComponent<Text>().text = "Join the party if you wish now";
            AcceptBtn.SetActive(true);
            SceneMgr.GetComponent<SceneManagement>().change_key_active("accept char", true);
        }
    }

    /// <summary>
    /// Moves from rolling to naming. Keys are locked, the name retry counter starts at 1 and a
    /// random name is drawn, then the key state becomes 'char naming'.
    /// </summary>
    public void AcceptBtn_clicked()
    {
        SceneMgr.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
        CharRollPanel.SetActive(false);
        CharNamingPanel.SetActive(true);
        safetycounter = 1;

        Music_mgr.play_turnpage_sound();
        roll_a_name_and_displaynamingpanel();
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("char naming");
    }

    /// <summary>
    /// Commits the named candidate and shows the sort panel; the sort redraw decides whether Create
    /// Another or Journey Onward appears.
    /// </summary>
    public void AddToPartyBtn_clicked()
    {
        SceneMgr.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
        Music_mgr.play_UIbeep_sound();
        accept_person_and_supplement_stats();
        PartySortPanel.SetActive(true);
        CharNamingPanel.SetActive(false);
        display_partysortpanel();
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("char sorting");
    }

    /// <summary>
    /// True when any filled slot already holds feat 45, the ZOMOK APPRENTICE entry. Scan order does
    /// not matter, since any match sets the result.
    /// </summary>
    private bool already_a_Zomok_apprentice()
    {
        bool result = false;
        for (int i = 5; i > -1; i--)
        {
            if (player_initiated[i])
            {
                if (theplayers[i].plchosenfeat == 45)
                {
                    result = true;
                }
            }
        }
        if (result)
        {
            Debug.Log("rolling feat and determined that Zomok apprentice is already taken!");
        }
        return result;
    }

    /// <summary>
    /// Rolls a new candidate: three hidden factors, stats derived from them, class buttons enabled
    /// by thresholds, and four distinct weighted feats. The class resets to -1, so every feat shows
    /// a cross until a class is picked.
    /// </summary>
    public void rollBtn_clicked()
    {
        SceneMgr.GetComponent<SceneManagement>().change_key_state("no longer keys accepted");
        Music_mgr.play_turnpage_sound();
        AcceptBtn.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("accept char", false);

        class_Selected = -1;
        classpic_index_selected = UnityEngine.Random.Range(0, 6);
        feat_selected = -1;
        HeaderText.GetComponent<Text>().text = "Now choose your class";
        // First draws are 10–114. If the sum falls outside 140–180, all three are redrawn from
        // 10–99, and the loop exits only with a sum from 140 to 180 inclusive.
        physicalfactor = UnityEngine.Random.Range(10, 115);
        psychfactor = UnityEngine.Random.Range(10, 115);
        nimblefactor = UnityEngine.Random.Range(10, 115);
        while ((physicalfactor + psychfactor + nimblefactor) < 140 || (physicalfactor + psychfactor + nimblefactor) > 180)
        {
            physicalfactor = UnityEngine.Random.Range(10, 100);
            psychfactor = UnityEngine.Random.Range(10, 100);
            nimblefactor = UnityEngine.Random.Range(10, 100);
        }

        // Integer maths: physical 90 and nimble 65 give STR (70+90)/10 = 16 and DEX 13. HP is 55 +
        // 90*6/10 + 65*1.5/10 = 55 + 54 + 9.75, truncated to 118.
        newstr = (70 + physicalfactor) / 10;
        newdex = (70 + nimblefactor) / 10;
        newhp = (int)(55 + physicalfactor * 6 / 10 + nimblefactor * 1.5f / 10);
        // SP is 2–5 for psych 20 or less. Above 20 it is 15 plus 0–9 plus 0.4 per point over 20;
        // psych 50 gives 27–36.
        newsp = 2 + UnityEngine.Random.Range(0, 4);
        if (psychfactor > 20)
        {
            newsp = (int)(15 + UnityEngine.Random.Range(0, 10) + (psychfactor - 20) * 0.4f);
        }
        HPText.GetComponent<Text>().text = "" + newhp;
        SPText.GetComponent<Text>().text = "" + newsp;
        STRText.GetComponent<Text>().text = "" + newstr;
        DEXText.GetComponent<Text>().text = "" + newdex;
        CharGenClassPanel.SetActive(true);
        display_classes();

        // now giving you the 4 feats
        the_feats_selectable = new List<int>();
        // This local counter caps the feat search at about 10000 passes and is separate from the
        // safetycounter field used for names.
        int safetycounter = 1;
        while ((the_feats_selectable.Count < 4) & safetycounter < 10000)
        {
            // Weighted pick: addme is 1 to totalfeatchances - 1, and chances are subtracted
            // walking up from index 0 until the current feat's chance covers the rest. For
            // example, with chances 0, 80, 125 and addme 150, the walk skips index 0, subtracts 80
            // at index 1 leaving 70, and stops at index 2.
            var addme = UnityEngine.Random.Range(1, totalfeatchances);
            int i = 0;
            while (feat_data[i].chance < addme)
            {
                addme -= feat_data[i].chance;
                i++;
                // Running past the end restarts the walk at index 0 with a fresh draw.
                if (i > feat_data.Count - 1)
                {
                    addme = UnityEngine.Random.Range(0, totalfeatchances);
                    i = 0;
                }
                // Restarts when the landing feat's chance is below 1 (a locked feat), or when it
                // is ZOMOK APPRENTICE and a filled slot already has it. & binds tighter than |, so
                // the party check applies only to that title.
                if ((feat_data[i].chance >= addme) && ((feat_data[i].chance < 1) | (already_a_Zomok_apprentice() == true) & feat_data[i].title.Equals("ZOMOK APPRENTICE")))
                {
                    addme = UnityEngine.Random.Range(0, totalfeatchances);
                    i = 0;
                }
            }
            safetycounter++;
            bool succeed = true;
            // A feat already offered is not added again; the outer loop rolls another.
            if (the_feats_selectable.Count > 0)
            {
                for (int x = the_feats_selectable.Count, j = 0; j < x; j++)
                {
                    if (the_feats_selectable[j] == i)
                    {
                        succeed = false;
                    }
                }
            }
            // With a filter other than ALL, only feats whose category equals it are kept, so a
            // small category needs more passes to fill four offers.
            if (!feat_category.Equals("ALL") && !feat_category.Equals(string.Empty + feat_data[i].category))
            {
                succeed = false;
            }
            if (succeed)
            {
                the_feats_selectable.Add(i);
            }
        }
        // Any offers still missing are filled with random indices 1–29, all from the
        // always-present part of the table, without the category or repeat tests above.
        while (the_feats_selectable.Count < 4)
        {
            the_feats_selectable.Add(UnityEngine.Random.Range(1, 30));
            Debug.Log("issue not finding enough suitable feats for category " + feat_category + ", randomly added one.");
        }
        CharGenFeatPanel.SetActive(true);
        // All four offers start crossed out with their keys disabled; display_featbuttons enables
        // the allowed ones once a class is clicked.
        for (int x = the_feats_selectable.Count, j = 0; j < x; j++)
        {
            FeatChoiceBtns[j].SetActive(false);
            FeatChoiceRedcrosses[j].SetActive(true);
            FeatChoiceTicks[j].SetActive(false);
            FeatHeaderTexts[j].GetComponent<Text>().text = feat_data[the_feats_selectable[j]].title;
            FeatDetailTexts[j].GetComponent<Text>().text = feat_data[the_feats_selectable[j]].specs;
            SceneMgr.GetComponent<SceneManagement>().change_key_active("choose feat " + j, false);
        }
        SceneMgr.GetComponent<SceneManagement>().slow_change_key_state("char creation roll");
    }

    /// <summary>
    /// Shows either the class button or its red cross, and enables the matching hotkey to agree.
    /// </summary>
    void set_class_btns(bool able, int theclass)
    {
        ClassChoiceBtns[theclass].SetActive(able);
        ClassChoiceRedcrosses[theclass].SetActive(!able);
        SceneMgr.GetComponent<SceneManagement>().change_key_active("choose class " + theclass, able);
    }

    /// <summary>
    /// Enables each class whose thresholds the staged stats pass. STR 13 with DEX 10 allows fighter
    /// (STR &gt; 12, DEX &gt; 9) but not archer (DEX &gt; 12). Caster classes depend only on SP:
    /// monk &gt; 20, cleric &gt; 24, druid &gt; 28, mage &gt; 30. The chosen class, if any, shows a
    /// tick instead of its button.
    /// </summary>
    void display_classes()
    {
        for (int i = 0; i < 9; i++)
        {
            ClassChoiceTicks[i].SetActive(false);
        }

        set_class_btns(newstr > 12 & newdex > 9, 0); //Fighter
        set_class_btns(newstr > 14 & newdex > 7, 1); //Barbarian
        set_class_btns(newstr > 9 & newdex > 11, 2); //Ranger
        set_class_btns(newstr > 12 & newdex > 12, 3); //Archer
        set_class_btns(newstr > 8 & newdex > 13, 4); //Rogue
        set_class_btns(newsp > 20, 5); //Monk
        set_class_btns(newsp > 24, 6); //Cleric
        set_class_btns(newsp > 30, 7); //Mage
        set_class_btns(newsp > 28, 8); //Druid

        if (class_Selected > -1)
        {
            ClassChoiceTicks[class_Selected].SetActive(true);
            ClassChoiceBtns[class_Selected].SetActive(false);
        }
    }

    /// <summary>
    /// Builds feat_data, totalfeatchances and feat_cat_list. Entry order defines the feat indices
    /// used by code, such as 5 and 6 for the inheritances, 45 for the one-per-party check and many
    /// more in the fixed parties. Entries must therefore not be reordered or removed.
    /// Achievement-gated feats are always added, with chance 0 while locked, which keeps indices
    /// stable and keeps rolling from offering them.
    /// </summary>
    public void initiate_feats()
    {
        feat_category = "ALL";
        feat_data = new List<feat_specs>();
        // Index 0 is a placeholder with chance 0 that every class is forbidden; the roll's walk
        // passes over it, and the totals start at index 1.
        feat_data.Add(new feat_specs("dont use", 0, "dummy", "no effect\nwhatsoever",
        create_list("fi", "ba", "ra", "ar", "ro", "mo", "cl", "ma", "dr")));
        feat_data.Add(new feat_specs("ANCESTRY", 80, "ELVEN ANCESTRY", "DEX+, SPEED+\nEVA+, SP+, HP-",
        create_list("ba")));
        feat_data.Add(new feat_specs("ANCESTRY", 125, "DWARVISH ANCESTRY", "STR+, HP++, RES+, SPEED-\nSP-, GOLD+, GEAR+, SKILL",
        create_list("ar", "ro", "ma")));
        feat_data.Add(new feat_specs("ANCESTRY", 55, "ORCISH ANCESTRY", "STR+, HP+, RES++\nSP---, SKILLS",
        create_list("ar", "ro", "ma", "cl")));
        feat_data.Add(new feat_specs("RICHES", 120, "NOBLE ORIGIN", "GOLD+++\nGEAR++",
        create_list("ba", "ro", "mo", "dr")));
        // Two entries share the title INHERITANCE and differ only in specs, so code picks them by
        // index: 5 for armour, 6 for ring or amulet.
        feat_data.Add(new feat_specs("RICHES", 30, "INHERITANCE", "ONE SPECIAL\nPIECE OF ARMOR",
        create_list()));
        feat_data.Add(new feat_specs("RICHES", 30, "INHERITANCE", "SPECIAL RING\nOR AMULET",
        create_list()));
        feat_data.Add(new feat_specs("POWERS", 20, "RIGHTEOUSNESS", "WEAPON BONUS VS. UNDEAD\n+EXORCISE +DIV.EMP. FOR CLERIC/MONK",
        create_list("ba", "ro")));
        feat_data.Add(new feat_specs("PHYSICAL", 140, "PHYSIQUE", "STR+, DEX+\nHP+",
        create_list("cl", "ma")));
        feat_data.Add(new feat_specs("MENTAL", 60, "INTELLECT", "SP++, PERCEPTION+\nIDENTIFY+",
        create_list("ba", "fi")));
        feat_data.Add(new feat_specs("PHYSICAL", 115, "TOUGHNESS", "RESIST\nFIRE, COLD, ELEC ++",
        create_list("cl", "ma")));
        feat_data.Add(new feat_specs("FREAK", 40, "ANTINODE", "SP ---\nRESIST MAGIC +++",
        create_list("cl", "ma", "dr")));
        feat_data.Add(new feat_specs("PHYSICAL", 30, "SWIFTNESS", "SPEED++\nEVADE+",
        create_list()));
        feat_data.Add(new feat_specs("RICHES", 45, "PROTEGE", "SKILLS+\nSPELLS+",
        create_list()));
        feat_data.Add(new feat_specs("DAMAGE", 65, "BATTLEHARDY", "WEAPON\nPROFICIENCY ++",
        create_list()));
        feat_data.Add(new feat_specs("DAMAGE", 45, "SUREHANDED", "CRITICAL HIT\nCHANCE ++",
        create_list("ba", "cl", "ma", "dr")));
        feat_data.Add(new feat_specs("POWERS", 75, "MENACE", "RAGE\nSKILL ++",
        create_list("ra", "ar", "ro", "mo", "cl", "ma", "dr")));
        feat_data.Add(new feat_specs("POWERS", 30, "BLACK SHEEP", "SHADOW SHIFT\nSKILL ++",
        create_list("fi", "ba", "ra", "ar", "mo", "cl", "ma", "dr")));
        feat_data.Add(new feat_specs("POWERS", 45, "IMMUNITY", "RESIST\nPOISON ++++",
        create_list()));
        feat_data.Add(new feat_specs("PHYSICAL", 35, "BODYCONTROL", "RESIST SLEEP ++++\nRESIST PARALYSIS ++++\nHARDER TO STUN",
        create_list()));
        feat_data.Add(new feat_specs("DAMAGE", 10, "DYNAMO", "LIGHTNING DAMAGE FOR:\nUNARMED++++ MELEE++ RANGED+\nMAGIC RESIST----",
        create_list()));
        feat_data.Add(new feat_specs("MENTAL", 12, "NODEMASTER", "SP REGENERATION++\nSPEED-, EVADE-, POISON RESIST--",
        create_list("fi", "ba", "ra", "ar", "ro")));
        feat_data.Add(new feat_specs("ANCESTRY", 14, "TROLL ANCESTRY", "STR+++, HP/REGEN+++\nSP--, SPEED--, EVADE--, DEX--",
        create_list("ra", "ar", "ro", "mo", "cl", "ma")));
        feat_data.Add(new feat_specs("FREAK", 6, "CARRIE", "IGNITE SPELL+++\nSP++, SPEED----",
        create_list("fi", "ba", "ra", "ar", "ro", "mo", "cl")));
        feat_data.Add(new feat_specs("MENTAL", 30, "NERD", "IDENTIFY SKILL++++\nSTR-, EVADE-",
        create_list("fi", "ba")));
        feat_data.Add(new feat_specs("ANCESTRY", 19, "HALFLING ANCESTRY", "MANY SKILLS++, HP--\nSTR--, DEX/EVADE+",
        create_list("ba", "ra", "ar", "cl", "ma")));
        feat_data.Add(new feat_specs("ANCESTRY", 9, "GNOME ANCESTRY", "SKILLS+++, HP---,\nSTR---, DEX/SPEED/EVADE++",
        create_list("fi", "ba", "ra", "ar")));
        feat_data.Add(new feat_specs("PHYSICAL", 28, "STONE SKIN", "ARMOR++\nSPEED-, EVADE--",
        create_list()));
        feat_data.Add(new feat_specs("FREAK", 7, "PRESIDENTIAL CANDIDATE", "BACKSTAB+, EVADE++, TAUNT++\nACCURACY----, NO JEWELRY",
        create_list("fi", "ba", "ra", "ar", "mo", "cl", "ma", "dr")));
        feat_data.Add(new feat_specs("DAMAGE", 5, "FROST HANDS", "COLD DAMAGE (ONLY UNARMED)\nNO GLOVES ALLOWED, DEX--\nFIRE RESIST--- COLD RESIST+++",
        create_list()));
        feat_data.Add(new feat_specs("POWERS", 35, "TREE HUGGER", "NATURE ALLY SKILL++\nNO NECKLACES, NO SHOES",
        create_list()));
        // now those only get unlocked if some achievements are held
        var specialname = DM.GetComponent<SaveLoadScript>().what_is_specialtag(false);
        // From here, each feat's chance depends on an achievement for the current special tag. The
        // locked and unlocked entries share title, category, specs and forbid list.
        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_bloodlust_reward_triggered(specialname))
        {
            feat_data.Add(new feat_specs("POWERS", 45, "BLOOD LUST", "7%/5%/3% LIFESTEAL (UNARMED/MELEE/RANGED)\nLIFEDRAIN DAMAGE++, L/D RESIST+, EVASION---\nNO VS.UNDEAD BENEFITS. EVER.",
        create_list()));
        }
        else
        {
            feat_data.Add(new feat_specs("POWERS", 0, "BLOOD LUST", "7%/5%/3% LIFESTEAL (UNARMED/MELEE/RANGED)\nLIFEDRAIN DAMAGE++, L/D RESIST+, EVASION---\nNO VS.UNDEAD BENEFITS. EVER.",
        create_list()));
        }
        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_dragonblood_reward_triggered(specialname))
        {
            feat_data.Add(new feat_specs("POWERS", 35, "DRAGON BLOOD", "SUMMON DRAGON SKILL+\nHP++, HP REGEN+\nCOLD RESIST----",
        create_list()));
        }
        else
        {
            feat_data.Add(new feat_specs("POWERS", 0, "DRAGON BLOOD", "SUMMON DRAGON SKILL+\nHP++, HP REGEN+\nCOLD RESIST----",
        create_list()));
        }
        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_shopdiscount_reward_triggered(specialname))
        {
            feat_data.Add(new feat_specs("RICHES", 55, "FAMOUS CHAMPION", "SUPER DISCOUNTED\nITEM PURCHASES\nBUT EVASION---",
        create_list()));
        }
        else
        {
            feat_data.Add(new feat_specs("RICHES", 0, "FAMOUS CHAMPION", "SUPER DISCOUNTED\nITEM PURCHASES\nBUT EVASION---",
        create_list()));
        }
        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_juggernaught_reward_triggered(specialname))
        {
            feat_data.Add(new feat_specs("POWERS", 45, "JUGGERNAUGHT", "STR++++, HP+++\nREPULSION++, RAGE++, BERS/WILL++\nNO RINGS, ZERO EVASION B/F ITEMS",
            create_list("ar", "ro", "mo", "cl", "ma", "dr")));
        }
        else
        {
            feat_data.Add(new feat_specs("POWERS", 0, "JUGGERNAUGHT", "STR++++, HP+++\nREPULSION++, RAGE++, BERS/WILL++\nNO RINGS, ZERO EVASION B/F ITEMS",
            create_list("ar", "ro", "mo", "cl", "ma", "dr")));
        }
        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_displaced_reward_triggered(specialname))
        {
            feat_data.Add(new feat_specs("POWERS", 35, "DISPLACED", "SH/SHIFT+, NIMBLE++, SPRINT++\nHP---, DEX++, EVADE+++\nZERO RESIST LI/FI/CO/MA B/F ITEMS",
            create_list()));
        }
        else
        {
            feat_data.Add(new feat_specs("POWERS", 0, "DISPLACED", "SH/SHIFT+, NIMBLE++, SPRINT++\nHP---, DEX++, EVADE+++\nZERO RESIST LI/FI/CO/MA B/F ITEMS",
            create_list()));
        }

        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_gifted_reward_triggered(specialname))
        {
            feat_data.Add(new feat_specs("PHYSICAL", 65, "GIFTED", "HP+\nSP+",
            create_list()));
        }
        else
        {
            feat_data.Add(new feat_specs("PHYSICAL", 0, "GIFTED", "HP+\nSP+",
            create_list()));
        }

        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_darklord_reward_triggered(specialname))
        {
            feat_data.Add(new feat_specs("POWERS", 35, "DARK LORD", "W/RAY+, S/DEMON+, DARK CHAN.+\nSP++, DEX--, NO SECOND RING\nZERO RES. LIFEDRAIN B/F ITEMS",
            create_list("fi", "ba", "ra", "ar", "ro", "mo", "cl")));
        }
        else
        {
            feat_data.Add(new feat_specs("POWERS", 0, "DARK LORD", "W/RAY+, S/DEMON+, DARK CHAN.+\nSP++, DEX--, NO SECOND RING\nZERO RES. LIFEDRAIN B/F ITEMS",
            create_list("fi", "ba", "ra", "ar", "ro", "mo", "cl")));
        }
        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_bookworm_reward_triggered(specialname))
        {
            feat_data.Add(new feat_specs("MENTAL", 55, "BOOKWORM", "MAGIC LORE+++, STR--\nMONSTER LORE+++, DEX--\nCRIT RESIST--, EVASION--",
            create_list("fi", "ba", "ar")));
        }
        else
        {
            feat_data.Add(new feat_specs("MENTAL", 0, "BOOKWORM", "MAGIC LORE+++, STR--\nMONSTER LORE+++, DEX--\nCRIT RESIST--, EVASION--",
            create_list("fi", "ba", "ar")));
        }

        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_apothecary_reward_triggered(specialname))
        {
            feat_data.Add(new feat_specs("DAMAGE", 15, "APOTHECARY", "HP-(-),  POISON DAMAGE FOR:\nUNARMED++++ MELEE++ RANGED+\nFIRE RES. HALVED, NO SHIELD SLOT",
            create_list("ba", "ar", "ma", "cl")));
        }
        else
        {
            feat_data.Add(new feat_specs("DAMAGE", 0, "APOTHECARY", "HP-(-),  POISON DAMAGE FOR:\nUNARMED++++ MELEE++ RANGED+\nFIRE RES. HALVED, NO SHIELD SLOT",
            create_list("ba", "ar", "ma", "cl")));
        }

        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_goldobsession_reward_triggered(specialname))
        {
            feat_data.Add(new feat_specs("FREAK", 25, "OBSESSED DWARF", "STR+, HP+\nPARTY FINDS MUCH MORE GOLD\nPARTY LOSES GOLD EACH STEP/REST",
            create_list("ar", "ro", "ma")));
        }
        else
        {
            feat_data.Add(new feat_specs("FREAK", 0, "OBSESSED DWARF", "STR+, HP+\nPARTY FINDS MUCH MORE GOLD\nPARTY LOSES GOLD EACH STEP/REST",
            create_list("ar", "ro", "ma")));
        }

        // These later feats are gated by a named achievement rather than a dedicated reward
        // method.
        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_specific_achievement_complete("'AEDUI SENATOR' BIRTH FEAT", specialname, false))
        {
            feat_data.Add(new feat_specs("ANCESTRY", 35, "AEDUI SENATOR", "NAT/ALLY++, SU/GOLEM+\nSP++, SP REGEN-----\nNO DARK CHAN.(EVER)",
            create_list("fi", "ba", "ra", "ar", "ro", "mo", "cl", "ma")));
        }
        else
        {
            feat_data.Add(new feat_specs("ANCESTRY", 0, "AEDUI SENATOR", "NAT/ALLY++, SU/GOLEM+\nSP++, SP REGEN-----\nNO DARK CHAN.(EVER)",
            create_list("fi", "ba", "ra", "ar", "ro", "mo", "cl", "ma")));
        }

        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_specific_achievement_complete("'SYMBIANT' BIRTH FEAT", specialname, false))
        {
            feat_data.Add(new feat_specs("MENTAL", 25, "SYMBIANT", "CAN EQUIP ANY INSIGNIA\nSP--, HP-, HALF RESISTANCE VS:\nCRIT, POISON, PARALYSIS",
            create_list()));
        }
        else
        {
            feat_data.Add(new feat_specs("MENTAL", 0, "SYMBIANT", "CAN EQUIP ANY INSIGNIA\nSP--, HP-, HALF RESISTANCE VS:\nCRIT, POISON, PARALYSIS",
            create_list()));
        }

        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_specific_achievement_complete("'SOUL HARVESTER' BIRTH FEAT", specialname, false))
        {
            feat_data.Add(new feat_specs("POWERS", 20, "SOUL HARVESTER", "LIFESTEAL++, DURING FIGHTS:\nPER KILL: 5% HP, 5% SP, +2 SPEED\nNO TORSO ARMOR, ZERO NIMBLE/DODGE",
            create_list()));
        }
        else
        {
            feat_data.Add(new feat_specs("POWERS", 0, "SOUL HARVESTER", "LIFESTEAL++, DURING FIGHTS:\nPER KILL: 5% HP, 5% SP, +2 SPEED\nNO TORSO ARMOR, ZERO NIMBLE/DODGE",
            create_list()));
        }

        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_specific_achievement_complete("'FOUL ONE' BIRTH FEAT", specialname, false))
        {
            feat_data.Add(new feat_specs("FREAK", 15, "FOUL ONE", "L/DRAIN DAM+, L/DRAIN RES++\nSUMMONS UNDEAD, HP-\nSUFFERS HOLY CHANT, NEEDS 2x XP",
            create_list("mo", "cl")));
        }
        else
        {
            feat_data.Add(new feat_specs("FREAK", 0, "FOUL ONE", "L/DRAIN DAM+, L/DRAIN RES++\nSUMMONS UNDEAD, HP-\nSUFFERS HOLY CHANT, NEEDS 2x XP",
            create_list("mo", "cl")));
        }

        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_specific_achievement_complete("'ZOMOK APPRENTICE' BIRTH FEAT", specialname, false))
        {
            // ZOMOK APPRENTICE lands at index 45, the value already_a_Zomok_apprentice checks to
            // allow only one per party.
            feat_data.Add(new feat_specs("POWERS", 10, "ZOMOK APPRENTICE", "MAX 1 PER PARTY\nSU/DRAGON+++, ZERO COLD RES.\nSHADOWSHIFT++, LIFESTEAL+",
            create_list()));
        }
        else
        {
            feat_data.Add(new feat_specs("POWERS", 0, "ZOMOK APPRENTICE", "MAX 1 PER PARTY\nSU/DRAGON+++, ZERO COLD RES.\nSHADOWSHIFT++, LIFESTEAL+",
            create_list()));
        }

        if (DM.GetComponent<SaveLoadScript>().AchievementRef.is_specific_achievement_complete("'EMITTER' BIRTH FEAT", specialname, false))
        {
            feat_data.Add(new feat_specs("FREAK", 75, "EMITTER", "EMITS POISONOUS GAS; NO BELTS\nLATER LEARNS TO SEND POISON BOMBS\nALL SKILL TRAINERS CHARGE HIM 20x",
            create_list()));
        }
        else
        {
            feat_data.Add(new feat_specs("FREAK", 0, "EMITTER", "EMITS POISONOUS GAS; NO BELTS\nLATER LEARNS TO SEND POISON BOMBS\nALL SKILL TRAINERS CHARGE HIM 20x",
            create_list()));
        }

        // Totals skip index 0; with every gated feat locked, only the 30 base feats at indices
        // 1–30 add to the sum.
        totalfeatchances = 0;
        var fincount = feat_data.Count;
        feat_cat_list = new List<string>();
        feat_cat_list.Add("ALL");
        for (int x = 1; x < fincount; x++)
        {
            totalfeatchances += feat_data[x].chance;
            // Categories are collected in first-seen order, which fixes the cycling order of the
            // selective roll.
            if (!feat_cat_list.Contains(feat_data[x].category))
            {
                feat_cat_list.Add(feat_data[x].category);
            }
        }
    }

    /// <summary>
    /// Fills the six slot offsets described at the dictionaries; keys 0–5 match party slot indices.
    /// </summary>
    void initiate_default_fightpositions()
    {
        default_fightpos_x[0] = 1;
        default_fightpos_y[0] = 0;
        default_fightpos_x[1] = 0;
        default_fightpos_y[1] = 1;
        default_fightpos_x[2] = 0;
        default_fightpos_y[2] = -1;
        default_fightpos_x[3] = -1;
        default_fightpos_y[3] = 2;
        default_fightpos_x[4] = -1;
        default_fightpos_y[4] = 0;
        default_fightpos_x[5] = -1;
        default_fightpos_y[5] = -2;
    }

    /// <summary>
    /// Gives each listed button the sprite chosen by ImageReferencer. It needs pic_ref, so it runs
    /// after initiate_my_stuff has fetched it.
    /// </summary>
    void choose_button_sizes()
    {

        for (int i = 0; i < to_be_sized_medium_buttons.Count; i++)
        {
            to_be_sized_medium_buttons[i].GetComponent<Image>().sprite = pic_ref.sized_medium_button();
        }
        for (int i = 0; i < to_be_sized_big_buttons.Count; i++)
        {
            to_be_sized_big_buttons[i].GetComponent<Image>().sprite = pic_ref.sized_big_button(false);
        }
        for (int i = 0; i < to_be_sized_big_buttons_LARGE.Count; i++)
        {
            to_be_sized_big_buttons_LARGE[i].GetComponent<Image>().sprite = pic_ref.sized_big_button(true);
        }
    }

    /// <summary>
    /// One-time setup, called from outside before the screens are used. References come first
    /// because every later step uses them. The on-then-off flip activates every creation object
    /// once before hiding it, which lets Unity run their Awake first. The feat table reads
    /// achievements through DM.
    /// </summary>
    public void initiate_my_stuff()
    {
        game_data = DM.GetComponent<Gamedata>();
        name_ref = DM.GetComponent<NameReferencer>();
        pic_ref = DM.GetComponent<ImageReferencer>();
        item_creator = DM.GetComponent<ItemCreator>();
        insignia_creator = DM.GetComponent<InsigniaCreator>();
        party = DM.GetComponent<Gamedata>().party_data;
        players = DM.GetComponent<Gamedata>().player_data;
        waction_ref = DM.GetComponent<WeaponactionsReferencer>();
        Music_mgr = SceneMgr.GetComponent<MusicMgr>();
        Popup_Mgr = SceneMgr.GetComponent<PopupManager>();
        initiate_fixed_partychallenges();
        flip_all_setactives(true); //otherwise wasn't loaded
        flip_all_setactives(false);
        choose_button_sizes();
        initiate_feats();
        initiate_default_fightpositions();
    }

    /// <summary>
    /// Switches to the fixed-challenge panel, hides the other creation panels and the header, and
    /// shows challenge 0.
    /// </summary>
    public void show_fixed_party_challenges()
    {
        CharGenClassPanel.SetActive(false);
        CharGenFeatPanel.SetActive(false);
        CharNamingPanel.SetActive(false);
        PartySortPanel.SetActive(false);
        FixedPartiesPanel.SetActive(true);
        CharRollPanel.SetActive(false);
        CancelWarningPanel.SetActive(false);
        SceneMgr.GetComponent<SceneManagement>().change_key_state("chargen fixedparty");
        CharGenHeaderPanel.SetActive(false);
        LoadingPopupPanel.SetActive(false);
        fixedparty_chosen = 0;
        display_fixedparty();
    }

    /// <summary>
    /// Builds difficulty_names and the ten challenges in display order. Image IDs 0–9 match list
    /// positions, and each record_name must equal a branch key in accept_fixedparty.
    /// </summary>
    void initiate_fixed_partychallenges()
    {
        difficulty_names = create_list("", "VERY EASY", "EASY", "NORMAL", "HARD", "VERY HARD", "SPARTA", "LOS TIBURON", "SUICIDAL");
        partyspecials = new List<fixed_party_special>();
        partyspecials.Add(new fixed_party_special("THE DRAGON FAMILY", 0, "DRAGONS", 6, 50,
            "MIXED PARTY WITH EVERYONE HAVING THE DRAGON BLOOD BIRTH FEAT (ABLE TO TRY TO SUMMON A DRAGON)."));
        partyspecials.Add(new fixed_party_special("WHY WOULD YOU VOTE FOR THIS", 1, "PRESIDENTS", 3, -1,
            "6 ROGUES WITH THE PRESIDENTIAL CANDIDATE BIRTH FEAT... AN ACQUIRED TASTE I GUESS."));
        partyspecials.Add(new fixed_party_special("FUNKY MONKEYS", 2, "MONKEYS", 6, 80,
            "6 MONKS WITH DIFFERENT POTENT BIRTH FEATS: 2xDYNAMO, 2xFROST HANDS, 1xDISPLACED, 1xRIGHTEOUSNESS."));
        // 00 is simply 0: a cap of 0 percent, not the uncapped marker -1.
        partyspecials.Add(new fixed_party_special("TROLLOLOL", 3, "TROLLS", 4, 00,
            "6 TROLL DRUIDS. NEED I SAY MORE?"));
        partyspecials.Add(new fixed_party_special("FELLOWSHIP", 4, "FELLOWSHIP", 6, 100,
            "2xHALFING ROGUE, ELVEN ARCHER, DWARF BARBARIAN, CHAMPION RANGER, INTELLECT MAGE. NICE GEAR."));
        partyspecials.Add(new fixed_party_special("DARK LORD GANG", 5, "DARK LORD", 6, 25,
            "DARK LORD DRUID, BOOKWORM MAGE, TROLL BARBARIAN, 2xORC BARBARIAN, ORC RANGER."));
        partyspecials.Add(new fixed_party_special("STRANGER", 6, "STRANGER", 6, 00,
            "DARK LORD MAGE, SUREHANDED RANGER, BOOKWORM MAGE, NERD DRUID, SWIFT ROGUE, DISPLACED BARBARIAN."));
        partyspecials.Add(new fixed_party_special("MISFITS", 7, "MISFITS", 5, 80,
            "TROLL MAGE, HALFLING BARBARIAN, JUGGERNAUGHT CLERIC, DARK LORD MONK, APOTHECARY ARCHER, ORC ROGUE."));
        partyspecials.Add(new fixed_party_special("THE CLAN", 8, "THE CLAN", 3, 50,
            "NERD FIGHTER, OBSESSED DWARF BARBARIAN, RIGHTEOUS RANGER, HALFLING ROGUE, GNOME DRUID, BOOKWORM MAGE."));
        partyspecials.Add(new fixed_party_special("THE FURIOUS SIX", 9, "THE FURIOUS SIX", 5, 100,
            "SIX FOLKS CONVINCED OF THEIR MUSICAL TALENTS, SO THEY CAN ONLY EVER CHANGE TO BARD CLASS: DWARF BARBARIAN, NOBLE MAGE, TOUGH MONK, ELVEN CLERIC, MENACE RANGER, ANTINODE ROGUE."));
    }

    /// <summary>
    /// Copies the arguments into a new list held in result_cil and returns it; each call builds a
    /// fresh list.
    /// </summary>
    private List<int> create_intlist(params int[] intlist)
    {
        result_cil = new List<int>();
        foreach(int l in intlist)
        {
            result_cil.Add(l);
        }
        return result_cil;
    }

    private List<string> create_list(params string[] stringlist)
    {
        result_cl = new List<string>();
        foreach(string l in stringlist)
        {
            result_cl.Add(l);
        }
        return result_cl;
    }

    /// <summary>
    /// Empties all six slots with fresh outlines. It only indexes the lists, so Start must already
    /// have created six entries.
    /// </summary>
    void clear_players()
    {
        for (int i = 0; i < 6; i++)
        {
            player_initiated[i] = false;
            theplayers[i] = new player_outline();
        }
    }

    /// <summary>
    /// Creates the six slot flags and outlines; everything that indexes slots 0–5 relies on this
    /// having run.
    /// </summary>
    void Start()
    {
        player_initiated = new List<bool>();
        theplayers = new List<player_outline>();

        for (int i = 0; i < 6; i++)
        {
            player_initiated.Add(false);
            theplayers.Add(new player_outline());
        }
    }

    /// <summary>
    /// Runs the scheduled sequence once, when Time.time passes sequencetrigger. The flag is cleared
    /// before acting, so the action cannot repeat on the next frame. Only 'journeyonward' is acted
    /// on; any other instruction is dropped.
    /// </summary>
    void Update()
    {
        if (going_through_timed_sequence)
        {
            if (UnityEngine.Time.time > sequencetrigger)
            {
                going_through_timed_sequence = false;
                if (sequence_instructions.Equals("journeyonward"))
                {
                    execute_journey_onward();
                }
            }
        }
    }
}
