// The start: plays the engine's part for the game's scripts in a console. It builds the scene from
// the game's views, opens the level map and the role panel, runs frames, and takes the player's
// commands on standard input; what the game shows is printed.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Printed once at start and again for any command the switch does not match, including open
    /// with a word other than map or role.
    /// </summary>
    const string Help = "commands: click NAME | frames N | show NAME | open role [Equip|Skill|Weapon] [selectroleUI|levelMapUI] | open map"
        + " | sdk METHOD ARGS (what the SDK calls in the game) | path X,Y,Z X,Y,Z | gizmos | tree [NAME] | quit";

    public static void Main()
    {
        // Must come before the first Resources.Load below, so that each prefab name reaches
        // GameViews.Load.
        Resources.loader = GameViews.Load;
        foreach (string prefab in new[] { "GameInit", "GameLevel", "ChannelButton", "MovePathDebug" })
        {
            Object.Instantiate(Resources.Load(prefab));
        }
        // Opens the level map, then the role panel on its Equip block with selectroleUI to go back
        // to, and runs one frame before the first prompt.
        Singleton<sdUICharacter>.Instance.ShowLTLevelMapUI();
        Singleton<sdUICharacter>.Instance.ShowLTRoleAttrUI(RoleAttrBlock.Equip, BackUI.selectroleUI);
        EngineHost.Frame();
        Console.WriteLine(Help);
        string line;
        // Ends at end of input, or on a line that reads quit after trimming.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Runs of spaces give no empty words, so a blank line yields no words and is skipped
            // below.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0)
                {
                    Run(words);
                }
            }
            catch (Exception e)
            {
                // A failing command only prints its exception and the loop reads on; for a method
                // called by reflection the inner exception is the one shown.
                Console.WriteLine("Exception: " + (e is TargetInvocationException ? e.InnerException : e));
            }
        }
    }

    static void Run(string[] words)
    {
        // A missing second word becomes an empty string.
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                // One frame follows each click so that its effects run before the next command.
                Console.WriteLine(EngineHost.Click(EngineHost.Find(arg)) ? "clicked " + arg : "cannot click " + arg + " (missing, inactive or masked)");
                EngineHost.Frame();
                break;
            case "frames":
                // A missing or non-numeric count throws in int.Parse, and Main reports it.
                for (int i = 0; i < int.Parse(arg); i++)
                {
                    EngineHost.Frame();
                }
                break;
            case "show":
                GameObject go = EngineHost.Find(arg);
                Console.WriteLine(go == null ? arg + ": not found" : Describe(go));
                break;
            case "open" when arg == "map":
                Singleton<sdUICharacter>.Instance.ShowLTLevelMapUI();
                EngineHost.Frame();
                break;
            case "open" when arg == "role":
                // The block defaults to Equip and the back target to selectroleUI; Enum.Parse
                // matches names case-sensitively, e.g. open role Skill levelMapUI.
                Singleton<sdUICharacter>.Instance.ShowLTRoleAttrUI(Enum.Parse<RoleAttrBlock>(words.Length > 2 ? words[2] : "Equip"),
                    Enum.Parse<BackUI>(words.Length > 3 ? words[3] : "selectroleUI"));
                EngineHost.Frame();
                break;
            case "sdk":
                // The method is looked up by its exact public name on LSDKInf and is called on a
                // new LSDKInf_Imply for each command.
                MethodInfo m = typeof(LSDKInf).GetMethod(arg);
                // Parameter i takes word i+2, the words after the method name, and missing words
                // become empty; e.g. sdk M 5 true gives 5 and true to the first two parameters.
                object[] args = m.GetParameters().Select((p, i) => Convert(p.ParameterType, i + 2 < words.Length ? words[i + 2] : "")).ToArray();
                // A void method returns null, so done is printed.
                Console.WriteLine("sdk " + arg + " -> " + (m.Invoke(new LSDKInf_Imply(), args) ?? "done"));
                break;
            case "path":
                // Queues a move from the first point to the second, each written as X,Y,Z.
                PathManager.Instance.AddTask(new MovePointState(Vector(words[1]), Vector(words[2])));
                break;
            case "gizmos":
                Gizmos.drawn.ForEach(Console.WriteLine);
                break;
            case "tree":
                // With no name every root is printed; with a name only that object's subtree is
                // printed.
                foreach (GameObject root in arg == "" ? EngineHost.Roots : new[] { EngineHost.Find(arg) })
                {
                    Tree(root.transform, "");
                }
                break;
            default:
                Console.WriteLine(Help);
                break;
        }
    }

    static object Convert(Type type, string word)
    {
        // An Action<bool> parameter gets a callback that prints its result, and the word at its
        // position is not read.
        if (type == typeof(Action<bool>))
        {
            return (Action<bool>)(ok => Console.WriteLine("sdk callback: " + ok));
        }
        // Enums parse by name; other types convert under the invariant culture, so 1.5 reads as
        // one and a half in any locale.
        return type.IsEnum ? Enum.Parse(type, word) : System.Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }

    static Vector3 Vector(string word)
    {
        // Components are split on commas, so decimals use a dot: 0.5,1,-2 gives (0.5, 1, -2), and
        // words past the third are ignored.
        float[] v = word.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        return new Vector3(v[0], v[1], v[2]);
    }

    /// <summary>
    /// Adds text, sprite and fill, or interactable only for the components the object has, then its
    /// local position and scale.
    /// </summary>
    static string Describe(GameObject go)
    {
        string s = go.name + ": active=" + go.activeInHierarchy;
        Text text = go.GetComponent<Text>();
        Image image = go.GetComponent<Image>();
        Button button = go.GetComponent<Button>();
        if (text != null)
        {
            s += " text=\"" + text.text + "\"";
        }
        if (image != null)
        {
            // The sprite is tested as a Unity object, so a missing one prints none.
            s += " sprite=" + (image.sprite ? image.sprite.name : "none") + " fill=" + image.fillAmount.ToString(CultureInfo.InvariantCulture);
        }
        if (button != null)
        {
            s += " interactable=" + button.IsInteractable();
        }
        return s + " position=" + go.transform.localPosition + " scale=" + go.transform.localScale;
    }

    static void Tree(Transform t, string indent)
    {
        // Depth-first, indenting two spaces per level; inactive marks only nodes switched off
        // themselves, not nodes under an inactive parent.
        Console.WriteLine(indent + t.name + (t.gameObject.activeSelf ? "" : " (inactive)"));
        for (int i = 0; i < t.childCount; i++)
        {
            Tree(t.GetChild(i), indent + "  ");
        }
    }
}
