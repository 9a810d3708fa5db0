/// <summary>
/// One slot of a player's quick bar; "--free--" and -1 when empty.
/// </summary>
public class quickaction {

	public string actionname;
	public string actiontype;
	public int skillspellnumber;
	public int skillspelllevel;
}
