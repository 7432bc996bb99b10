// The engine's part: builds the menu and the game from the scripts and plays a frame a typed line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Menu and Game set these on each load, and Step and the tests read them; a field that the
    /// scene just built does not set keeps its previous value.
    /// </summary>
    public static GameObject menu, music, player, holder, pause, image, door;

    /// <summary>
    /// The new object adds itself to Engine.objects, and it gets a collider only when the radius is
    /// positive, so a radius of 0 gives an object that never takes part in contacts.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, string tag = "", float radius = 0, bool trigger = false)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y);
        if (radius > 0) { var c = g.AddComponent<Collider2D>(); c.radius = radius; c.isTrigger = trigger; }
        return g;
    }

    static void Menu()
    {
        (music = Make("Music")).AddComponent<Audio>();
        menu = Make("Menu");
        menu.AddComponent<SceneManagment>();
        menu.AddComponent<UIFunctions>();
    }

    static void Game()
    {
        player = Make("Player", 0, 0, "Player", 0.5f);
        player.AddComponent<SpriteRenderer>();
        var movement = player.AddComponent<PlayerMovement>();
        movement.sprites = new[] { "right", "left", "up", "down" }.Select(n => new Sprite { name = n }).ToArray();
        movement.lightPlayer = player.AddComponent<Light2D>();
        // The holder is a trigger of radius 1 parented to the player, so it moves with the player;
        // SetParent keeps its world origin, so its local position stays zero.
        holder = Make("Holder", 0, 0, "", 1, true);
        holder.transform.SetParent(player.transform);
        holder.AddComponent<ObjectGrab>();
        movement.objectHolder = holder.transform;
        (movement.UI = pause = Make("Pause")).AddComponent<UIFunctions>();
        image = Make("Image");
        var painting = Make("Painting", 0, 3, "", 0.5f, true).AddComponent<Paintings>();
        painting.image = image.AddComponent<Image>();
        painting.sprite = new Sprite { name = "painting" };
        var soul = Make("Soul", -3, 0, "Soul", 0.5f);
        soul.AddComponent<Souls>().light = soul.AddComponent<Light2D>();
        // Object i and Spot i share id i and x 2i, with the spot three units below, so each object
        // has exactly one matching spot.
        for (int i = 1; i <= 3; i++)
        {
            Make("Object" + i, 2 * i, 0, "Grab", 0.3f).AddComponent<Objeto>().id = i;
            Make("Spot" + i, 2 * i, -3, "", 0.5f, true).AddComponent<ObjectScript>().id = i;
        }
        (door = Make("Door", 0, 6)).AddComponent<Door>();
    }

    /// <summary>
    /// Takes the first active object that has a T, in creation order; with none it returns null,
    /// and the ?. calls in Step then skip the press.
    /// </summary>
    static T Button<T>() where T : Component =>
        Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(b => b != null);

    public static string Load(int scene)
    {
        // Index 0 builds the menu and index 1 the game; LoadScene first removes every object that
        // is not kept, then runs the builder.
        SceneManager.scenes = new Action[] { Menu, Game };
        SceneManager.LoadScene(scene);
        // An empty line plays one frame with no input, so every Start has run before the first
        // state is reported.
        return Step("");
    }

    public static string Step(string line)
    {
        var words = line.Split();
        // Gives 1, -1 or 0, so a line that names both opposite directions cancels to 0.
        float Axis(string plus, string minus) => (words.Contains(plus) ? 1 : 0) - (words.Contains(minus) ? 1 : 0);
        Input.horizontal = Axis("right", "left");
        Input.vertical = Axis("up", "down");
        // Key words are the KeyCode names in lower case (e, r, p); Engine.Frame clears them
        // afterwards, so each press lasts one frame.
        foreach (var key in Enum.GetValues<KeyCode>())
            if (words.Contains(key.ToString().ToLower())) Input.pressed.Add(key);
        if (words.Contains("play")) Button<SceneManagment>()?.LoadScene();
        if (words.Contains("exit")) Button<UIFunctions>()?.OnExit();
        Engine.Frame();
        if (Engine.objects.Contains(menu)) return "menu";
        var held = holder.GetComponent<ObjectGrab>().objectG;
        // Objects without Souls give null, which OfType<float> drops, leaving one intensity for
        // each soul.
        var souls = Engine.objects.Select(g => g.GetComponent<Souls>()?.light.intensity).OfType<float>();
        return $"player {player.transform.position} {player.GetComponent<SpriteRenderer>().sprite.name} holder {holder.transform.eulerAngles.z}"
            + $" light {player.GetComponent<Light2D>().intensity} held {held?.name ?? "nothing"} keys {Door.keys} door {(door.activeSelf ? "closed" : "open")}"
            + $" painting {(image.activeSelf ? "shown " + image.GetComponent<Image>().sprite?.name : "hidden")} paused {pause.activeSelf}"
            + $" souls [{string.Join(" ", souls)}]";
    }

    static void Main()
    {
        // Application.Quit only raises quitting, so Main ends the process here.
        Application.quitting += () => Environment.Exit(0);
        Console.WriteLine(Load(0));
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Step(line));
    }
}
