using System.Collections.Generic;

/// <summary>
/// An item in the inventory or equipment. A new Itemclass is an empty equipment slot.
/// </summary>
public class Itemclass {

	public int item_ID = -1;
	public string item_class = "";
	public string itemname = "";
	public int value;
	public string identified = "YES";
	public List<insignia_boosts> boosts; //carried by an insignia; may be null

	/// <summary>
	/// One boost of an insignia: "spell" or "skill", its id and the levels it adds.
	/// </summary>
	public class insignia_boosts {
		public string boost_type;
		public int boost_ID;
		public int boost_impact;
	}
}
