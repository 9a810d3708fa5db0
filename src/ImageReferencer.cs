using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sprite lookup. The pictures are art that this project does not have, so each is a blank sprite
/// named after what it shows.
/// </summary>
public class ImageReferencer : MonoBehaviour {

	public Sprite questionmark = new Sprite ("question mark");
	// Indexed by tile id: door tiles of set 2 and chest tiles of set 4 (the sets reach tile 367).
	public List<Sprite> set2_pics = tile_pics (2);
	public List<Sprite> set4_pics = tile_pics (4);

	private Sprite medium_button = new Sprite ("medium button");
	private Sprite medium_button_large = new Sprite ("large medium button");
	private Sprite big_button = new Sprite ("big button");
	private Sprite big_button_large = new Sprite ("large big button");
	private Sprite big_button_doublebig = new Sprite ("double big button");

	private static List<Sprite> tile_pics (int set) {
		List<Sprite> pics = new List<Sprite> ();
		for (int i = 0; i < 400; i++) {
			pics.Add (new Sprite ("set " + set + " tile " + i));
		}
		return pics;
	}

	// The screen size is fixed here, so each button kind has one skin.
	public Sprite sized_medium_button () {
		return medium_button;
	}

	public Sprite sized_medium_button_LARGE () {
		return medium_button_large;
	}

	public Sprite sized_big_button (bool large) {
		if (large) {
			return big_button_large;
		}
		return big_button;
	}

	public Sprite sized_big_button_doublebig () {
		return big_button_doublebig;
	}

	public Sprite give_npc_pic (int picid) {
		return new Sprite ("NPC portrait " + picid);
	}

	public Sprite give_trigger_pic (int picid) {
		return new Sprite ("lever picture " + picid);
	}

	public Sprite give_playerclass_pic (int classid, int picindex) {
		return new Sprite ("class " + classid + " portrait " + picindex);
	}

	public Sprite give_fixedparty_pic (int image_ID) {
		return new Sprite ("fixed party picture " + image_ID);
	}

	public Sprite give_mapspell_pic (string spellname) {
		return new Sprite (spellname + " spell");
	}

	/// <summary>
	/// Each class has portraits 0..11; of every six (0..5, 6..11) the first four show a man and the
	/// last two a woman.
	/// </summary>
	public bool confirm_playerclass_male (int classid, int picindex) {
		return picindex % 6 < 4;
	}
}
