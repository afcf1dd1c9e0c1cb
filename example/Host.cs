// The host's part: what Unity does for the game. It registers the scenes, loads scene 0 and plays the
// commands read from standard input (tap, touch, drag, move, click, key, wait, screen, quit).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    public static void Main()
    {
        Start();
        for (string line; !Engine.Quit && (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("? " + line + ": " + e.Message);
            }
        }
    }

    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.Load(0);
    }

    public static void Do(string line)
    {
        string[] word = line.Trim().Split(' ');
        string rest = string.Join(" ", word.Skip(1));
        string name = string.Join(" ", word.Skip(1).Take(word.Length - 3));
        float x = word.Length > 2 ? Number(word[word.Length - 2]) : 0, y = word.Length > 2 ? Number(word[word.Length - 1]) : 0;
        switch (word[0])
        {
            case "tap":
                Engine.Press(OnScreen(GameObject.Find(rest).transform.position));
                Engine.Release();
                break;
            case "touch":
                Engine.Press(new Vector3(x, y, 0));
                Engine.Release();
                break;
            case "drag":
                Engine.Press(OnScreen(GameObject.Find(name).transform.position));
                Engine.Run(0.5f);
                Engine.Pointer = OnScreen(new Vector3(x, y, 0));
                Engine.Frame();
                Engine.Release();
                break;
            case "move":
                GameObject.Find(name).transform.position = new Vector3(x, y, 0);
                break;
            case "click":
                Click(rest);
                Engine.Frame();
                break;
            case "key":
                Engine.PressKey(Enum.Parse<KeyCode>(rest));
                break;
            case "wait":
                Engine.Run(Number(rest));
                break;
            case "screen":
                Screen();
                break;
            default:
                Console.WriteLine("? tap NAME | touch X Y | drag NAME X Y | move NAME X Y | click METHOD | key KEY | wait SECONDS | screen | quit");
                break;
        }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static Vector3 OnScreen(Vector3 world) => Camera.main.WorldToScreenPoint(world);

    static void Click(string method)
    {
        foreach (MonoBehaviour c in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
            if (m != null && c.enabled)
            {
                m.Invoke(c, null);
                return;
            }
        }
    }

    static void Screen()
    {
        Console.WriteLine("scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + ", camera " + Camera.main?.transform.position);
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            string line = "  " + t.name + " " + t.position;
            UnityEngine.UI.Text text = t.GetComponent<UnityEngine.UI.Text>();
            TextMesh mesh = t.GetComponent<TextMesh>();
            SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
            if (text != null) line += " \"" + text.text + "\" " + text.color;
            if (mesh != null) line += " \"" + mesh.text + "\" " + mesh.color;
            if (sprite != null) line += " " + sprite.color;
            Console.WriteLine(line);
        }
    }
}
