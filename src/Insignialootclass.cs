using System.Collections.Generic;

/// <summary>
/// The specification of an insignia to generate, with the boosts wished for it.
/// </summary>
public class Insignialootclass {

	public bool is_unique;
	public string unique_name = "";
	public int picid = -1;
	public string insignia_type = "random";
	public int quality;
	public List<boost_wish> wishes = new List<boost_wish> ();

	public Insignialootclass () {}

	public Insignialootclass (string insignia_type, int quality, params boost_wish[] wishes) {
		this.insignia_type = insignia_type;
		this.quality = quality;
		this.wishes.AddRange (wishes);
	}

	public Insignialootclass (bool is_unique, string unique_name, int picid, string insignia_type, int quality, params boost_wish[] wishes) : this (insignia_type, quality, wishes) {
		this.is_unique = is_unique;
		this.unique_name = unique_name;
		this.picid = picid;
	}

	/// <summary>
	/// One wished boost: taken with chance out of 100; wishtype "skill", "spell" or "random" with
	/// boost_ID (-1 = any) and an impact in min_impact..max_impact, or "any_small"/"any_med".
	/// </summary>
	public class boost_wish {
		public int chance;
		public string wishtype;
		public int boost_ID = -1;
		public int min_impact;
		public int max_impact;

		public boost_wish (int chance, string wishtype) {
			this.chance = chance;
			this.wishtype = wishtype;
		}

		public boost_wish (int chance, string wishtype, int boost_ID, int min_impact, int max_impact) : this (chance, wishtype) {
			this.boost_ID = boost_ID;
			this.min_impact = min_impact;
			this.max_impact = max_impact;
		}
	}
}
