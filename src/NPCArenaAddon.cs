/*
 * Builds fixed arena definitions in memory and hands each one back as an arenastats object. Each
 * give_ method starts a new arenastats and then repeats one pattern: create a challenge, create
 * and configure its waves, append each wave to the challenge, and append the challenge to the
 * arena. Enemy lists come from add_participants, or from combined_participants when one wave mixes
 * start areas. The three private fields are scratch references shared by every builder method.
 * Every challenge and wave must therefore be a fresh object from new before it is configured. The
 * nested classes at the end only hold data and set defaults, and nothing here checks ids, area
 * strings or reward values.
 */
using System.Collections.Generic;

/// <summary>
/// Holds builder methods whose results are plain data objects; callers outside reach the nested
/// types as NPCArenaAddon.arenastats and so on.
/// </summary>
public class NPCArenaAddon
{
    /// <summary>
    /// Scratch reference to the arena being built. Each give_ method assigns a new arenastats here
    /// first and returns this reference at the end. After a call it still points at the last arena
    /// built, so a later call replaces the field but not an arena already returned.
    /// </summary>
    private arenastats thearena;
    /// <summary>
    /// Scratch reference to the challenge being filled. It is reassigned with new for every
    /// challenge. Reusing an object already appended to the_challenges would change that earlier
    /// entry, because the list stores references.
    /// </summary>
    private arenachallenge_details thechallenge;
    /// <summary>
    /// Scratch reference to the wave being configured. Each wave must come from new before its
    /// fields are set, since waves lists keep the reference; setting fields on a wave already added
    /// would alter the earlier wave instead of making a new one.
    /// </summary>
    private arenawave_details thewave;


    /// <summary>
    /// Returns an arena with seven challenges, in the order they are appended here, which is the
    /// order of the_challenges. The last two hold several waves; the other five hold one wave each.
    /// </summary>
    public arenastats give_map31_arena1()
    {
        thearena = new arenastats();
        thearena.is_there_an_arena = true;
        thearena.arena_name = "Zomok's arena";
        thearena.arena_map_id = 11;

      // Four-argument constructor, read positionally as title, imageID, gold, exp: here imageID
      // 49, gold_reward 750000 and exp_reward 4000.
      thechallenge = new arenachallenge_details("Veridrac's hunt",49,750000,4000);
      thechallenge.thetext_what_you_face = "Veridrac in a poisonous mood";
        thewave = new arenawave_details("Veridrac in a poisonous mood");
          thewave.party_spawnarea = "left";
          // A single id gives a one-element list: one participant with part_ID 225 and start_area
          // "right".
          thewave.enemies = add_participants("right",225);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("Veridrac's saliva",49,950000,5000);
      thechallenge.thetext_what_you_face = "Veridrac spreads toxin";
      // Set to 1, and the challenge appended just before this one has exactly one wave. The value
      // is only stored here; nothing in this class reads it.
      thechallenge.requires_previous_wavecount_to_be_accessible = 1;
        thewave = new arenawave_details("Veridrac spreading toxin");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",226);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);



      // imageID steps to 50 here, and "Kurgalla's stomp" below reuses it, so imageID is not a
      // unique key for a challenge.
      thechallenge = new arenachallenge_details("Kurgalla's drain",50,1000000,5500);
      thechallenge.thetext_what_you_face = "Kurgalla the dragon of the night";
        thewave = new arenawave_details("Kurgalla drains your life");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",228);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("Kurgalla's stomp",50,1250000,6500);
      thechallenge.thetext_what_you_face = "Kurgalla pushing you around";
      thechallenge.requires_previous_wavecount_to_be_accessible = 1;
        thewave = new arenawave_details("Kurgalla pushes you around");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",229);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);



      thechallenge = new arenachallenge_details("Zomok's Avatar",51,1400000,8000);
      thechallenge.thetext_what_you_face = "Zomok in the form of a chromatic lindwurm";
        thewave = new arenawave_details("Chromatic Lindwurm");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",230);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);



      thechallenge = new arenachallenge_details("Dragon Waves",52,3500000,10000);
      thechallenge.thetext_what_you_face = "Five waves of various dragons";
      // Replaces the empty Lootclass made by the constructor. The ten arguments are literals
      // passed by position, and "<blank>" is an ordinary string, not null.
      thechallenge.loot_reward = new Lootclass(320,"amulet","any","<blank>","secure","of ZOMOK","all",15000,9999999,100);
      // special_reward_text starts as string.Empty in the constructor and only takes a value where
      // a builder sets it, as here next to a loot reward.
      thechallenge.special_reward_text = "A PRESENT";
        thewave = new arenawave_details("The Elderly");
          thewave.party_spawnarea = "left";
          // Repeated ids become separate participant objects, so this wave has four entries, all
          // with part_ID 47 and start_area "right".
          thewave.enemies = add_participants("right",47,47,47,47);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("The Ancient");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",72,72,72,72);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("The Drakes");
          // When the party starts at "centre", the enemies in that wave start at "everywhere" or
          // at a mix that includes it. The area strings are stored exactly as written, so a
          // misspelling would be carried through unchanged.
          thewave.party_spawnarea = "centre";
          // Eight participants in one list, four with id 41 and four with id 218, all sharing the
          // same start_area.
          thewave.enemies = add_participants("everywhere",41,41,41,41,218,218,218,218);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("The Bare Bones");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",73,73,73);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("Zmaj and Friends");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",213,90,88);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);

      // imageID 49 is shared with the first two challenges of this arena, and the constructor does
      // not check for duplicates.
      thechallenge = new arenachallenge_details("Dragon Boss Waves",49,7500000,15000);
      thechallenge.thetext_what_you_face = "3 bossy boss waves of dragon boss-dom";
      // The value 5 equals the number of waves in "Dragon Waves", the challenge appended just
      // before this one.
      thechallenge.requires_previous_wavecount_to_be_accessible = 5;
        thewave = new arenawave_details("The Waiting Room Rage");
          thewave.party_spawnarea = "left";
          // Thirteen participants in a single wave, all starting at "right"; the list keeps the
          // order of the arguments.
          thewave.enemies = add_participants("right",47,47,47,47,41,41,218,218,72,72,73,90,88);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("The Boss' Office");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",225,228,214);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("Zomok's Private Quarters");
          thewave.party_spawnarea = "centre";
          // combined_participants keeps list1 before list2. The result holds 1 + 6 = 7
          // participants: id 230 at "right" first, then six at "everywhere".
          thewave.enemies = combined_participants(add_participants("right",230),add_participants("everywhere",73,73,88,88,90,90));
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);

        // Returns the reference in the shared field; the caller owns the arena from here on, and
        // the next give_ call will overwrite the field.
        return thearena;
    }
    /// <summary>
    /// Returns an arena with three challenges. arena_map_id is set to 0, the same value the
    /// arenastats constructor already gives.
    /// </summary>
    public arenastats give_map2_arena1()
    {
        thearena = new arenastats();
        thearena.is_there_an_arena = true;
        thearena.arena_name = "Wortas' cage";
        thearena.arena_map_id = 0;

      // Gold 150 and exp 40 with imageID 1. Its four waves grow from three to six copies of id 1,
      // one more per wave.
      thechallenge = new arenachallenge_details("it always starts with rats",1,150,40);
      thechallenge.thetext_what_you_face = "4 waves of rats";
        // The wave text is free text handed to the constructor. It is not derived from the enemy
        // list, so changing the ids leaves the count in this text unchanged.
        thewave = new arenawave_details("3 rats");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",1,1,1);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("4 rats");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",1,1,1,1);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("5 rats");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",1,1,1,1,1);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("6 rats");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",1,1,1,1,1,1);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);



      // Gold is passed as an explicit 0 while exp is 25. The two-argument constructor would set
      // both rewards to 0.
      thechallenge = new arenachallenge_details("here doggy doggy...",2,0,25);
      thechallenge.thetext_what_you_face = "two wolves";
      // Set to 2, although the challenge appended before this one has four waves. Values are taken
      // as written, without any check against wave counts.
      thechallenge.requires_previous_wavecount_to_be_accessible = 2;
      thechallenge.loot_reward = new Lootclass(106,"2h axe","any","<blank>","balanced","<blank>","all",150,1540,100);
      thechallenge.special_reward_text = "A NICE AXE";
        thewave = new arenawave_details("2 wolves");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",0,0);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("Toughen it out",2,0,50);
      thechallenge.thetext_what_you_face = "four wolves";
      // hindrances starts as an empty list and takes one string per Add. A challenge can hold
      // several, as "bare bones" further down shows.
      thechallenge.hindrances.Add("*** no heal spells ***");
        thewave = new arenawave_details("four wolves");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",0,0,0,0);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);

        return thearena;
    }
    /// <summary>
    /// Returns an arena with three challenges. Every wave in it starts the party at "centre" with
    /// enemies at "everywhere".
    /// </summary>
    public arenastats give_map89_arena22()
    {
        thearena = new arenastats();
        thearena.is_there_an_arena = true;
        thearena.arena_name = "the elven circle";
        thearena.arena_map_id = 9;

      thechallenge = new arenachallenge_details("wrath of the forest",29,0,1000);
      thechallenge.thetext_what_you_face = "forest enemies";
        thewave = new arenawave_details("mutant wolves");
          thewave.party_spawnarea = "centre";
          // Five participants, all with id 114.
          thewave.enemies = add_participants("everywhere",114,114,114,114,114);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("evil forest spirits");
          thewave.party_spawnarea = "centre";
          thewave.enemies = add_participants("everywhere",118,118);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      // Uses the four-argument constructor with gold 0 and exp 1000, so only exp_reward is
      // non-zero.
      thechallenge = new arenachallenge_details("big and bad and ugly",30,0,1000);
      thechallenge.thetext_what_you_face = "dark enemies";
        thewave = new arenawave_details("war ogres");
          thewave.party_spawnarea = "centre";
          thewave.enemies = add_participants("everywhere",160,160,160,160,160);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("THE forest",31,0,500);
      thechallenge.thetext_what_you_face = "just trees";
        thewave = new arenawave_details("lots of trees");
          thewave.party_spawnarea = "centre";
          thewave.enemies = add_participants("everywhere",15,15,15,15,15,15,15,15,15,15,15,15,15,15);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);
       return thearena;
    }
    /// <summary>
    /// Returns an arena with a single challenge that holds a single wave.
    /// </summary>
    public arenastats give_map85_arena1()
    {
        thearena = new arenastats();
        thearena.is_there_an_arena = true;
        thearena.arena_name = "warlock's entrance hall";
        thearena.arena_map_id = 2;

      thechallenge = new arenachallenge_details("that's sofa king weird",7,0,1000);
      thechallenge.thetext_what_you_face = "a lot of furniture";
        thewave = new arenawave_details("a lot of furniture");
          thewave.party_spawnarea = "centre";
          // Fifteen participants, three each of ids 98 through 102, in the order given.
          thewave.enemies = add_participants("everywhere",98,98,98,99,99,99,100,100,100,101,101,101,102,102,102);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);
        return thearena;
    }
    /// <summary>
    /// Returns an arena with two challenges, one with a hindrance and one with a spellbook reward.
    /// </summary>
    public arenastats give_map83_arena2()
    {
        thearena = new arenastats();
        thearena.is_there_an_arena = true;
        thearena.arena_name = "Hellraiser Hall";
        thearena.arena_map_id = 6;

      thechallenge = new arenachallenge_details("can anyone survive the pixies?",15,0,2500);
      thechallenge.thetext_what_you_face = "pixies, but you can't use mana";
      // This challenge's only restriction is stored as a display-style string; the text is kept
      // exactly as written.
      thechallenge.hindrances.Add("*** no mana ***");
        thewave = new arenawave_details("pixie, pixie, pixie...");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",84,84,84,84,128,128);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("this mist is technotronic",16,0,2500);
      thechallenge.thetext_what_you_face = "demonic hives spawning mists";
      // Replaces the constructor default SpriteTile.Int2(-1,-1). The pair is stored as given and
      // not interpreted here.
      thechallenge.spellbook_reward = new SpriteTile.Int2(58,2);
      thechallenge.special_reward_text = "A SPELLBOOK";
        thewave = new arenawave_details("4 demonic hives");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",141,141,141,141);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);
        return thearena;
    }
    /// <summary>
    /// Returns an arena with seven challenges. imageID 24 appears on two of them, so the images do
    /// not map one-to-one to challenges.
    /// </summary>
    public arenastats give_map79_arena4()
    {
        thearena = new arenastats();
        thearena.is_there_an_arena = true;
        thearena.arena_name = "Madoc's Fight Club";
        thearena.arena_map_id = 8;

      thechallenge = new arenachallenge_details("monkey business",23,170000,900);
      thechallenge.thetext_what_you_face = "monky monk and the monkey bunch";
        // Six participants with id 168. The count in the wave text matches the list only because
        // both were written by hand.
        thewave = new arenawave_details("6 x Level 100 monk");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",168,168,168,168,168,168);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      // Gold 1000000 and exp 25000. The four waves below are appended in order, so the waves list
      // keeps that sequence.
      thechallenge = new arenachallenge_details("you gotta fight for...",24,1000000,25000);
      thechallenge.thetext_what_you_face = "a party, and then another ...";
        thewave = new arenawave_details("Dynamic Duo");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",169,163);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("Level 100 party (of 6)");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",169,164,170,166,167,168);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("Level 200 party (of 6)");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",171,172,173,174,175,176);
      thechallenge.waves.Add(thewave);
        // This wave switches the party to "centre" with nine participants at "everywhere", unlike
        // the earlier waves of this challenge.
        thewave = new arenawave_details("angry Level 500 druids !");
          thewave.party_spawnarea = "centre";
          thewave.enemies = add_participants("everywhere",177,177,177,177,177,177,177,177,177);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);

      // Four waves of two participants each, all starting the party at "left" and enemies at
      // "right".
      thechallenge = new arenachallenge_details("easy money challenge",24,250000,400);
      thechallenge.thetext_what_you_face = "some easy opponents";
        thewave = new arenawave_details("a Level 100 duo");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",168,167);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("another Level 100 duo");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",164,166);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("and another Level 100 duo");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",163,165);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("you guessed it");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",167,170);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);

            // The indentation here differs from the rest, but the statement is the same as the
            // others: a fresh challenge replaces the scratch reference.
            thechallenge = new arenachallenge_details("tougher money challenge",32,350000,600);
      thechallenge.thetext_what_you_face = "contestants";
        thewave = new arenawave_details("ONE DWARF MASTER BERSERKER");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",188);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("special challenge",33,250000,500);
      thechallenge.thetext_what_you_face = "someone with a talent";
        thewave = new arenawave_details("dragonborn fighter");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",189);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("championship",34,2250000,5500);
      thechallenge.thetext_what_you_face = "Madoc and his men";
      // Replaces the default loot object with another positional Lootclass built from literals,
      // paired with the display text set on the next line.
      thechallenge.loot_reward = new Lootclass(102,"2h blunt","any","<blank>","charged","of THOR","all",9150,9991540,100);
      thechallenge.special_reward_text = "MADOC'S HAMMER";
        thewave = new arenawave_details("Madoc and his men");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",199,198,198,198,198,198);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);

     // Two hindrance strings are appended below, so this challenge's list ends with two entries in
     // that order.
     thechallenge = new arenachallenge_details("bare bones",35,250000,800);
      thechallenge.thetext_what_you_face = "a raw encounter";
      thechallenge.hindrances.Add("*** no heal spells ***");
      thechallenge.hindrances.Add("*** no mana ***");
        thewave = new arenawave_details("multiple beasts");
          thewave.party_spawnarea = "centre";
          // Nine participants mixing ids 49, 79 and 34, all at "everywhere".
          thewave.enemies = add_participants("everywhere",49,79,49,79,49,79,34,34,34);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("MORE beasts");
          thewave.party_spawnarea = "centre";
          // The second wave is longer than the first. Its entries are appended in the order
          // written, including repeated ids.
          thewave.enemies = add_participants("everywhere",49,79,49,79,49,79,49,79,34,34,34,34,49,79,34,49,79,34);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);
        return thearena;
    }

    /// <summary>
    /// Returns an arena with five challenges. Its arena_map_id of 1 is also used by
    /// give_map86_arena3 and give_test_arena.
    /// </summary>
    public arenastats give_map43_arena1()
    {
        thearena = new arenastats();
        thearena.is_there_an_arena = true;
        thearena.arena_name = "What a fight pitty";
        thearena.arena_map_id = 1;

      // Gold 77500, exp 600, with both a loot reward and reward text set below.
      thechallenge = new arenachallenge_details("stone cold",3,77500,600);
      thechallenge.thetext_what_you_face = "3 waves of stone golems";
      thechallenge.loot_reward = new Lootclass(98,"2h blunt","any","masterwork","vicious","<blank>","all",2150,291540,100);
      thechallenge.special_reward_text = "A BRUTAL WEAPON";
        // Three waves follow in which the golem count rises from 3 to 7 to 12. The party moves
        // from "left" to "centre" once the enemies start at "everywhere".
        thewave = new arenawave_details("3 stone golems from the right");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",37,37,37);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("7 golems from all sides");
          thewave.party_spawnarea = "centre";
          thewave.enemies = add_participants("everywhere",37,37,37,37,37,37,37);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("12 golems from all sides");
          thewave.party_spawnarea = "centre";
          thewave.enemies = add_participants("everywhere",37,37,37,37,37,37,37,37,37,37,37,37);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      // imageID 5 is set before "FIRE AND ICE" with imageID 4. The list order follows the Add
      // calls, not the image ids.
      thechallenge = new arenachallenge_details("HOP ON THIS",5,0,900);
      thechallenge.thetext_what_you_face = "lots of cute bunnies";
        thewave = new arenawave_details("some bunnies");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",44,44,44);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("some more bunnies");
          thewave.party_spawnarea = "centre";
          thewave.enemies = add_participants("everywhere",44,44,44,44,44,44);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("LOTS of bunnies");
          thewave.party_spawnarea = "centre";
          thewave.enemies = add_participants("everywhere",44,44,44,44,44,44,44,44,44,44,44,44);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("FIRE AND ICE",4,0,800);
      thechallenge.thetext_what_you_face = "several elemental powers";
      thechallenge.loot_reward = new Lootclass(140,"ranged","any","bizzare","balanced","<blank>","all",3150,991540,100);
      thechallenge.special_reward_text = "A B. B. B. B.";
        thewave = new arenawave_details("lots of frost folks");
          thewave.party_spawnarea = "left";
          // Sixteen participants: five of id 35 first, then alternating entries, ending with a run
          // of id 34.
          thewave.enemies = add_participants("right",35,35,35,35,35,34,35,34,35,34,34,34,34,34,34,34);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("lots of fire guys");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",41,41,42,42,47,59,42,47,59,41,59,59,41,41,59,41);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      // Three waves of mixed ids, each appended to the same challenge through the waves list.
      thechallenge = new arenachallenge_details("I BELIEVE IT'S MAGIC",6,33000,800);
      thechallenge.thetext_what_you_face = "many magic casters";
        thewave = new arenawave_details("a magic mix");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",56,56,12,12,65,65,70);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("a big bag of magic tricks");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",56,56,56,65,65,65,23,23,70,70);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("the dark side");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",56,56,65,65,23,23,29,40,53,53,93);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      // Gold 137500. give_test_arena builds a challenge with the same title, waves and loot but
      // gold 237500.
      thechallenge = new arenachallenge_details("Meet Michelle and Ben",8,137500,1500);
      thechallenge.thetext_what_you_face = "4 waves of various golems";
      thechallenge.loot_reward = new Lootclass(38,"2h blade","any","<blank>","<blank>","<blank>","all",2150,9999999,100);
      thechallenge.special_reward_text = "A DARK WEAPON";
        thewave = new arenawave_details("12 clay golems");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",104,104,104,104,104,104,104,104,104,104,104,104);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("12 clay and stone golems");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",37,104,37,104,37,104,37,104,37,104,37,104);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("12 assorted golems");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",37,104,37,105,37,104,37,104,37,104,105,105);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("Meet Michelle, Ben and 10");
          thewave.party_spawnarea = "left";
          // Twelve participants; the last two, ids 107 and 108, appear only in this final wave.
          thewave.enemies = add_participants("right",37,104,37,105,37,104,37,104,105,105,107,108);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


        return thearena;
    }
    /// <summary>
    /// Returns an arena with many challenges. Most of them are single-player challenges, each
    /// limited to one class id.
    /// </summary>
    public arenastats give_map69_arena2()
    {
        thearena = new arenastats();
        thearena.is_there_an_arena = true;
        thearena.arena_name = "Mobs and the mob";
        thearena.arena_map_id = 3;

      thechallenge = new arenachallenge_details("can you take the heat?",9,88500,1600);
      thechallenge.thetext_what_you_face = "a fiery bunch";
        thewave = new arenawave_details("a fire lord and company");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",109,41,41,41,41,41);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("Size matters",11,95000,1100);
      thechallenge.thetext_what_you_face = "big issues";
        thewave = new arenawave_details("2 wyrms");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",80,80);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("4 mammoths");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",111,111,111,111);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("3 evil mammoths");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",112,112,112);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("TRUDIE's tea party");
          thewave.party_spawnarea = "centre";
          // Combined list of 1 + 4 = 5 participants: id 113 at "right" first, then four at
          // "everywhere".
          thewave.enemies = combined_participants(add_participants("right",113),add_participants("everywhere",111,111,112,111));
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      // imageID 10 is set after "Size matters" with 11. Again, the list order is only the order of
      // the Add calls.
      thechallenge = new arenachallenge_details("What's all the buzz?",10,42500,500);
      thechallenge.thetext_what_you_face = "asbestos wasps";
        thewave = new arenawave_details("asbestos wasps");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",110,110,110,110,110,110,110,110,110,110,110,110,110,110,110,110,110,110,110,110,110,110,110,110);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);

      
      // The challenges from here through "You stole my STORY!!" each set how_many_players to 1,
      // overriding the constructor default of 6.
      thechallenge = new arenachallenge_details("beyond the knee",36,100000,1500);
      thechallenge.thetext_what_you_face = "a lady and her pets";
      thechallenge.how_many_players = 1;
      // Replaces the empty classes_allowed list with a fresh one-element list. Each call builds
      // its own list, so no two challenges share one.
      thechallenge.classes_allowed = create_intlist(9);
        thewave = new arenawave_details("a lady and her pets");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",206,46,46,46);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("demon vibes",37,100000,1500);
      thechallenge.thetext_what_you_face = "a warlock";
      thechallenge.how_many_players = 1;
      // Same single-player pattern, with a different class id in classes_allowed.
      thechallenge.classes_allowed = create_intlist(10);
        thewave = new arenawave_details("a warlock");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",207,105);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("bunny showdown",38,100000,1500);
      thechallenge.thetext_what_you_face = "vengeful bunnies";
      thechallenge.how_many_players = 1;
      thechallenge.classes_allowed = create_intlist(11);
        thewave = new arenawave_details("vengeful bunnies");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",158,44,44,44,44,44);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("rogue ambush",39,100000,1500);
      thechallenge.thetext_what_you_face = "bunch of thugs";
      thechallenge.how_many_players = 1;
      thechallenge.classes_allowed = create_intlist(12);
        thewave = new arenawave_details("bunch of thugs");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",167,167,167,167);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("worm infestation",40,100000,1500);
      thechallenge.thetext_what_you_face = "creepy crawlies";
      thechallenge.how_many_players = 1;
      thechallenge.classes_allowed = create_intlist(13);
        thewave = new arenawave_details("creepy crawlies");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",25,25,25,25,25,25);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("a big ol' problem",41,100000,1500);
      thechallenge.thetext_what_you_face = "a gigantic duo";
      thechallenge.how_many_players = 1;
      thechallenge.classes_allowed = create_intlist(14);
        thewave = new arenawave_details("a gigantic duo");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",161,161);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("a dark enemy",42,100000,1500);
      thechallenge.thetext_what_you_face = "a hostile angel";
      thechallenge.how_many_players = 1;
      thechallenge.classes_allowed = create_intlist(15);
        thewave = new arenawave_details("a hostile angel");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",208);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("an old enemy ... twice",43,100000,1500);
      thechallenge.thetext_what_you_face = "double dragons";
      thechallenge.how_many_players = 1;
      thechallenge.classes_allowed = create_intlist(16);
        thewave = new arenawave_details("double dragons");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",73,73);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("a fierce dude",44,100000,1500);
      thechallenge.thetext_what_you_face = "a berserker";
      thechallenge.how_many_players = 1;
      thechallenge.classes_allowed = create_intlist(17);
        thewave = new arenawave_details("a berserker");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",198);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("death squad",45,100000,1500);
      thechallenge.thetext_what_you_face = "a deadly duo";
      thechallenge.how_many_players = 1;
      thechallenge.classes_allowed = create_intlist(18);
        thewave = new arenawave_details("assassin and brawler");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",209,215);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("holy smokes",46,100000,1500);
      thechallenge.thetext_what_you_face = "exorcist and company";
      thechallenge.how_many_players = 1;
      thechallenge.classes_allowed = create_intlist(19);
        thewave = new arenawave_details("exorcist and company");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",210,89);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


       thechallenge = new arenachallenge_details("street fighter",47,100000,1500);
      thechallenge.thetext_what_you_face = "a fellow archmage";
      thechallenge.how_many_players = 1;
      // Uses class id 21 while the next challenge uses 20. The ids are stored as given and need
      // not be in order.
      thechallenge.classes_allowed = create_intlist(21);
       // Two hindrances on one challenge, appended in this order.
       thechallenge.hindrances.Add("*** no summoning ***");
       thechallenge.hindrances.Add("*** no mana ***");
        thewave = new arenawave_details("a fellow archmage");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",211);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);



      // Gold 500000 and exp 4500. Besides the single-player settings it carries an insignia reward
      // instead of a Lootclass.
      thechallenge = new arenachallenge_details("You stole my STORY!!",53,500000,4500);
      thechallenge.thetext_what_you_face = "an unbeatable and angry avatar";
      thechallenge.how_many_players = 1;
      thechallenge.classes_allowed = create_intlist(20);
      // Replaces the constructor's empty Insignialootclass. Sixteen boost_wish values are passed,
      // for skill ids 82 through 97 in sequence, and all of them share the same other arguments.
      thechallenge.loot_insignia_reward = new Insignialootclass(true,"BAG OF TRICKS",381,"bard",100,
        new Insignialootclass.boost_wish(100,"skill",82,10,10),
        new Insignialootclass.boost_wish(100,"skill",83,10,10),
        new Insignialootclass.boost_wish(100,"skill",84,10,10),
        new Insignialootclass.boost_wish(100,"skill",85,10,10),
        new Insignialootclass.boost_wish(100,"skill",86,10,10),
        new Insignialootclass.boost_wish(100,"skill",87,10,10),
        new Insignialootclass.boost_wish(100,"skill",88,10,10),
        new Insignialootclass.boost_wish(100,"skill",89,10,10),
        new Insignialootclass.boost_wish(100,"skill",90,10,10),
        new Insignialootclass.boost_wish(100,"skill",91,10,10),
        new Insignialootclass.boost_wish(100,"skill",92,10,10),
        new Insignialootclass.boost_wish(100,"skill",93,10,10),
        new Insignialootclass.boost_wish(100,"skill",94,10,10),
        new Insignialootclass.boost_wish(100,"skill",95,10,10),
        new Insignialootclass.boost_wish(100,"skill",96,10,10),
        new Insignialootclass.boost_wish(100,"skill",97,10,10)
      );
      // The display text sits beside the insignia reward; the two are separate fields and are set
      // independently.
      thechallenge.special_reward_text = "A UNIQUE INSTRUMENT";
        thewave = new arenawave_details("an unbeatable and angry avatar");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",240);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);

        return thearena;
    }
    /// <summary>
    /// Returns an arena with four challenges; three of them carry spellbook rewards.
    /// </summary>
    public arenastats give_map82_arena1()
    {
        thearena = new arenastats();
        thearena.is_there_an_arena = true;
        thearena.arena_name = "The Rainbow Ring";
        thearena.arena_map_id = 4;

      // Three waves with one or two participants each, all from "right".
      thechallenge = new arenachallenge_details("Titan Mania",12,287500,2600);
      thechallenge.thetext_what_you_face = "waves of titans";
        thewave = new arenawave_details("an ICE TITAN");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",119);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("a FIRE TITAN");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",120);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("a rock and a hard place");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",123,124);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("Sphere Me Not",17,0,1000);
      thechallenge.thetext_what_you_face = "a bad game of marbles";
      // A different spellbook pair from "this mist is technotronic". Each reward is a new
      // SpriteTile.Int2, not a shared one.
      thechallenge.spellbook_reward = new SpriteTile.Int2(51,2);
      thechallenge.special_reward_text = "A SPELLBOOK";
        thewave = new arenawave_details("8 spheres");
          thewave.party_spawnarea = "centre";
          thewave.enemies = add_participants("everywhere",151,151,151,151,151,151,151,151);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("The Heat Is On",18,0,1000);
      thechallenge.thetext_what_you_face = "two fire lords";
      thechallenge.spellbook_reward = new SpriteTile.Int2(44,2);
      thechallenge.special_reward_text = "A SPELLBOOK";
        thewave = new arenawave_details("2 fire lords");
          thewave.party_spawnarea = "centre";
          thewave.enemies = add_participants("everywhere",109,109);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("Careless Wisper",19,0,1000);
      thechallenge.thetext_what_you_face = "two wisps";
      thechallenge.spellbook_reward = new SpriteTile.Int2(43,2);
      thechallenge.special_reward_text = "A SPELLBOOK";
        thewave = new arenawave_details("2 wisps");
          thewave.party_spawnarea = "centre";
          thewave.enemies = add_participants("everywhere",75,75);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);

        return thearena;
    }
    /// <summary>
    /// Returns an arena with two challenges. The first one is gated by a quest list.
    /// </summary>
    public arenastats give_map84_arena1()
    {
        thearena = new arenastats();
        thearena.is_there_an_arena = true;
        thearena.arena_name = "The Dwarven Battleground";
        thearena.arena_map_id = 5;

      thechallenge = new arenachallenge_details("A test: Nether Dwarves",13,44000,800);
      thechallenge.thetext_what_you_face = "two plain nether dwarves";
      // Replaces the empty quests_required_to_be_open list with a one-element list. This class
      // only stores the id and never checks it.
      thechallenge.quests_required_to_be_open = create_intlist(128);
        thewave = new arenawave_details("two nether dwarves");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",126,127);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("Last man standing",14,250000,1200);
      thechallenge.thetext_what_you_face = "a few beafy mobs";
      // The no-heal hindrance applies to the whole challenge, so all three waves below fall under
      // it.
      thechallenge.hindrances.Add("*** no heal spells ***");
        thewave = new arenawave_details("a wyrm");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",80);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("bunnies hopping");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",44,44,44);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("dragon business");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",47,46,46);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);

        return thearena;
    }
    /// <summary>
    /// Returns an arena with three challenges. Two of them are gated by quest ids.
    /// </summary>
    public arenastats give_map85_arena5()
    {
        thearena = new arenastats();
        thearena.is_there_an_arena = true;
        thearena.arena_name = "Creature Feature";
        thearena.arena_map_id = 7;

      thechallenge = new arenachallenge_details("creepy creatures",20,38500,1600);
      thechallenge.thetext_what_you_face = "a few of the weirder specimen";
        // Set before the waves are added. The order does not matter, because quests and waves are
        // separate lists on the same object.
        thechallenge.quests_required_to_be_open = create_intlist(198);
        thewave = new arenawave_details("2+4 jade turtles");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",154,155,155,154,155,155);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("a bug queen");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",156,157,157,157,157,157,157,157,157,157,157);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      // imageID 5 repeats the value used by "HOP ON THIS" in give_map43_arena1.
      thechallenge = new arenachallenge_details("bunny revenge",5,115000,4000);
      thechallenge.thetext_what_you_face = "the source of all cuteness";
      thechallenge.loot_reward = new Lootclass(59,"1h blunt","any","<blank>","<blank>","<blank>","all",2150,991540,100);
      thechallenge.special_reward_text = "EGGSCALIBUR";
        thewave = new arenawave_details("just a teaser");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",44,44,44);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("the source of all cuteness");
          thewave.party_spawnarea = "centre";
          // Combined list of 3 + 2 = 5 participants: three at "right" followed by two at
          // "everywhere".
          thewave.enemies = combined_participants(add_participants("right",158,44,44),add_participants("everywhere",44,44));
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("critter challenge",22,55500,800);
      thechallenge.thetext_what_you_face = "foes the audience likes to see you fight against";
        thechallenge.quests_required_to_be_open = create_intlist(199);
        thewave = new arenawave_details("some critters");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",34,34,33,33,36,36,41,18,18);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("MORE CRITTERS");
          thewave.party_spawnarea = "centre";
          // Eleven participants, one of each id, all at "everywhere".
          thewave.enemies = add_participants("everywhere",34,33,36,41,18,79,81,82,114,115,117);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);

        return thearena;
    }
    /// <summary>
    /// Returns an arena with three challenges. All three share imageID 48 and the same quest gate.
    /// </summary>
    public arenastats give_map85_arena9()
    {
        thearena = new arenastats();
        thearena.is_there_an_arena = true;
        thearena.arena_name = "Zmaj's secret lair";
        thearena.arena_map_id = 10;

      thechallenge = new arenachallenge_details("Zmaj going easy on you",48,250000,1500);
      thechallenge.thetext_what_you_face = "Zmaj Ratnik Ljudi";
      // Each challenge gets its own list containing 234, made by a separate create_intlist call.
      thechallenge.quests_required_to_be_open = create_intlist(234);
        thewave = new arenawave_details("Zmaj going easy on you");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",212);
        // The special reward string is added before the wave is appended. special_rewards and
        // waves are different lists, so the order has no effect.
        thechallenge.special_rewards.Add("10_summondragon_for_dragonblood");
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("Zmaj throwing punches",48,750000,2500);
      thechallenge.thetext_what_you_face = "Zmaj Ratnik Ljudi";
      thechallenge.quests_required_to_be_open = create_intlist(234);
        // Set to 1, and the challenge before this one has one wave. The same value is set on the
        // next challenge.
        thechallenge.requires_previous_wavecount_to_be_accessible = 1;
      thechallenge.special_rewards.Add("10_summondragon_for_dragonblood");
        thewave = new arenawave_details("Zmaj throwing punches");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",213);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("Zmaj on steroids",48,1500000,3500);
      thechallenge.thetext_what_you_face = "Zmaj Ratnik Ljudi";
      thechallenge.quests_required_to_be_open = create_intlist(234);
        thechallenge.requires_previous_wavecount_to_be_accessible = 1;
      thechallenge.special_rewards.Add("10_summondragon_for_dragonblood");
        thewave = new arenawave_details("Zmaj on steroids");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",214);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);

        return thearena;
    }
    /// <summary>
    /// Returns an arena with five challenges. arena_map_id 1 is shared with other arenas here.
    /// </summary>
    public arenastats give_map86_arena3()
    {
        thearena = new arenastats();
        thearena.is_there_an_arena = true;
        thearena.arena_name = "Brawlin' and sprawlin'";
        thearena.arena_map_id = 1;

      thechallenge = new arenachallenge_details("Cranky Robins",25,190000,1100);
      thechallenge.thetext_what_you_face = "Cranky Robins";
        thewave = new arenawave_details("3 evil rangers");
          thewave.party_spawnarea = "left";
          // Ten participants across ids 81, 80 and 180. The wave text names only three of them,
          // because the text is independent of the list.
          thewave.enemies = add_participants("right",81,81,81,81,81,81,80,180,180,180);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("STABBIE STABBIES",26,290000,900);
      thechallenge.thetext_what_you_face = "a few rogue rogues";
        thewave = new arenawave_details("8 rogues");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",174,174,174,174,174,174,174,174);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("BUFF AND BLUFF",27,250000,1000);
      thechallenge.thetext_what_you_face = "an odd symbiosis";
        thewave = new arenawave_details("clerics and overlords");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",172,172,172,172,172,172,172,172,45,45,45,45,45);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      thechallenge = new arenachallenge_details("LORDY LORD",28,270000,1400);
      thechallenge.thetext_what_you_face = "a lot of old nobility";
        thewave = new arenawave_details("vampire lords");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",130,130,130,130,130,130,130);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


      // imageID 28 repeats that of "LORDY LORD". This challenge adds two hindrances and uses a
      // single enemy.
      thechallenge = new arenachallenge_details("SINGLE LORD",28,340000,900);
      thechallenge.thetext_what_you_face = "just one lord, with RULES";
      thechallenge.hindrances.Add("*** no heal spells ***");
      thechallenge.hindrances.Add("*** no mana ***");
        thewave = new arenawave_details("one vampire lord");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",130);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);


        return thearena;
    }

    /// <summary>
    /// Returns an arena with one challenge that copies the golem challenge of give_map43_arena1,
    /// except for its gold of 237500.
    /// </summary>
    public arenastats give_test_arena()
    {
        thearena = new arenastats();
        thearena.is_there_an_arena = true;
        thearena.arena_name = "test arena";
        thearena.arena_map_id = 1;


      // Gold 237500 against 137500 in give_map43_arena1. The other arguments match.
      thechallenge = new arenachallenge_details("Meet Michelle and Ben",8,237500,1500);
      thechallenge.thetext_what_you_face = "4 waves of various golems";
      thechallenge.loot_reward = new Lootclass(38,"2h blade","any","<blank>","<blank>","<blank>","all",2150,9999999,100);
      thechallenge.special_reward_text = "A DARK WEAPON";
        thewave = new arenawave_details("12 clay golems");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",104,104,104,104,104,104,104,104,104,104,104,104);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("12 clay and stone golems");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",37,104,37,104,37,104,37,104,37,104,37,104);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("12 assorted golems");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",37,104,37,105,37,104,37,104,37,104,105,105);
      thechallenge.waves.Add(thewave);
        thewave = new arenawave_details("Meet Michelle, Ben and 10");
          thewave.party_spawnarea = "left";
          thewave.enemies = add_participants("right",37,104,37,105,37,104,37,104,105,105,107,108);
      thechallenge.waves.Add(thewave);
thearena.the_challenges.Add(thechallenge);



        return thearena;
    }

    /// <summary>
    /// Turns each id into an arenaparticipant with the same start area and keeps the argument
    /// order. Duplicate ids give separate entries; no ids give an empty list. For example,
    /// ("right",47,47) gives two participants with part_ID 47 and start_area "right".
    /// </summary>
    private List<arenaparticipant> add_participants(string arenaarea, params int[] monID_intlist)
    {
        List<arenaparticipant> thelist = new List<arenaparticipant>();
        foreach(int monID in monID_intlist)
        {
            // A new participant is created for every id, so no two entries share an object, even
            // when their ids repeat.
            thelist.Add(new arenaparticipant(monID,arenaarea));
        }
        return thelist;
    }
    /// <summary>
    /// Returns a new list holding list1's entries followed by list2's. The participant objects are
    /// the same references, not copies, and a null argument would throw when foreach reads it.
    /// </summary>
    private List<arenaparticipant> combined_participants(List<arenaparticipant> list1, List<arenaparticipant> list2)
    {
        List<arenaparticipant> thelist = new List<arenaparticipant>();
        foreach(arenaparticipant part in list1)
        {
            // Appending in two passes keeps every entry of list1 before any entry of list2, which
            // is how one start area comes first in a mixed wave.
            thelist.Add(part);
        }
        foreach(arenaparticipant part in list2)
        {
            thelist.Add(part);
        }
        return thelist;
    }
    /// <summary>
    /// Pairs consecutive ints into SpriteTile.Int2 values: (1,2,3,4) gives (1,2) and (3,4). With an
    /// odd count, the last int is kept as firstint but never added, so (1,2,3) gives only (1,2).
    /// </summary>
    private List<SpriteTile.Int2> create_Int2list(params int[] intlist)
    {
        List<SpriteTile.Int2> thelist = new List<SpriteTile.Int2>();
        int firstint = 0;
        bool isfirst = true;
        foreach(int oneint in intlist)
        {
            // isfirst flips on each pass. Odd positions are held in firstint, and even positions
            // complete a pair with the value held before them.
            if(isfirst)
            {
                firstint = oneint;
            } else
            {
                thelist.Add(new SpriteTile.Int2(firstint,oneint));
            }
            isfirst = !isfirst;
        }
        return thelist;
    }

    /// <summary>
    /// Copies the params array into a new List&lt;string&gt; in the same order. No arguments give
    /// an empty list, and null entries are kept as they are.
    /// </summary>
    private List<string> create_list(params string[] stringlist)
    {
        List<string> thelist = new List<string>();
        foreach(string newstring in stringlist)
        {
            thelist.Add(newstring);
        }
        return thelist;
    }

    /// <summary>
    /// Copies the params array into a new List&lt;int&gt;. A fresh list comes back on every call,
    /// which is why each challenge's classes_allowed or quest list is its own object.
    /// </summary>
    private List<int> create_intlist(params int[] intlist)
    {
        List<int> thelist = new List<int>();
        foreach(int newint in intlist)
        {
            thelist.Add(newint);
        }
        return thelist;
    }

    /// <summary>
    /// Data holder for one arena. Its constructor makes an empty, inactive arena, and each builder
    /// method sets is_there_an_arena to true.
    /// </summary>
    public class arenastats
    {
        public bool is_there_an_arena;
        public string arena_name;
        public int arena_map_id;
        /// <summary>
        /// Challenges are kept in the order they were added. The constructor always creates the
        /// list, so it starts empty, not null.
        /// </summary>
        public List<arenachallenge_details> the_challenges;

        public arenastats()
        {
            // Defaults: inactive, the name "test arena", map id 0 and no challenges. A builder
            // that skipped a field would leave these values in place.
            is_there_an_arena = false;
            arena_name = "test arena";
            the_challenges = new List<arenachallenge_details>();
            arena_map_id = 0;
        }
    }

    /// <summary>
    /// Data holder for one challenge: who may enter, what it costs in prerequisites, what it
    /// rewards and its ordered waves. Both constructors give every list and reward field an object,
    /// never null.
    /// </summary>
    public class arenachallenge_details
    {
        /// <summary>
        /// Defaults to 6 in both constructors. The single-player challenges set it to 1.
        /// </summary>
        public int how_many_players;
        public List<int> classes_allowed;
        /// <summary>
        /// Starts at 0. The builders set 1, 2 or 5, and this class stores the number without
        /// reading it.
        /// </summary>
        public int requires_previous_wavecount_to_be_accessible;
        public string thetitle;
        public int imageID;
        public string thetext_what_you_face;
        public string allies_text;
        public List<string> hindrances;
        public int exp_reward;
        public int gold_reward;
        public List<string> special_rewards;
        public string special_reward_text;
        public Lootclass loot_reward;
        public Insignialootclass loot_insignia_reward;
        /// <summary>
        /// Defaults to (-1,-1). The builders replace it only on challenges that offer a spellbook.
        /// </summary>
        public SpriteTile.Int2 spellbook_reward;
        public List<arenawave_details> waves;
        public List<int> quests_this_fulfills;
        public List<int> quests_required_to_be_open;
        public List<int> quests_required_to_be_completed_or_rewarded;

        /// <summary>
        /// Two-argument form: both gold_reward and exp_reward start at 0. Every other field gets
        /// the same default as in the four-argument form.
        /// </summary>
        public arenachallenge_details(string the_title, int the_pic)
        {
            how_many_players = 6;
            classes_allowed = new List<int>();
            waves = new List<arenawave_details>();
            requires_previous_wavecount_to_be_accessible = 0;
            // Concatenating with string.Empty turns a null title into "" instead of leaving
            // thetitle null.
            thetitle = string.Empty + the_title;
            imageID = the_pic;
            // This default text is used unless a builder overwrites it. Every builder here sets
            // thetext_what_you_face right after construction.
            thetext_what_you_face = "10 waves of various enemies";
            allies_text = string.Empty;
            hindrances = new List<string>();
            special_reward_text = string.Empty;
            exp_reward = 0;
            gold_reward = 0;
            // Each challenge gets its own default Lootclass and Insignialootclass, so rewards are
            // never shared between challenges unless a builder assigns the same object to two of
            // them.
            loot_reward = new Lootclass();
            loot_insignia_reward = new Insignialootclass();
            spellbook_reward = new SpriteTile.Int2(-1,-1);
            special_rewards = new List<string>();
            quests_this_fulfills = new List<int>();
            quests_required_to_be_open = new List<int>();
            quests_required_to_be_completed_or_rewarded = new List<int>();
        }
        /// <summary>
        /// The parameter order is gold then exp. For example, ("stone cold",3,77500,600) gives
        /// gold_reward 77500 and exp_reward 600. Swapping the two numbers would still compile and
        /// would quietly swap the rewards.
        /// </summary>
        public arenachallenge_details(string the_title, int the_pic, int gold, int exp)
        {
            how_many_players = 6;
            classes_allowed = new List<int>();
            waves = new List<arenawave_details>();
            requires_previous_wavecount_to_be_accessible = 0;
            thetitle = string.Empty + the_title;
            imageID = the_pic;
            thetext_what_you_face = "10 waves of various enemies";
            allies_text = string.Empty;
            hindrances = new List<string>();
            special_reward_text = string.Empty;
            exp_reward = exp;
            gold_reward = gold;
            special_rewards = new List<string>();
            loot_reward = new Lootclass();
            loot_insignia_reward = new Insignialootclass();
            spellbook_reward = new SpriteTile.Int2(-1,-1);
            quests_this_fulfills = new List<int>();
            quests_required_to_be_open = new List<int>();
            quests_required_to_be_completed_or_rewarded = new List<int>();
        }
    }

    /// <summary>
    /// Data holder for one wave: enemy and ally participants, the party's start area, an arena
    /// override and intro text.
    /// </summary>
    public class arenawave_details
    {
        public List<arenaparticipant> enemies;
        public List<arenaparticipant> allies;
        public string party_spawnarea;
        public int overriding_arena_ID;
        public string wavetext;

        public arenawave_details(string text_for_fightintro)
        {
            enemies = new List<arenaparticipant>();
            allies = new List<arenaparticipant>();
            // Defaults to "left", so the many builder lines that set "left" leave the value
            // unchanged; only "centre" changes it.
            party_spawnarea = "left";
            // Defaults to -1. No builder shown here sets it.
            overriding_arena_ID = -1;
            // Stored by reference exactly as passed, including a null.
            wavetext = text_for_fightintro;
        }
    }

    /// <summary>
    /// One combatant entry: an id and a start area string, both set only by the constructor and
    /// stored without checks.
    /// </summary>
    public class arenaparticipant
    {
        public int part_ID;
        public string start_area;
        public arenaparticipant(int theID, string thearea)
        {
            part_ID = theID;
            start_area = thearea;
        }
    }

}
