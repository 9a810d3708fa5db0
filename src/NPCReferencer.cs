using UnityEngine;

/// <summary>
/// NPC lookup per map. The only NPCs this project holds are NPCs 13 to 17 of map 89, which
/// NPCSecondContentAddon builds, and placeholders for that map's NPCs 0 to 12; every other map has
/// none.
/// </summary>
public class NPCReferencer : MonoBehaviour
{
    private NPCSecondContentAddon map89_content = new NPCSecondContentAddon();

    /// <summary>
    /// Builds and returns NPC npcid of map mapid, or null for an NPC this project does not hold.
    /// </summary>
    public NPCclass give_NPC(int mapid, int npcid)
    {
        if (mapid == 89)
        {
            switch (npcid)
            {
                case 13: return map89_content.give_map89_NPC13();
                case 14: return map89_content.give_map89_NPC14();
                case 15: return map89_content.give_map89_NPC15();
                case 16: return map89_content.give_map89_NPC16();
                case 17: return map89_content.give_map89_NPC17();
            }
            // NPCs 0 to 12 of map 89 are not in this project: each is a plain placeholder with
            // nothing to talk about.
            NPCclass placeholder = new NPCclass();
            placeholder.displayname = "Stranger " + npcid;
            placeholder.appearance_if_never_spoken_to = "a stranger";
            return placeholder;
        }
        return null;
    }

    /// <summary>
    /// Highest NPC id of a map. Callers treat ids 0 to this value as valid, so -1 (a map without
    /// NPCs) lets no id through.
    /// </summary>
    public int max_NPCid_in_map(int mapid)
    {
        if (mapid == 89)
        {
            return 17;
        }
        return -1;
    }
}
