// Test helpers: start the game as the example does, type its commands, read what it printed.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    // Starts the game at scene 0, or, with these PlayerPrefs set, opens the named scene straight after
    // it and runs its first frame.
    public static void Start(string scene = null, params (string key, int value)[] prefs)
    {
        Host.Start();
        foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
        if (scene != null)
        {
            SceneManager.LoadScene(scene);
            Engine.Frame();
            Engine.Frame();
        }
    }

    public static void Do(params string[] commands)
    {
        foreach (string c in commands) Host.Do(c);
    }

    public static bool Saw(string line) => Engine.Lines.Contains(line);

    public static int Count(string line) => Engine.Lines.Count(l => l == line);

    public static GameObject Find(string name) => GameObject.Find(name);

    public static T Get<T>() where T : Object => Object.FindObjectOfType<T>();

    public static string At(string name) => Find(name).transform.position.ToString();

    public static string Scene => SceneManager.GetActiveScene().name;
}
