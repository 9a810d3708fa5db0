/// <summary>
/// The specification of an item to generate: item id (-1 = random), item class, class
/// restriction, affixes, alignment, value range and weight in a weighted pick.
/// </summary>
public class Lootclass {

	public int item_ID = -1;
	public string itemclass = "random";
	public string playerclass_restriction = "any";
	public string prefix = "<blank>";
	public string adjective = "<blank>";
	public string suffix = "<blank>";
	public string alignment = "all";
	public int min_value;
	public int max_value;
	public int chance = 100;

	public Lootclass () {}

	public Lootclass (int item_ID, string itemclass, string playerclass_restriction, string prefix, string adjective, string suffix, string alignment, int min_value, int max_value, int chance = 100) {
		this.item_ID = item_ID;
		this.itemclass = itemclass;
		this.playerclass_restriction = playerclass_restriction;
		this.prefix = prefix;
		this.adjective = adjective;
		this.suffix = suffix;
		this.alignment = alignment;
		this.min_value = min_value;
		this.max_value = max_value;
		this.chance = chance;
	}
}
