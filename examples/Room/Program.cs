// The example: plays the engine's part for one puzzle room, built from the game's scripts as a scene
// would join them. A wall button drops a cube; the cube on the floor button opens the door through a
// relay; the player walks out through the end of the level. All results come from the scripts.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

var billy = new GameObject("Billy") { tag = "Player" };
billy.AddComponent<BoxCollider2D>();
var body = billy.AddComponent<Rigidbody2D>();
billy.AddComponent<AudioSource>();
// Every component added here wakes (Awake, then OnEnable) only in the first frame that Step plays.
// The fields set on the lines below are therefore in place before any of them runs.
var player = billy.AddComponent<PlayerController>();
player.Anim = billy.AddComponent<Animator>();
player.MoveSpeed = 4;

var ambient = new GameObject("Ambient Sound");
// Resources.Load yields a clip only if a file named ElevatorHum, with any extension, lies in
// Resources/Audio beside the program. Otherwise the clip is null.
ambient.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("Audio/ElevatorHum");
// The VolumeNumber of 7 is stored below, before any frame runs. With it, the ambient volume comes
// to 0.05 × 7 = 0.35.
ambient.AddComponent<PlaySoundOnAwake>().AudioMultiplier = 0.05f;

var cubePrefab = new GameObject("Cube Prefab");
cubePrefab.AddComponent<Rigidbody2D>();
// Instantiating the prefab copies its whole tree, this child included.
new GameObject("Cube").transform.SetParent(cubePrefab.transform);
cubePrefab.transform.position = new Vector3(-100, 0);

var dropper = new GameObject("Cube Dropper");
dropper.transform.position = new Vector3(6, 5);
dropper.AddComponent<AudioSource>();
var drop = dropper.AddComponent<CubeDropperScript>();
drop.ObjectToInstantiate = cubePrefab;
drop.ObjectName = "Cube1";

var wallButton = new GameObject("Wall Button");
wallButton.transform.position = new Vector3(4, 0);
wallButton.AddComponent<AudioSource>();
wallButton.AddComponent<ButtonScript>().ObjectToActivate = new[] { dropper };

var door = new GameObject("Door");
door.AddComponent<AudioSource>();
var doorSprite = door.AddComponent<SpriteRenderer>();
var doorScript = door.AddComponent<DoorScript>();
doorScript.DoorOpenSprite = new Sprite { name = "open door" };
// One Sprite object serves both as the renderer's starting sprite and as DoorClosedSprite, so the
// door starts out showing the closed sprite.
doorScript.DoorClosedSprite = doorSprite.sprite = new Sprite { name = "closed door" };
doorScript.DoorCeiling = new GameObject("Door Ceiling").AddComponent<BoxCollider2D>();
doorScript.SwapTrigger = new GameObject("Door Swap").AddComponent<BoxCollider2D>();
doorScript.TrueDoor = new GameObject("True Door").AddComponent<BoxCollider2D>();

var relay = new GameObject("Relay");
relay.AddComponent<SimpleRelay>().ObjectsToActivate = new[] { door };

var floorButton = new GameObject("Floor Button");
floorButton.transform.position = new Vector3(6, 0);
floorButton.AddComponent<AudioSource>();
floorButton.AddComponent<SpriteRenderer>();
var floor = floorButton.AddComponent<FloorButtonScript>();
floor.DetectPlayer = false;
// This is the same string as the dropper's ObjectName and as the later GameObject.Find lookup.
floor.CubeName = new[] { "Cube1" };
floor.ObjectsToActivate = new[] { relay };

var fade = new GameObject("Fade");
var black = fade.AddComponent<Image>();
black.color = new Color(0, 0, 0, 0);
fade.AddComponent<Canvas>();
var exit = new GameObject("End Level").AddComponent<EndLevel>();
exit.LevelNumber = 4;
exit.NextLevel = "Menu";
exit.Black = black;
exit.Anim = fade.AddComponent<Animator>();

PlayerPrefs.SetInt("VolumeNumber", 7);
PlayerPrefs.SetInt("TestNumber", 3);

// Plays the given number of frames and, after each one, moves Billy by his body's velocity times
// deltaTime, because the stub's 2D physics moves no bodies. For example, a velocity of (4, 0) held
// for 60 frames adds about 4 units.
void Step(string what, int frames)
{
    System.Console.WriteLine("-- " + what);
    for (int i = 0; i < frames; i++)
    {
        Engine.Frames();
        billy.transform.position += (Vector3)body.velocity * Time.deltaTime;
    }
}

void ShowDoor() => System.Console.WriteLine($"   door: {doorSprite.sprite.name}, layer {doorSprite.sortingLayerName}, ceiling {doorScript.DoorCeiling.enabled}, true door {doorScript.TrueDoor.enabled}");

Step("the room starts", 1);
ShowDoor();
player.MobileInput("Right");
Step("Billy walks right for one second", 60);
player.MobileInputRemove("Right");
System.Console.WriteLine($"   Billy at {billy.transform.position}");
// The stub detects no triggers, so the example delivers the trigger message itself. SendMessage
// calls OnTriggerEnter2D on each of the button's components that defines it, and
// GetComponent<Collider2D> finds Billy's BoxCollider2D.
wallButton.SendMessage("OnTriggerEnter2D", billy.GetComponent<Collider2D>());
player.MobileInput("Interact");
Step("Billy presses the wall button", 1);
// Find returns the first object still alive with exactly this name, or null if there is none.
var cube = GameObject.Find("Cube1");
System.Console.WriteLine($"   cube {cube.name} at {cube.transform.position}");
// The cube is placed by hand, since Step moves only Billy.
cube.transform.position = floorButton.transform.position;
Step("the cube falls onto the floor button", 2);
ShowDoor();
cube.transform.position = new Vector3(9, 0);
Step("the cube is taken off the floor button", 2);
ShowDoor();
cube.transform.position = floorButton.transform.position;
Step("the cube is put back", 2);
ShowDoor();
exit.SendMessage("OnTriggerEnter2D", billy.GetComponent<Collider2D>());
Step("Billy walks through the door to the end of the level", 1);
System.Console.WriteLine($"   fading: {exit.Anim.GetBool("Fade")}, player control {player.enabled}");
black.color = new Color(0, 0, 0, 1);
Step("the fade reaches black", 3);
// Find skips destroyed objects, so this prints True only if Billy was removed. The stub removes,
// at the end of a frame in which a scene load was asked for, every object not kept by
// DontDestroyOnLoad.
System.Console.WriteLine($"   TestNumber {PlayerPrefs.GetInt("TestNumber")}, NextLevel \"{PlayerPrefs.GetString("NextLevel")}\", scene \"{SceneManager.GetActiveScene().name}\", the room's objects gone: {GameObject.Find("Billy") == null}");
