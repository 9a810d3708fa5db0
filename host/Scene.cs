// The host does Unity's part and no more: it builds the scene objects with their components, sets
// what Unity's inspector would set, calls Awake/Start once and Update every frame, and turns typed
// lines into what a player does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using SpriteTile;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Stands in for the Unity scene: the constructor makes the named objects, attaches their
    /// components and fills what the inspector would. After that, start runs Awake, then Start,
    /// then one frame. Each typed line goes through line, which dispatches to wait, map, type, tap
    /// or a reflected method call. changes then reports the screen state against the last snapshot.
    /// </summary>
    public class Scene
    {
        /// <summary>
        /// Sixty frames per game second, so the two-second wait after a tap or call runs about 120
        /// Update rounds.
        /// </summary>
        public const float frame_seconds = 1f / 60f;
        /// <summary>
        /// Used by call_each so that private Awake, Start and Update methods are found as well as
        /// public ones.
        /// </summary>
        private const BindingFlags all_members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// A GameObject field named exactly like one of these five gets that object rather than a
        /// fresh UI object.
        /// </summary>
        public GameObject DM, SceneMgr, WorldMgr, CharCreation, TheCamera;
        /// <summary>Every object of the scene, in the order made.</summary>
        public readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>
        /// Kept in the order added, so Awake, Start and Update run object by object in constructor
        /// order, and call searches in the same order.
        /// </summary>
        private readonly List<Component> components = new List<Component>();
        /// <summary>
        /// Text and active state as last reported; changes compares against these and then
        /// refreshes them.
        /// </summary>
        private readonly Dictionary<GameObject, string> shown_text = new Dictionary<GameObject, string>();
        private readonly Dictionary<GameObject, bool> shown_active = new Dictionary<GameObject, bool>();
        private readonly string level_folder;

        /// <summary>How many entries the inspector lists hold where the code indexes a fixed number.</summary>
        private static readonly Dictionary<string, int> list_sizes = new Dictionary<string, int> {
            { "ClassChoice", 9 }, { "Feat", 4 }, { "Member", 6 }, { "Slot", 6 }, { "Player", 6 },
        };

        /// <summary>The handler the inspector wires to an InputField's value-changed event.</summary>
        private static readonly Dictionary<string, string> change_handlers = new Dictionary<string, string> {
            { "CandidateNameTextField", "CharCreation.name_changed" },
            { "MapNoteProposedNameEntryField", "WorldMgr.process_mapnotename_change" },
        };

        /// <summary>
        /// The five objects are made before any component, so set_inspector_fields can already find
        /// them by name.
        /// </summary>
        public Scene(string level_folder)
        {
            this.level_folder = level_folder;
            DM = make_object("DM");
            SceneMgr = make_object("SceneMgr");
            WorldMgr = make_object("WorldMgr");
            CharCreation = make_object("CharCreation");
            TheCamera = make_object("TheCamera");
            add(TheCamera, typeof(Camera));
            foreach (Type t in new[] { typeof(Gamedata), typeof(MapData), typeof(SaveLoadScript), typeof(NameReferencer),
                typeof(ImageReferencer), typeof(ItemCreator), typeof(InsigniaCreator), typeof(WeaponactionsReferencer),
                typeof(TileParameters), typeof(QuestReferencer), typeof(SpellReferencer), typeof(SkillReferencer),
                typeof(MonsterReferencer), typeof(NPCReferencer), typeof(WikiManager), typeof(RdmDgnCreator), typeof(DgnBuilder) })
                add(DM, t);
            foreach (Type t in new[] { typeof(SceneManagement), typeof(MusicMgr), typeof(PopupManager), typeof(InventoryScreenHandler) })
                add(SceneMgr, t);
            foreach (Type t in new[] { typeof(WorldInput), typeof(line_of_sight_script), typeof(LogViewManager) })
                add(WorldMgr, t);
            add(CharCreation, typeof(CharCreationHandler));
            // Iterates a copy, because ui_object adds Text, Image and other components to the list
            // while it runs. Those added components never get their own fields filled.
            foreach (Component c in components.ToArray()) set_inspector_fields(c);
            WorldInput world = WorldMgr.GetComponent<WorldInput>();
            world.the_levels = new List<TextAsset>();
            // The list index is the map id: map0 to map102. Any map without a file gets
            // placeholder text under its own name.
            for (int mapid = 0; mapid < 103; mapid++) world.the_levels.Add(level("map" + mapid));
            world.rdm_dgn_level = level("random");
            // Takes a first snapshot, so the first changes() reports only what Awake, Start and
            // the first frame altered.
            remember_screen();
        }

        private GameObject make_object(string name)
        {
            GameObject o = new GameObject(name);
            objects.Add(o);
            return o;
        }

        private void add(GameObject o, Type t)
        {
            // AddComponent is generic and the type is only known at run time, so the method is
            // closed over t by reflection.
            MethodInfo adder = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t);
            components.Add((Component)adder.Invoke(o, null));
        }

        /// <summary>A UI object as the scene would hold it: blank, named after its field, with the UI parts the code reads.</summary>
        private GameObject ui_object(string name)
        {
            GameObject o = make_object(name);
            add(o, typeof(Text));
            add(o, typeof(Image));
            add(o, typeof(InputField));
            add(o, typeof(RectTransform));
            return o;
        }

        private void set_inspector_fields(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Only null GameObject fields are filled, so values a component set itself are
                // kept. Two fields with the same name on different components each get their own
                // object, and later lookups by name find the first one made.
                if (f.FieldType == typeof(GameObject) && f.GetValue(c) == null)
                {
                    GameObject known = objects.Find(o => o.name == f.Name && (o == DM || o == SceneMgr || o == WorldMgr || o == CharCreation || o == TheCamera));
                    f.SetValue(c, known ?? ui_object(f.Name));
                }
                else if (f.FieldType == typeof(List<GameObject>) && (f.GetValue(c) == null || ((IList)f.GetValue(c)).Count == 0))
                {
                    List<GameObject> list = new List<GameObject>();
                    for (int i = 0; i < list_size(f.Name); i++) list.Add(ui_object(f.Name + "[" + i + "]"));
                    f.SetValue(c, list);
                }
                else if (f.FieldType == typeof(List<Sprite>) && f.GetValue(c) == null)
                {
                    List<Sprite> list = new List<Sprite>();
                    // The longest such list the code indexes is duration_bars: 0 to 13.
                    for (int i = 0; i < 14; i++) list.Add(new Sprite(f.Name + "[" + i + "]"));
                    f.SetValue(c, list);
                }
            }
        }

        /// <summary>
        /// Matches by prefix. For example, a field "PlayerPanels" starts with "Player" and gets 6
        /// entries, while a name matching no key gets 10.
        /// </summary>
        private static int list_size(string field)
        {
            foreach (KeyValuePair<string, int> size in list_sizes)
                if (field.StartsWith(size.Key)) return size.Value;
            return 10;
        }

        /// <summary>A map's own level file where one exists, else the blank placeholder.</summary>
        private TextAsset level(string name)
        {
            // If placeholder.txt is missing too, ReadAllText throws FileNotFoundException.
            string path = Path.Combine(level_folder, name + ".txt");
            if (!File.Exists(path)) path = Path.Combine(level_folder, "placeholder.txt");
            return new TextAsset(File.ReadAllText(path)) { name = name };
        }

        /// <summary>Calls a message on every component; Update only reaches active objects, as in Unity.</summary>
        private void call_each(string method)
        {
            // Only a method with no parameters is found, and a component without one is skipped by
            // the ?. call. Update checks only the component's own object, not its parents. Awake
            // and Start reach inactive objects too.
            foreach (Component c in components)
                if (method != "Update" || c.gameObject.activeSelf)
                    c.GetType().GetMethod(method, all_members, null, Type.EmptyTypes, null)?.Invoke(c, null);
        }

        /// <summary>Awake and Start once, then the first frame, as Unity does when the scene loads.</summary>
        public void start()
        {
            // Every component's Awake finishes before any Start runs, so Start can rely on what
            // another component's Awake set up.
            call_each("Awake");
            call_each("Start");
            frames(1);
        }

        public void frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Time is advanced before Update, so the first frame already sees time 1/60.
                Time.time += frame_seconds;
                call_each("Update");
            }
        }

        public void wait(float seconds)
        {
            // Rounds up, so any positive time runs at least one frame, while zero or a negative
            // time runs none.
            frames((int)Math.Ceiling(seconds / frame_seconds));
        }

        /// <summary>Does what a typed line says; returns false on quit.</summary>
        public bool line(string typed)
        {
            // At most three words, so in "type Field some long text" the whole rest of the line
            // stays in words[2]. A missing word makes words[1] or words[2] throw, and Program.Main
            // prints that exception.
            string[] words = typed.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            switch (words[0])
            {
                case "quit": return false;
                // wait, map and type return at once. Only tap and method calls fall through to the
                // two-second wait that lets timed effects play out.
                case "wait": wait(float.Parse(words[1], CultureInfo.InvariantCulture)); return true;
                case "map": Console.WriteLine(map_view()); return true;
                case "type":
                    // Setting the text alone does not run the handler, so the handler listed in
                    // change_handlers is called explicitly after it.
                    input_field(words[1]).GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
                    if (change_handlers.ContainsKey(words[1])) call(change_handlers[words[1]]);
                    return true;
                case "tap": tap(int.Parse(words[1]), int.Parse(words[2])); break;
                default: call(typed.Trim()); break;
            }
            wait(2f);
            return true;
        }

        /// <summary>Clicks the map at a tile, through the camera the map is seen with.</summary>
        public void tap(int x, int y)
        {
            // The tile is turned into a screen point through SpriteTile and placed in
            // Input.mousePosition, which landscape_click reads as the click position.
            Vector2 p = Tile.MapToScreenPosition(new Int2(x, y));
            Input.mousePosition = new Vector3(p.x, p.y, 0);
            WorldMgr.GetComponent<WorldInput>().landscape_click();
        }

        /// <summary>"Object.method args": what a button's click does.</summary>
        public void call(string typed)
        {
            // For example, "CharCreation.name_changed" names the object CharCreation and the
            // method name_changed, and any further words are the arguments. A first word with no
            // dot makes Substring throw.
            string[] parts = typed.Split(' ');
            int dot = parts[0].IndexOf('.');
            GameObject o = objects.Find(x => x.name == parts[0].Substring(0, dot));
            string method = parts[0].Substring(dot + 1);
            if (o == null) throw new ArgumentException("no object " + parts[0].Substring(0, dot));
            // The first public method on that object with a matching name and argument count wins.
            // Each word is converted with Convert.ChangeType using invariant culture, so "3"
            // becomes an int 3 and "0.5" a float.
            foreach (Component c in components)
            {
                if (c.gameObject != o) continue;
                foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (m.Name != method || m.GetParameters().Length != parts.Length - 1) continue;
                    object[] args = new object[parts.Length - 1];
                    for (int i = 0; i < args.Length; i++)
                        args[i] = Convert.ChangeType(parts[i + 1], m.GetParameters()[i].ParameterType, CultureInfo.InvariantCulture);
                    m.Invoke(c, args);
                    return;
                }
            }
            // Reached when no component has a method of that name taking that many arguments, for
            // example an overload with a different count.
            throw new ArgumentException("no handler " + parts[0] + " with " + (parts.Length - 1) + " arguments");
        }

        private GameObject input_field(string name)
        {
            // Returns the first object made with that name, so a duplicate field name resolves to
            // the earliest one.
            GameObject o = objects.Find(x => x.name == name);
            if (o == null) throw new ArgumentException("no field " + name);
            return o;
        }

        private void remember_screen()
        {
            foreach (GameObject o in objects)
            {
                shown_active[o] = o.activeSelf;
                Text t = o.GetComponent<Text>();
                shown_text[o] = t == null ? null : t.text;
            }
        }

        /// <summary>What changed on screen since last asked: active Texts whose text changed, panels opened or closed.</summary>
        public string changes()
        {
            StringBuilder s = new StringBuilder();
            foreach (GameObject o in objects)
            {
                // Only objects whose names end in "Panel" report opening or closing. Text is
                // reported only on an active object and only when non-empty, so text cleared to ""
                // is never shown.
                if (o.activeSelf != shown_active[o] && o.name.EndsWith("Panel"))
                    s.AppendLine((o.activeSelf ? "[opened] " : "[closed] ") + o.name);
                Text t = o.GetComponent<Text>();
                if (t != null && o.activeSelf && t.text != shown_text[o] && t.text != "")
                    s.AppendLine(o.name + ": " + t.text.Replace("\n", " | "));
            }
            // Refreshing the snapshot means each change is printed once.
            remember_screen();
            return s.ToString();
        }

        /// <summary>The tiles around the party: @ party, M monster group, T teleport point, # not walkable, . open, space off the map.</summary>
        public string map_view()
        {
            WorldInput world = WorldMgr.GetComponent<WorldInput>();
            Partyclass party = world.party;
            TileParameters tiles = DM.GetComponent<TileParameters>();
            StringBuilder s = new StringBuilder("map " + party.currentmap + " at " + party.posx + "," + party.posy + "\n");
            // Rows run from y+5 down to y-5 and columns from x-10 to x+10, so the view is 21 by 11
            // with higher y at the top.
            for (int y = party.posy + 5; y >= party.posy - 5; y--)
            {
                for (int x = party.posx - 10; x <= party.posx + 10; x++)
                {
                    Int2 p = new Int2(x, y);
                    char c = '.';
                    TileInfo floor = Tile.GetTile(p, (int)WorldFunctions.TileSet.bg_a);
                    // A tile off the map stays blank and an unwalkable floor shows #. A floor with
                    // tile -1 counts as open.
                    if (x < 0 || y < 0 || x >= Tile.GetMapSize().x || y >= Tile.GetMapSize().y) c = ' ';
                    else if (floor.tile != -1 && !tiles.give_tile_walkproperty(floor.set, floor.tile)) c = '#';
                    // Later marks overwrite earlier ones, so a teleport point covers # and blank,
                    // and the party covers everything.
                    if (world.themap.teleportpoints.Exists(t => t.posx == x && t.posy == y)) c = 'T';
                    if (x == party.posx && y == party.posy) c = '@';
                    else if (party.mgrposx.Contains(x) && party.mgrposy[party.mgrposx.IndexOf(x)] == y) c = 'M';
                    s.Append(c);
                }
                s.Append('\n');
            }
            return s.ToString();
        }
    }
}
