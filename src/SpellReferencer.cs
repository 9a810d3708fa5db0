using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spell definitions: the minor spells whose books can be found at random, and the spells cast
/// on the world map.
/// </summary>
public class SpellReferencer : MonoBehaviour {

	// Spell ids that the maps' spellbooks and the players' spell checks use.
	private List<int> minor_spellids = new List<int> { 8, 10, 11, 12, 15, 16 };

	/// <summary>
	/// A spell cast from the world screen's CAST overview. Its strength and duration (in game
	/// ticks) grow with the caster's level in it.
	/// </summary>
	public class mapspell {
		public string name;
		public int spellid;
		public int sp_cost;
		public int strength_base, strength_per_level, duration_base, duration_per_level;

		public mapspell (string name, int spellid, int sp_cost, int strength_base, int strength_per_level, int duration_base, int duration_per_level) {
			this.name = name;
			this.spellid = spellid;
			this.sp_cost = sp_cost;
			this.strength_base = strength_base;
			this.strength_per_level = strength_per_level;
			this.duration_base = duration_base;
			this.duration_per_level = duration_per_level;
		}

		public int strength (int level) {
			return strength_base + strength_per_level * level;
		}

		public int duration (int level) {
			return duration_base + duration_per_level * level;
		}
	}

	// The map spells by the effect the world screen reads. The real ids, costs, strengths and
	// durations are not in this project: plain ones, ids that no other spell uses. Light strength
	// is the party light of WorldInput.update_lighting, wizard eye strength is added to perception
	// rolls, unlock strength to the next lock roll, heal strength is HP.
	public List<mapspell> mapspells = new List<mapspell> {
		new mapspell ("light", 60, 2, 100, 10, 30, 5),
		new mapspell ("wizard eye", 61, 3, 5, 1, 30, 5),
		new mapspell ("invisibility", 62, 4, 1, 1, 10, 2),
		new mapspell ("unlock", 63, 2, 10, 2, 0, 0),
		new mapspell ("heal", 64, 3, 10, 5, 0, 0)
	};

	/// <summary>
	/// A book of a random minor spell, of level 1 or 2.
	/// </summary>
	public MapClass.spellbook_find_specs give_random_minor_spellbook () {
		return new MapClass.spellbook_find_specs (minor_spellids [Random.Range (0, minor_spellids.Count)], 1, 2);
	}

	public mapspell give_mapspell (string name) {
		return mapspells.Find (m => m.name == name);
	}
}
