using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The party log on the world screen. WorldInput hands it its references in initiate_my_stuff.
/// </summary>
public class LogViewManager : MonoBehaviour {

	public ImageReferencer pic_ref;
	public NPCReferencer NPC_ref;
	public MapData map_ref;
	public MonsterReferencer mon_ref;
	public MusicMgr Music_mgr;
	public Partyclass party;
	public SkillReferencer skill_ref;
	public QuestReferencer quest_ref;

	public GameObject QuestLogPanel; //the quest tab of PartyLogPanel, set in the inspector
	public GameObject QuestLogText;

	/// <summary>
	/// Shows the quest tab: every quest that is open or fulfilled, by id. The quest texts are not
	/// in this project, so a quest is listed by its number.
	/// </summary>
	public void QuestBtn_clicked () {
		QuestLogPanel.SetActive (true);
		List<int> questids = new List<int> (party.queststatus.Keys);
		questids.Sort ();
		string log = string.Empty;
		for (int i = 0; i < questids.Count; i++) {
			string status = party.what_is_queststatus (questids [i]);
			if (status.Equals ("open") || status.Equals ("fulfilled")) {
				log += "QUEST #" + questids [i] + ": " + status.ToUpper () + "\n";
			}
		}
		if (log.Equals (string.Empty)) {
			log = "NO OPEN QUESTS";
		}
		QuestLogText.GetComponent<Text> ().text = log;
	}
}
