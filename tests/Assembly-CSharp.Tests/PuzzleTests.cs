using UnityEngine;
using Xunit;

public class PuzzleTests : Scene
{
    [Fact]
    public void Relay_PassesBothSignals()
    {
        var door = New<DoorScript>("Door", typeof(SpriteRenderer), typeof(AudioSource));
        door.DoorOpenSprite = new Sprite();
        door.DoorClosedSprite = door.GetComponent<SpriteRenderer>().sprite = new Sprite();
        door.DoorCeiling = New<BoxCollider2D>("Ceiling");
        door.SwapTrigger = New<BoxCollider2D>("Swap");
        var relay = New<SimpleRelay>("Relay");
        relay.ObjectsToActivate = new[] { door.gameObject };
        Frames();
        relay.SendMessage("InputReceive");
        Assert.Same(door.DoorOpenSprite, door.GetComponent<SpriteRenderer>().sprite);
        relay.SendMessage("InputRemove");
        Assert.Same(door.DoorClosedSprite, door.GetComponent<SpriteRenderer>().sprite);
        Assert.False(door.DoorCeiling.enabled);
    }
}
