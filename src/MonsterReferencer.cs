using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Monster-group definitions, by type index. The table holds the groups that the maps' spawners
/// name, with plain values: quietness (how hard the group is to notice) 40, and the group's
/// picture tile in set 6 equal to its index.
/// </summary>
public class MonsterReferencer : MonoBehaviour {

	public class monstergroup {
		public string displayname;
		public int quietness;
		public int picid;

		public monstergroup (string displayname, int quietness, int picid) {
			this.displayname = displayname;
			this.quietness = quietness;
			this.picid = picid;
		}
	}

	public List<monstergroup> monstergroups = make_groups (new string[] {
		"crushers", "young dragon", "frost zombies", "single chaos worm", "single chaos kempa",
		"single apparition", "pair of trolls", "ice demon", "ice beast", "griffins", "pest slimes",
		"vampire", "stone golem", "fire drake", "fire acolyte", "cute bunny", "overlord", "minotaurs",
		"floater", "master floater", "ancient floater", "baby floaters", "Ryld", "mercenaries",
		"pair of winged evil", "Kratos", "vampire bats", "bloated zombies", "wyrm", "lizardmen",
		"poison drake", "shadow pixies", "Xerxe", "spectres", "zombies", "angry tree", "spiders",
		"skeletons", "scorpions", "orcs", "wolves", "ants", "warrior ants", "bloated zombie", "few rats",
		"rats", "boss rat"
	});

	private static List<monstergroup> make_groups (string[] names) {
		List<monstergroup> groups = new List<monstergroup> ();
		for (int i = 0; i < names.Length; i++) {
			groups.Add (new monstergroup (names [i], 40, i));
		}
		return groups;
	}

	/// <summary>
	/// The type index of a group name; an unknown name is logged and counts as the first group.
	/// </summary>
	public int give_monstergrouptype_index (string typename) {
		for (int i = 0; i < monstergroups.Count; i++) {
			if (monstergroups [i].displayname.Equals (typename)) {
				return i;
			}
		}
		Debug.LogError ("unknown monster group type: " + typename);
		return 0;
	}
}
