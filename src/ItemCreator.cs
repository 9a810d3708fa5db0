using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds items from loot specifications. The item classes own ranges of item ids, as the ids in
/// the maps' loot tables fall; item id -1 picks an id of the class, class "random" (or an unknown
/// class) takes the class of the id, and both together pick any item that is not an insignia.
/// </summary>
public class ItemCreator : MonoBehaviour {

	// Class i owns ids first_IDs[i] up to the next class's first id minus 1; insignias end at 399.
	private List<string> item_classes = new List<string> { "1h blade", "2h blade", "1h blunt", "staff", "2h blunt", "2h axe", "ranged", "shield", "armor", "cape", "helm", "gloves", "belt", "boots", "amulet", "ring", "insignia" };
	private List<int> first_IDs = new List<int> { 1, 26, 41, 60, 91, 106, 120, 150, 180, 210, 230, 255, 270, 283, 300, 330, 380, 400 };
	private List<string> basenames = new List<string> { "sword", "greatsword", "mace", "staff", "maul", "greataxe", "bow", "shield", "armor", "cape", "helm", "gloves", "belt", "boots", "amulet", "ring", "insignia" };

	// What a "random" name part is rolled from.
	private List<string> random_prefixes = new List<string> { "<blank>", "good", "fine", "masterwork" };
	private List<string> random_adjectives = new List<string> { "<blank>", "flaming", "toxic", "vicious", "burning", "flashing", "secure" };
	private List<string> random_suffixes = new List<string> { "<blank>", "of quickness", "of leeches", "of energy", "of blood", "of consecration" };

	public Itemclass give_identified_item (Lootclass loot) {
		Itemclass item = make_item (loot);
		item.identified = "YES";
		return item;
	}

	/// <summary>
	/// An unidentified item whose value is raised by lootvalue_bonus percent. amount is 1 at every
	/// call, and an Itemclass holds no count.
	/// </summary>
	public Itemclass give_item (Lootclass loot, int amount, int lootvalue_bonus) {
		Itemclass item = make_item (loot);
		item.identified = "NO";
		item.value = (int)((long)item.value * (100 + lootvalue_bonus) / 100);
		return item;
	}

	private Itemclass make_item (Lootclass loot) {
		int classindex = item_classes.IndexOf (loot.itemclass);
		if (loot.itemclass.Equals ("jewelry")) {
			classindex = item_classes.IndexOf ("amulet") + Random.Range (0, 2); // amulet or ring
		}
		int id = loot.item_ID;
		if (id == -1) {
			if (classindex == -1) {
				classindex = Random.Range (0, item_classes.Count - 1); // last class is insignia
			}
			id = Random.Range (first_IDs [classindex], first_IDs [classindex + 1]);
		} else if (classindex == -1) {
			classindex = class_of_id (id);
		}

		Itemclass item = new Itemclass ();
		item.item_ID = id;
		item.item_class = item_classes [classindex];
		item.itemname = name_part (loot.prefix, random_prefixes) + name_part (loot.adjective, random_adjectives)
			+ basenames [classindex] + " " + name_part (loot.suffix, random_suffixes);
		item.itemname = item.itemname.Trim ();
		item.value = Random.Range (loot.min_value, loot.max_value + 1);
		return item;
	}

	private int class_of_id (int id) {
		int classindex = 0;
		for (int i = 0; i < item_classes.Count; i++) {
			if (id >= first_IDs [i]) {
				classindex = i;
			}
		}
		return classindex;
	}

	// "<blank>" gives nothing, "random" a roll from the list; a word comes with a trailing space.
	private string name_part (string part, List<string> random_parts) {
		if (part.Equals ("random")) {
			part = random_parts [Random.Range (0, random_parts.Count)];
		}
		if (part.Equals ("<blank>")) {
			return "";
		}
		return part + " ";
	}
}
