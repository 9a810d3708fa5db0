/*
 * Five methods build fully configured NPCclass objects for map 89's NPCs 13 to 17: three
 * shopkeepers with enhancers, one plain shopkeeper, and a bookstore keeper who also trains. Each
 * method follows the same path. It creates a new instance in the shared field theNPC, fills in
 * identity and mood, then the shop or bookstore, enhancer, conversation topics, quest list and
 * trainer list, and returns that instance. Because every call rebinds theNPC, the field only
 * refers to the most recently built NPC. The methods read no input and do not depend on one
 * another, so they can be called in any order.
 */
using System.Collections.Generic;

public partial class NPCSecondContentAddon
{
    /// <summary>
    /// Builds Glamoron, an elven clothing seller whose stock and enhancer cover only wearable
    /// slots. The enhancer adds one evade bonus to capes, helms, gloves, boots or armor. The
    /// conversation branches from job into a chain about nature and hermits, and into a craft topic
    /// that points at the enhancer. No quests or training are attached, and the NPC leads no guild.
    /// </summary>
    public NPCclass give_map89_NPC13()
    {
        // A new object is made on every call and stored in the shared field. An NPC returned by an
        // earlier call keeps its own settings, because only the field is rebound.
        theNPC = new NPCclass();

        theNPC.displayname = "Glamoron";
        theNPC.appearance_if_never_spoken_to = "an elf shopkeeper";
        theNPC.NPCpicid = 146;

        theNPC.happinessdisplayed = 3;
        // All five NPCs in this file use the same leader value 5 and mood value 3, except Sreloa,
        // whose mood is 2.
        theNPC.following_which_leader = 5;

        // Each NPC gets its own shopstats instance, so a change to one shop's settings here never
        // reaches another shop.
        theNPC.shop_specs = new NPCclass.shopstats();
        theNPC.shop_specs.shop_active = true;

        // Reuses the NPC's own picture id for the shop, so this line must stay after NPCpicid is
        // assigned. If it ran earlier, it would pick up the unset value.
        theNPC.shop_specs.picid = theNPC.NPCpicid;
        theNPC.shop_specs.alignment = "all";
        theNPC.shop_specs.displayname = "Knit Wit (shopkeeper: Glamoron)";
        theNPC.shop_specs.description = "Elven clothes at their best.";

        theNPC.shop_specs.time_for_one_item_to_disappear = 220;
        theNPC.shop_specs.size_of_shopstock = 68;

        theNPC.shop_specs.general_sale_pricelevel = 320;

        // Junk and general buy levels are equal here, so for this shop it makes no difference
        // whether an item's class is in the not-junk list. Slorvegy and Windforce set them apart.
        theNPC.shop_specs.general_buy_pricelevel = 23;
        theNPC.shop_specs.junk_buy_pricelevel = 23;
        theNPC.shop_specs.premium_buy_pricelevel = 70;
        // Lists all seventeen item classes used in this file, the same list Poret uses. The two
        // specialist shops narrow it to their own goods.
        theNPC.shop_specs.notjunk_itemclasses = create_list(new string[] { "1h blade", "2h blade", "1h blunt", "2h blunt", "staff", "2h axe", "ranged", "shield", "armor", "cape", "helm", "gloves", "belt", "boots", "amulet", "ring", "insignia" });
        // The premium lists are built from empty arrays rather than left unset, so code that walks
        // them finds no entries instead of a missing list.
        theNPC.shop_specs.premium_conditions = create_list(new string[] { });
        theNPC.shop_specs.premium_prefix = create_list(new string[] { });
        theNPC.shop_specs.premium_suffix = create_list(new string[] { });

        // The leading and trailing newline escapes are part of the text and give the message its
        // spacing when it is shown.
        theNPC.shop_specs.message_out_of_money = "\nAlas, the price is the price.\n\n";
        theNPC.shop_specs.message_thankyou_for_purchase = "\nYou will be very pleased.\n\n";
        theNPC.shop_specs.message_when_identifying = "I have seen one of these before, have a look now.";
        theNPC.shop_specs.message_accepting_sale_to_him = "\nYou are welcome.\n\n";

        theNPC.shop_specs.unid_pricelevel = 10;
        theNPC.shop_specs.cursed_pricelevel = 1;
        theNPC.shop_specs.to_id_pricelevel = 2;
        // No item class is listed as identifiable here, unlike the jewelry and bow shops, which
        // list the classes they sell.
        theNPC.shop_specs.id_able_itemclasses = create_list(new string[] { });

        // Each Lootclass entry describes one kind of stock, given as positional constructor
        // arguments. Only the item id, class and the last three numbers vary within this shop.
        theNPC.shop_specs.itemvariants = new List<Lootclass>();

        // The two shield entries share every argument except the second-last, 30000 against 90000.
        // Unlike the other slots, shields have no entry starting at 150.
        theNPC.shop_specs.itemvariants.Add(new Lootclass(174, "shield", "any", "good", "random", "random", "all", 5150, 30000, 2));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(174, "shield", "any", "good", "random", "random", "all", 5150, 90000, 2));
        // Each clothing slot follows the same tier pattern: a cheap entry (150, 9000) with a large
        // last value, then two entries starting at 1150 with higher second-last values and smaller
        // last values. For capes the numbers are 40, then 10, then 2.
        theNPC.shop_specs.itemvariants.Add(new Lootclass(210, "cape", "any", "good", "random", "random", "all", 150, 9000, 40));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(210, "cape", "any", "good", "random", "random", "all", 1150, 79000, 10));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(210, "cape", "any", "good", "random", "random", "all", 1150, 129000, 2));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(239, "helm", "any", "good", "random", "random", "all", 150, 9000, 20));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(239, "helm", "any", "good", "random", "random", "all", 1150, 79000, 2));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(239, "helm", "any", "good", "random", "random", "all", 1150, 139000, 2));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(256, "gloves", "any", "good", "random", "random", "all", 150, 9000, 40));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(256, "gloves", "any", "good", "random", "random", "all", 1150, 79000, 10));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(256, "gloves", "any", "good", "random", "random", "all", 1150, 139000, 2));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(274, "belt", "any", "good", "random", "random", "all", 150, 9000, 40));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(274, "belt", "any", "good", "random", "random", "all", 1150, 79000, 4));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(274, "belt", "any", "good", "random", "random", "all", 1150, 139000, 2));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(286, "boots", "any", "good", "random", "random", "all", 150, 9000, 40));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(286, "boots", "any", "good", "random", "random", "all", 1150, 79000, 10));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(286, "boots", "any", "good", "random", "random", "all", 1150, 139000, 2));

        // The enhancer is a separate service with its own picture, name and description. It is not
        // tied to the shop picture set above.
        theNPC.enhance_specs = new NPCclass.enhancerstats();

        theNPC.enhance_specs.enhancing_active = true;

        // Enhancer picture ids are small literals (4, 1, 2 in this file) and are never copied from
        // NPCpicid.
        theNPC.enhance_specs.picid = 4;
        theNPC.enhance_specs.displayname = "THE CAMOU SHOPPE";
        theNPC.enhance_specs.description = "NOW YOU SEE ME, NOW I'M DEAD.";

        theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement>();
        // The five enhancements differ only in name, slot, seventh argument and effect. The
        // seventh argument falls by 100 for each step down in the evade figure: cape 8 with 1850,
        // armor 7 with 1750, helm 5 with 1650, gloves 4 with 1550, boots 3 with 1450.
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("CAMOUFLAGE CAPE", 2, "cape", 0, 0, -1, 1850, 1, 0, 0, 0, 0, create_list(new string[] { "evade@8" })));
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("CAMOUFLAGE HELM", 2, "helm", 0, 0, -1, 1650, 1, 0, 0, 0, 0, create_list(new string[] { "evade@5" })));
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("CAMOUFLAGE GLOVES", 2, "gloves", 0, 0, -1, 1550, 1, 0, 0, 0, 0, create_list(new string[] { "evade@4" })));
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("CAMOUFLAGE BOOTS", 2, "boots", 0, 0, -1, 1450, 1, 0, 0, 0, 0, create_list(new string[] { "evade@3" })));
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("CAMOUFLAGE ARMOR", 2, "armor", 0, 0, -1, 1750, 1, 0, 0, 0, 0, create_list(new string[] { "evade@7" })));

        theNPC.topics = new List<NPCclass.topic>();
        // The two greeting topics, hellonew and hello, are the only ones built with true as the
        // third argument. Every other topic in this file passes false.
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "Hello and welcome.  Can I interest you in some elven clothes?  You will find them useful in all situations, whether out in nature or even in combat."));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nHow can I help?\n\n\n"));
        // The trailing arguments name flow-on topics in tag and category pairs, here nature 0 and
        // craft 0. Each tag named this way has its own topic entry in the same list below.
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nWell I make and sell elven clothes, to elves and others.\n\n\n", "nature", 0, "craft", 0));

        // Nature, other places, hermits and visit form a single chain, each naming the next as its
        // one flow-on tag.
        theNPC.topics.Add(new NPCclass.topic("nature", 0, false, "I love the forest, but I have also travelled far in my lifetime to many other places of nature.", "other places", 0));
        theNPC.topics.Add(new NPCclass.topic("other places", 0, false, "There are many like me who enjoy nature more than the company of others. Some call them hermits.", "hermits", 0));
        theNPC.topics.Add(new NPCclass.topic("hermits", 0, false, "If you want to understand their motives, visit one of them.  They are not unfriendly just because they live secluded.", "visit", 0));
        // Visit names no flow-on topic, so the chain that starts at nature ends here.
        theNPC.topics.Add(new NPCclass.topic("visit", 0, false, "Find an unusual single tree in the mountain path area just next to the gravel path, and go north from there. There is a samurai and his master living there in a small hut."));
        // Craft is the topic that leads the player to the enhancer configured above. It also has
        // no flow-on tags.
        theNPC.topics.Add(new NPCclass.topic("craft", 0, false, "Elves try to be agile and evasive in their combat tactics. This is supported by how they paint and weave their garments. If you want your equipment to be camouflaged a bit, I offer that, too."));

        // Both fallback texts end in a space with no closing punctuation, so they read as the
        // start of a sentence.
        theNPC.dontknow_topic_text = "\nNot an expert on ";
        theNPC.dontknow_person_text = "\nNot an expert on ";

        // Quest and trainer lists are set to empty lists rather than left unset. Every method in
        // this file does the same, even when it adds nothing.
        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        // Every NPC built in this file uses -1 here.
        theNPC.leader_for_a_guild = -1;

        // The same object that is stored in theNPC is returned.
        return theNPC;
    }

    /// <summary>
    /// Builds Poret, a general dealer with a shop but no enhancer. Stock is drawn from any item
    /// class, and the conversation is three topics with no flow-ons. Apart from texts, picture and
    /// numbers, the shop setup matches Glamoron's, including the full not-junk class list and the
    /// empty identifiable list.
    /// </summary>
    public NPCclass give_map89_NPC14()
    {
        theNPC = new NPCclass();

        theNPC.displayname = "Poret";
        theNPC.appearance_if_never_spoken_to = "a shopkeeper";
        theNPC.NPCpicid = 31;

        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 5;

        theNPC.shop_specs = new NPCclass.shopstats();
        theNPC.shop_specs.shop_active = true;

        theNPC.shop_specs.picid = theNPC.NPCpicid;
        theNPC.shop_specs.alignment = "all";
        theNPC.shop_specs.displayname = "Junk & Disorderly (shopkeeper: Poret)";
        theNPC.shop_specs.description = "Everything you could think of. And more!";

        // Stock here uses 420 against Glamoron's 220, and holds 58 items against 68.
        theNPC.shop_specs.time_for_one_item_to_disappear = 420;
        theNPC.shop_specs.size_of_shopstock = 58;

        theNPC.shop_specs.general_sale_pricelevel = 470;

        theNPC.shop_specs.general_buy_pricelevel = 23;
        theNPC.shop_specs.junk_buy_pricelevel = 23;
        theNPC.shop_specs.premium_buy_pricelevel = 70;
        theNPC.shop_specs.notjunk_itemclasses = create_list(new string[] { "1h blade", "2h blade", "1h blunt", "2h blunt", "staff", "2h axe", "ranged", "shield", "armor", "cape", "helm", "gloves", "belt", "boots", "amulet", "ring", "insignia" });
        theNPC.shop_specs.premium_conditions = create_list(new string[] { });
        theNPC.shop_specs.premium_prefix = create_list(new string[] { });
        theNPC.shop_specs.premium_suffix = create_list(new string[] { });

        theNPC.shop_specs.message_out_of_money = "\nNo money no deal.\n\n";
        theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it.\n\n";
        theNPC.shop_specs.message_when_identifying = "I have seen one of these before, have a look now.";
        theNPC.shop_specs.message_accepting_sale_to_him = "\nYou are welcome.\n\n";

        theNPC.shop_specs.unid_pricelevel = 10;
        theNPC.shop_specs.cursed_pricelevel = 1;
        theNPC.shop_specs.to_id_pricelevel = 2;
        theNPC.shop_specs.id_able_itemclasses = create_list(new string[] { });

        theNPC.shop_specs.itemvariants = new List<Lootclass>();

        // Item id -1 with class random leaves the item kind open. The six tiers differ only in the
        // last three numbers: the middle entry (1250, 6000) has the largest last value, 50, and
        // the two top tiers share a starting value of 12250.
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "random", "any", "good", "random", "random", "all", 250, 2000, 5));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "random", "any", "good", "random", "random", "all", 1250, 6000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "random", "any", "good", "random", "random", "all", 4250, 11000, 20));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "random", "any", "good", "random", "random", "all", 8250, 22000, 5));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "random", "any", "good", "random", "random", "all", 12250, 62000, 5));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "random", "any", "good", "random", "random", "all", 12250, 92000, 5));

        // None of Poret's topics names a flow-on tag, so the conversation has no branches beyond
        // these three entries.
        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "Hi there! I am Poret, I buy and sell stuff, and am travelling around.  Wasn't initially planning to stay here for long, but now it feels like home."));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nHow can I help?\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "I just buy and sell stuff, that's it.  So much stuff people don't want, and someone else then wants it.  Everyone wins.  Have a look at my fine stuff!"));

        theNPC.dontknow_topic_text = "\nNot an expert on ";
        theNPC.dontknow_person_text = "\nNot an expert on ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        // No enhance_specs is assigned in this method, so Poret offers only the shop and
        // conversation.
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }

    /// <summary>
    /// Builds Slorvegy, a jeweler whose shop, identification and enhancer all deal with amulets and
    /// rings. Stock entries and enhancements use the class jewelry. The not-junk and identifiable
    /// lists name the two classes amulet and ring. Conversation runs from job to craft, where the
    /// NPC warns that enhancements are permanent.
    /// </summary>
    public NPCclass give_map89_NPC15()
    {
        theNPC = new NPCclass();

        theNPC.displayname = "Slorvegy";
        theNPC.appearance_if_never_spoken_to = "a shopkeeper";
        theNPC.NPCpicid = 47;

        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 5;

        theNPC.shop_specs = new NPCclass.shopstats();
        theNPC.shop_specs.shop_active = true;

        theNPC.shop_specs.picid = theNPC.NPCpicid;
        theNPC.shop_specs.alignment = "all";
        theNPC.shop_specs.displayname = "Stone Appeal (shopkeeper: Slorvegy)";
        theNPC.shop_specs.description = "Rings and amulets galore.";

        theNPC.shop_specs.time_for_one_item_to_disappear = 520;
        theNPC.shop_specs.size_of_shopstock = 48;

        theNPC.shop_specs.general_sale_pricelevel = 410;

        // This is the only shop in the file with a higher general buy level (28) than junk buy
        // level (13). Items outside amulet and ring fall under the lower figure.
        theNPC.shop_specs.general_buy_pricelevel = 28;
        theNPC.shop_specs.junk_buy_pricelevel = 13;
        theNPC.shop_specs.premium_buy_pricelevel = 70;
        theNPC.shop_specs.notjunk_itemclasses = create_list(new string[] { "amulet", "ring" });
        theNPC.shop_specs.premium_conditions = create_list(new string[] { });
        theNPC.shop_specs.premium_prefix = create_list(new string[] { });
        theNPC.shop_specs.premium_suffix = create_list(new string[] { });

        theNPC.shop_specs.message_out_of_money = "\nYou need to have the gold.\n\n";
        theNPC.shop_specs.message_thankyou_for_purchase = "\nYou won't regret it.\n\n";
        theNPC.shop_specs.message_when_identifying = "I have seen one of these before, have a look now.";
        theNPC.shop_specs.message_accepting_sale_to_him = "\nYou are welcome.\n\n";

        theNPC.shop_specs.unid_pricelevel = 10;
        theNPC.shop_specs.cursed_pricelevel = 1;
        theNPC.shop_specs.to_id_pricelevel = 2;
        // Matching the not-junk list, only amulets and rings are listed as identifiable here.
        theNPC.shop_specs.id_able_itemclasses = create_list(new string[] { "amulet", "ring" });

        theNPC.shop_specs.itemvariants = new List<Lootclass>();

        // Same six-tier shape as Poret's stock but restricted to jewelry. The top tier runs from
        // 20250 to 182000 with a last value of 2.
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "jewelry", "any", "good", "random", "random", "all", 250, 2000, 5));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "jewelry", "any", "good", "random", "random", "all", 1250, 6000, 20));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "jewelry", "any", "good", "random", "random", "all", 4250, 11000, 10));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "jewelry", "any", "good", "random", "random", "all", 8250, 42000, 7));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "jewelry", "any", "good", "random", "random", "all", 10250, 82000, 5));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "jewelry", "any", "good", "random", "random", "all", 20250, 182000, 2));

        theNPC.enhance_specs = new NPCclass.enhancerstats();

        theNPC.enhance_specs.enhancing_active = true;

        theNPC.enhance_specs.picid = 1;
        theNPC.enhance_specs.displayname = "SLORVEGY'S WORKSHOP";
        theNPC.enhance_specs.description = "HE CAN ENHANCE JEWELRY.";

        theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement>();
        // The second argument differs between entries (3, 2, 3, 2, 2, 1), and the eighth argument
        // is 0 only for PROTECTION. The effect strings are kept exactly as written. Note that the
        // two AC strings carry one more @-separated field than the others.
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("PROTECTION", 3, "jewelry", 0, 0, -1, 4000, 0, 0, 0, 0, 0, create_list(new string[] { "AC@0@4" })));
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("MORE PROTECTION", 2, "jewelry", 0, 0, -1, 8000, 1, 0, 0, 0, 0, create_list(new string[] { "AC@0@7" })));
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("LUCKY CHARM", 3, "jewelry", 0, 0, -1, 7000, 1, 0, 0, 0, 0, create_list(new string[] { "acc@5" })));
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("STR BOOSTER", 2, "jewelry", 0, 0, -1, 12000, 1, 0, 0, 0, 0, create_list(new string[] { "str@1" })));
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("DEX BOOSTER", 2, "jewelry", 0, 0, -1, 12000, 1, 0, 0, 0, 0, create_list(new string[] { "dex@1" })));
        // SPEED BOOSTER has the highest seventh argument of the six, 15000, and the smallest
        // second argument, 1.
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("SPEED BOOSTER", 1, "jewelry", 0, 0, -1, 15000, 1, 0, 0, 0, 0, create_list(new string[] { "speed@3" })));

        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\n\nLong time no see, glad to see you again.\n\n\n\n"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nG'day.\n\n\n\n"));
        // Job flows only to craft, and craft is the last topic with no further tags.
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "I specialise in fine jewelry, still.  Elves are very fond of precious stones and fine craftsmanship so they agreed I could set up shop here.", "craft", 0));

        theNPC.topics.Add(new NPCclass.topic("craft", 0, false, "It takes a lot of time to enhance a precious item, so I have to charge you accordingly. Enhancements are permanent, and depending on what you want the item can only handle so much tinkering. Choose once and wisely."));

        theNPC.dontknow_topic_text = "\nNot an expert on ";
        theNPC.dontknow_person_text = "\nNot an expert on ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();
        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();

        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }

    /// <summary>
    /// Builds Windforce, a bowmaker with a large ranged-only shop, three ranged enhancements and
    /// two trainer entries. The job topic is assembled field by field instead of through the topic
    /// constructor, and it flows to craft. Craft points the player to the CRAFT button, which leads
    /// to the enhancer.
    /// </summary>
    public NPCclass give_map89_NPC16()
    {
        theNPC = new NPCclass();

        theNPC.displayname = "Windforce";
        theNPC.appearance_if_never_spoken_to = "an master bowmaker";
        theNPC.NPCpicid = 253;

        theNPC.happinessdisplayed = 3;
        theNPC.following_which_leader = 5;

        theNPC.shop_specs = new NPCclass.shopstats();
        theNPC.shop_specs.shop_active = true;

        theNPC.shop_specs.picid = theNPC.NPCpicid;
        theNPC.shop_specs.alignment = "all";
        theNPC.shop_specs.displayname = "Hydra's Bows (owner: Windforce)";
        theNPC.shop_specs.description = "This shop has the most unique bows, and can perform some excellent crafting for ranged weapons as well.";

        theNPC.shop_specs.time_for_one_item_to_disappear = 450;
        theNPC.shop_specs.size_of_shopstock = 75;

        // At 720 this is the highest sale level in the file, against 320, 470 and 410 for the
        // other shops.
        theNPC.shop_specs.general_sale_pricelevel = 720;

        theNPC.shop_specs.general_buy_pricelevel = 32;
        // Junk buy drops to 5 while general buy is 32. Anything that is not ranged falls under the
        // lower level.
        theNPC.shop_specs.junk_buy_pricelevel = 5;
        theNPC.shop_specs.premium_buy_pricelevel = 70;
        theNPC.shop_specs.notjunk_itemclasses = create_list(new string[] { "ranged" });
        theNPC.shop_specs.premium_conditions = create_list(new string[] { });
        theNPC.shop_specs.premium_prefix = create_list(new string[] { });
        theNPC.shop_specs.premium_suffix = create_list(new string[] { });

        theNPC.shop_specs.message_out_of_money = "\nSorry no rainchecks.\n\n";
        theNPC.shop_specs.message_thankyou_for_purchase = "\nYou will be very pleased.\n\n";
        theNPC.shop_specs.message_when_identifying = "I have seen one of these before, have a look now.";
        theNPC.shop_specs.message_accepting_sale_to_him = "\nYou are welcome.\n\n";

        theNPC.shop_specs.unid_pricelevel = 10;
        theNPC.shop_specs.cursed_pricelevel = 1;
        // This is the only shop with an identify level of 5, against 2 elsewhere. It identifies
        // only the ranged class.
        theNPC.shop_specs.to_id_pricelevel = 5;
        theNPC.shop_specs.id_able_itemclasses = create_list(new string[] { "ranged" });

        theNPC.shop_specs.itemvariants = new List<Lootclass>();

        // The first entry leaves the item id open (-1) at quality very good. Every later id
        // appears twice: once as good nonblank nonornate and once as very good, and the very good
        // entry has the higher second-last value, for example 149000 against 299000 for id 127.
        theNPC.shop_specs.itemvariants.Add(new Lootclass(-1, "ranged", "any", "very good", "random", "random", "all", 5000, 95000, 50));
        // Ids 127, 128, 129 and 134 use a last value of 200, four times the 50 used by every other
        // entry in this list.
        theNPC.shop_specs.itemvariants.Add(new Lootclass(127, "ranged", "any", "good nonblank nonornate", "random", "random", "all", 5000, 149000, 200));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(127, "ranged", "any", "very good", "random", "random", "all", 5000, 299000, 200));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(128, "ranged", "any", "good nonblank nonornate", "random", "random", "all", 5000, 149000, 200));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(128, "ranged", "any", "very good", "random", "random", "all", 5000, 299000, 200));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(129, "ranged", "any", "good nonblank nonornate", "random", "random", "all", 5000, 149000, 200));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(129, "ranged", "any", "very good", "random", "random", "all", 5000, 299000, 200));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(134, "ranged", "any", "good nonblank nonornate", "random", "random", "all", 5000, 149000, 200));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(134, "ranged", "any", "very good", "random", "random", "all", 5000, 299000, 200));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(136, "ranged", "any", "good nonblank nonornate", "random", "random", "all", 5000, 199000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(136, "ranged", "any", "very good", "random", "random", "all", 5000, 399000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(138, "ranged", "any", "good nonblank nonornate", "random", "random", "all", 5000, 199000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(138, "ranged", "any", "very good", "random", "random", "all", 5000, 399000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(139, "ranged", "any", "good nonblank nonornate", "random", "random", "all", 5000, 199000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(139, "ranged", "any", "very good", "random", "random", "all", 5000, 399000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(140, "ranged", "any", "good nonblank nonornate", "random", "random", "all", 5000, 249000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(140, "ranged", "any", "very good", "random", "random", "all", 5000, 499000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(141, "ranged", "any", "good nonblank nonornate", "random", "random", "all", 5000, 249000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(141, "ranged", "any", "very good", "random", "random", "all", 5000, 499000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(142, "ranged", "any", "good nonblank nonornate", "random", "random", "all", 5000, 249000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(142, "ranged", "any", "very good", "random", "random", "all", 5000, 499000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(144, "ranged", "any", "good nonblank nonornate", "random", "random", "all", 5000, 249000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(144, "ranged", "any", "very good", "random", "random", "all", 5000, 499000, 50));
        // Id 148 is the only one starting at 25000 instead of 5000, and it reaches the highest
        // second-last values, 349000 and 699000.
        theNPC.shop_specs.itemvariants.Add(new Lootclass(148, "ranged", "any", "good nonblank nonornate", "random", "random", "all", 25000, 349000, 50));
        theNPC.shop_specs.itemvariants.Add(new Lootclass(148, "ranged", "any", "very good", "random", "random", "all", 25000, 699000, 50));

        theNPC.enhance_specs = new NPCclass.enhancerstats();

        theNPC.enhance_specs.enhancing_active = true;

        theNPC.enhance_specs.picid = 2;
        theNPC.enhance_specs.displayname = "THE ELVEN PIMP SHOP";
        theNPC.enhance_specs.description = "ELVEN SH*T JUST GOT SERIOUS.";

        theNPC.enhance_specs.enhancements = new List<NPCclass.enhancement>();
        // The two prime enhancements swap their fourth and fifth arguments, 1, 4 against 4, 1.
        // ELVEN RADIUS uses 1, 1, and its seventh argument, 4500, is far below the other two.
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("ELVEN PRIME ACCURACY", 4, "ranged", 1, 4, -1, 188000, 2, 0, 0, 0, 0, create_list(new string[] { "acc@27" })));
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("ELVEN PRIME IMPACT", 4, "ranged", 4, 1, -1, 176000, 3, 0, 0, 0, 0, create_list(new string[] { "phys@20" })));
        theNPC.enhance_specs.enhancements.Add(new NPCclass.enhancement("ELVEN RADIUS", 5, "ranged", 1, 1, -1, 4500, 0, 0, 0, 0, 0, create_list(new string[] { "range@1" })));

        theNPC.topics = new List<NPCclass.topic>();
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "I am Windforce.  How nice to see foreigners here. Are you looking for a fabulous bow? Or a trainer of how to use it?"));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\nHello again. What are you after? A bow? Or some training in its use?\n\n"));

        // Builds the topic through its settable fields instead of the constructor. Each flow-on
        // list gets one entry, pairing craft with category 0, and the finished object is added to
        // topics in the same way as the others. The third constructor argument used elsewhere is
        // not set on this path.
        newtopic = new NPCclass.topic();
        newtopic.topictag = "job";
        newtopic.category = 0;
        newtopic.displaytext = "\nI come from a long family of bowmakers. I am half-elf but my expertise is unmatched I believe. We are also said to be among the best archers.\n";
        newtopic.flowon_topic_tags = create_list(new string[] { "craft" });
        newtopic.flowon_topic_category = create_intlist(new int[] { 0 });
        theNPC.topics.Add(newtopic);

        // The displayed text tells the player to use the CRAFT control, which ties this topic to
        // the enhancer set above.
        theNPC.topics.Add(new NPCclass.topic("craft", 0, false, "Enhancing what someone else has created ? Not my preference. But for the right price I may make an exception.\n\n<click CRAFT below>"));

        theNPC.dontknow_topic_text = "\nNot an expert on ";
        theNPC.dontknow_person_text = "\nNot an expert on ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        // Each trainerstats entry takes four positional arguments. Windforce's two entries differ
        // in every argument except the boolean, which is false in both.
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(8, false, 99, 440));
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(36, false, 80, 240));

        theNPC.leader_for_a_guild = -1;

        return theNPC;
    }

    /// <summary>
    /// Builds Sreloa, a sorcerer who runs a bookstore instead of a shop and trains through one
    /// trainer entry. The greetings and job topic all flow to books and lore, which end the
    /// conversation branches. No enhancer is configured.
    /// </summary>
    public NPCclass give_map89_NPC17()
    {
        theNPC = new NPCclass();

        theNPC.displayname = "Sreloa";
        theNPC.appearance_if_never_spoken_to = "an elven sorceror";
        theNPC.NPCpicid = 348;

        theNPC.happinessdisplayed = 2;
        theNPC.following_which_leader = 5;

        // The bookstore contents come from a separate static factory named for this map and NPC.
        // No shop_specs or enhance_specs is assigned in this method.
        theNPC.bookstore_specs = NPCbookstorecontent.give_bookstore_for_map89_17();

        theNPC.topics = new List<NPCclass.topic>();
        // Hellonew, hello and job all pass the same two flow-on pairs, books 0 and lore 0. Both
        // tags have their own entries below.
        theNPC.topics.Add(new NPCclass.topic("hellonew", 0, true, "\n\nWelcome, what rare sight. Do you have any rare spellbooks? I am always looking for a few particular pieces.\n\n\n", "books", 0, "lore", 0));
        theNPC.topics.Add(new NPCclass.topic("hello", 0, true, "\n\nWelcome again. Do you bring some new books for me?\n\n", "books", 0, "lore", 0));
        theNPC.topics.Add(new NPCclass.topic("job", 0, false, "\nI preserve and grow the arcane knowledge of this council, by collection, copying and distributing spell books.\n\n", "books", 0, "lore", 0));

        theNPC.topics.Add(new NPCclass.topic("books", 0, false, "I only own a few rare ones that interest me. I don't collect them in general. But there is a few I am looking for!\n"));
        theNPC.topics.Add(new NPCclass.topic("lore", 0, false, "Yes I could train you in high magical lore, but my time is precious so a fair bit of gold is requested.\n"));

        // Sreloa is the only NPC here with this wording for both fallback texts. It also ends in a
        // trailing space.
        theNPC.dontknow_topic_text = "\nSomeone else may be better placed to talk about ";
        theNPC.dontknow_person_text = "\nSomeone else may be better placed to talk about ";

        theNPC.quest_impacts_and_triggers = new List<NPCclass.quest_impact>();

        theNPC.any_trainer_capabilities = new List<NPCclass.trainerstats>();
        // This is a single trainer entry, and it has the highest last argument in the file at 800,
        // against 440 and 240 for Windforce.
        theNPC.any_trainer_capabilities.Add(new NPCclass.trainerstats(29, false, 82, 800));

        theNPC.leader_for_a_guild = -1;

        // Returns the newly built NPC, which is also left in theNPC until the next call to any of
        // these methods.
        return theNPC;
    }

}
