using UnityEngine;
using Xunit;

public class GameTests
{
    static void Fresh(int scene = 1)
    {
        Door.keys = 0;
        Time.timeScale = 1;
        Program.Load(scene);
    }

    static (Vector3, string, float) Player =>
        (Program.player.transform.position, Program.player.GetComponent<SpriteRenderer>().sprite.name, Program.holder.transform.eulerAngles.z);

    [Fact]
    public void WalkingMovesFacesAndTurnsTheHolder()
    {
        Fresh();
        var step = Program.player.GetComponent<PlayerMovement>().runSpeed * Time.deltaTime;
        Program.Step("right");
        Assert.Equal((new Vector3(step, 0), "right", 90f), Player);
        Program.Step("up");
        Program.Step("");
        Assert.Equal((new Vector3(step, step), "up", 180f), Player);
    }
}
