using UnityEngine;
using UnityEngine.UI;

/////////////
///////////// THIS SCRIPT SHOWS AND HIDES THE POPUP PANELS
///////////// EACH PANEL HOLDS A Text THAT THE POPUP WRITES
/////////////
public class PopupManager : MonoBehaviour
{
    public GameObject MapMoodPanel;
    public GameObject DailyResetPanel;
    public GameObject StatsPanel;

    /// <summary>
    /// A message over the map. style "gold" marks achievements; it only changes the look, and
    /// nothing is drawn here. The meaning of flag is not visible (always false).
    /// </summary>
    public void popup_MapMood(string text, bool flag, string style)
    {
        MapMoodPanel.SetActive(true);
        MapMoodPanel.GetComponent<Text>().text = text;
    }

    public void popup_note_DailyReset()
    {
        DailyResetPanel.SetActive(true);
        DailyResetPanel.GetComponent<Text>().text = "Your daily skills have been reset.";
    }

    public void popup_Stats(string name, int hp, int sp, int str, int dex, int evade, int speed, int AC_bludg, int AC_pierce, int AC_slice, string feat_title, string feat_specs)
    {
        StatsPanel.SetActive(true);
        StatsPanel.GetComponent<Text>().text = name
            + "\nHP " + hp + "  SP " + sp
            + "\nSTR " + str + "  DEX " + dex
            + "\nEVADE " + evade + "  SPEED " + speed
            + "\nAC bludg " + AC_bludg + "  pierce " + AC_pierce + "  slice " + AC_slice
            + "\n" + feat_title
            + "\n" + feat_specs;
    }

    public void hide_all_panels()
    {
        MapMoodPanel.SetActive(false);
        DailyResetPanel.SetActive(false);
        StatsPanel.SetActive(false);
    }
}
