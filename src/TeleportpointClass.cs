/// <summary>
/// An exit, stair or entrance tile: where it is, the text on its button and where it leads.
/// </summary>
public class TeleportpointClass {

	public int posx;
	public int posy;
	public bool leads_to_other_map;
	public string buttontext;
	public int targetx;
	public int targety;
	public int targetmap;
	public string commence_cinematic = ""; //"Wortasarrival" starts that cinematic instead

	public TeleportpointClass (int posx, int posy, bool leads_to_other_map, string buttontext, int targetx, int targety, int targetmap) {
		this.posx = posx;
		this.posy = posy;
		this.leads_to_other_map = leads_to_other_map;
		this.buttontext = buttontext;
		this.targetx = targetx;
		this.targety = targety;
		this.targetmap = targetmap;
	}
}
