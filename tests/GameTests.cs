/*
 * xUnit tests that drive the game's scripts on the engine classes: each test builds its objects in
 * code, runs whole frames, and plays the host's part by sending trigger messages or setting input
 * fields. The constructor runs before every test, because xUnit makes a fresh instance each time,
 * and it clears the shared static scene, time and level. Helpers build a manager with hidden
 * panels, a player whose one untagged object stands for the fists, and an enemy with its own
 * health bar. FightsAndDies holds the checks that both enemy scripts must pass. Timings are
 * counted in frames at 50 a second, so 150 frames are 3 s.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        SceneManager.Reset();
        // The level is static and would otherwise carry over from the previous test.
        PlayerPositionManager.currentLevel = 0;
    }

    static GameObject Obj(string tag = "Untagged") => new GameObject(tag) { tag = tag };

    /// <summary>
    /// Puts a collider on a fresh object with the given tag, because a trigger message reports what
    /// touched it.
    /// </summary>
    static Collider Contact(string tag) => Obj(tag).AddComponent<Collider>();

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) SceneManager.RunFrame();
    }

    static GameManager Manager(int level)
    {
        Obj().AddComponent<PlayerPositionManager>().level = level;
        var manager = Obj().AddComponent<GameManager>();
        (manager.levelCompletePanel = Obj()).SetActive(false);
        (manager.levelFailedPanel = Obj()).SetActive(false);
        return manager;
    }

    static punchTagChanger Player()
    {
        var player = Obj("Player");
        player.AddComponent<Collider>();
        var puncher = player.AddComponent<punchTagChanger>();
        puncher.mHeroControl = player.AddComponent<HeroCtrl>();
        puncher.hitTriggers = new[] { Obj() };
        return puncher;
    }

    static (GameObject, Animator, fightingController, Image) Enemy()
    {
        var enemy = Obj("enemy");
        var chase = enemy.AddComponent<fightingController>();
        chase.whichDirection = new Vector3(0, 0, 1);
        return (enemy, enemy.AddComponent<Animator>(), chase, Obj().AddComponent<Image>());
    }

    // What levelfail and fightNow share: hits, range, death, and root destroyed 3 s after.
    static void FightsAndDies(GameObject enemy, Animator anim, fightingController chase, Image bar, punchTagChanger puncher)
    {
        var player = puncher.GetComponent<Collider>();
        // One frame runs first, so the scripts have woken and started before any message arrives.
        Frames(1);
        enemy.SendMessage("OnTriggerEnter", player);
        // The fist is tagged change while it is not attacking, and then it does no harm.
        enemy.SendMessage("OnTriggerEnter", Contact("change"));
        Assert.Equal(1f, bar.fillAmount);
        // A punch takes 0.1 off the bar, from 1 to 0.9, and makes this enemy the player's target.
        enemy.SendMessage("OnTriggerEnter", Contact("punch"));
        Assert.True(bar.fillAmount == 0.9f && puncher.enemy == enemy);
        enemy.SendMessage("OnTriggerStay", player);
        Assert.True(!anim.GetBool("run") && anim.GetBool("fight") && chase.speed == 0 && puncher.enemy == enemy);
        enemy.SendMessage("OnTriggerExit", player);
        // Leaving range sets the speed back to 0.02 and clears the target.
        Assert.True(anim.GetBool("run") && !anim.GetBool("fight") && chase.speed == 0.02f && puncher.enemy == null);
        int down = counterManager.ENEMY_COUNT;
        // The Image clamps 0.05 less 0.1 to 0, which kills the enemy; the down count rises at
        // once.
        bar.fillAmount = 0.05f;
        enemy.SendMessage("OnTriggerEnter", Contact("punch"));
        // Death comes on frame 1, so the destroy due 150 frames later falls on frame 151: 149 more
        // frames leave the enemy standing, and the 150th removes it.
        Frames(149);
        Assert.True(anim.played == "death" && chase.speed == 0 && enemy != null);
        Assert.Equal(down + 1, counterManager.ENEMY_COUNT);
        Frames(1);
        Assert.True(enemy == null);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void SceneryMoversMoveAlongTheirOwnAxesOrSpinEachFrame(bool ifTire)
    {
        var step = ifTire ? new Vector3(0, 45, 0) : new Vector3(0, 0, 1);
        var car = Obj().AddComponent<CaarControler>();
        car.whichPosition = step; car.speed = 2; car.ifTire = ifTire;
        var tyre = Obj().AddComponent<carrcontroller>();
        tyre.whichPosition = step; tyre.speed = 2; tyre.ifTire = ifTire;
        var man = Obj().AddComponent<walk>();
        man.whichPosition = step; man.speed = 2; man.ifTire = ifTire;
        var movers = new[] { car.transform, tyre.transform, man.transform };
        // Turned 90 degrees about y, each mover's local forward (0, 0, 1) points along world +x.
        foreach (var t in movers) t.rotation = Quaternion.Euler(0, 90, 0);
        Frames(1);
        foreach (var t in movers)
        {
            // Moving: 2 along its own forward, world +x. Spinning: 90 degrees more, to face world -z.
            Assert.Equal(ifTire ? 0 : 2, t.position.x, 3);
            Assert.Equal(ifTire ? -1 : 0, (t.rotation * new Vector3(0, 0, 1)).z, 3);
        }
    }

    [Fact]
    public void CarSpawnerPutsARedCarFiveAheadAtFortySecondsThenEveryForty()
    {
        var redcar = Obj("car");
        redcar.AddComponent<carrcontroller>();
        var spawner = Obj().AddComponent<yellowcarlvl1instan>();
        spawner.redcar = redcar;
        spawner.transform.position = new Vector3(0, 0, 10);
        // 1999 frames end at 39.98 s with only the original car; frame 2000 is 40 s.
        Frames(1999);
        Assert.Single(GameObject.FindGameObjectsWithTag("car"));
        Frames(1);
        // The new car is 5 ahead of the spawner's z of 10.
        Assert.Equal(15, spawner.instentiateObj.transform.position.z);
        Frames(2000);
        // Clones keep the car tag, so after 80 s the count is the original plus two.
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("car").Length);
    }

    [Fact]
    public void PedestrianHeadsToItsDestinationWhenThePlayerEnters()
    {
        var man = Obj();
        var agent = man.AddComponent<NavMeshAgent>();
        man.AddComponent<Animator>();
        man.AddComponent<Man1>().Destinaation = Obj().transform;
        man.GetComponent<Man1>().Destinaation.position = new Vector3(5, 0, 7);
        Frames(1);
        man.SendMessage("OnTriggerEnter", Contact("enemy"));
        // An enemy contact leaves the destination at its default zero.
        Assert.Equal(0, agent.destination.z);
        man.SendMessage("OnTriggerEnter", Contact("Player"));
        Assert.Equal(7, agent.destination.z);
    }

    [Fact]
    public void DestinationDestroysThePlayerThatEntersOnly()
    {
        var goal = Obj();
        goal.AddComponent<destination>();
        Collider enemy = Contact("enemy"), player = Contact("Player");
        goal.SendMessage("OnTriggerEnter", enemy);
        goal.SendMessage("OnTriggerEnter", player);
        // Destroy works at once here, so the player's object is null straight after.
        Assert.True(enemy.gameObject != null && player.gameObject == null);
    }

    [Fact]
    public void EnemyStandsStillUntilThePlayerEntersThenRunsAtHim()
    {
        var (enemy, anim, chase, _) = Enemy();
        var player = Contact("Player");
        player.transform.position = new Vector3(10, 0, 0);
        Frames(5);
        // Without contact, five frames leave the enemy at the origin.
        Assert.Equal(0, enemy.transform.position.x);
        enemy.SendMessage("OnTriggerEnter", player);
        Frames(50);
        Assert.True(anim.GetBool("run"));
        // 50 frames at 0.02 per frame move the enemy 1 unit toward the player at x 10, with z
        // unchanged.
        Assert.Equal(1, enemy.transform.position.x, 3);
        Assert.Equal(0, enemy.transform.position.z, 3);
    }

    [Fact]
    public void LevelfailEnemyIsHurtByPunchesFightsInRangeAndDies()
    {
        var puncher = Player();
        var (enemy, anim, chase, bar) = Enemy();
        var fail = enemy.AddComponent<levelfail>();
        fail.mAnimator = anim; fail.healthBar = bar; fail.mFightingController = chase; fail.root = enemy;
        FightsAndDies(enemy, anim, chase, bar, puncher);
    }

    [Fact]
    public void FightNowEnemyDoesTheSameWithItsHitAndDeathSounds()
    {
        var puncher = Player();
        var (enemy, anim, chase, bar) = Enemy();
        var hit = enemy.AddComponent<AudioSource>();
        var deathSound = Obj("enemyDeathSound").AddComponent<AudioSource>();
        var fight = enemy.AddComponent<fightNow>();
        fight.mAnimator = anim; fight.healthBar = bar; fight.mFightingController = chase; fight.root = enemy;
        FightsAndDies(enemy, anim, chase, bar, puncher);
        Assert.True(hit.isPlaying && deathSound.isPlaying);
    }

    [Fact]
    public void PlayerPunchesTagTheFistsAndTurnToTheEnemyWhileAttacking()
    {
        var puncher = Player();
        var fist = puncher.hitTriggers[0];
        var enemy = Obj("enemy");
        enemy.transform.position = new Vector3(10, 0, 0);
        puncher.enemy = enemy;
        Frames(1);
        Assert.Equal("change", fist.tag);
        // Attack input retags the fist punch and turns the player to face the enemy, so forward
        // (0, 0, 1) becomes +x.
        puncher.mHeroControl.doAtk1 = true;
        Frames(1);
        Assert.Equal("punch", fist.tag);
        Assert.Equal(1, (puncher.transform.rotation * new Vector3(0, 0, 1)).x, 3);
        // A destroyed enemy counts as none: the player does not turn.
        enemy.transform.position = new Vector3(-10, 0, 0);
        Object.Destroy(enemy);
        Frames(1);
        Assert.Equal(1, (puncher.transform.rotation * new Vector3(0, 0, 1)).x, 3);
    }

    [Theory]
    [InlineData(4, 0.99f)]
    [InlineData(5, 0.996f)]
    public void PlayerIsHurtByEnemyPunchesAndTheLevelFailsThreeSecondsAfterDeath(int level, float left)
    {
        var player = Obj("Player");
        var life = player.AddComponent<health>();
        life.mAnimator = player.AddComponent<Animator>();
        life.healthImg = Obj().AddComponent<Image>();
        life.mAudioSource = player.AddComponent<AudioSource>();
        life.PlayerDeath = Obj().AddComponent<AudioSource>();
        // Created after the player: the level is still set, in Awake, before his health starts.
        var failed = Manager(level).levelFailedPanel;
        Frames(1);
        // The punch contact costs nothing: the single loss in the data comes from the enemypunch.
        player.SendMessage("OnTriggerEnter", Contact("punch"));
        player.SendMessage("OnTriggerEnter", Contact("enemypunch"));
        Assert.Equal(left, life.healthImg.fillAmount, 4);
        Assert.True(life.mAudioSource.isPlaying && !life.PlayerDeath.isPlaying);
        // The next hit clamps the bar from 0.001 to 0 and kills the player on frame 1.
        life.healthImg.fillAmount = 0.001f;
        player.SendMessage("OnTriggerEnter", Contact("enemypunch"));
        // The failed panel shows 150 frames, or 3 s, after death: on frame 151.
        Frames(149);
        Assert.True(life.PlayerDeath.isPlaying && life.mAnimator.played == "death" && !failed.activeSelf);
        Frames(1);
        Assert.True(failed.activeSelf);
        // A punch after death replays nothing.
        life.mAnimator.played = null;
        player.SendMessage("OnTriggerEnter", Contact("enemypunch"));
        Assert.Null(life.mAnimator.played);
    }

    [Theory]
    [InlineData(8, true)]
    [InlineData(9, false)]
    public void WhenNoEnemyIsLeftTheCompletePanelShowsTheNextLevelOrCongratulationsAndTheEnemiesDown(int level, bool next)
    {
        var panel = Manager(level).levelCompletePanel;
        var last = panel.AddComponent<lastlvllogic>();
        last.next = Obj();
        last.congomessage = Obj();
        var down = panel.AddComponent<counterManager>();
        down.howManyDown = Obj().AddComponent<Text>();
        var left = Obj().AddComponent<levelComplete>();
        left.EnemyCounter = Obj().AddComponent<Text>();
        GameObject a = Obj("enemy"), b = Obj("enemy");
        Frames(1);
        // Each frame counts the active enemy-tagged objects, which number two here.
        Assert.Equal("2", left.EnemyCounter.text);
        Object.Destroy(a);
        // ENEMY_COUNT is static, so setting it gives a known value to show on the panel later.
        counterManager.ENEMY_COUNT = 4;
        Frames(1);
        // The panel is hidden, so its counterManager has not run and the text is still null.
        Assert.True(left.EnemyCounter.text == "1" && !panel.activeSelf && down.howManyDown.text == null);
        Object.Destroy(b);
        // Two frames are needed: the first finds no enemy and shows the panel, and the panel's
        // scripts join the frame loop only on the second, since RunFrame lists the active objects'
        // components at its start.
        Frames(2);
        Assert.True(left.EnemyCounter.text == "0" && panel.activeSelf && down.howManyDown.text == "4");
        Assert.True(last.next.activeSelf == next && last.congomessage.activeSelf != next);
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesAndRewardAsksForAnAd()
    {
        // In the build list, shop is 0, level1 is 1 and startMenu is 2.
        SceneManager.scenes.AddRange(new[] { "shop", "level1", "startMenu" });
        var menu = Obj().AddComponent<RewardManager>();
        menu.gotoLevel("level1");
        // Loading destroys every object, the menu's too, so the menu compares equal to null,
        // though direct calls on it still run.
        Assert.True(Application.loadedLevel == 1 && menu == null);
        menu.backToShop();
        Assert.Equal(0, Application.loadedLevel);
        menu.backToShop();
        Assert.Equal(0, Application.loadedLevel);
        menu.backToMain();
        Assert.Equal(2, Application.loadedLevel);
        // Console output is captured because the ad call only logs.
        var output = new System.IO.StringWriter();
        System.Console.SetOut(output);
        menu.reward();
        Assert.Contains("nothing shown", output.ToString());
    }
}
