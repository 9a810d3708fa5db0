/*
 * Sets up per-scene state when the component starts and, on each frame, fires actions whose
 * scheduled time has passed. Start clears several flags and counters and builds fontsizing_list
 * from a fixed set of sample message strings. Update handles one scheduled action per frame: a
 * pending fight start takes priority; otherwise a pending timed sequence runs once sequencetrigger
 * is passed, chosen by the text in sequence_instructions. Crosshair removal is checked separately
 * on every frame. The small nested classes group values such as map-entry arguments, a coordinate
 * with an id, a menu reaction, the settings of a usable tile, and a pathfinding step.
 */
using UnityEngine;
using System.Collections.Generic;
using SpriteTile;

public partial class WorldInput : MonoBehaviour 
{
	/// <summary>
	/// Groups the arguments for entering a map (map id, start coordinates and two flags) in one
	/// object, so they can be stored and used later as a unit.
	/// </summary>
	class mapstart_capture
	{
		public int mapid;
		public int xcoord;
		public int ycoord;
		public bool need_to_delete_monstergroupdata;
		public bool from_load;

		public mapstart_capture(int mid, int x, int y, bool del_mgroupdata, bool from_loading)
		{
			mapid = mid;
			xcoord = x;
			ycoord = y;
			need_to_delete_monstergroupdata = del_mgroupdata;
			from_load = from_loading;
		}


	}

	/// <summary>
	/// Pairs a grid position with an integer id.
	/// </summary>
	class coords_and_index
	{
		public int x;
		public int y;
		public int id;

		public coords_and_index(int thex, int they, int theid)
		{
			x = thex;
			y = they;
			id = theid;
		}
	}


	/// <summary>
	/// Holds a reaction as a type string, an action string and the index of that action.
	/// </summary>
	class multichoice_reactionClass
	{
		public string type;
		public string action;
		public int index;

		public  multichoice_reactionClass(string m_type, string m_action, int actionindex)
		{
			type = m_type;
			action = m_action;
			index = actionindex;
		}
	}



	#region Usable Tiles

	/// <summary>
	/// Has two constructors. The full one always sets leverid to -1. The lever-only one sets
	/// nothing but leverid, so its strings stay null and both flags stay false.
	/// </summary>
	public class Usable_Tile_Specs
	{
		public string successtext;
		public string nosuccesstext;
		public bool needs_daily_reset;
		public bool once_only;
		public string effect;

		public int leverid;

		public Usable_Tile_Specs(string works_text, string not_work_text, bool daily, bool once, string outcome)
		{
			successtext = works_text;
			nosuccesstext = not_work_text;
			needs_daily_reset = daily;
			once_only = once;
			effect = outcome;
			leverid = -1;
		}

		/// <summary>
		/// An instance built this way has null successtext, nosuccesstext and effect, so code that
		/// reads those text fields must allow for null.
		/// </summary>
		public Usable_Tile_Specs(int just_leverid)
		{
			leverid = just_leverid;
		}

	}



	#endregion



	/// <summary>
	/// A node in a shortest-path search, with cost g (distance so far) and h (estimated distance to
	/// go). Each step's parent points to the step before it, so a finished path can be traced back
	/// from its last step to its start.
	/// </summary>
	public class ShortestPathStep
	{
		public Int2 position; //Positions on screen
		public int gScore; //g is movement cost to this position, depending the distacne it travels to get to it
		public int hScore; // h is heuristic, which is estimated distance to end point
		public ShortestPathStep parent; //The step that it came drom

		public ShortestPathStep()
		{
			
		}


	}

	/// <summary>
	/// Unity calls Start once, before the first Update, so these values are set before any timed
	/// sequence can be checked.
	/// </summary>
	void Start()
	{	
		spots_blacked_out = new List<Int2>();

		// The strings are added in the order given, including the lines that start with a newline
		// and the two empty strings at the end, which become real list entries.
		fontsizing_list = create_list(
			"ABCDE FGHIJ KLMNO",
			"ABCDE FGHIJ KLMNO .,!",
			"ABCDE FGHIJ KLMNO .,! .,!ABCDE FGHIJ KLMNO .,! ... .,!",
			"ABCDE FGHIJ KLMNO .,! .,! ... ...",
			"ABCDE FGHIJ KLMNO ... ... .,! ... ...",
			"ABCDE FGHIJ KLMNO ... .,! ... ... ... ...",
			"ABCDE FGHIJ KLMNO .,! ... ... ... ... ... ...",
			"ABCDE FGHIJ KLMNO ... ... ... .,! ... ... ...",
			"ABCDE FGHIJ KLMNO ... .,! ... ... ... ... ... ...",
			"\nABCDE FGHIJ KLMNO ... ... .,! ... ... ... ... ...",
			"PQRS  TUVW  XYZ  ",
			"PQRS  TUVW  XYZ   .,!",
			"PQRS  TUVW  XYZ   .,! ...",
			"PQRS  TUVW  XYZ   .,! ... ...",
			"PQRS  TUVW  XYZ   ... ... ... ...",
			"PQRS  TUVW  XYZ   ... ... ... ... ...",
			"PQRS  TUVW  XYZ   ... ... ... ... ... ...",
			"PQRS  TUVW  XYZ   ... ... ... ... ... ... ...",
			"PQRS  TUVW  XYZ   ... ... ... ... ... ... ...",
			"PQRS  TUVW  XYZ   ... ... ... ... ... ... ... ...",
			"\nPQRS  TUVW  XYZ   ... ... ... ... ... ... ... ...",
			"abcde fghij klmno",
			"abcde fghij klmno .;?",
			"abcde fghij klmno .;? .;?abcde fghij klmno .;? .:. .;?",
			"abcde fghij klmno .;? .;? .:. .:.",
			"abcde fghij klmno .:. .:. .;? .:. .:.",
			"abcde fghij klmno .:. .;? .:. .:. .:. .:.",
			"abcde fghij klmno .;? .:. .:. .:. .:. .:. .:.",
			"abcde fghij klmno .:. .:. .:. .;? .:. .:. .:.",
			"abcde fghij klmno .:. .;? .:. .:. .:. .:. .:. .:.",
			"\nabcde fghij klmno .:. .:. .;? .:. .:. .:. .:. .:.",
			"pqrs  tuvw  xyz  ",
			"pqrs  tuvw  xyz   .;?",
			"pqrs  tuvw  xyz   .;? .:.",
			"pqrs  tuvw  xyz   .;? .:. .:.",
			"pqrs  tuvw  xyz   .:. .:. .:. .:.",
			"pqrs  tuvw  xyz   .:. .:. .:. .:. .:.",
			"pqrs  tuvw  xyz   .:. .:. .:. .:. .:. .:.",
			"pqrs  tuvw  xyz   .:. .:. .:. .:. .:. .:. .:.",
			"pqrs  tuvw  xyz   .:. .:. .:. .:. .:. .:. .:.",
			"pqrs  tuvw  xyz   .:. .:. .:. .:. .:. .:. .:. .:.",
			"\npqrs  tuvw  xyz   .:. .:. .:. .:. .:. .:. .:. .:.",
			"You see a abcd",
			"You see a efgh",
			"You see a ijkl",
			"You see a mnopqr",
			"You see a rstu",
			"You see a vwxyz",
			"You see a abcd .,?!",
			"You see a efgh .,?!",
			"You see a ijkl .,?!",
			"You see a mnopqr .,?!",
			"You see a rstu .,?!",
			"You see a vwxyz .,?!",
			"YOU SEE A ABCD",
			"YOU SEE A EFGH",
			"YOU SEE A IJKL",
			"YOU SEE A MNOPQR",
			"YOU SEE A rSTU",
			"YOU SEE A VWXYZ",
			"YOU SEE A ABCD .,?!",
			"YOU SEE A EFGH .,?!",
			"YOU SEE A IJKL .,?!",
			"YOU SEE A MNOPQR .,?!",
			"YOU SEE A rSTU .,?!",
			"YOU SEE A VWXYZ .,?!",
			"You notice nothing of interest.",
			"You discover a secret passage !",
			"You previously found something here.  Now it is gone.",
			"You open the door with your key!",
			"This lock cannot be picked.  And you don't have the key.",
			"\nDoor unlocked!\n",
			"You failed to pick the lock. Might want to retry.",
			"You failed to pick the lock. This looks tough.",
			"You failed to pick the lock. This looks very tough.",
			"You failed to pick the lock. May be beyond your skills.",
			"You failed to pick the lock. Too tough for you.",
			"You failed to pick the lock. Way beyond your skills.",
			"IF YOU WERE CLOSER, YOU COULD SEARCH AT THAT SPOT.",
			"YOU CAN'T SEE THERE.",
			"You notice something and stop. Click to SEARCH",
			"You hear enemies nearby!",
			"You failed to pick the lock, despite magic boost. Might want to retry.",
			"You failed to pick the lock, despite magic boost. This looks tough.",
			"You failed to pick the lock, despite magic boost. This looks very tough.",
			"You failed to pick the lock, despite magic boost. May be beyond your skills.",
			"You failed to pick the lock, despite magic boost. Too tough for you.",
			"You failed to pick the lock, despite magic boost. Way beyond your skills.",
			"",
			""
		);

		screen_coords_determined = false;

		enter_map_instructions = "normal";

		safetyticker = 0;

		safeteythreshold = 3000;

		waiting_for_crosshair_removal = false;

		playerpics_need_to_be_set = true;

		messages_initiated = false;
	}



	/// <summary>
	/// Runs once per frame. While waiting_for_fightcommencement is true, no timed sequence fires,
	/// however late its trigger time is.
	/// </summary>
	void Update()
	{
		if(waiting_for_fightcommencement)
		{
			if(Time.time > fightwait_next_step)
			{
				grow_fightlabel_then_call_fight();
			}
		}
		else if(going_through_timed_sequence)
		{
			if(Time.time > sequencetrigger)
			{
				// The flag is cleared before the handler runs. This stops the same instruction
				// from firing again on every later frame, and a handler that schedules a new step
				// by setting the flag again is not undone afterwards.
				going_through_timed_sequence = false;

				if(sequence_instructions.Equals("popStepAndMove"))
				{
					popStepAndMove();
				}
				else if(sequence_instructions.Equals("execute_dungeon_run_move"))
				{
					// The dungeon-run, resting and map-mode entries also check their mode flag. If
					// that mode ended between scheduling and firing, the step is dropped quietly
					// and nothing else is scheduled here.
					if(dungeon_run_in_process)
						execute_dungeon_run_move();
				}
				else if(sequence_instructions.Equals ("loading"))
				{
					execute_loaddata_command();
				}
				else if(sequence_instructions.Equals("saving"))
				{
					execute_savedata_command();
				}
				else if(sequence_instructions.Equals ("talking"))
				{
					// sequence_detail is used as an index into talkable_NPCs. For example, 2
					// selects the third NPC and passes its id. An index outside the list throws
					// here before the talk command runs.
					Debug.Log("npc id " + talkable_NPCs[sequence_detail].id + " in map " + party.currentmap);
					execute_talk_command(talkable_NPCs[sequence_detail].id);
				}
				else if(sequence_instructions.Equals("saving_then_mapchange"))
				{
					execute_saving_then_mapchange();
				}
				else if(sequence_instructions.Equals("saving_then_rdm_dgn_enter_map"))
				{
					save_dgn_on_mapchange_after_rdm_dgn_created();
				}
				else if(sequence_instructions.Equals("teleporting"))
				{
					execute_teleporting_command();
				}
				else if(sequence_instructions.Equals("inventory_noloot"))
				{
					execute_playerinventory_noloot_command();
				}
				else if(sequence_instructions.Equals("proceed_messagefont_sizing"))
				{
					proceed_messagefont_sizing();
				}
				else if(sequence_instructions.Equals("commence_messagefont_sizing"))
				{
					commence_messagefont_sizing();
				}
				else if(sequence_instructions.Equals("resting"))
				{
					if(in_rest_mode)
						resting();
				}
				else if(sequence_instructions.Equals("mapmode"))
				{
					if(in_map_mode)
						mapmode_update();
				}
				else if(sequence_instructions.Equals("announce_fight"))
				{
					highlight_attackers_and_commence_fight();
				}
				else if(sequence_instructions.Equals("perform_chaosteleport"))
				{
					execute_chaosteleport();
				}
			}
		}
		// This check sits outside the branches above, so the crosshair is still cleared on time
		// during a fight wait or a timed sequence.
		if(waiting_for_crosshair_removal)
		{
			if(Time.time > crosshair_removal_trigger)
			{
				waiting_for_crosshair_removal = false;
				clear_crosshair();
			}
		}
	}

	/// <summary>
	/// Copies the params array into a new List in the same order. A call with no arguments returns
	/// an empty list, not null.
	/// </summary>
	List<int> create_intlist(params int[] intlist)
	{
		List<int> resultslist = new List<int>();
		foreach(int intvar in intlist)
		{
			resultslist.Add(intvar);
		}
		return resultslist;
	}




}
