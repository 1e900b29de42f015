// The host's part: loads the menu and plays frames from typed lines, printing the screen after each.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

bool quit = false;
// Set inside a handler or a script; it is checked before every further frame, so play stops at
// once after a quit.
Application.quitting += () => quit = true;
Scenes.Register();
SceneManager.LoadScene("MainMenu");
// One frame before the first print, so the menu's Start methods have run.
Engine.Frame();
Show();
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length > 1 && words[0] == "click")
    {
        string name = string.Join(" ", words.Skip(1));
        // Null when no active object has this name or the object has no Button.
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null)
        {
            Console.WriteLine($"There is no button named {name} on screen.");
            continue;
        }
        button.onClick.Invoke();
        // The handler runs outside a frame, so a scene it loads is built at once; this frame then
        // runs the new scene's Start methods.
        if (!quit) Engine.Frame();
    }
    else
    {
        int frames = 1;
        // A last word such as x50 repeats the frame: "W LeftShift x50" holds both keys for 50
        // frames. x0 or a negative count runs no frame, and an empty line runs one frame with no
        // keys.
        if (words.Length > 0 && words[^1].StartsWith('x') && int.TryParse(words[^1][1..], out int count))
        {
            frames = count;
            words = words[..^1];
        }
        // Names must match KeyCode names exactly, case included.
        string unknown = words.FirstOrDefault(word => !Enum.GetNames<KeyCode>().Contains(word));
        if (unknown != null)
        {
            Console.WriteLine($"{unknown} is not a key. Keys: {string.Join(" ", Enum.GetNames<KeyCode>())}.");
            continue;
        }
        KeyCode[] keys = words.Select(Enum.Parse<KeyCode>).ToArray();
        for (int i = 0; i < frames && !quit; i++) Engine.Frame(keys);
    }
    if (!quit) Show();
}
if (quit) Console.WriteLine("The game has quit.");

static void Show()
{
    Console.WriteLine($"[{SceneManager.GetActiveScene().name}]");
    foreach (Component shown in UnityEngine.Object.FindObjectsOfType<Component>())
    {
        string name = shown.gameObject.name;
        string line = shown switch
        {
            Text text when text.enabled => $"Text \"{text.text}\"",
            Image image when image.enabled => FormattableString.Invariant($"Image {name} filled {image.fillAmount:F2}"),
            RawImage image when image.enabled => $"RawImage {name}",
            Renderer renderer => $"{name} at {shown.transform.position} facing {shown.transform.forward}" + Offset(renderer),
            _ => null
        };
        if (line != null) Console.WriteLine("  " + line);
    }
}

static string Offset(Renderer renderer)
{
    Vector2 offset = renderer.material.GetTextureOffset("_MainTex");
    // A zero offset prints nothing, so only a scrolled texture such as the water's shows one.
    return offset.x == 0 && offset.y == 0 ? "" : FormattableString.Invariant($", texture offset ({offset.x:F2}, {offset.y:F2})");
}
