// The game's scenes by build index (as _SceneMananger loads them), built in code with the scripts of
// src/ and their inspector values. The engine's scene files are not written; there is no art.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Scene 0 is the main menu: each button is named after the _SceneMananger handler its
        // click calls.
        Add(0, manager => Buttons(null, ("MainToplay", manager.MainToplay), ("LvSelect", manager.LvSelect), ("Tutorial", manager.Tutorial),
            ("Credits", manager.Credits), ("CollectiveRoom", manager.CollectiveRoom), ("Quit", manager.Quit)));
        Add(1, manager => Buttons(null, ("MainMenu", manager.MainMenu)));
        Add(2, manager =>
        {
            // Scene 2 makes 15 item buttons, not interactable, whose Unlocker numbers 0 to 14
            // match the ColId range Level gives collectables for levels 1 to 5.
            for (int i = 0; i < 15; i++)
            {
                Button item = Buttons(null, ("Item" + i, null));
                item.interactable = false;
                item.gameObject.AddComponent<Unlocker>().num = i;
            }
            Buttons(null, ("MainMenu", manager.MainMenu));
        });
        Add(5, manager =>
        {
            Action[] levels = { manager.Lv1, manager.Lv2, manager.Lv3, manager.Lv4, manager.Lv5 };
            // The loop counts from 1 to give the buttons Lv1 to Lv5 and their LvSelectMananger
            // num, so the handler array is read at i - 1.
            for (int i = 1; i <= 5; i++)
                Buttons(null, ("Lv" + i, levels[i - 1])).gameObject.AddComponent<LvSelectMananger>().num = i;
            Buttons(null, ("MainMenu", manager.MainMenu));
        });
        // The tutorial, then levels 1 to 5.
        int[] levelScenes = { 3, 6, 9, 12, 15, 18 };
        for (int level = 0; level < levelScenes.Length; level++)
        {
            // The copy gives each lambda its own level; capturing the loop variable itself would
            // hand every one of these scenes the value 6 it ends with.
            int number = level;
            Add(levelScenes[level], manager => Level(manager, number));
        }
        // Each of these scenes only plays an animation that pauses for a click, then sends
        // nextScene to the story object's scripts.
        foreach (int story in new[] { 4, 7, 8, 10, 11, 13, 14, 16, 17, 19 })
            Add(story, manager => Story("nextScene"));
        Add(20, manager =>
        {
            PauseAnimation story = Story("SetEnable");
            // Scene 20 is the last: its animation ends with SetEnable, and the EnableUI next to it
            // holds the hidden end panel.
            story.finalLv = true;
            story.gameObject.AddComponent<EnableUI>().panel = Panel("Panel", ("Credits", manager.Credits), ("MainMenu", manager.MainMenu));
        });
    }

    // Every scene begins with the "Data" and "SceneMananger" objects.
    static void Add(int index, Action<_SceneMananger> build) => Engine.scenes[index] = () =>
    {
        Console.WriteLine("scene " + index);
        GameObject data = Make("Data", "Data", 0, 0);
        data.AddComponent<SavedProgress>();
        data.AddComponent<DontDestroy>();
        GameObject manager = Make("SceneMananger", "SceneMananger", 0, 0);
        _SceneMananger scene = manager.AddComponent<_SceneMananger>();
        manager.AddComponent<ForceSaved>();
        // The scene is built while Engine.loading is set, so AddComponent does not call Awake;
        // Engine.Load then awakes the scripts of active objects in creation order, with the whole
        // scene, Data and SceneMananger first, already in place.
        build(scene);
    };

    static GameObject Make(string name, string tag, float x, float y, GameObject parent = null, float angle = 0)
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y);
        made.transform.rotation = Quaternion.Euler(0, 0, angle);
        // Position is set before the parent and SetParent keeps the world place, so x and y are
        // world coordinates even for a child.
        made.transform.SetParent(parent?.transform);
        return made;
    }

    // Buttons whose click calls that handler; the last one made is returned.
    static Button Buttons(GameObject parent, params (string name, Action click)[] buttons)
    {
        Button made = null;
        foreach ((string name, Action click) in buttons)
        {
            made = Make(name, "Untagged", 0, 0, parent).AddComponent<Button>();
            made.onClick = click;
        }
        return made;
    }

    static GameObject Panel(string name, params (string name, Action click)[] buttons)
    {
        GameObject panel = Make(name, "Untagged", 0, 0);
        Buttons(panel, buttons);
        // While the panel is inactive its buttons are inactive in the hierarchy too, so Host.Find
        // and Look skip them until something activates the panel.
        panel.SetActive(false);
        return panel;
    }

    // The animation stops at 1 s for a click; at 2 s its last event.
    static PauseAnimation Story(string lastEvent)
    {
        GameObject story = Make("Story", "Untagged", 0, 0);
        Animator animator = story.AddComponent<Animator>();
        animator.events.Add((1, "PauseAnim"));
        animator.events.Add((2, lastEvent));
        return story.AddComponent<PauseAnimation>();
    }

    // The tutorial is level 0, without collectibles.
    static void Level(_SceneMananger manager, int level)
    {
        GameObject controller = Make("GameController", "GameController", 0, 0);
        Borders borders = controller.AddComponent<Borders>();
        // The play area runs from x -15 to 25 and y -15 to 15; the goal at x 10 lies inside it.
        borders.northBorder = 15;
        borders.eastBorder = 25;
        borders.southBorder = -15;
        borders.westBorder = -15;
        AsteroidSpawner spawner = controller.AddComponent<AsteroidSpawner>();
        spawner.spawnRange = 16;
        spawner.spawnCD = 4;
        spawner.spawnCDDeviation = 3;
        controller.AddComponent<PauseManager>();

        GameObject ship = Make("Player", "Player", 0, 0);
        ship.AddComponent<Rigidbody2D>();
        ship.AddComponent<PolygonCollider2D>();
        ship.AddComponent<SpriteRenderer>();
        Movement movement = ship.AddComponent<Movement>();
        InteractionPlayer interaction = ship.AddComponent<InteractionPlayer>();
        // The two exhausts sit behind the ship, 0.3 either side of its axis; with the ship at the
        // origin these are also their offsets.
        movement.PropL = Make("PropL", "Untagged", -0.5f, 0.3f, ship).AddComponent<ParticleSystem>();
        movement.PropR = Make("PropR", "Untagged", -0.5f, -0.3f, ship).AddComponent<ParticleSystem>();
        movement.PropL.Play();
        movement.PropR.Play();
        // CaptureWeb pushes the net along its -right, so the spawn point faces backwards.
        movement.NetSpawn = Make("NetSpawn", "Untagged", 0.8f, 0, ship, 180).transform;
        interaction.Explode = Make("Explosion", "Untagged", 0, 0, ship).AddComponent<ParticleSystem>();
        interaction.deathLength = 1;

        GameObject camera = Make("Main Camera", "MainCamera", 0, 0);
        // The camera starts 10 back on z, with x and y on the ship.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<CameraControler>().CamMoveSpeed = 5;
        Make("Background", "Untagged", 0, 0).AddComponent<follow>().nave = ship.transform;
        GameObject goal = Make("Goal", "Untagged", 10, 0);
        goal.AddComponent<CircleCollider2D>();
        goal.AddComponent<WinLv>();
        if (level > 0)
        {
            float[,] places = { { 5, 0 }, { 0, 5 }, { 0, -5 } };
            for (int i = 0; i < 3; i++)
            {
                // The three collectables lie 5 from the start, so none overlaps the ship, since
                // colliders touch only closer than 1.
                GameObject item = Make("Coleccionable" + i, "Coleccionable", places[i, 0], places[i, 1]);
                item.AddComponent<CircleCollider2D>();
                Collectabels collectable = item.AddComponent<Collectabels>();
                collectable.Manager = manager;
                // Ids run three per level: level 3 with i = 1 gives 2 * 3 + 1 = 7.
                collectable.ColId = (level - 1) * 3 + i;
            }
        }
        interaction.winPanel = Panel("WinPanel", ("NextLv", manager.NextLv), ("MainMenu", manager.MainMenu));
        interaction.deathPanel = Panel("DeathPanel", ("TryAgain", manager.TryAgain), ("MainMenu", manager.MainMenu));
        interaction.pausePanel = Panel("PausePanel", ("TryAgain", manager.TryAgain), ("MainMenu", manager.MainMenu), ("Quit", manager.Quit));

        // Templates, out of play.
        GameObject asteroid = Make("Asteroid", "Enemigo", 0, 0);
        // Templates are made inactive before their scripts are added, so Load never awakes them
        // and no frame updates or collides them; Instantiate makes active copies and awakes those.
        asteroid.SetActive(false);
        asteroid.AddComponent<Rigidbody2D>();
        asteroid.AddComponent<CircleCollider2D>();
        AsteroidMover mover = asteroid.AddComponent<AsteroidMover>();
        mover.thrust = 180;
        mover.targetDeviation = 1;
        asteroid.AddComponent<InteractionAsteroid>();
        spawner.asteroidPrefab = asteroid;

        GameObject net = Make("Net", "Untagged", 0, 0);
        net.SetActive(false);
        net.AddComponent<Rigidbody2D>();
        net.AddComponent<CircleCollider2D>();
        net.AddComponent<CaptureWeb>();
        movement.CaptureNet = net;
    }
}
