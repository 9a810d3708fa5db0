/*
 * Keeps a fixed list of ten hint texts and returns one of them, picked at random, on each call.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hints shown while the game saves, loads or changes maps.
/// </summary>
public class WikiManager : MonoBehaviour {

	/// <summary>
	/// Each entry is equally likely to be picked, so the order of the list does not matter.
	/// </summary>
	private List<string> hints = new List<string> {
		"Tap a tile of the map to walk there.",
		"The arrow buttons take one step at a time.",
		"With dungeon run on, an arrow step keeps going along a corridor until it forks.",
		"LOOK tells you what lies on a tile nearby.",
		"SEARCH finds secret passages and hidden treasure around you.",
		"Resting brings back hit points and spell points, unless monsters come near.",
		"The map view shows the parts of the map you have seen, and your map notes.",
		"Walking stops when a monster group comes close.",
		"Save and load from the options behind the cogwheel.",
		"The party log lists the quests you know of."
	};

	public string give_random_hint () {
		// The integer overload of Random.Range leaves out its upper bound, so with ten hints the
		// index runs from 0 to 9.
		return hints [Random.Range (0, hints.Count)];
	}
}
