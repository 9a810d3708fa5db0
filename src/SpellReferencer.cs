using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spell definitions: here the minor spells whose books can be found at random.
/// </summary>
public class SpellReferencer : MonoBehaviour {

	// Spell ids that the maps' spellbooks and the players' spell checks use.
	private List<int> minor_spellids = new List<int> { 8, 10, 11, 12, 15, 16 };

	/// <summary>
	/// A book of a random minor spell, of level 1 or 2.
	/// </summary>
	public MapClass.spellbook_find_specs give_random_minor_spellbook () {
		return new MapClass.spellbook_find_specs (minor_spellids [Random.Range (0, minor_spellids.Count)], 1, 2);
	}
}
