using System.Collections.Generic;
using UnityEngine;
using SpriteTile;

/////////////
///////////// THIS SCRIPT BELONGS TO THE INVENTORY SCREEN, WHOSE OWN PLAY IS NOT IN THIS PROJECT
///////////// WorldInput HANDS THE LOOT TO IT BEFORE SWITCHING SCENE
/////////////
public class InventoryScreenHandler : MonoBehaviour
{
    public GameObject DM;

    public int lootgoldgain;
    public List<Itemclass> lootitems = new List<Itemclass>();
    public List<Int2> loot_spellbooks = new List<Int2>(); // (spell id, level)

    /// <summary>
    /// Destroys the item in equipment slot of player: the slot becomes free and holds an empty
    /// Itemclass, as Playerclass.initiate_playerstuff leaves it. The meaning of flag is not
    /// visible (always false).
    /// </summary>
    public void execute_equipped_item_destruction_from_external(int player, int slot, bool flag)
    {
        Playerclass p = DM.GetComponent<Gamedata>().player_data[player];
        p.playerequipment[slot] = new Itemclass();
        p.playerequipmenttracker[slot] = "free";
        // Slot 3 holds the weapon; with it gone, no two-handed weapon is held.
        if (slot == 3)
        {
            p.plweaponhands = 1;
        }
    }
}
