using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds insignias: items of class "insignia" (worn in equipment slot 6) whose boosts add levels
/// to skills or spells.
/// </summary>
public class InsigniaCreator : MonoBehaviour {

	// Ids a random boost is drawn from: skills and spells that the game's code names.
	private List<int> skill_IDs = new List<int> { 10, 26, 29, 30, 36, 64 };
	private List<int> spell_IDs = new List<int> { 8, 10, 11, 12, 15, 16, 19, 21, 22, 34, 56 };

	/// <summary>
	/// Each wish is taken with its chance out of 100: "skill", "spell" or "random" (either) with its
	/// boost_ID (-1 = any) and an impact in min..max; "any_small" is any boost of 1..3, "any_med" of
	/// 4..6. The flag is false at every call.
	/// </summary>
	public Itemclass create_insignia (Insignialootclass wish, bool flag) {
		Itemclass item = new Itemclass ();
		item.item_ID = 380; //insignias own ids 380..399; 389 is a special one (Playerclass)
		item.item_class = "insignia";
		item.itemname = wish.insignia_type + " insignia";
		if (wish.is_unique) {
			item.itemname = wish.unique_name;
		}
		item.identified = "YES";
		item.boosts = new List<Itemclass.insignia_boosts> ();
		int total_impact = 0;
		foreach (Insignialootclass.boost_wish w in wish.wishes) {
			if (Random.Range (0, 100) < w.chance) {
				Itemclass.insignia_boosts boost;
				if (w.wishtype.Equals ("any_small")) {
					boost = make_boost ("random", -1, Random.Range (1, 4));
				} else if (w.wishtype.Equals ("any_med")) {
					boost = make_boost ("random", -1, Random.Range (4, 7));
				} else {
					boost = make_boost (w.wishtype, w.boost_ID, Random.Range (w.min_impact, w.max_impact + 1));
				}
				item.boosts.Add (boost);
				total_impact = total_impact + boost.boost_impact;
			}
		}
		item.value = 10 * wish.quality + 100 * total_impact;
		return item;
	}

	/// <summary>
	/// A minor insignia with one small boost, and a second one once quest 9 is done.
	/// </summary>
	public Itemclass give_minor_insignia (bool quest9_done) {
		Insignialootclass wish = new Insignialootclass ("minor", 0, new Insignialootclass.boost_wish (100, "any_small"));
		if (quest9_done) {
			wish.wishes.Add (new Insignialootclass.boost_wish (100, "any_small"));
		}
		return create_insignia (wish, false);
	}

	private Itemclass.insignia_boosts make_boost (string boost_type, int boost_ID, int impact) {
		if (boost_type.Equals ("random")) {
			boost_type = "skill";
			if (Random.Range (0, 2) == 1) {
				boost_type = "spell";
			}
		}
		if (boost_ID == -1) {
			List<int> ids = boost_type.Equals ("skill") ? skill_IDs : spell_IDs;
			boost_ID = ids [Random.Range (0, ids.Count)];
		}
		Itemclass.insignia_boosts boost = new Itemclass.insignia_boosts ();
		boost.boost_type = boost_type;
		boost.boost_ID = boost_ID;
		boost.boost_impact = impact;
		return boost;
	}
}
