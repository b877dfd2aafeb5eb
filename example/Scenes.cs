// The host's scenes, built in code: each object the scripts find or are given, named as the
// commands take them. Art is left out: objects are blank placeholders.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each builder only creates objects and sets their fields. The GameObject constructor adds every
/// object to Engine.objects, and Engine.Load clears that list before calling the builder. No
/// script's Start runs until the next Engine.Frame, so all the wiring done here is in place before
/// any script reads it.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Register has to run before Engine.Load, because Load looks up scenes[name] and an
        // unregistered name throws. These keys are also the names that scripts pass to
        // SceneManager.
        Engine.scenes["MainMenu"] = MainMenu;
        Engine.scenes["Tutorial"] = Tutorial;
        Engine.scenes["MainGame"] = MainGame;
        Engine.scenes["GameOver"] = GameOver;
        Engine.scenes["ShopScene"] = ShopScene;
        Engine.scenes["LeaderBoardV1"] = LeaderBoardV1;
        Engine.scenes["LeaderBoardV2"] = LeaderBoardV2;
    }

    static void MainMenu()
    {
        // LoadBG needs the SceneLoader beside it.
        SceneLoader loader = new GameObject("Menu", typeof(MainMenuLoad), typeof(SceneLoader), typeof(LoadBG)).GetComponent<SceneLoader>();
        // The host's "click NAME" finds these buttons by object name, so "click Play" invokes
        // loader.ConditionalLoadMainGame.
        Button("Play", loader.ConditionalLoadMainGame);
        Button("Shop", loader.LoadShop);
        Button("Leaderboard", loader.LoadLeaderBoardView);
        Button("Exit", loader.ExitGame);
    }

    static void Tutorial()
    {
        TutorialManagement tutorial = new GameObject("Tutorial").AddComponent<TutorialManagement>();
        // Child returns the parent prompt, so Hidden turns off the prompt itself. Its child
        // "Button" is then not active in hierarchy, so Find("Button") only reaches the button of a
        // shown prompt, or the earlier one if both prompts are shown.
        tutorial.ButtonImage1 = Hidden(Child(UI("Prompt1"), Button("Button").transform));
        tutorial.ButtonImage2 = Hidden(Child(UI("Prompt2"), Button("Button").transform));
        tutorial.ButtonImage3 = Hidden(UI("Prompt3"));
        tutorial.ButtonImage4 = Hidden(UI("Prompt4"));
        tutorial.player = Player();
        tutorial.AttackButton = Button("Attack", tutorial.player.GetComponent<attackEvent>().Attack);
        // While this is false, "click Attack" prints "Attack is off" and does not call the
        // listener.
        tutorial.AttackButton.interactable = false;
        tutorial.Portal1 = Hidden(new GameObject("Portal1"));
        // Only this portal gets HoleCollision and a Collider, so it is the only tutorial portal
        // that moves the player on contact.
        tutorial.Portal2 = Hidden(new GameObject("Portal2", typeof(HoleCollision), typeof(Collider)));
        tutorial.Portal3 = Hidden(new GameObject("Portal3"));
    }

    static void MainGame()
    {
        GameObject player = Player();
        // All four components share one object. CoinCollision finds it by the name "EventManager",
        // and ExitManager reads SCRxESpawn from the same object.
        GameObject events = new GameObject("EventManager", typeof(SCRxESpawn), typeof(ScoreText), typeof(ExitManager), typeof(CoinSpawn));
        SCRxESpawn spawn = events.GetComponent<SCRxESpawn>();
        spawn.Ship1 = Ship("Ship1");
        spawn.Ship2 = Ship("Ship2");
        spawn.Ship3 = Ship("Ship3");
        spawn.Ship3.tag = "SpaceShip3";
        events.GetComponent<ScoreText>().txt = Label("Score");
        // The coin is a hidden prefab, and CoinSpawn makes the active copies. The "coin" tag and
        // the CoinCollision component both come along in each copy.
        GameObject coin = Hidden(new GameObject("Coin", typeof(CoinCollision), typeof(Collider)));
        coin.tag = "coin";
        events.GetComponent<CoinSpawn>().coin = coin;

        // The enemy portal across the top.
        GameObject ground = new GameObject("Ground", typeof(Collider));
        // At y 8.5 the collider sits half a unit above the camera's top edge at y 8. Its width of
        // 10 compares with the 9 units the camera shows.
        ground.transform.position = new Vector3(0, 8.5f, 0);
        ground.GetComponent<Collider>().size = new Vector3(10, 1, 1);

        ShopSetValues values = new GameObject("ShopSetValues").AddComponent<ShopSetValues>();
        values.player = player;
        values.matPlayer = new Material();
        values.matLaser = new Material();

        HoleSpawn holes = new GameObject("HoleSpawn").AddComponent<HoleSpawn>();
        holes.Ientryhole = Hidden(new GameObject("PreviewPortal"));
        // Of the three portal prefabs, only the entry one carries HoleCollision and a Collider.
        holes.Aentryhole = Hidden(new GameObject("EntryPortal", typeof(HoleCollision), typeof(Collider)));
        holes.exithole = Hidden(new GameObject("ExitPortal"));

        Button("Attack", player.GetComponent<attackEvent>().Attack);
        // Pause gets its own SceneLoader object, separate from EventManager.
        Button("Pause", new GameObject("SceneLoader").AddComponent<SceneLoader>().LoadMainMenu);
        Coins();
    }

    static void GameOver()
    {
        GameObject gameOver = new GameObject("GameOver", typeof(SceneLoader), typeof(GameOverText));
        SceneLoader loader = gameOver.GetComponent<SceneLoader>();
        GameOverText text = gameOver.GetComponent<GameOverText>();
        text.txt = Label("Report");
        text.button1 = Button("Menu", loader.LoadMainMenu).gameObject;
        text.button2 = Button("Submit", loader.LoadLeaderBoardSubmit).gameObject;
        // The label is a child of the Submit button, so it is hidden whenever button2 is turned
        // off.
        text.txt2 = Label("Label", text.button2);
        text.button3 = Button("Retry", loader.LoadMainGame).gameObject;
    }

    static void ShopScene()
    {
        GameObject handleObject = new GameObject("SelectionHandleObject", typeof(SelectionHandle), typeof(ClickMange));
        SelectionHandle handle = handleObject.GetComponent<SelectionHandle>();
        ClickMange click = handleObject.GetComponent<ClickMange>();
        click.selectionHandler = handleObject;
        UnityAction[] setters = { click.setValue0, click.setValue1, click.setValue2, click.setValue3, click.setValue4, click.setValue5 };
        // Select supplies each setter's index, so setters[2] becomes the button "Ship2" whose
        // click calls setValue2.
        Button[] slots = setters.Select((setter, i) => Button("Ship" + i, setter)).ToArray();
        foreach (Button slot in slots)
        {
            // Every slot gets a ButtonStats component and a child label.
            slot.gameObject.AddComponent<ButtonStats>();
            Label("Label", slot.gameObject);
        }
        handle.button0 = slots[0];
        handle.button1 = slots[1];
        handle.button2 = slots[2];
        handle.button3 = slots[3];
        handle.button4 = slots[4];
        handle.button5 = slots[5];
        // Buy is built with no listener, so clicking it does nothing here.
        handle.BuyButton = Button("Buy");
        handle.EquipButton = Button("Equip", click.changeEquip);

        handle.pannelUI = UI("Panel", typeof(OutComeToggle));
        // The panel's toggle points back at the panel itself.
        handle.pannelUI.GetComponent<OutComeToggle>().pannelUI = handle.pannelUI;
        handle.messageInfo = Label("Message", handle.pannelUI);
        Child(handle.pannelUI, Button("Close", handle.pannelUI.GetComponent<OutComeToggle>().ToggleActivate).transform);
        // The panel is hidden only after its children are added. The Close button and the message
        // then count as inactive through their parent.
        Hidden(handle.pannelUI);

        handle.ReloadBar = Bars("ReloadBar");
        handle.SpeedBar = Bars("SpeedBar");
        handle.DamageBar = Bars("DamageBar");
        Coins();
        Button("Back", new GameObject("SceneLoader").AddComponent<SceneLoader>().LoadMainMenu);
    }

    // Submit, from the game over screen.
    static void LeaderBoardV1()
    {
        lbmanager board = Board();
        ScoreSubmiter submiter = board.gameObject.AddComponent<ScoreSubmiter>();
        submiter.lbholder = board.gameObject;
        // The host's "type" command only writes to a Text component, so "type Name TEXT" fills
        // this field.
        submiter.inpfield = UI("Name", typeof(Text)).GetComponent<Text>();
        // The same button is assigned to both the submitter and the board.
        submiter.btn = board.btnSumbit = Button("Submit", submiter.getTxt);
        Label("Label", submiter.btn.gameObject);
        Button("Back", submiter.loadStart);
    }

    // View, from the menu.
    static void LeaderBoardV2()
    {
        lbmanager board = Board();
        SceneLoader loader = board.gameObject.AddComponent<SceneLoader>();
        // In this view, Submit only switches scenes through the SceneLoader added to the board's
        // object.
        board.btnSumbit = Button("Submit", loader.LoadLeaderBoardSubmit);
        Button("Back", loader.LoadMainMenu);
    }

    // The list, with the prefab of its rows.
    static lbmanager Board()
    {
        lbmanager board = UI("Content", typeof(lbmanager)).GetComponent<lbmanager>();
        board.btn = Button("Row");
        // Hidden returns the Row object it turned off, and that object becomes the parent of the
        // label. The label is therefore copied along with each row.
        Label("Label", Hidden(board.btn.gameObject));
        return board;
    }

    // The ship that the player flies; it starts low on the screen.
    static GameObject Player()
    {
        // The "player" tag is what CoinCollision and HoleCollision check for. The Rigidbody and
        // Collider let the player take part in collisions.
        GameObject player = new GameObject("Player", typeof(PlayerMove), typeof(attackEvent), typeof(Rigidbody), typeof(Collider));
        player.tag = "player";
        player.transform.position = new Vector3(0, -2, 0);
        // The laser is a hidden prefab. attackEvent.Attack instantiates active copies of it at the
        // player's position.
        GameObject laser = Hidden(new GameObject("Laser", typeof(LaserMove), typeof(Collider)));
        laser.tag = "laser";
        player.GetComponent<attackEvent>().laser = laser;
        return player;
    }

    static GameObject Ship(string name)
    {
        // The explosions are separate hidden objects, not children, so they are not copied along
        // with the ship.
        GameObject ship = Hidden(new GameObject(name, typeof(EnemyMoveHP), typeof(Collider)));
        ship.GetComponent<EnemyMoveHP>().explosionMini = Hidden(new GameObject("ExplosionMini"));
        ship.GetComponent<EnemyMoveHP>().explosionBig = Hidden(new GameObject("ExplosionBig"));
        return ship;
    }

    static void Coins()
    {
        TextMeshProUGUI coins = Label("Coins");
        // CoinText is given the label it sits on.
        coins.gameObject.AddComponent<CoinText>().txt = coins;
    }

    static GameObject Bars(string name)
    {
        // Child returns its parent, so each nested call adds to the same named object. Bar1, Bar2
        // and Bar3 become its children in that order, and the StatsDisplayer object is returned.
        return Child(Child(Child(UI(name, typeof(StatsDisplayer)), UI("Bar1").transform), UI("Bar2").transform), UI("Bar3").transform);
    }

    // An inactive object is out of play; prefabs are kept so, and Instantiate makes active copies.
    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    static GameObject Child(GameObject parent, Transform child)
    {
        // In this engine, parenting changes neither the child's position nor the parent's. It only
        // ties activity and destruction together.
        child.SetParent(parent.transform);
        return parent;
    }

    static GameObject UI(string name, params Type[] types)
    {
        // Appending RectTransform makes the GameObject constructor use it in place of a plain
        // Transform.
        return new GameObject(name, types.Append(typeof(RectTransform)).ToArray());
    }

    static Button Button(string name, params UnityAction[] onClick)
    {
        Button button = UI(name, typeof(Button)).GetComponent<Button>();
        // Listeners are added in the given order. A button built with no actions does nothing when
        // clicked.
        foreach (UnityAction call in onClick)
        {
            button.onClick.AddListener(call);
        }
        return button;
    }

    static TextMeshProUGUI Label(string name, GameObject parent = null)
    {
        TextMeshProUGUI label = UI(name, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        // With no parent, the label stays a top-level object.
        label.transform.SetParent(parent?.transform);
        return label;
    }
}
