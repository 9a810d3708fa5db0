using UnityEngine;

/////////////
///////////// THIS SCRIPT PLAYS SOUNDS AND MUSIC
///////////// THERE IS NO AUDIO HERE, SO EACH ONE GOES TO THE LOG
/////////////
public class MusicMgr : MonoBehaviour
{
    public void play_UIbeep_sound()
    {
        Debug.Log("sound: UI beep");
    }

    public void play_turnpage_sound()
    {
        Debug.Log("sound: turn page");
    }

    public void play_fail_sound()
    {
        Debug.Log("sound: fail");
    }

    public void play_nice_effect()
    {
        Debug.Log("sound: nice effect");
    }

    // The meaning of flag is not visible (always false).
    public void play_hmm_sound(bool flag)
    {
        Debug.Log("sound: hmm");
    }

    public void play_spell_sound(string soundname)
    {
        Debug.Log("sound: spell " + soundname);
    }

    public void play_world_sound(string soundname)
    {
        Debug.Log("sound: world " + soundname);
    }

    public void play_door_sound()
    {
        Debug.Log("sound: door");
    }

    public void play_encounter_sound()
    {
        Debug.Log("sound: encounter");
    }

    public void play_discovery_sound()
    {
        Debug.Log("sound: discovery");
    }

    public void play_gold_sound()
    {
        Debug.Log("sound: gold");
    }

    public void play_levelup_sound()
    {
        Debug.Log("sound: level up");
    }

    /// <summary>
    /// The ambience track of a map (SceneManagement.play_ambience_music).
    /// </summary>
    public void play_ambience(int music_id)
    {
        Debug.Log("sound: ambience music " + music_id);
    }

    public void stop_music()
    {
        Debug.Log("sound: music stopped");
    }
}
