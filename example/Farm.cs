/*
 * The host's part: the farm scene as Unity's scene file would hold it, built in code, with the prefabs
 * that Resources serves, and the typed commands that drive it frame by frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.AI;

public static class Farm
{
    public const float FrameTime = 0.02f;
    private const string Usage = "Commands: click X Z | mouse X Z | key NAME | wait SECONDS | look";

    /// <summary>Registers the prefabs and the farm as build index 0 and 1, then loads stage 0.</summary>
    public static void Load()
    {
        UnityEngine.Random.InitState(1);
        Host.RegisterPrefab("Prefabs/ActionTimer", BuildActionTimer());
        GameObject wheat = Make("Wheat", Vector3.zero, Vector3.one);
        wheat.AddComponent<Renderer>().material = Material("Wheat");
        Host.RegisterPrefab("Prefabs/Seeds/Wheat/Wheat", wheat);
        Host.RegisterScene(0, BuildFarm);
        Host.RegisterScene(1, BuildFarm);
        Host.LoadScene(0);
    }

    /// <summary>Runs one typed command: click X Z, mouse X Z, key NAME, wait SECONDS or look.</summary>
    public static void Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "click":
                    Host.SetMousePosition(Number(words[1]), Number(words[2]));
                    Host.PressMouse();
                    Host.Step(FrameTime);
                    break;
                case "mouse":
                    Host.SetMousePosition(Number(words[1]), Number(words[2]));
                    Host.Step(FrameTime);
                    break;
                case "key":
                    Host.PressKey(Enum.Parse<KeyCode>(words[1], true));
                    Host.Step(FrameTime);
                    break;
                case "wait":
                    for (int frame = (int)Math.Round(Number(words[1]) / FrameTime); frame > 0; frame--)
                    {
                        Host.Step(FrameTime);
                    }
                    break;
                case "look":
                    Console.Write(Host.Look());
                    break;
                default:
                    Console.WriteLine(Usage);
                    break;
            }
        }
        catch (Exception exception) when (exception is IndexOutOfRangeException || exception is FormatException || exception is ArgumentException)
        {
            Console.WriteLine(Usage);
        }
    }

    private static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static void BuildFarm()
    {
        GameObject terrain = Make("Terrain", new Vector3(0, -0.5f, 0), new Vector3(60, 1, 60));
        terrain.layer = 3;
        terrain.AddComponent<Collider>();
        terrain.AddComponent<Renderer>().material = Material("Grass");

        GameObject swamp = Make("Swamp", new Vector3(8, 0.1f, 0), new Vector3(4, 0.1f, 4));
        swamp.tag = "Slow";
        swamp.AddComponent<Collider>().isTrigger = true;
        swamp.AddComponent<Renderer>().material = Material("Mud");
        swamp.AddComponent<Puddle>();

        GameObject camera = Make("Main Camera", new Vector3(0, 15, -10), Vector3.one);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraFollow>();

        GameObject player = Make("Player", new Vector3(0, 1, 0), new Vector3(1, 2, 1));
        player.tag = "Player";
        player.AddComponent<PlayerControl>();
        player.AddComponent<NavMeshAgent>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Collider>();
        GameObject hud = Make("Player HUD", new Vector3(0, 1.5f, 0), Vector3.one, player.transform);
        hud.AddComponent<PlayerHUD>();
        hud.AddComponent<TextMeshProUGUI>();

        GameInfo gameInfo = new GameObject("GameInfo").AddComponent<GameInfo>();
        gameInfo.enableActionTimer = true;
        gameInfo.actionTimerSpeed = 3;
        gameInfo.actionTimerWinWidth = 2;
        new GameObject("InventoryManager").AddComponent<InventoryManager>();
        new GameObject("Logger").AddComponent<Logger>();
        Add<CraftManager>(new GameObject("CraftManager"),
            ("pickaxeText", RecipeText("Pickaxe Text", "Pickaxe (P): 5 wood")),
            ("AxeText", RecipeText("Axe Text", "Axe (A): 5 wood, 5 stone")),
            ("swordText", RecipeText("Sword Text", "Sword (S): 10 wood, 15 stone")));
        GameManager gameManager = Add<GameManager>(new GameObject("GameManager"),
            ("scoreText", Text("Goals Text")),
            ("remainingTimeText", Text("Time Text")),
            ("itemsToGather", new List<Item> { Item.Wood, Item.Stone, Item.Wheat }),
            ("quantitiesToGather", new List<int> { 10, 5, 2 }),
            ("durationOfGame", 300f));
        gameManager.crossFade = new GameObject("Cross Fade").AddComponent<Animator>();
        GameObject placementModel = Make("Farmland Model", Vector3.zero, new Vector3(2, 0.2f, 2));
        placementModel.AddComponent<Renderer>().material = Material("Placement");
        Add<FarmlandManager>(new GameObject("FarmlandManager"),
            ("farmland", Host.MakePrefab(BuildFarmland("Farmland", Vector3.zero, false))),
            ("farmland_model", Host.MakePrefab(placementModel)));
        new GameObject("DebugUIManager").AddComponent<DebugUIManager>().numbersOfPlayersText = Text("Players Text");

        BuildTree("Tree 1", new Vector3(-6, 1, 6));
        BuildTree("Tree 2", new Vector3(-10, 1, 6));
        BuildRock("Rock 1", new Vector3(6, 0.5f, 8));
        BuildRock("Rock 2", new Vector3(9, 0.5f, 8));
        BuildGrass("Grass 1", new Vector3(-4, 0.25f, -4));
        BuildGrass("Grass 2", new Vector3(-6, 0.25f, -4));
        BuildGrass("Grass 3", new Vector3(-8, 0.25f, -4));
        BuildCow("Cow 1", new Vector3(14, 0.75f, -10));
        BuildCow("Cow 2", new Vector3(18, 0.75f, -10));
        BuildFarmland("Farmland 1", new Vector3(0, 0, -8), false);
        BuildFarmland("Farmland 2", new Vector3(14, 0, -6), true);
        BuildWell(new Vector3(4, 1, 4));
    }

    private static void BuildTree(string name, Vector3 position)
    {
        GameObject tree = Interactable(name, position, new Vector3(2, 2, 2), "Leaves");
        TreeCollectible treeCollectible = Add<TreeCollectible>(tree,
            ("NumberOfDroppedItems", 3), ("GrowingSpeed", 0.5f), ("UngrowingSpeed", 2f), ("SproutSize", 0.5f));
        AddDecayTimer(tree, treeCollectible);
    }

    private static void BuildRock(string name, Vector3 position)
    {
        Add<Rock>(Interactable(name, position, Vector3.one, "Stone"), ("minItem", 1), ("maxItem", 4));
    }

    private static void BuildGrass(string name, Vector3 position)
    {
        Interactable(name, position, new Vector3(0.5f, 0.5f, 0.5f), "Tuft").AddComponent<GrassCollectible>();
    }

    private static void BuildCow(string name, Vector3 position)
    {
        GameObject cow = Interactable(name, position, new Vector3(1.5f, 1.5f, 1.5f), "Cow");
        cow.AddComponent<NavMeshAgent>().speed = 1;
        cow.AddComponent<AudioSource>().clip = new AudioClip { name = "Moo" };
        Add<Animal>(cow, ("health", 3), ("hurtMaterial", Material("Hurt")), ("radius", 4f), ("minTimeWait", 2f), ("maxTimeWait", 5f),
            ("changeToGoToPlayer", 0.2f));
    }

    private static GameObject BuildFarmland(string name, Vector3 position, bool growAtStart)
    {
        GameObject farmland = Interactable(name, position, new Vector3(2, 0.2f, 2), "Soil");
        Material dry = Material("Dry Dirt");
        Material wet = Material("Wet Dirt");
        List<Transform> seedSpots = new List<Transform>();
        for (int index = 0; index < 2; index++)
        {
            float x = index * 0.5f - 0.25f;
            GameObject dirt = Make($"Dirt {index + 1}", new Vector3(x, 0.5f, 0), new Vector3(0.4f, 0.5f, 0.8f), farmland.transform);
            dirt.AddComponent<Renderer>().material = dry;
            Add<Farmland_cylinder>(dirt, ("dryDirtMaterial", dry), ("wetDirtMaterial", wet));
            seedSpots.Add(Make($"Seed Spot {index + 1}", new Vector3(x, 1, 0), new Vector3(0.2f, 0.2f, 0.2f), farmland.transform).transform);
        }
        Farmland farmlandComponent = Add<Farmland>(farmland, ("seedsTransform", seedSpots), ("growAtStart", growAtStart));
        AddDecayTimer(farmland, farmlandComponent);
        return farmland;
    }

    private static void BuildWell(Vector3 position)
    {
        GameObject well = Interactable("Water Well", position, new Vector3(1.5f, 2, 1.5f), "Stone");
        well.AddComponent<WaterWell>();
        GameObject level = Make("Water Level", Vector3.zero, new Vector3(0.8f, 0, 0.8f), well.transform);
        level.AddComponent<Renderer>().material = Material("Water");
        level.AddComponent<WaterWell_WaterLevel>();
    }

    /// <summary>The decay bar above an interactable: ten blocks, NOTHING before block 2, WIN to 5, DECAY to 8, then LOSE.</summary>
    private static void AddDecayTimer(GameObject owner, InteractableObject interactable)
    {
        interactable.canDecay = true;
        Host.SetField(interactable, "winTime", 2);
        Host.SetField(interactable, "decayTime", 5);
        Host.SetField(interactable, "loseTime", 8);
        GameObject bar = Make("Decay", new Vector3(-0.5f, 1, 1), new Vector3(0.1f, 0.1f, 0.1f), owner.transform);
        (List<GameObject> blocks, GameObject cursor, Transform start, Transform end) = BuildBar(bar, 10);
        Add<DecayTimer>(owner, ("decayObject", bar), ("cursorObject", cursor), ("cursorSpeed", 1f), ("blocks", blocks),
            ("winMaterial", Material("Decay Win")), ("decayMaterial", Material("Decay")), ("loseMaterial", Material("Decay Lose")),
            ("startPos", start), ("endPos", end));
    }

    /// <summary>The action timer: nine blocks from x 0 to 9, the cursor crossing them at GameInfo's speed.</summary>
    private static GameObject BuildActionTimer()
    {
        GameObject timer = Make("ActionTimer", new Vector3(0, -10, 0), Vector3.one);
        (List<GameObject> blocks, GameObject cursor, Transform start, Transform end) = BuildBar(timer, 9);
        Make("Sparks", Vector3.zero, Vector3.one, timer.transform).AddComponent<ParticleSystem>();
        timer.AddComponent<AudioSource>();
        Add<ActionTimer>(timer, ("cursorObject", cursor), ("blocks", blocks), ("timePenaltyIfFailed", 2),
            ("startPos", start), ("endPos", end), ("winMaterial", Material("Win")), ("loseMaterial", Material("Lose")),
            ("winSound", new AudioClip { name = "Win Sound" }), ("loseSound", new AudioClip { name = "Lose Sound" }));
        return timer;
    }

    private static (List<GameObject>, GameObject, Transform, Transform) BuildBar(GameObject bar, int blockCount)
    {
        List<GameObject> blocks = new List<GameObject>();
        for (int index = 0; index < blockCount; index++)
        {
            GameObject block = Make($"Block {index}", new Vector3(index + 0.5f, 0, 0), Vector3.one, bar.transform);
            block.AddComponent<Renderer>();
            block.AddComponent<MeshCollider>();
            blocks.Add(block);
        }
        GameObject cursor = Make("Cursor", Vector3.zero, new Vector3(0.2f, 1.2f, 1.2f), bar.transform);
        cursor.AddComponent<Renderer>().material = Material("Cursor");
        cursor.AddComponent<MeshCollider>();
        Transform start = Make("Start", Vector3.zero, Vector3.one, bar.transform).transform;
        Transform end = Make("End", new Vector3(blockCount, 0, 0), Vector3.one, bar.transform).transform;
        return (blocks, cursor, start, end);
    }

    private static GameObject Interactable(string name, Vector3 position, Vector3 scale, string material)
    {
        GameObject interactable = Make(name, position, scale);
        interactable.AddComponent<Renderer>().material = Material(material);
        interactable.AddComponent<Collider>();
        interactable.AddComponent<Outline>();
        return interactable;
    }

    private static TextMeshProUGUI Text(string name)
    {
        return new GameObject(name).AddComponent<TextMeshProUGUI>();
    }

    private static TextMeshProUGUI RecipeText(string name, string content)
    {
        TextMeshProUGUI text = Text(name);
        text.text = content;
        text.color = new Color(0.5f, 0.5f, 0.5f);
        return text;
    }

    private static GameObject Make(string name, Vector3 localPosition, Vector3 localScale, Transform parent = null)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent, false);
        gameObject.transform.localPosition = localPosition;
        gameObject.transform.localScale = localScale;
        return gameObject;
    }

    private static T Add<T>(GameObject gameObject, params (string field, object value)[] fields) where T : Component
    {
        T component = gameObject.AddComponent<T>();
        foreach ((string field, object value) in fields)
        {
            Host.SetField(component, field, value);
        }
        return component;
    }

    private static Material Material(string name)
    {
        return new Material { name = name };
    }
}
