using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the live party and its six players. Both are made here, so the character creation and the
/// world screen, which fetch them at start, share the same objects.
/// </summary>
public class Gamedata : MonoBehaviour {

	public Partyclass party_data = new Partyclass ();
	public List<Playerclass> player_data = new List<Playerclass> ();
	// Indexed by class id 0..8: fighter, barbarian, ranger, archer, rogue, monk, cleric, mage, druid.
	public List<string> shortnames_for_playerclasses = new List<string> { "fi", "ba", "ra", "ar", "ro", "mo", "cl", "ma", "dr" };
}
