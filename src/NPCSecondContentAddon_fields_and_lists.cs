using System.Collections.Generic;

public partial class NPCSecondContentAddon
{
    // Scratch objects of the give_ methods: the NPC being built and a topic built field by field.
    private NPCclass theNPC;
    private NPCclass.topic newtopic;

    private NPCBookstoreAddon NPCbookstorecontent = new NPCBookstoreAddon();

    /// <summary>
    /// Copies the arguments into a new list in order. No arguments give an empty list.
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
    /// Copies the arguments into a new list in order. No arguments give an empty list.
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
}
