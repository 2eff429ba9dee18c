// The start: builds one level in code, wired as its scene would be, and plays it frame by frame
// on the engine stand-in, doing the host's part (the trigger contacts and the player's attack).
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The level comes from the first argument, else 1; PlayerPositionManager copies it into its static
// currentLevel in Awake on the first frame.
int level = args.Length > 0 ? int.Parse(args[0]) : 1;
// Names each object after its tag, so the few tagged ones, such as Player and enemy, can be told
// apart.
GameObject Obj(string tag = "Untagged") => new GameObject(tag) { tag = tag };

Obj().AddComponent<PlayerPositionManager>().level = level;
var manager = Obj().AddComponent<GameManager>();
var complete = manager.levelCompletePanel = Obj();
var last = complete.AddComponent<lastlvllogic>();
last.next = Obj();
last.congomessage = Obj();
var down = complete.AddComponent<counterManager>();
down.howManyDown = Obj().AddComponent<Text>();
var failed = manager.levelFailedPanel = Obj();
failed.AddComponent<RewardManager>();
// Both panels are hidden before the first frame: RunFrame only runs components of active objects,
// so the panels' scripts wake and start only once a panel is shown.
complete.SetActive(false);
failed.SetActive(false);
var left = Obj().AddComponent<levelComplete>();
left.EnemyCounter = Obj().AddComponent<Text>();

var player = Obj("Player");
var body = player.AddComponent<Collider>();
var hero = player.AddComponent<HeroCtrl>();
var fist = Obj().AddComponent<Collider>();
var puncher = player.AddComponent<punchTagChanger>();
puncher.mHeroControl = hero;
puncher.hitTriggers = new[] { fist.gameObject };
var life = player.AddComponent<health>();
life.mAnimator = player.AddComponent<Animator>();
life.healthImg = Obj().AddComponent<Image>();
life.mAudioSource = player.AddComponent<AudioSource>();
life.PlayerDeath = Obj().AddComponent<AudioSource>();

Obj("enemyDeathSound").AddComponent<AudioSource>();
var enemyPunch = Obj("enemypunch").AddComponent<Collider>();
// The enemy at (4, 0, 0) gets levelfail; the one at (-3, 0, 3) gets fightNow and an AudioSource.
var enemies = new[] { Enemy(new Vector3(4, 0, 0), false), Enemy(new Vector3(-3, 0, 3), true) };

(GameObject root, Image bar) Enemy(Vector3 at, bool withSound)
{
    var root = Obj("enemy");
    root.transform.position = at;
    var chase = root.AddComponent<fightingController>();
    chase.whichDirection = new Vector3(0, 0, 1);
    var anim = root.AddComponent<Animator>();
    var bar = Obj().AddComponent<Image>();
    if (withSound)
    {
        root.AddComponent<AudioSource>();
        var f = root.AddComponent<fightNow>();
        f.mAnimator = anim; f.healthBar = bar; f.mFightingController = chase; f.root = root;
    }
    else
    {
        var f = root.AddComponent<levelfail>();
        f.mAnimator = anim; f.healthBar = bar; f.mFightingController = chase; f.root = root;
    }
    return (root, bar);
}

// Stops when either panel shows, or after 4999 frames, about 100 s at 50 frames a second.
for (int frame = 1; !complete.activeSelf && !failed.activeSelf && frame < 5000; frame++)
{
    SceneManager.RunFrame();
    // Destroyed enemies compare equal to null and drop out here.
    foreach (var (root, bar) in enemies.Where(e => e.root != null))
    {
        var d = root.transform.position - player.transform.position;
        // On the first frame each enemy is told the player entered, wherever he stands.
        if (frame == 1) root.SendMessage("OnTriggerEnter", body);
        // Only within 1 unit on the ground plane; for example, the enemy at (4, 0, 0) starts 16
        // squared units from a player at the origin.
        if (d.x * d.x + d.z * d.z > 1) continue;
        root.SendMessage("OnTriggerStay", body);
        hero.doAtk1 = true;
        // Every 20th frame the fist lands, and every 25th frame the enemy punches back while its
        // bar is above 0.
        if (frame % 20 == 0) root.SendMessage("OnTriggerEnter", fist);
        if (frame % 25 == 0 && bar.fillAmount > 0) player.SendMessage("OnTriggerEnter", enemyPunch);
    }
    if (frame % 50 == 0)
        Debug.Log($"{Time.time,4:F0} s: enemies left {left.EnemyCounter.text}, enemy bars {string.Join(" ", enemies.Select(e => e.bar.fillAmount.ToString("F2")))}, player bar {life.healthImg.fillAmount:F2}");
}
// One more frame lets the just-shown panel's scripts run before their results are read.
SceneManager.RunFrame();
Debug.Log($"Level {level}: the level-{(complete.activeSelf ? "complete" : "failed")} panel shows; next button {(last.next.activeSelf ? "shown" : "hidden")}, congratulations {(last.congomessage.activeSelf ? "shown" : "hidden")}, enemies down {down.howManyDown.text}");
