using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Quest rewards. The quest texts are not in this project; the table holds plain rewards for
/// quests that the world screen names, and every other quest gives the default.
/// </summary>
public class QuestReferencer : MonoBehaviour {

	// quest id -> {gold, exp}
	private Dictionary<int, List<int>> quest_rewards = new Dictionary<int, List<int>> {
		{ 9, new List<int> { 200, 500 } },
		{ 32, new List<int> { 0, 1000 } },
		{ 34, new List<int> { 0, 2000 } },
		{ 35, new List<int> { 0, 2000 } },
		{ 36, new List<int> { 0, 2000 } }
	};
	private List<int> default_reward = new List<int> { 100, 250 };

	/// <summary>
	/// [0] = gold, [1] = exp.
	/// </summary>
	public List<int> what_is_gold_and_exp_gain_from_quest_reward (int questid) {
		if (quest_rewards.ContainsKey (questid)) {
			return new List<int> (quest_rewards [questid]);
		}
		return new List<int> (default_reward);
	}
}
