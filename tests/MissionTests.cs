/*
 * Drives the mission-scene scripts through staged scenes and checks what they do: the per-level
 * setup and intro delay in ActiveObjects, the countdown and sounds in BombDisposeTimer, the panels
 * and buttons in GuiController, enemy capture and escape, respawning props, the bonus reset and
 * tap-based mode choice. Each test starts from Host.Reset, then sets the static flags and
 * PlayerPrefs keys the scripts read. It builds the fewest objects it can through Scene and the
 * Level, Mission, Enemy and Player helpers, then steps frames or run time with Host.Frame and
 * Host.Run before asserting. Several tests run more cases after another Host.Reset and assign the
 * static fields again where a case depends on them.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests
{
    /// <summary>
    /// Builds count objects named name plus their index, for example Scene0 to Scene15, each at
    /// place(i), so a position read back in an assertion shows which array slot a script used.
    /// </summary>
    static GameObject[] Row(string name, int count, System.Func<int, Vector3> place) =>
        Enumerable.Range(0, count).Select(i =>
        {
            GameObject go = Scene.Make(name + i);
            go.transform.position = place(i);
            return go;
        }).ToArray();

    /// <summary>
    /// Each array has 16 entries, so any level index from 0 to 15 is in range. The player slot i
    /// sits at (i,0,0) and the camera slot i at (0,i,0), so a position in an assertion reveals the
    /// chosen slot. The intro camera and GamePlay start hidden, and activewait is cleared.
    /// </summary>
    static ActiveObjects Level(int level)
    {
        PlayerPrefs.SetInt("SelectLevel", level);
        ActiveObjects.activewait = false;
        ActiveObjects objects = Scene.Make("ActiveObjects", typeof(ActiveObjects)).GetComponent<ActiveObjects>();
        objects.startScene = Row("Scene", 16, i => Vector3.zero);
        objects.playerPos = Row("PlayerPos", 16, i => new Vector3(i, 0, 0));
        objects.initCamPos = Row("CamPos", 16, i => new Vector3(0, i, 0));
        objects.initialCamera = Scene.Hidden("IntroCamera");
        objects.player = Scene.Make("Player");
        objects.jumpButton = Scene.Make("Jump");
        objects.gamePlay = Scene.Hidden("GamePlay");
        objects.skyboxs = new[] { new Material() };
        // The 3-second delay is the boundary that the Host.Run(2.9f) and Host.Run(0.2f) steps in
        // Level_scene straddle.
        objects.delayTime = 3;
        return objects;
    }

    [Fact]
    public void Level_scene()
    {
        Host.Reset();
        ActiveObjects objects = Level(1);
        Host.Frame();
        // Level 1 turns on only startScene[1], and the player is placed at playerPos[1].
        Assert.Equal(new[] { 1 }, Enumerable.Range(0, 16).Where(i => objects.startScene[i].activeSelf));
        // Level 1 sets a 60-second bomb timer, while level 4 below expects 50.
        Assert.Equal(60f, BombDisposeTimer.activationTime);
        Assert.True(objects.initialCamera.activeSelf && !objects.player.activeSelf && !objects.jumpButton.activeSelf);
        Assert.Equal(new Vector3(1, 0, 0), objects.player.transform.position);
        Assert.Equal(new Vector3(0, 1, 0), objects.initialCamera.transform.position);
        // Setting activewait starts the intro wait. At 2.9 s the player is still hidden; by 3.1 s
        // the intro camera is off and the player, jump button and GamePlay are on.
        ActiveObjects.activewait = true;
        Host.Run(2.9f);
        Assert.False(objects.player.activeSelf);
        Host.Run(0.2f);
        Assert.True(!objects.initialCamera.activeSelf && objects.player.activeSelf && objects.jumpButton.activeSelf && objects.gamePlay.activeSelf);

        Host.Reset();
        objects = Level(4);
        Host.Frame();
        Assert.Equal(50f, BombDisposeTimer.activationTime);
        Assert.Equal(new Vector3(4, 0, 0), objects.player.transform.position);
        // Level 4 places the player at slot 4 but starts the intro camera at initCamPos[2]. The
        // camera is expected at slot 4 after 2.05 s and back at slot 2 after 4.05 s.
        Assert.Equal(new Vector3(0, 2, 0), objects.initialCamera.transform.position);
        Host.Run(2.05f);
        Assert.Equal(new Vector3(0, 4, 0), objects.initialCamera.transform.position);
        Host.Run(2);
        Assert.Equal(new Vector3(0, 2, 0), objects.initialCamera.transform.position);
        ActiveObjects.activewait = true;
        Host.Run(3.05f);
        // Long after the intro, moving the player and running 4 more seconds leaves it where it
        // was, so it is not put back at playerPos[4].
        objects.player.transform.position = new Vector3(9, 9, 9);
        Host.Run(4);
        Assert.Equal(new Vector3(9, 9, 9), objects.player.transform.position);

        Host.Reset();
        objects = Level(15);
        // Made before the frame, so the level-15 setup turns it off. That setup also sets a green
        // ambient light and the first skybox.
        GameObject light = Scene.Make("Directional light");
        Host.Frame();
        Assert.False(light.activeSelf);
        Assert.Equal(new Color(0.1f, 0.5f, 0.1f, 1), RenderSettings.ambientLight);
        Assert.Same(objects.skyboxs[0], RenderSettings.skybox);
        Assert.Equal(new Vector3(15, 0, 0), objects.player.transform.position);
    }

    [Fact]
    public void Bomb_timer()
    {
        Host.Reset();
        GuiController.gameOver = GuiController.missionComplete = false;
        GuiController.strGameOverReason = null;
        // With activationTime 8 the text shows whole seconds left, rounded down: 8 - 0.5 = 7.5
        // reads 7s.
        BombDisposeTimer.activationTime = 8;
        BombDisposeTimer timer = Scene.Make("Timer", typeof(BombDisposeTimer), typeof(AudioSource)).GetComponent<BombDisposeTimer>();
        timer.countdownTotalText = Scene.Make("Countdown", typeof(Text)).GetComponent<Text>();
        timer.sound = new AudioClip();
        timer.hurryUpSound = new AudioClip();
        timer.timeUpSound = new AudioClip();
        AudioSource audio = timer.GetComponent<AudioSource>();

        Host.Run(0.5f);
        Assert.Equal("7s", timer.countdownTotalText.text);
        // No tick sound plays in the first half second.
        Assert.Empty(audio.PlayedOneShots);
        // At 8.05 s the text reads 0s and the reason is Time Over!. Over the countdown, five tick
        // sounds, one hurry-up sound and one time-up sound have played.
        Host.Run(7.55f);
        Assert.Equal("0s", timer.countdownTotalText.text);
        Assert.Equal("Time Over!", GuiController.strGameOverReason);
        Assert.Equal(5, audio.PlayedOneShots.Count(c => c == timer.sound));
        Assert.Equal(1, audio.PlayedOneShots.Count(c => c == timer.hurryUpSound));
        Assert.Equal(1, audio.PlayedOneShots.Count(c => c == timer.timeUpSound));
        // gameOver is raised only after a further delay: it is still false at 8.05 s and true by
        // 8.85 s, and the time-up sound is not repeated.
        Assert.False(GuiController.gameOver);
        Host.Run(0.8f);
        Assert.True(GuiController.gameOver);
        Assert.Equal(1, audio.PlayedOneShots.Count(c => c == timer.timeUpSound));

        GuiController.gameOver = false;
        // Once missionComplete is set, the countdown stops, and activationTime stays at 30 after a
        // second.
        GuiController.missionComplete = true;
        BombDisposeTimer.activationTime = 30;
        Host.Run(1);
        Assert.Equal(30f, BombDisposeTimer.activationTime);
    }

    /// <summary>
    /// Builds a GuiController with one typing clip per message and an Admob object. The loading,
    /// pause, game-over and mission-complete panels start hidden, and the objective and gameplay
    /// panels start visible, so the next Frame sees the starting layout.
    /// </summary>
    static GuiController Mission(params string[] message)
    {
        PlayerSelection_Script.DogIndex = 0;
        ActiveObjects.activewait = false;
        GuiController gui = Scene.Make("GUI", typeof(GuiController), typeof(AudioSource)).GetComponent<GuiController>();
        gui.message = message;
        gui.typingSound = message.Select(m => new AudioClip()).ToArray();
        gui.movejoystick = new[] { Scene.Make("Joystick") };
        gui.Sound = Scene.Make("Sound");
        gui.loadingPanel = Scene.Hidden("LoadingPanel");
        gui.ObjectivePanel = Scene.Make("ObjectivePanel");
        gui.GamePlayPanel = Scene.Make("GamePlayPanel");
        gui.PausePanel = Scene.Hidden("PausePanel");
        gui.GameOverPanel = Scene.Hidden("GameOverPanel");
        gui.MissionCompletePanel = Scene.Hidden("MissionCompletePanel");
        gui.jumpButton = Scene.Make("Jump");
        gui.objectiveText = Scene.Make("Objective", typeof(Text)).GetComponent<Text>();
        gui.missionBonusText = Scene.Make("MissionBonus", typeof(Text)).GetComponent<Text>();
        gui.timeBonusText = Scene.Make("TimeBonus", typeof(Text)).GetComponent<Text>();
        gui.totalScoreText = Scene.Make("TotalScore", typeof(Text)).GetComponent<Text>();
        gui.gameOverReasonText = Scene.Make("Reason", typeof(Text)).GetComponent<Text>();
        Scene.Make("Admob", typeof(GoogleMobileAdsDemoScript));
        return gui;
    }

    [Fact]
    public void Mission_panels()
    {
        Host.Reset();
        PlayerPrefs.SetInt("SelectLevel", 2);
        GuiController gui = Mission("a", "b", "Run!", "Go!");
        Host.Frame();
        // Level 2 leaves SelectLevel as it is, while level 12 below is stored back as 11.
        Assert.Equal(2, PlayerPrefs.GetInt("SelectLevel"));
        // With level 2 the script uses message[2] and typingSound[2]. After one frame only that
        // clip has played, the joystick is hidden and the objective text holds its first letter R;
        // within a second the text is the full Run!.
        Assert.Equal(new[] { gui.typingSound[2] }, gui.GetComponent<AudioSource>().PlayedOneShots);
        Assert.False(gui.movejoystick[0].activeSelf);
        Assert.Equal("R", gui.objectiveText.text);
        // Showing the interstitial through the Admob script counts one InterstitialAd display.
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
        Assert.Equal(1, InterstitialAd.Shown);
        Host.Run(1);
        Assert.Equal("Run!", gui.objectiveText.text);
        Assert.Equal(0, Time.timeScale);

        // Resume before Start leaves timeScale at 0. Start sets activewait, restores timeScale 1,
        // hides the objective panel and shows the joystick.
        gui.BtnController("Resume");
        Assert.Equal(0, Time.timeScale);
        gui.BtnController("Start");
        Assert.True(ActiveObjects.activewait && Time.timeScale == 1 && !gui.ObjectivePanel.activeSelf && gui.movejoystick[0].activeSelf);

        // Pause swaps the gameplay panel for the pause panel, hides the sound and the joystick,
        // and sets timeScale 0. Resume reverses each of these.
        gui.BtnController("Pause");
        Host.Frame();
        Assert.True(gui.PausePanel.activeSelf && !gui.GamePlayPanel.activeSelf && !gui.Sound.activeSelf && !gui.movejoystick[0].activeSelf);
        Assert.Equal(0, Time.timeScale);
        gui.BtnController("Resume");
        Host.Frame();
        Assert.True(!gui.PausePanel.activeSelf && gui.GamePlayPanel.activeSelf && gui.Sound.activeSelf && gui.movejoystick[0].activeSelf);
        Assert.Equal(1, Time.timeScale);

        // The time bonus is whole seconds left times 10: 12.7 truncates to 12, which gives 120$.
        // The mission bonus shows 50$ and the total shows the 300 stored in TotalCoins.
        BombDisposeTimer.activationTime = 12.7f;
        MissionComplete.missionCompleteBonus = 50;
        PlayerPrefs.SetInt("TotalCoins", 300);
        GuiController.missionComplete = true;
        Host.Frame();
        Assert.Equal(("120$", "50$", "300$"), (gui.timeBonusText.text, gui.missionBonusText.text, gui.totalScoreText.text));
        // On completion the gameplay panel and jump button hide at once and the missionComplete
        // key becomes 1. The complete panel itself appears only after a short delay, by 0.15 s.
        Assert.True(!gui.GamePlayPanel.activeSelf && !gui.jumpButton.activeSelf && !gui.MissionCompletePanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("missionComplete"));
        Host.Run(0.15f);
        Assert.True(gui.MissionCompletePanel.activeSelf);
        // DogSelection sets dogSelection and shows the loading panel, while Menu further down
        // clears dogSelection.
        gui.BtnController("DogSelection");
        Assert.True(StaticsAndVideoHandle.dogSelection && gui.loadingPanel.activeSelf);

        Host.Reset();
        PlayerPrefs.SetInt("SelectLevel", 12);
        // Twelve messages keep index 11 in range. At this level the complete panel appears between
        // 6.4 and 6.6 s after completion, far later than at level 2.
        gui = Mission(Enumerable.Range(0, 12).Select(i => "m" + i).ToArray());
        Host.Frame();
        Assert.Equal(11, PlayerPrefs.GetInt("SelectLevel"));
        gui.BtnController("Start");
        GuiController.missionComplete = true;
        Host.Run(6.4f);
        Assert.False(gui.MissionCompletePanel.activeSelf);
        Host.Run(0.2f);
        Assert.True(gui.MissionCompletePanel.activeSelf);

        Host.Reset();
        gui = Mission("a");
        Host.Frame();
        // gameOver swaps the gameplay and objective panels for the game-over panel and copies
        // strGameOverReason into its text.
        GuiController.strGameOverReason = "Time Over!";
        GuiController.gameOver = true;
        Host.Frame();
        Assert.True(gui.GameOverPanel.activeSelf && !gui.GamePlayPanel.activeSelf && !gui.ObjectivePanel.activeSelf);
        Assert.Equal("Time Over!", gui.gameOverReasonText.text);
        StaticsAndVideoHandle.dogSelection = true;
        gui.BtnController("Menu");
        Assert.True(!StaticsAndVideoHandle.dogSelection && gui.loadingPanel.activeSelf);
    }

    /// <summary>
    /// Builds an enemy tagged Enemy with a trigger collider, a death sound and a RaycastEmitter
    /// child at the same spot, which the assertions reach as child 0. EnemyAI is off, so the enemy
    /// moves only when a test enables it.
    /// </summary>
    static GameObject Enemy(Vector3 at)
    {
        GameObject enemy = Scene.Make("Enemy", typeof(CollisionDetection), typeof(Animator), typeof(Animation), typeof(AudioSource),
            typeof(Collider), typeof(EnemyAI), typeof(NavMeshAgent));
        enemy.tag = "Enemy";
        enemy.transform.position = at;
        enemy.GetComponent<Collider>().isTrigger = true;
        enemy.GetComponent<EnemyAI>().enabled = false;
        enemy.GetComponent<CollisionDetection>().enemyDeathSound = new AudioClip();
        Scene.Child(enemy, "Emitter", typeof(RaycastEmitter)).transform.position = at;
        return enemy;
    }

    /// <summary>
    /// A player tagged Player with a collider and an Animation, at the given spot.
    /// </summary>
    static GameObject Player(Vector3 at)
    {
        GameObject player = Scene.Make("Player", typeof(Collider), typeof(Animation));
        player.tag = "Player";
        player.transform.position = at;
        return player;
    }

    [Fact]
    public void Catch_or_escape()
    {
        Host.Reset();
        GuiController.missionComplete = GuiController.gameOver = false;
        PlayerPrefs.SetInt("SelectLevel", 2);
        // At level 2, one frame of overlap destroys the enemy and completes the mission. The death
        // sound plays through a separate One shot audio object.
        GameObject enemy = Enemy(new Vector3(0, 0, 50)), player = Player(new Vector3(0, 0, 50));
        Host.Frame();
        Assert.True(GuiController.missionComplete && enemy == null);
        Assert.Single(GameObject.Find("One shot audio").GetComponent<AudioSource>().PlayedOneShots);

        Host.Reset();
        GuiController.missionComplete = false;
        PlayerPrefs.SetInt("SelectLevel", 4);
        // At level 4 with noOfDetections 0, catching the first of two enemies does not complete
        // the mission. Catching the second one does.
        BombDisposeTimer.noOfDetections = 0;
        GameObject first = Enemy(new Vector3(0, 0, 50)), second = Enemy(new Vector3(0, 0, -50));
        player = Player(new Vector3(0, 0, 50));
        Host.Frame();
        Assert.True(first == null && !GuiController.missionComplete);
        player.transform.position = new Vector3(0, 0, -50);
        Host.Frame();
        Assert.True(second == null && GuiController.missionComplete);

        Host.Reset();
        GuiController.missionComplete = false;
        // At level 1, overlap alone does nothing until the player plays Attack2. Then the enemy
        // gets IDleDie, its collision detection, agent and emitter turn off, and its own death
        // sound plays within 0.6 s.
        PlayerPrefs.SetInt("SelectLevel", 1);
        enemy = Enemy(new Vector3(0, 0, 50));
        player = Player(new Vector3(0, 0, 50));
        Host.Frame();
        Assert.False(GuiController.missionComplete);
        player.GetComponent<Animation>().Play("Attack2");
        Host.Frame();
        Assert.True(GuiController.missionComplete && enemy.GetComponent<Animator>().GetBool("IDleDie"));
        Assert.False(enemy.GetComponent<CollisionDetection>().enabled || enemy.GetComponent<NavMeshAgent>().enabled
            || enemy.transform.GetChild(0).GetComponent<RaycastEmitter>().enabled);
        Host.Run(0.6f);
        Assert.Single(enemy.GetComponent<AudioSource>().PlayedOneShots);

        Host.Reset();
        GuiController.missionComplete = GuiController.gameOver = false;
        PlayerPrefs.SetInt("SelectLevel", 1);
        enemy = Enemy(Vector3.zero);
        // With EnemyAI on, the enemy reaches the Destination 10 units away within 3 s. It is
        // destroyed and ends the game with the reason Enemy escaped !.
        enemy.GetComponent<EnemyAI>().enabled = true;
        GameObject destination = Scene.Make("Destination", typeof(Collider));
        destination.tag = "Destination";
        destination.transform.position = new Vector3(10, 0, 0);
        Host.Run(3);
        Assert.True(GuiController.gameOver && enemy == null);
        Assert.Equal("Enemy escaped !", GuiController.strGameOverReason);
    }

    [Fact]
    public void Enemy_lookout()
    {
        Host.Reset();
        PlayerPrefs.SetInt("SelectLevel", 0);
        GameObject enemy = Enemy(Vector3.zero), player = Player(new Vector3(0, 0, -10));
        // The player is 10 units behind on z with radius 2. At level 0 the AI stays off for the
        // first frame. Within 0.5 s the emitter turns to a y angle of 257 to 260 and the AI
        // starts, reaching the Destination 20 units away by 6.5 s.
        player.GetComponent<Collider>().radius = 2;
        GameObject destination = Scene.Make("Destination");
        destination.tag = "Destination";
        destination.transform.position = new Vector3(20, 0, 0);
        Host.Frame();
        Assert.False(enemy.GetComponent<EnemyAI>().enabled);
        Host.Run(0.5f);
        Assert.InRange(enemy.transform.GetChild(0).eulerAngles.y, 257, 260);
        Assert.True(enemy.GetComponent<EnemyAI>().enabled);
        Host.Run(6);
        Assert.Equal(destination.transform.position, enemy.transform.position);

        // A Police collider of radius 30 at z 200 keeps the enemy waiting at level 6, while at
        // level 7 the AI starts within 1 s.
        foreach (int level in new[] { 6, 7 })
        {
            Host.Reset();
            PlayerPrefs.SetInt("SelectLevel", level);
            enemy = Enemy(Vector3.zero);
            Scene.Make("Destination").tag = "Destination";
            GameObject police = Scene.Make("Police", typeof(Collider));
            police.tag = "Police";
            police.transform.position = new Vector3(0, 0, 200);
            police.GetComponent<Collider>().radius = 30;
            Host.Run(1);
            Assert.Equal(level == 7, enemy.GetComponent<EnemyAI>().enabled);
        }
    }

    [Fact]
    public void Start_animation()
    {
        Host.Reset();
        // Each call adds an enemy Animator with IDleWalk already true, so the assertions show
        // which levels clear it.
        Animator Started(int level)
        {
            PlayerPrefs.SetInt("SelectLevel", level);
            Animator anim = Scene.Make("Enemy", typeof(Animator), typeof(AnimatorControllers)).GetComponent<Animator>();
            anim.SetBool("IDleWalk", true);
            Host.Frame();
            return anim;
        }
        // Level 0 switches to running, levels 3 and 9 switch to bomb fixing, and levels 10 and 5
        // keep walking.
        Animator run = Started(0), fix = Started(3), late = Started(9), walk = Started(10), none = Started(5);
        Assert.True(run.GetBool("IDleRun") && !run.GetBool("IDleWalk") && !run.GetBool("BombFixing"));
        Assert.True(fix.GetBool("BombFixing") && !fix.GetBool("IDleWalk"));
        Assert.True(late.GetBool("BombFixing") && !late.GetBool("IDleWalk"));
        Assert.True(walk.GetBool("IDleWalk") && !walk.GetBool("BombFixing"));
        Assert.True(none.GetBool("IDleWalk") && !none.GetBool("BombFixing") && !none.GetBool("IDleRun"));
    }

    [Fact]
    public void Barrel_respawn()
    {
        Host.Reset();
        // The barrel is moved onto the player after the first frame. It still exists at 6.9 s; by
        // 7.1 s it is destroyed and a Barrel(Clone) stands at the origin, its starting position.
        GameObject barrel = Scene.Make("Barrel", typeof(InstantiateBarrel), typeof(Collider));
        barrel.GetComponent<Collider>().isTrigger = true;
        Player(new Vector3(5, 0, 0));
        Host.Frame();
        barrel.transform.position = new Vector3(5, 0, 0);
        Host.Run(6.9f);
        Assert.True(barrel && GameObject.Find("Barrel(Clone)") == null);
        Host.Run(0.2f);
        Assert.True(barrel == null);
        Assert.Equal(Vector3.zero, GameObject.Find("Barrel(Clone)").transform.position);
    }

    [Fact]
    public void Object_respawn()
    {
        Host.Reset();
        // Same pattern as Barrel_respawn, but with a 5-second delay and a collider that is not set
        // as a trigger.
        GameObject box = Scene.Make("Box", typeof(LoadObject), typeof(Collider));
        Player(new Vector3(5, 0, 0));
        Host.Frame();
        box.transform.position = new Vector3(5, 0, 0);
        Host.Run(4.9f);
        Assert.True(box && GameObject.Find("Box(Clone)") == null);
        Host.Run(0.2f);
        Assert.True(box == null);
        Assert.Equal(Vector3.zero, GameObject.Find("Box(Clone)").transform.position);
    }

    [Fact]
    public void Mission_bonus()
    {
        Host.Reset();
        MissionComplete.missionCompleteBonus = 50;
        // The panel is made hidden, so the bonus is untouched until activation. Each activation
        // sets missionCompleteBonus to 0, whatever value was set before.
        GameObject panel = Scene.Hidden("MissionCompletePanel", typeof(MissionComplete));
        Assert.Equal(50, MissionComplete.missionCompleteBonus);
        panel.SetActive(true);
        Assert.Equal(0, MissionComplete.missionCompleteBonus);
        MissionComplete.missionCompleteBonus = 30;
        panel.SetActive(false);
        panel.SetActive(true);
        Assert.Equal(0, MissionComplete.missionCompleteBonus);
    }

    [Fact]
    public void Mode_by_tap()
    {
        Host.Reset();
        mode_Selection.mode_Name = null;
        SoundController sound = Scene.Make("Sound", typeof(SoundController), typeof(AudioSource)).GetComponent<SoundController>();
        sound.clickSound = new AudioClip();
        // The click sound is asserted on the AudioSource of SoundController.
        mode_Selection menu = Scene.Make("ModeMenu", typeof(mode_Selection)).GetComponent<mode_Selection>();
        menu.uiCamera = Scene.Make("UICamera", typeof(Camera)).GetComponent<Camera>();
        menu.levelSelection = Scene.Hidden("LevelSelection");
        menu.LadingSpin = Scene.Hidden("LadingSpin");
        // OneWay sits 10 units along z. BACK is placed on the camera ray through screen point
        // (800,384), so a click there is expected to hit it.
        Scene.Make("OneWay", typeof(Collider)).transform.position = new Vector3(0, 0, 10);
        Ray ray = menu.uiCamera.ScreenPointToRay(new Vector3(800, 384, 0));
        Scene.Make("BACK", typeof(Collider)).transform.position = ray.origin + ray.direction * 10;
        AudioSource audio = sound.GetComponent<AudioSource>();

        // A tap at 512,384 plays the click sound at once but sets mode_Name only on the next
        // frame, which also shows the spinner and hides the menu.
        Host.Click(new Vector2(512, 384));
        Host.Frame();
        Assert.Equal(new[] { sound.clickSound }, audio.PlayedOneShots);
        Assert.Null(mode_Selection.mode_Name);
        Host.Frame();
        Assert.Equal("OneWay", mode_Selection.mode_Name);
        Assert.True(menu.LadingSpin.activeSelf && !menu.gameObject.activeSelf);

        menu.gameObject.SetActive(true);
        // Tapping BACK plays a second click and, within 0.05 s, shows level selection and hides
        // the menu.
        Host.Click(new Vector2(800, 384));
        Host.Run(0.05f);
        Assert.Equal(2, audio.PlayedOneShots.Count);
        Assert.True(menu.levelSelection.activeSelf && !menu.gameObject.activeSelf);
    }
}
