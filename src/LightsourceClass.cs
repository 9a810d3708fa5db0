/// <summary>
/// A static light on a map tile, read by line_of_sight_script.
/// </summary>
public class LightsourceClass {

	public int posx;
	public int posy;
	public int intensity;

	public LightsourceClass (int posx, int posy, int intensity) {
		this.posx = posx;
		this.posy = posy;
		this.intensity = intensity;
	}
}
