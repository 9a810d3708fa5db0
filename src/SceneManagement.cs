using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SpriteTile;

/////////////
///////////// THIS SCRIPT STARTS THE GAME AND SWITCHES BETWEEN THE SCREENS
///////////// IT ALSO KEEPS THE KEYBOARD STATE, THE FRAME RATE AND HANDS MUSIC TO MusicMgr
/////////////
public class SceneManagement : MonoBehaviour
{
    public GameObject DM;
    public GameObject WorldMgr;
    public GameObject CharCreation;

    // The world screen and the screens whose code is not in this project. Each foreign panel
    // holds a Text that shows what was handed over.
    public GameObject WorldViewPanel;
    public GameObject FightScreenPanel;
    public GameObject NPCDialoguePanel;
    public GameObject InventoryPanel;
    public GameObject CinematicPanel;

    public bool avoid_visual_flipping = false;
    public bool force_boring_text = false;
    public bool scale_map_performance = false;
    public bool show_delay_popup = false;

    // Keyboard bindings: the state names which bindings apply, key_active which of its keys work.
    // In "safety" no key works.
    public string key_state = "safety";
    public Dictionary<string, bool> key_active = new Dictionary<string, bool>();
    private string pending_key_state = string.Empty;
    private float pending_key_state_due;
    private const float slow_key_delay = 0.2f;

    public int target_framerate = -1; // -1 is the platform default

    // What the screens that are not in this project were handed.
    public List<int> fight_mgrouptypeindices = new List<int>();
    public List<int> fight_spawnerorigins = new List<int>();
    public bool fight_sp_regen_allowed;
    public List<int> fight_obstacle_chances = new List<int>();
    public Int2 fight_floor_tile;
    public Int2 fight_feature_tile;
    public Int2 fight_special_location_tile; // (-1,-1) when there is none
    public int dialogue_npcid;
    public int inventory_playerindex;
    public bool inventory_show_loot;
    public bool inventory_no_loot;
    public string cinematic_name = string.Empty;

    private bool game_started = false;
    private bool worldview_initiated = false;

    public void change_key_state(string newstate)
    {
        // A direct change overrides a delayed one still waiting.
        pending_key_state = string.Empty;
        key_state = newstate;
    }

    /// <summary>
    /// Same as change_key_state, applied a moment later, so that the key which caused the change
    /// does not act again in the new state.
    /// </summary>
    public void slow_change_key_state(string newstate)
    {
        pending_key_state = newstate;
        pending_key_state_due = Time.time + slow_key_delay;
    }

    public void change_key_active(string key, bool active)
    {
        key_active[key] = active;
    }

    public void set_safety_key_state()
    {
        change_key_state("safety");
    }

    public void set_framerate(int fps)
    {
        target_framerate = fps;
    }

    public void play_ambience_music(int music_id)
    {
        this.GetComponent<MusicMgr>().play_ambience(music_id);
    }

    /// <summary>
    /// Leaves character creation for the world screen; a new party starts in map 0 at 137,73.
    /// </summary>
    public void go_to_worldview_from_charcreation()
    {
        CharCreation.SetActive(false);
        WorldMgr.SetActive(true);
        WorldViewPanel.SetActive(true);
        WorldInput w_input = WorldMgr.GetComponent<WorldInput>();
        if (!worldview_initiated)
        {
            worldview_initiated = true;
            w_input.initiate_my_stuff();
        }
        // enter_tilemap takes the map from party.currentmap and draws the party at posx, posy.
        Partyclass party = DM.GetComponent<Gamedata>().party_data;
        party.currentmap = 0;
        party.posx = 137;
        party.posy = 73;
        w_input.enter_tilemap(0, 137, 73, true, false);
    }

    /// <summary>
    /// Leaves character creation. There is no title screen here, so nothing else opens.
    /// </summary>
    public void CharGenCancelBtn_clicked()
    {
        this.GetComponent<PopupManager>().hide_all_panels();
        CharCreation.SetActive(false);
        change_key_state("no longer keys accepted");
    }

    public void go_to_fight_scene(List<int> mgrouptypeindices, List<int> spawnerorigins, bool sp_regen_allowed, List<int> fight_obstacle_chances, Int2 floor_tile, Int2 feature_tile, Int2 special_location_tile)
    {
        leave_worldview("fight view");
        fight_mgrouptypeindices = mgrouptypeindices;
        fight_spawnerorigins = spawnerorigins;
        fight_sp_regen_allowed = sp_regen_allowed;
        this.fight_obstacle_chances = fight_obstacle_chances;
        fight_floor_tile = floor_tile;
        fight_feature_tile = feature_tile;
        fight_special_location_tile = special_location_tile;

        MonsterReferencer mon_ref = DM.GetComponent<MonsterReferencer>();
        string fighttext = "FIGHT";
        for (int i = 0; i < mgrouptypeindices.Count; i++)
        {
            fighttext += "\n" + mon_ref.monstergroups[mgrouptypeindices[i]].displayname;
        }
        open_panel(FightScreenPanel, fighttext);
    }

    public void go_to_NPCdialogue(int npcid)
    {
        leave_worldview("dialogue view");
        dialogue_npcid = npcid;
        Partyclass party = DM.GetComponent<Gamedata>().party_data;
        NPCclass thenpc = DM.GetComponent<NPCReferencer>().give_NPC(party.currentmap, npcid);
        open_panel(NPCDialoguePanel, "TALKING TO\n" + thenpc.displayname);
    }

    /// <summary>
    /// Opens the inventory of a player; with show_loot it also shows the loot that
    /// InventoryScreenHandler was handed. The meaning of flag is not visible (always false).
    /// </summary>
    public void go_to_inventory_from_worldview(int playerindex, bool flag, bool show_loot, bool no_loot)
    {
        leave_worldview("inventory view");
        inventory_playerindex = playerindex;
        inventory_show_loot = show_loot;
        inventory_no_loot = no_loot;

        string invtext = "INVENTORY OF " + DM.GetComponent<Gamedata>().player_data[playerindex].playername;
        if (show_loot)
        {
            InventoryScreenHandler inv = this.GetComponent<InventoryScreenHandler>();
            invtext += "\nLOOT: " + inv.lootgoldgain + " gold";
            for (int i = 0; i < inv.lootitems.Count; i++)
            {
                invtext += "\n" + inv.lootitems[i].itemname;
            }
            // loot_spellbooks holds (spell id, level) pairs.
            for (int i = 0; i < inv.loot_spellbooks.Count; i++)
            {
                invtext += "\nspellbook: spell " + inv.loot_spellbooks[i].x + " level " + inv.loot_spellbooks[i].y;
            }
        }
        open_panel(InventoryPanel, invtext);
    }

    public void go_to_Wortasarrival()
    {
        leave_worldview("cinematic view");
        cinematic_name = "Wortasarrival";
        open_panel(CinematicPanel, "CINEMATIC\n" + cinematic_name);
    }

    /// <summary>
    /// What the back buttons of the fight, dialogue, inventory and cinematic screens call: closes
    /// the open panel and shows the world screen again where the party stands, walking accepted.
    /// </summary>
    public void back_to_worldview()
    {
        FightScreenPanel.SetActive(false);
        NPCDialoguePanel.SetActive(false);
        InventoryPanel.SetActive(false);
        CinematicPanel.SetActive(false);
        WorldMgr.SetActive(true);
        WorldViewPanel.SetActive(true);
        WorldInput w_input = WorldMgr.GetComponent<WorldInput>();
        w_input.accepting_mainBtn_clicks = true;
        play_ambience_music(w_input.themap.music_id);
        slow_change_key_state("walk view");
    }

    // A popup opened as the world screen is left (an achievement) stays open over the next screen.
    private void leave_worldview(string newstate)
    {
        WorldMgr.SetActive(false);
        WorldViewPanel.SetActive(false);
        change_key_state(newstate);
    }

    private void open_panel(GameObject panel, string shown)
    {
        panel.SetActive(true);
        panel.GetComponent<Text>().text = shown;
    }

    /// <summary>
    /// Runs once every component has started (MapData.Start empties map_data, so the map
    /// registry is built here), then shows character creation.
    /// </summary>
    private void start_game()
    {
        DM.GetComponent<MapData>().initiate_my_stuff();
        CharCreationHandler charcreation_handler = CharCreation.GetComponent<CharCreationHandler>();
        charcreation_handler.initiate_my_stuff();
        WorldViewPanel.SetActive(false);
        FightScreenPanel.SetActive(false);
        NPCDialoguePanel.SetActive(false);
        InventoryPanel.SetActive(false);
        CinematicPanel.SetActive(false);
        this.GetComponent<PopupManager>().hide_all_panels();
        WorldMgr.SetActive(false);
        CharCreation.SetActive(true);
        charcreation_handler.reset_and_show_charcreation_start();
    }

    void Update()
    {
        if (!game_started)
        {
            game_started = true;
            start_game();
        }
        if (pending_key_state.Length > 0 && Time.time >= pending_key_state_due)
        {
            key_state = pending_key_state;
            pending_key_state = string.Empty;
        }
    }
}
