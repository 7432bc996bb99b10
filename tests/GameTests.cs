/*
 * Tests that load a scene through Program.Load, feed it lines through Program.Step as the console
 * would, and check the result through Program's static fields and Engine.objects. Each frame moves
 * a walking player 0.5 units, and the expected positions below build on that. Static state such as
 * Time.timeScale and Application.quitting outlives each test, so Fresh resets the time scale and
 * the exit test removes its handler.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    static void Fresh(int scene = 1)
    {
        // A test that ends paused would leave timeScale at 0 and freeze the next test.
        Time.timeScale = 1;
        Program.Load(scene);
    }

    static void Walk(string line, int frames = 1)
    {
        for (int i = 0; i < frames; i++) Program.Step(line);
    }

    static GameObject Find(string name) => Engine.objects.Find(g => g.name == name);
    static float X(string name) => Find(name).transform.position.x;
    static GameObject Held => Program.holder.GetComponent<ObjectGrab>().objectG;
    static (Vector3, string, float) Player =>
        (Program.player.transform.position, Program.player.GetComponent<SpriteRenderer>().sprite.name, Program.holder.transform.eulerAngles.z);

    [Fact]
    public void WalkingMovesFacesAndTurnsTheHolder()
    {
        Fresh();
        var step = Program.player.GetComponent<PlayerMovement>().runSpeed * Time.deltaTime;
        Walk("right");
        Assert.Equal((new Vector3(step, 0), "right", 90f), Player);
        Walk("up");
        // An empty line keeps both the facing and the holder's angle.
        Walk("");
        Assert.Equal((new Vector3(step, step), "up", 180f), Player);
    }

    [Fact]
    public void PauseShowsThePanelAndFreezesWalking()
    {
        Fresh();
        Walk("p");
        Walk("right");
        // With timeScale at 0 each step is 0, so walking right leaves x at 0.
        Assert.Equal((true, 0f, 0f), (Program.pause.activeSelf, Time.timeScale, X("Player")));
        Walk("p");
        Walk("right");
        Assert.Equal((false, 0.5f), (Program.pause.activeSelf, X("Player")));
    }

    [Fact]
    public void WalkingIntoASoulTakesItAndBrightensTheLight()
    {
        Fresh();
        var light = Program.player.GetComponent<PlayerMovement>().lightPlayer;
        Walk("right", 4);
        Assert.Equal(1, light.intensity);
        // Ten frames left from x 2 bring the player to -3, onto the Soul.
        Walk("left", 10);
        Assert.Equal(2, light.intensity);
        Assert.Null(Find("Soul"));
    }

    [Fact]
    public void ASoulsLightGlowsUpThenDown()
    {
        Fresh();
        var light = Find("Soul").GetComponent<Souls>().light;
        Assert.Equal(0.5f, light.intensity);
        Walk("", 112);
        Assert.Equal(1.5f, light.intensity);
        Walk("");
        Assert.True(light.intensity < 1.5f);
    }

    [Fact]
    public void APaintingShowsWhileThePlayerIsInside()
    {
        Fresh();
        var image = Program.image.GetComponent<UnityEngine.UI.Image>();
        Walk("up", 6);
        Assert.Equal((true, "painting"), (Program.image.activeSelf, image.sprite?.name));
        Walk("down", 3);
        // Three frames down leave y at 1.5; the holder's 1 plus the painting's 0.5 is 1.5, and
        // contact needs a smaller distance, so nothing touches.
        Assert.Equal((false, null), (Program.image.activeSelf, image.sprite));
    }

    [Fact]
    public void EInReachTakesOneObjectAndRDropsIt()
    {
        Fresh();
        Walk("e");
        // Object1 is 2 away, beyond the holder's 1 plus its own 0.3.
        Assert.Null(Held);
        Walk("right", 4);
        Walk("e");
        Walk("right", 4);
        Walk("e", 2);
        Assert.Equal((Find("Object1"), 4f), (Held, X("Object1")));
        Walk("r");
        Walk("left");
        Assert.Equal((null, 4f), (Held, X("Object1")));
    }

    [Fact]
    public void DeliveringCountsOnlyTheObjectOfTheSpotsId()
    {
        Fresh();
        Walk("right", 4);
        Walk("e");
        Walk("right", 4);
        Walk("down", 6);
        // At x 4 and y -3 the held Object1 sits on Spot2, whose id differs.
        Assert.Equal(0, Door.keys);
        Walk("left", 4);
        Assert.Equal(1, Door.keys);
        Walk("up", 3);
        Walk("down", 3);
        Assert.Equal(1, Door.keys);
    }

    [Fact]
    public void TheThirdDeliveryOpensTheDoor()
    {
        Fresh();
        Door.keys = 2;
        Walk("right", 4);
        Walk("e");
        Walk("down", 5);
        Assert.True(Program.door.activeSelf);
        Walk("down");
        Assert.False(Program.door.activeSelf);
    }

    [Fact]
    public void PlayLoadsTheGameAndKeepsTheMusic()
    {
        Fresh(0);
        var music = Program.music;
        Walk("play");
        Assert.Contains(music, Engine.objects);
        Assert.DoesNotContain(Program.menu, Engine.objects);
        Assert.NotNull(Find("Player"));
    }

    [Fact]
    public void ExitQuitsFromTheMenuAndThePausePanel()
    {
        int quits = 0;
        System.Action quit = () => quits++;
        // The tests never run Main, so Quit only counts here instead of ending the process.
        Application.quitting += quit;
        Fresh(0);
        Walk("exit");
        Fresh();
        Walk("p");
        Walk("exit");
        Application.quitting -= quit;
        Assert.Equal(2, quits);
    }
}
