// The start: does the host's part and no more. It loads the build's first scene, runs frames,
// presses the buttons or keys named on the command line in turn, and prints what the game did.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static readonly string[] Buttons =
    {
        "yes:Yes Button", "no:No Button", "newgame:New Game", "confirm:Confirm", "cancel:Cancel",
        "continue:Continue", "endless:Endless Mode", "burgerbarn:Burger Barn", "happyburger:Happy Burger",
        "back:Back", "wishlist:Wishlist", "survey:Survey", "quit:Quit",
    };

    public static int Main(string[] args)
    {
        if (args.Length == 0 || args[0] == "-h" || args[0] == "--help")
        {
            Console.WriteLine("usage: example [-v] WORD...   (WORD: " + string.Join(", ", Buttons.Select(b => b.Split(':')[0])) + ", or a key name such as Space or Escape)");
            return args.Length == 0 ? 1 : 0;
        }
        Host.Verbose = args.Contains("-v");
        Host.Reset(null);
        Scenes.Register();
        SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("Scene loaded: " + scene.name);
        SceneManager.LoadScene(0);
        Host.Run(3f);

        foreach (string word in args.Where(a => a != "-v"))
        {
            if (Host.QuitRequested) break;
            string scene = SceneManager.GetActiveScene().name;
            string button = Buttons.FirstOrDefault(b => b.StartsWith(word.ToLowerInvariant() + ":"))?.Split(':')[1];
            if (button != null)
            {
                GameObject found = GameObject.Find(button);
                if (found == null)
                {
                    Console.WriteLine("No '" + button + "' button is shown in " + scene);
                    continue;
                }
                Console.WriteLine("Pressed " + button);
                Host.Click(found.GetComponent<Button>());
            }
            else if (Enum.TryParse(word, true, out KeyCode key))
            {
                Console.WriteLine("Pressed key " + key);
                Host.Tap(key);
            }
            else
            {
                Console.Error.WriteLine("Unknown word: " + word);
                return 2;
            }
            // The game's own waits (loading screens, the menu's intro) run their course, and so
            // do the story's lead-in scenes (build index 2 to 4), which hand on by themselves.
            Host.RunUntil(() => SceneManager.GetActiveScene().name != scene, 10f);
            if (SceneManager.GetActiveScene().buildIndex is >= 2 and <= 4)
                Host.RunUntil(() => SceneManager.GetActiveScene().buildIndex is < 2 or > 4, 120f);
            Host.Run(3f);
        }

        // The player closes the game's window: the engine sends OnApplicationQuit, as on Quit.
        if (!Host.QuitRequested) Application.Quit();
        foreach (string error in Host.Errors) Console.WriteLine("Engine error: " + error);
        Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
        string save = Path.Combine(Application.persistentDataPath, "saveData.txt");
        Console.WriteLine("Save file: " + save);
        Console.WriteLine(File.Exists(save) ? File.ReadAllText(save) : "(not written)");
        return 0;
    }
}
