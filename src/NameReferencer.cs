using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hero names for the random name roll and the class names by class id.
/// </summary>
public class NameReferencer : MonoBehaviour {

	public List<string> playerrandomnames = new List<string> {
		"Aldric", "Brena", "Corvin", "Dalia", "Edrik", "Fenna", "Garrik", "Halva", "Ivor", "Jessa",
		"Korran", "Lysa", "Marek", "Nessa", "Orin", "Petra", "Quill", "Rhosa", "Soren", "Talia",
		"Ulric", "Vela", "Wendel", "Xara", "Yorick", "Zelda", "Bram", "Cora", "Dunstan", "Elin"
	};

	// Class ids 0..8, in the order of the class buttons.
	private List<string> classnames = new List<string> { "FIGHTER", "BARBARIAN", "RANGER", "ARCHER", "ROGUE", "MONK", "CLERIC", "MAGE", "DRUID" };

	public string give_classname (int classid) {
		return classnames [classid];
	}
}
