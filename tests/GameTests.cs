/*
 * Plays each scene through the host's text commands and checks scene names, PlayerPrefs values,
 * button states and labels against expected numbers. Every test begins from the cleared prefs and
 * the running time scale that the Frames constructor sets up. The wait amounts are chosen to
 * bracket a timed event, one just before it and one just after, so a change in a game timer shows
 * up as a failed assert. Keep and Bars are small helpers that freeze the player and count lit stat
 * bars.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Frames
{
    [Fact]
    public void MenuWritesTheDefaultsUntilTheShopHasBeenOpened()
    {
        Load("MainMenu");
        Run("wait 0.1");
        // With empty prefs the menu is expected to write money 100, ship 0 equipped and unlocked,
        // and ships 1 to 5 locked.
        Assert.Equal(new[] { 100, 0, 0, 1, 1, 1, 1, 1 }, new[] { "Money", "CurrentEquip", "Button0_locked", "Button1_locked",
            "Button2_locked", "Button3_locked", "Button4_locked", "Button5_locked" }.Select(PlayerPrefs.GetInt));

        PlayerPrefs.SetInt("Money", 7);
        // Reloading the menu puts Money back to 100, so the defaults are rewritten each time and
        // not only when a key is missing.
        Load("MainMenu");
        Run("wait 0.1");
        Assert.Equal(100, PlayerPrefs.GetInt("Money"));

        PlayerPrefs.SetInt("Money", 7);
        // Once the shop has been visited, returning to the menu leaves Money at 7.
        Run("click Shop", "click Back", "wait 0.1");
        Assert.Equal("MainMenu", Engine.scene);
        Assert.Equal(7, PlayerPrefs.GetInt("Money"));
    }

    [Theory]
    [InlineData(0, "Tutorial")]
    [InlineData(1, "MainGame")]
    public void PlayLeadsToTheTutorialUntilItIsDone(int tutorial, string scene)
    {
        PlayerPrefs.SetInt("Tutorial", tutorial);
        Load("MainMenu");
        // A full second passes first to show the menu never leaves on its own.
        Run("wait 1");
        Assert.Equal("MainMenu", Engine.scene);
        Run("click Play", "wait 0.1");
        Assert.Equal(scene, Engine.scene);
    }

    [Fact]
    public void TutorialPlaysThroughToTheMainGame()
    {
        Load("Tutorial");
        Run("wait 0.6");
        // By 0.6 seconds the tutorial has paused game time and disabled Attack until its prompts
        // are answered.
        Assert.Equal(0, Time.timeScale);
        Assert.False(On("Attack"));
        Run("click Button");
        Assert.NotNull(Find("Portal1"));
        Run("click Button", "wait 1");
        // An exact float equality, so any change to the tutorial's movement breaks this line.
        Assert.Equal(-2.45f, Find("Player").transform.position.x);
        Run("wait 1.1");
        Assert.NotNull(Find("Prompt3"));
        Run("click Attack");
        Assert.Single(All<LaserMove>());
        Run("wait 1.1");
        Assert.NotNull(Find("Prompt4"));
        Run("wait 3");
        Assert.Equal("MainGame", Engine.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
    }

    [Fact]
    public void LasersDamageThenKillAnEnemyAndReloadHoldsAShotBack()
    {
        Load("MainGame");
        Run("wait 0.1");
        SCRxESpawn spawn = Find("EventManager").GetComponent<SCRxESpawn>();
        // The ship is placed straight below at y -5, with its HP set to 20 so that two hits are
        // needed.
        EnemyMoveHP enemy = UnityEngine.Object.Instantiate(spawn.Ship1, new Vector3(0, -5, 0), Quaternion.identity).GetComponent<EnemyMoveHP>();
        enemy.HP = 20;
        Run("click Attack", "wait 0.5");
        // One laser hit takes 10 HP and leaves the small explosion.
        Assert.Equal(10, enemy.HP);
        Assert.NotNull(Find("ExplosionMini"));
        // A second click straight after the first fires nothing while the reload runs.
        Run("click Attack");
        Assert.Empty(All<LaserMove>());
        // After 1.5 seconds the reload is over, so the second hit brings HP to zero and the kill
        // counts once in both the field and the label.
        Run("wait 1.5", "click Attack", "wait 0.5");
        Assert.Null(Find("Ship1"));
        Assert.NotNull(Find("ExplosionBig"));
        Assert.Equal(1, spawn.score);
        Assert.Equal("Score: 1", Label("Score"));
    }

    [Fact]
    public void ShipTypesAndIntervalFollowTheScore()
    {
        Load("MainGame");
        Keep(Find("Player"), new Vector3(50, 0, 0));
        SCRxESpawn spawn = Find("EventManager").GetComponent<SCRxESpawn>();
        // The first enemy is expected between 2.9 and 3.1 seconds.
        Run("wait 2.9");
        Assert.Empty(All<EnemyMoveHP>());
        Run("wait 0.2");
        Assert.Single(All<EnemyMoveHP>());
        // A 0.1 second interval fills the screen fast, and at score zero every ship moves at speed
        // 1.
        spawn.spawnTim = 0.1f;
        Run("wait 2");
        Assert.All(All<EnemyMoveHP>(), e => Assert.Equal(1f, e.speed));

        // Each threshold is passed one score at a time, as kills add them.
        foreach (int score in new[] { 5, 6, 12, 13 })
        {
            spawn.score = score;
            Run("wait 0.1");
        }
        Run("wait 3");
        // Distinct over all live ships, so the older speed 1 ships still count towards the
        // expected set of 0.6, 1 and 3.
        Assert.Equal(new[] { 0.6f, 1f, 3f }, All<EnemyMoveHP>().Select(e => e.speed).Distinct().OrderBy(s => s));

        spawn.spawnTim = 3;
        spawn.score = 20;
        Run("wait 0.1");
        // Starting from 3, score 20 gives 2.5 and score 30 gives 2, with 21 passed in between as a
        // kill would.
        Assert.Equal(2.5f, spawn.spawnTim);
        spawn.score = 21;
        Run("wait 0.1");
        spawn.score = 30;
        Run("wait 0.1");
        Assert.Equal(2f, spawn.spawnTim);

        // Past 60 the interval stays at 0.5s instead of reaching zero.
        foreach (int score in new[] { 40, 41, 50, 51, 60, 61, 70, 71, 80 })
        {
            spawn.score = score;
            Run("wait 0.1");
        }
        Assert.Equal(0.5f, spawn.spawnTim);
    }

    [Theory]
    [InlineData(7.7f, "Enemy Breached Border")]
    [InlineData(-1.2f, "Collision Enemy Ship")]
    [InlineData(null, "Entered Enemy Portal")]
    public void GameEndsWithItsReportAndScore(float? enemyY, string report)
    {
        Load("MainGame");
        Run("wait 0.1");
        SCRxESpawn spawn = Find("EventManager").GetComponent<SCRxESpawn>();
        spawn.score = 3;
        // The null case spawns no enemy, and the game is expected to end by itself.
        if (enemyY != null)
        {
            UnityEngine.Object.Instantiate(spawn.Ship1, new Vector3(0, enemyY.Value, 0), Quaternion.identity);
        }
        Run("wait 0.5");
        // A placed enemy ends the game within 0.5 seconds, while without one the scene is still
        // MainGame at that point and GameOver only by 5.1 seconds.
        Assert.Equal(enemyY == null ? "MainGame" : "GameOver", Engine.scene);
        Run("wait 4.6");
        Assert.Equal("GameOver", Engine.scene);
        Assert.Equal(report, PlayerPrefs.GetString("DReport"));
        // The score of 3 set on the spawner is what gets saved as LocalScore.
        Assert.Equal(3, PlayerPrefs.GetInt("LocalScore"));
    }

    [Fact]
    public void TapsPlaceThePortalsThatMoveThePlayer()
    {
        Load("MainGame");
        // The expected positions fit 120 pixels per world unit: 1080 gives y 1, 840 gives -1 and
        // 1440 gives 4, while the tap at 600 makes no preview.
        Run("tap 540 600");
        Assert.Null(Find("PreviewPortal"));
        Run("tap 540 1080");
        // The third argument compares to three decimal places.
        Assert.Equal(1f, Find("PreviewPortal").transform.position.y, 3);
        Run("tap 780 840");
        Assert.Null(Find("PreviewPortal"));
        Assert.Equal(1f, Find("EntryPortal").transform.position.y, 3);
        Assert.Equal(-1f, Find("ExitPortal").transform.position.y, 3);
        Run("wait 1.2");
        Assert.Equal(2f, Find("Player").transform.position.x, 3);
        // A tap while both portals stand removes them and starts a new preview.
        Run("tap 540 1440");
        Assert.Null(Find("EntryPortal"));
        Assert.Null(Find("ExitPortal"));
        Assert.Equal(4f, Find("PreviewPortal").transform.position.y, 3);
    }

    [Fact]
    public void PlayerPicksUpCoinsThatComeFourSecondsApart()
    {
        Load("MainGame");
        GameObject player = Find("Player");
        Keep(player, new Vector3(50, 0, 0));
        // The windows put the first coin between 3.9 and 4.1 seconds, and the second between 8.0
        // and 8.2.
        Run("wait 3.9");
        Assert.Null(Find("Coin"));
        Run("wait 0.2");
        player.transform.position = Find("Coin").transform.position;
        Run("wait 0.1");
        // Prefs start empty, so one coin gives Money 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Money"));
        Assert.Null(Find("Coin"));
        player.transform.position = new Vector3(50, 0, 0);
        Run("wait 3.8");
        Assert.Null(Find("Coin"));
        Run("wait 0.2");
        Assert.NotNull(Find("Coin"));
    }

    [Fact]
    public void GameOverOffersANewHighScoreForSubmitButNotATie()
    {
        PlayerPrefs.SetInt("HighScore", 3);
        PlayerPrefs.SetInt("LocalScore", 4);
        PlayerPrefs.SetString("DReport", "Enemy Breached Border");
        Load("GameOver");
        Run("wait 0.5");
        // Until about 1.1 seconds both Submit and Retry stay off, while the report already shows
        // the new high score 4.
        Assert.False(On("Submit"));
        Assert.False(On("Retry"));
        Assert.Equal("High Score: 4\n\nScore: 4\n\n<u>Death Report:</u>\n\n<i>Enemy Breached Border</i>", Label("Report"));
        Run("wait 0.6");
        Assert.True(On("Submit"));
        Assert.True(On("Retry"));
        Assert.Equal("Submit LeaderBoard", Label("Submit"));
        // A beaten high score sets NewScore to 2 and turns Submit on.
        Assert.Equal(2, PlayerPrefs.GetInt("NewScore"));

        PlayerPrefs.SetInt("NewScore", 0);
        // HighScore now equals LocalScore 4, so this run is the tie that must leave Submit off.
        Load("GameOver");
        Run("wait 1.1");
        Assert.False(On("Submit"));
        Assert.True(On("Menu"));
        Assert.Equal("Get New HighScore", Label("Submit"));
    }

    [Fact]
    public void ShopSellsUnlocksAndEquipsShips()
    {
        Load("MainMenu");
        Run("click Shop", "wait 0.1");
        Assert.Equal("EQUIPED", Label("Ship0"));
        // Money is 100 from the menu defaults and Ship5 costs 75.
        Assert.Equal("75 <sprite=0>", Label("Ship5"));
        Run("click Ship5");
        Assert.Equal("SELECTED", Label("Ship5"));
        Assert.Equal(new[] { 3, 1, 2 }, new[] { "ReloadBar", "SpeedBar", "DamageBar" }.Select(Bars));
        // Equip is off while the selected ship is still locked.
        Assert.False(On("Equip"));

        Run("click Buy");
        Assert.Equal(25, PlayerPrefs.GetInt("Money"));
        Assert.Equal(0, PlayerPrefs.GetInt("Button5_locked"));
        Assert.Equal("SUCCESSFULLY UNLOCKED", Label("Message"));
        Run("click Close", "click Ship4", "click Buy");
        Assert.Equal(25, PlayerPrefs.GetInt("Money"));
        // With 25 left, Ship4 cannot be bought and Money stays as it was.
        Assert.Equal("INSUFFICENT FUNDS", Label("Message"));
        Run("click Close");
        Assert.Null(Find("Message"));

        Run("click Ship5", "click Equip", "wait 0.1");
        Assert.Equal(5, PlayerPrefs.GetInt("CurrentEquip"));
        Assert.Equal("EQUIPED", Label("Ship5"));
        Assert.Equal("AVAILABLE", Label("Ship0"));
        // Buy is off for a ship that is already owned.
        Assert.False(On("Buy"));
    }

    [Fact]
    public void EquippedShipArmsThePlayerAndItsLasers()
    {
        PlayerPrefs.SetInt("CurrentEquip", 4);
        Load("MainGame");
        Run("wait 0.1", "click Attack");
        attackEvent attack = Find("Player").GetComponent<attackEvent>();
        // Ship 4 is expected to give damage 15, speed 20 and reload 5, and its laser carries the
        // same damage and speed.
        Assert.Equal(new[] { 15f, 20f, 5f }, new[] { attack.dmg, attack.spd, attack.reloadSpeed });
        LaserMove laser = All<LaserMove>().Single();
        Assert.Equal(new[] { 15f, 20f }, new[] { laser.damage, laser.speed });
    }

    [Fact]
    public void ExitEndsTheHost()
    {
        Console.SetIn(new StringReader("click Exit\nclick Shop\n"));
        // Exit stops Host.Main before the queued click Shop is read, so the scene stays MainMenu.
        Host.Main();
        Assert.Equal("MainMenu", Engine.scene);
    }

    // The player stays put, out of the way of the enemies.
    static void Keep(GameObject player, Vector3 position)
    {
        // Speed 0 keeps the player from drifting back after the move.
        player.GetComponent<PlayerMove>().speed = 0;
        player.transform.position = position;
    }

    static int Bars(string name)
    {
        // Gives 0 to 3, the number of active Bar1 to Bar3 children under the named bar.
        return new[] { "Bar1", "Bar2", "Bar3" }.Count(bar => Find(name).transform.Find(bar).gameObject.activeInHierarchy);
    }
}
