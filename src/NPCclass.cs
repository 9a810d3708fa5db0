using System.Collections.Generic;

/// <summary>
/// One NPC: name, looks, portrait, mood and allegiance, dialogue topics, and the services it may
/// offer (shop, enhancer, trainer, bookstore). A service that is null is not offered.
/// </summary>
public class NPCclass
{
    public string displayname;
    public string appearance_if_never_spoken_to;
    public string dontknow_topic_text;
    public string dontknow_person_text;
    public int NPCpicid;

    public int happinessdisplayed;
    public int following_which_leader;
    // -1 = leads no guild.
    public int leader_for_a_guild;

    public shopstats shop_specs;
    public enhancerstats enhance_specs;
    public bookstorestats bookstore_specs;

    public List<topic> topics;
    public List<quest_impact> quest_impacts_and_triggers;
    public List<trainerstats> any_trainer_capabilities;


    /// <summary>
    /// One dialogue topic: its tag, its reply and the tags it leads on to. flowon_topic_tags and
    /// flowon_topic_category are parallel lists, one category per tag.
    /// </summary>
    public class topic
    {
        public string topictag;
        public int category;
        // True for the greetings ("hello", "hellonew").
        public bool is_greeting;
        public string displaytext;
        public List<string> flowon_topic_tags;
        public List<int> flowon_topic_category;

        public topic()
        {
        }

        public topic(string the_tag, int the_category, bool greeting, string the_text)
        {
            topictag = the_tag;
            category = the_category;
            is_greeting = greeting;
            displaytext = the_text;
            flowon_topic_tags = new List<string>();
            flowon_topic_category = new List<int>();
        }

        public topic(string the_tag, int the_category, bool greeting, string the_text, string flowon_tag1, int flowon_category1)
            : this(the_tag, the_category, greeting, the_text)
        {
            flowon_topic_tags.Add(flowon_tag1);
            flowon_topic_category.Add(flowon_category1);
        }

        public topic(string the_tag, int the_category, bool greeting, string the_text, string flowon_tag1, int flowon_category1, string flowon_tag2, int flowon_category2)
            : this(the_tag, the_category, greeting, the_text, flowon_tag1, flowon_category1)
        {
            flowon_topic_tags.Add(flowon_tag2);
            flowon_topic_category.Add(flowon_category2);
        }
    }

    /// <summary>
    /// A shop: its texts, price levels (in percent of item value), stock size and turnover, the
    /// item classes it values and identifies, and the weighted table its stock is drawn from.
    /// </summary>
    public class shopstats
    {
        public bool shop_active;
        public int picid;
        public int time_for_one_item_to_disappear;
        public int size_of_shopstock;

        public int general_sale_pricelevel;
        public int general_buy_pricelevel;
        public int junk_buy_pricelevel;
        public int premium_buy_pricelevel;
        public int unid_pricelevel;
        public int cursed_pricelevel;
        public int to_id_pricelevel;

        public string alignment;
        public string displayname;
        public string description;
        public string message_out_of_money;
        public string message_thankyou_for_purchase;
        public string message_when_identifying;
        public string message_accepting_sale_to_him;

        public List<string> notjunk_itemclasses;
        public List<string> premium_conditions;
        public List<string> premium_prefix;
        public List<string> premium_suffix;
        public List<string> id_able_itemclasses;
        public List<Lootclass> itemvariants;
    }

    /// <summary>
    /// An item-enhancing service and the enhancements it sells.
    /// </summary>
    public class enhancerstats
    {
        public bool enhancing_active;
        public int picid;
        public string displayname;
        public string description;
        public List<enhancement> enhancements;
    }

    /// <summary>
    /// One enhancement for sale: name, item class it applies to, price and effects ("evade@8",
    /// "AC@0@4"). What the other ints stand for is not visible in this project, so they are kept
    /// by their position in the constructor (spec_2 is the 2nd argument, and so on).
    /// </summary>
    public class enhancement
    {
        public string enhancementname;
        public int spec_2;
        public string itemclass;
        public int spec_4;
        public int spec_5;
        public int spec_6;
        public int price;
        public int spec_8;
        public int spec_9;
        public int spec_10;
        public int spec_11;
        public int spec_12;
        public List<string> effects;

        public enhancement(string the_name, int the_spec_2, string the_itemclass, int the_spec_4, int the_spec_5, int the_spec_6, int the_price, int the_spec_8, int the_spec_9, int the_spec_10, int the_spec_11, int the_spec_12, List<string> the_effects)
        {
            enhancementname = the_name;
            spec_2 = the_spec_2;
            itemclass = the_itemclass;
            spec_4 = the_spec_4;
            spec_5 = the_spec_5;
            spec_6 = the_spec_6;
            price = the_price;
            spec_8 = the_spec_8;
            spec_9 = the_spec_9;
            spec_10 = the_spec_10;
            spec_11 = the_spec_11;
            spec_12 = the_spec_12;
            effects = the_effects;
        }
    }

    /// <summary>
    /// One training offer: the skill, how far it is trained and the price. trainer_flag is false at
    /// every call here; what it switches is not visible in this project.
    /// </summary>
    public class trainerstats
    {
        public int skillid;
        public bool trainer_flag;
        public int max_level;
        public int price;

        public trainerstats(int the_skillid, bool the_flag, int the_max_level, int the_price)
        {
            skillid = the_skillid;
            trainer_flag = the_flag;
            max_level = the_max_level;
            price = the_price;
        }
    }

    /// <summary>
    /// A quest effect of talking to the NPC. No NPC in this project has one.
    /// </summary>
    public class quest_impact
    {
    }

    /// <summary>
    /// A bookstore. Nothing in this project reads its content.
    /// </summary>
    public class bookstorestats
    {
    }
}
