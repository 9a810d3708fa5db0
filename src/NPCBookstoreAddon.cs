/// <summary>
/// Bookstore content for NPCs. The books themselves are game data this project does not have.
/// </summary>
public class NPCBookstoreAddon
{
    /// <summary>
    /// Sreloa's bookstore (map 89, NPC 17), in its plainest form: a new, empty bookstore on each call.
    /// </summary>
    public NPCclass.bookstorestats give_bookstore_for_map89_17()
    {
        return new NPCclass.bookstorestats();
    }
}
