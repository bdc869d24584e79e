/*
 * Builds a dice scene in code, wires its objects into a DiceManager and a FollowCamera, then
 * drives it with fixed 1/60 s frames. Main scripts one run: a second idle, a mouse swipe spread
 * over three single frames, half a second of flight, two floor contacts and a trigger, three
 * seconds to settle, then an Escape press and half a second more. After each step, a report line
 * prints the hint text and its alpha, the die's position and body state, the mirror copy and the
 * camera position.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part for the dice scene: builds it in code as the Inspector would, then runs
/// frames of 1/60 s with a swipe, contacts and a reset. Usage: dotnet run --project example -- x1 y1 x2 y2
/// (swipe from and to, in pixels on the 800 x 600 screen, y upward).
/// </summary>
public static class Program
{
    public const float FrameTime = 1f / 60;

    public static DiceManager BuildScene()
    {
        GameObject dice = new GameObject();
        dice.name = "Dice";
        dice.tag = "DiceMesh";
        dice.AddComponent<Collider>();
        dice.AddComponent<Rigidbody>();
        dice.AddComponent<Renderer>().material.color = Color.white;
        dice.transform.position = new Vector3(0, 1, 0);

        GameObject pip = new GameObject();
        pip.name = "Pip";
        pip.transform.position = new Vector3(0, 1.5f, 0);

        GameObject text = new GameObject();
        text.AddComponent<TextMesh>();
        text.AddComponent<Renderer>();

        GameObject cameraObject = new GameObject();
        cameraObject.transform.position = new Vector3(0, 4, -6);
        FollowCamera camera = cameraObject.AddComponent<FollowCamera>();
        camera._Target = dice.transform;
        camera._Offset = new Vector3(0, 3, -5);
        camera._ResultOffset = new Vector3(0, 5, -2);

        GameObject floor = new GameObject();
        floor.name = "Floor";
        floor.AddComponent<Collider>();
        floor.AddComponent<DetectCollision>();

        GameObject zone = new GameObject();
        zone.name = "Zone";
        zone.AddComponent<Collider>();
        zone.AddComponent<DetectTrigger>();

        DiceManager manager = new GameObject().AddComponent<DiceManager>();
        manager._Dice = dice;
        manager._Camera = camera;
        manager._GUIText = text.GetComponents<TextMesh>()[0];
        manager._ObjectsToParent = new[] { pip };
        // Turns the flipped copy so that it reads as the die's reflection in the floor.
        manager._RotVector = new Vector3(0, 180, 0);
        return manager;
    }

    /// <summary>The mirror copy that DiceManager makes in its Start, read as the Inspector's debug view would.</summary>
    public static GameObject Mirror(DiceManager pManager)
    {
        return (GameObject) typeof(DiceManager).GetField("_MirrorDice", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pManager);
    }

    public static void Run(float pSeconds)
    {
        // The half-frame margin absorbs float drift in t, so Run(1) runs exactly 60 frames,
        // Run(0.5f) 30 and Run(FrameTime) one: t = 0 passes 1/60 - 1/120, then t = 1/60 does not.
        for (float t = 0; t < pSeconds - FrameTime / 2; t += FrameTime) Engine.Frame(FrameTime);
    }

    static void Main(string[] pArgs)
    {
        // Any argument count other than four falls back to a swipe from (400, 150) to (420, 450),
        // 300 pixels upward; float.Parse reads the numbers in the current culture.
        float[] swipe = pArgs.Length == 4 ? Array.ConvertAll(pArgs, float.Parse) : new float[] { 400, 150, 420, 450 };
        DiceManager manager = BuildScene();
        GameObject dice = manager._Dice;
        // FindObjectOfType gives the first live component of the type, and BuildScene adds one
        // DetectCollision and one DetectTrigger, so these are the floor and the zone.
        GameObject floor = ((Component) UnityEngine.Object.FindObjectOfType(typeof(DetectCollision))).gameObject;
        GameObject zone = ((Component) UnityEngine.Object.FindObjectOfType(typeof(DetectTrigger))).gameObject;
        Action<string> report = pStep =>
        {
            GameObject mirror = Mirror(manager);
            Console.WriteLine("{0,5:F2}s {1,-9} hint '{2}' alpha {3:F2} | die {4} kinematic {5} velocity {6} | mirror {7} alpha {8:F2} | camera {9}",
                Time.time, pStep, manager._GUIText.text, manager._GUIText.renderer.material.color.a, dice.transform.position,
                dice.rigidbody.isKinematic, dice.rigidbody.velocity, mirror.transform.position, mirror.renderer.material.color.a,
                manager._Camera.transform.position);
        };

        Run(1);
        report("idle");
        // SetMouseButton marks the button as down for the next frame only, so each step runs
        // exactly one frame to press, to move through the midpoint and to release.
        Input.mousePosition = new Vector3(swipe[0], swipe[1], 0);
        Input.SetMouseButton(0, true);
        Run(FrameTime);
        report("press");
        Input.mousePosition = new Vector3((swipe[0] + swipe[2]) / 2, (swipe[1] + swipe[3]) / 2, 0);
        Run(FrameTime);
        report("move");
        Input.mousePosition = new Vector3(swipe[2], swipe[3], 0);
        Input.SetMouseButton(0, false);
        Run(FrameTime);
        report("release");
        Run(0.5f);
        report("flight");

        // Contacts arrive by message, first with the die's collider, then with the zone's, so the
        // floor's handler sees both a die contact and another object's contact.
        floor.SendMessage("OnCollisionEnter", new Collision { collider = dice.collider });
        report("die hit");
        floor.SendMessage("OnCollisionEnter", new Collision { collider = zone.collider });
        report("other hit");
        zone.SendMessage("OnTriggerEnter", null);
        report("trigger");
        Run(3);
        report("settle");

        // GetKeyDown(Escape) answers true only in the first frame of the following Run.
        Input.PressKey(KeyCode.Escape);
        Run(0.5f);
        report("reset");
    }
}
