/*
 * Gives each test run its own temporary working folder holding navdata.txt and map log.cfg, then
 * builds the main window, which loads them. Tests drive the window by calling its non-public
 * handlers through reflection and read controls and fields by name. Native pointer fields are read
 * through a small emitted method. Lookups search the tree's nodes or the currentUniverse array,
 * and Dispose disposes the form, after which the tests read the files it wrote back.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;

/// <summary>
/// Starts the program's main window in a fresh working folder, as Module1.Main does, and reaches
/// its controls, fields and handlers by name.
/// </summary>
public unsafe class ProgramRun : IDisposable
{
    /// <summary>
    /// Covers non-public instance members as well as public ones, so private controls and handlers
    /// are found too.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    /// <summary>
    /// Alpha, expanded and with the value Home, holds a planet and a station in sector 0,0,0, and
    /// Beta is a separate system in sector 10,0,5. The nearest-entry and sort tests depend on these
    /// names and positions.
    /// </summary>
    public const string Universe = "1\t-1\t0\t0\t1\t0,0,0\t0,0,0\tSystem\tAlpha\tHome\n"
        + "2\t1\t0\t0\t0\t1000,0,500\t0,0,0\tPlanet\tAlpha Prime\t\n"
        + "3\t1\t0\t0\t0\t-2000,0,0\t0,0,0\tStation\tAlpha Dock\tRepairs\n"
        + "4\t-1\t0\t0\t0\t0,0,0\t10,0,5\tSystem\tBeta\t\n";
    public MapLog.Navigation Form;

    public ProgramRun(string navData = Universe, string config = "", Action before = null)
    {
        // A new folder per run keeps one test's files out of the next, since the program and the
        // tests use relative paths.
        Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "maplog-" + Guid.NewGuid())).FullName;
        if (before != null)
        {
            // This runs after the folder change, so the files it makes land in the run's folder
            // before the form reads anything.
            before();
        }
        File.WriteAllText("navdata.txt", navData);
        // A null config leaves map log.cfg unwritten.
        if (config != null)
        {
            File.WriteAllText("map log.cfg", config);
        }
        Form = new MapLog.Navigation();
    }

    public object Get(string name) { return typeof(MapLog.Navigation).GetField(name, Members).GetValue(Form); }
    public T Control<T>(string name) { return (T)Get(name); }
    public NavData* Data(string name) { return (NavData*)Pointer(name); }
    public LogEntry* Log { get { return (LogEntry*)Pointer("logImport"); } }

    /// <summary>Mono's FieldInfo.GetValue misreads pointer fields, so they are read by IL.</summary>
    public void* Pointer(string name)
    {
        // The last argument skips visibility checks so the private field can be loaded, and the
        // owner type ties the method to Navigation.
        DynamicMethod read = new DynamicMethod("Read", typeof(IntPtr), new[] { typeof(MapLog.Navigation) }, typeof(MapLog.Navigation), true);
        ILGenerator il = read.GetILGenerator();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldfld, typeof(MapLog.Navigation).GetField(name, Members));
        il.Emit(OpCodes.Ret);
        return ((IntPtr)read.Invoke(null, new object[] { Form })).ToPointer();
    }
    public MapLog.Settings Settings { get { return (MapLog.Settings)Get("frmSettings"); } }
    public TreeView Tree { get { return Control<TreeView>("treeObjects"); } }
    public object Call(string name, params object[] args) { return typeof(MapLog.Navigation).GetMethod(name, Members).Invoke(Form, args); }
    public void Click(string handler) { Call(handler, null, EventArgs.Empty); }
    public void Check(string name) { Control<CheckBox>(name).Enabled = true; Control<CheckBox>(name).Checked = true; }

    public TreeNode Node(string text) { return Find(Tree.Nodes, text); }
    /// <summary>
    /// Searches depth-first, parents before children, and returns the first node with that text, or
    /// null if none has it.
    /// </summary>
    static TreeNode Find(TreeNodeCollection nodes, string text)
    {
        foreach (TreeNode node in nodes)
        {
            TreeNode found = node.Text == text ? node : Find(node.Nodes, text);
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>
    /// Only raises the AfterSelect handler; Tree.SelectedNode is left as it was.
    /// </summary>
    public void Select(string text) { Call("treeObjects_AfterSelect", Tree, new TreeViewEventArgs(Node(text))); }

    public NavEntry* Entry(string name)
    {
        // A linear scan of the universe array in storage order, returning the first entry with
        // that name, or null.
        for (int i = 0; i < Module1.GetNavEntryCount(Data("currentUniverse")); i++)
        {
            if (new string(Module1.GetNavEntryAt(Data("currentUniverse"), i)->Name) == name) return Module1.GetNavEntryAt(Data("currentUniverse"), i);
        }
        return null;
    }

    /// <summary>
    /// Names come in array order, not tree order, so a sort that reorders the array shows here.
    /// </summary>
    public string[] Names()
    {
        string[] names = new string[Module1.GetNavEntryCount(Data("currentUniverse"))];
        for (int i = 0; i < names.Length; i++) names[i] = new string(Module1.GetNavEntryAt(Data("currentUniverse"), i)->Name);
        return names;
    }

    /// <summary>Writes a file with a write time of its own, as the game does between two ticks.</summary>
    public static void Write(string file, string text, int second)
    {
        File.WriteAllText(file, text);
        // The fixed date plus the given second makes each call's write time distinct and
        // repeatable. Writing with the same second again looks to the program like no new reading.
        File.SetLastWriteTime(file, new DateTime(2026, 1, 1, 0, 0, second));
    }

    public void Dispose() { Form.Dispose(); }
}
