/*
 * Drives the game's scenes without a display through Program.Run text commands, then checks scene
 * objects, component fields, static game state and PlayerPrefs. Each test starts from a deleted
 * prefs file, a reset Engine and cleared statics, with Scenes.Register run last. Helpers load the
 * menu or the first level and advance frames; each command such as click, drag, release or frames
 * must return an empty string. Game state lives in static fields and the shared Engine, so the
 * assembly attribute turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job driven through the example's scenes and commands, from a clean slate.</summary>
public class GameTests {
    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one.
    /// </summary>
    public GameTests() {
        File.Delete("PlayerPrefs.txt");
        Engine.Reset();
        // Every static field, public or not, of the global-namespace types in the game's assembly
        // goes back to its default, so values such as DATA1.pontos or ammoManager.bulletsRPG set
        // by one test don't reach the next.
        foreach (FieldInfo f in typeof(DATA).Assembly.GetTypes().Where(t => t.Namespace == null)
                     .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))) {
            // Activator.CreateInstance on a value type yields its zero value, e.g. 0 for an int or
            // a zero Vector3; reference fields become null.
            f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        }
        Scenes.Register();
    }

    static void Run(params string[] lines) {
        // A command that returns any text other than the empty string fails the test at that line,
        // so the returned text shows which command broke.
        foreach (string line in lines) Assert.Equal("", Program.Run(line));
    }

    static GameObject Find(string name) => Program.Find(name);
    static T Get<T>(string name) => Find(name).GetComponent<T>();
    static string Label(string name) => Get<Text>(name).text;

    static void Menu() {
        SceneManager.LoadScene("menu");
        // One frame after loading runs the menu's start-up before any assertion reads it.
        Run("frames 1");
    }

    static void Level() {
        Menu();
        // PlayJogo comes before Fase1, so the level starts with the defaults that PlayJogo sets,
        // e.g. zumbi 10.
        Run("click Menu PlayJogo", "click Menu Fase1", "frames 1");
    }

    static void Face(float bearing) {
        // Only the yaw is set, so the bearings used in EachTargetTagHasItsEffect aim the player,
        // and the RPG it holds, round the level in 45-degree steps.
        Find("Player").transform.localEulerAngles = new Vector3(0, bearing, 0);
    }

    [Fact]
    public void SavedDataIsRestoredStoredAndKeptOnceAcrossLoads() {
        PlayerPrefs.SetInt("Pontos", 7);
        PlayerPrefs.SetInt("zuzu", 20);
        PlayerPrefs.SetFloat("sv", 50);
        PlayerPrefs.SetFloat("sh", 60);
        PlayerPrefs.SetFloat("sm", 70);
        DATA.record = 4;
        Menu();
        // The five stored prefs must land in the static data fields on the first menu load.
        Assert.Equal((7, 20, 50f, 60f, 70f), (DATA1.pontos, DATA4.zumbi, DATA6.sensVert, DATA7.sensH, DATA8.sensM));
        Assert.Equal(4, PlayerPrefs.GetInt("Recorde"));
        // Going to a level and back to the menu must not duplicate the data holders: each name may
        // appear once in Engine.objects.
        SceneManager.LoadScene("fase01");
        SceneManager.LoadScene("menu");
        Run("frames 1");
        foreach (string name in new[] { "DATA", "DATA1", "DATA4", "DATA6", "DATA7", "DATA8" }) {
            Assert.Single(Engine.objects, o => o.name == name);
        }
    }

    [Fact]
    public void PlayJogoClearsTheScoreAndGivesDefaultsThatResetSensRestores() {
        PlayerPrefs.SetInt("Pontos", 7);
        Menu();
        Run("click Menu PlayJogo");
        Assert.Equal((0, 10), (DATA1.pontos, DATA4.zumbi));
        Assert.Equal(new[] { 100f, 100f, 250f }, new[] { "SliderV", "SliderH", "SliderMove" }.Select(s => Get<Slider>(s).value));
        // Setting SliderV to 1 and then pressing ResetSens must bring it back to the default of
        // 100.
        Run("click SliderV value 1", "click Menu ResetSens");
        Assert.Equal(100f, Get<Slider>("SliderV").value);
        Engine.Reset();
        // These values must still be readable from PlayerPrefs after Engine.Reset.
        Assert.Equal((0, 10, 250f), (PlayerPrefs.GetInt("Pontos"), PlayerPrefs.GetInt("zuzu"), PlayerPrefs.GetFloat("sm")));
    }

    [Fact]
    public void PlayJogoKeepsAChosenDifficultyAndSensitivity() {
        Menu();
        // The frame between moving the slider and pressing PlayJogo lets the new value reach
        // DATA6; PlayJogo then keeps zumbi 20 from Hard and sensVert 40, while the untouched
        // horizontal value stays 100.
        Run("click Menu Hard", "click SliderV value 40", "frames 1", "click Menu PlayJogo");
        Assert.Equal((20, 40f, 100f), (DATA4.zumbi, DATA6.sensVert, DATA7.sensH));
    }

    [Fact]
    public void SlidersStoreOnlyAMovedValue() {
        Menu();
        PlayerPrefs.DeleteKey("sv");
        // A frame with an unmoved slider must not write sv back, so the key stays absent.
        Run("frames 1");
        Assert.False(PlayerPrefs.HasKey("sv"));
        Run("click SliderV value 42", "click SliderH value 43", "click SliderMove value 44", "frames 1");
        Assert.Equal((42f, 43f, 44f), (PlayerPrefs.GetFloat("sv"), PlayerPrefs.GetFloat("sh"), PlayerPrefs.GetFloat("sm")));
        Assert.Equal((42f, 43f, 44f), (DATA6.sensVert, DATA7.sensH, DATA8.sensM));
    }

    [Fact]
    public void DifficultyIsStoredAndNamedInItsColour() {
        Menu();
        foreach ((string choice, string name, Color colour) in new[] { ("Easy", "easy", new Color(0, 1, 0)), ("Normal", "normal", new Color(1, 1, 0)), ("Hard", "hard", Color.red) }) {
            Run("click Menu " + choice, "frames 1");
            Assert.Equal((name, colour), (Label("Difficulty"), Get<Text>("Difficulty").color));
        }
        // Hard, the last choice, leaves 20 both in the zuzu pref and in Difficulty2.difi.
        Assert.Equal((20, 20), (PlayerPrefs.GetInt("zuzu"), Difficulty2.difi));
        DATA4.zumbi = 7;
        // After zumbi is set directly to 7, the next frame labels it normal.
        Run("frames 1");
        Assert.Equal("normal", Label("Difficulty"));
    }

    [Fact]
    public void ScoresShowAndTheRecordClears() {
        PlayerPrefs.SetInt("Pontos", 3);
        PlayerPrefs.SetInt("Recorde", 8);
        Menu();
        Run("frames 1");
        Assert.Equal(("3", "8"), (Label("LastScore"), Label("Record")));
        Run("click Menu Zerar", "frames 1");
        Assert.Equal("0", Label("Record"));
        // Zerar removes the Recorde key outright instead of storing 0.
        Assert.False(PlayerPrefs.HasKey("Recorde"));
    }

    [Fact]
    public void MenuPanelsStartHiddenAndEachShowsAndHides() {
        Menu();
        foreach ((string panel, string show, string hide) in new[] { ("ControlPanel", "MostrarPainel", "HidePainel"), ("StartPanel", "MostrarSPainel", "HideSPainel"), ("SensPanel", "MostrarSensPainel", "HideSensPainel") }) {
            // Each of the three panels starts inactive, and its show and hide commands toggle
            // activeSelf.
            Assert.False(Find(panel).activeSelf);
            Run("click Menu " + show);
            Assert.True(Find(panel).activeSelf);
            Run("click Menu " + hide);
            Assert.False(Find(panel).activeSelf);
        }
    }

    [Fact]
    public void LevelsLoadWithTheSavedData() {
        foreach (string fase in new[] { "Fase1", "Fase2", "Fase3" }) {
            Menu();
            // Hard is picked before each level so that zumbi 20, which differs from the default
            // 10, shows the saved data carried into the level.
            Run("click Menu Hard", "click Menu " + fase, "frames 1");
            Assert.Null(Find("Menu"));
            Assert.NotNull(Find("Player"));
            Assert.NotNull(Find("DATA4"));
            Assert.Equal(20, DATA4.zumbi);
        }
    }

    [Fact]
    public void QuitSavesThePrefs() {
        Menu();
        Run("click Menu Hard", "click Menu QuitG");
        Engine.Reset();
        // QuitG must have saved zuzu, since the value is read after Engine.Reset.
        Assert.Equal(20, PlayerPrefs.GetInt("zuzu"));
    }

    [Fact]
    public void MenuZombieTurnsPlaysOncePerTimerAndFreesTheCursor() {
        Cursor.visible = false;
        Menu();
        Run("frames 99");
        // After 99 frames the zombie has played once and turned to 60 degrees; two more frames
        // reach the next timer tick and a second play, so plays follow the timer rather than each
        // frame.
        Assert.Equal(1, Get<AudioSource>("MenuZombie").plays);
        Assert.Equal(60f, Find("MenuZombie").transform.localEulerAngles.y, 2);
        Run("frames 2");
        Assert.Equal(2, Get<AudioSource>("MenuZombie").plays);
        // Cursor.visible was set false before the menu loaded, so true here shows the menu freed
        // it.
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void MoveButtonsWalkAndTheLookPadTurns() {
        Level();
        // Eleven frames of MoveForward must bring the player to z 50.
        Run("click Move MoveForward", "frames 11", "click Move StopForward");
        Assert.Equal(50f, Find("Player").transform.position.z, 3);
        Run("drag LookPad 1800 300", "frames 10", "release LookPad");
        Assert.Equal(20f, Find("Player").transform.localEulerAngles.y, 2);
        // With ContinuousRightController off, two drags 100 apart and a release must add 60
        // degrees, taking the yaw from 20 to 80.
        Run("click Player ContinuousRightController false", "drag LookPad 1700 300", "drag LookPad 1800 300", "release LookPad");
        Assert.Equal(80f, Find("Player").transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void WalkingIntoPickupsHealsAndRefills() {
        Level();
        Run("click Move MoveBack", "frames 50");
        Assert.Null(Find("MedKit"));
        Assert.Null(Find("AmmoBox"));
        // Walking back over both pickups takes the player from 100 to 125 health and fills the
        // three ammo counts.
        Assert.Equal((125f, 250, 60, 105), (PlayerHealth.vida, ammoManager.bulletsMachine, ammoManager.bullets12, ammoManager.bulletsRPG));
    }

    [Fact]
    public void KinematicPickupIsNotCollected() {
        Level();
        Get<Rigidbody>("MedKit").isKinematic = true;
        // With the MedKit kinematic it must stay in the scene and health stays 100.
        Run("click Move MoveBack", "frames 20");
        Assert.NotNull(Find("MedKit"));
        Assert.Equal(100f, PlayerHealth.vida);
    }

    [Fact]
    public void JoystickGivesAClampedDirectionAndRecentres() {
        Level();
        Run("drag Joystick 525 450");
        Assert.Equal(new Vector3(0.5f, 0, 0).ToString(), Get<VirtualJoystick>("Joystick").InputDirection.ToString());
        Run("drag Joystick 600 600");
        // The second drag lies on the diagonal and past the edge, so the direction is clamped to
        // unit length: 1/√2 ≈ 0.71 on x and on z, with screen y mapped to z.
        Assert.Equal("(0.71, 0.00, 0.71)", Get<VirtualJoystick>("Joystick").InputDirection.ToString());
        // The knob is clamped too, to 70.71 on each axis, i.e. 100 × 0.7071, a radius of 100.
        Assert.Equal("(70.71, 70.71)", ((RectTransform)Find("Knob").transform).anchoredPosition.ToString());
        Run("release Joystick");
        Assert.Equal(Vector3.zero.ToString(), Get<VirtualJoystick>("Joystick").InputDirection.ToString());
        Assert.Equal("(0.00, 0.00)", ((RectTransform)Find("Knob").transform).anchoredPosition.ToString());
    }

    [Fact]
    public void RpgFiresAtItsRateKillingAndScoring() {
        Level();
        // One swap from the starting weapon selects the RPG.
        Run("click Swap TrocaArma", "click Fire Fire", "frames 10");
        Assert.Null(Find("Zombie"));
        // Three rockets in ten frames take the count from 100 to 97; the one kill scores 1, which
        // passes the record of 0, so DATA.record and the Recorde pref both become 1.
        Assert.Equal((97, 1, 1, 1), (ammoManager.bulletsRPG, DATA1.pontos, DATA.record, PlayerPrefs.GetInt("Recorde")));
        Assert.NotNull(Find("ImpactEnemy(Clone)"));
        Run("click Fire StopFire", "frames 30");
        // After the fire stops and 30 frames pass, the enemy impact effect is gone and a metal
        // impact remains.
        Assert.Null(Find("ImpactEnemy(Clone)"));
        Assert.NotNull(Find("ImpactMetal(Clone)"));
    }

    [Fact]
    public void EachTargetTagHasItsEffect() {
        Level();
        Run("click Swap TrocaArma", "click Fire Fire");
        foreach ((float bearing, string left) in new[] { (45f, "ImpactWall(Clone)"), (90f, "CrateBroken2(Clone)"), (135f, "Explosion(Clone)"), (225f, "ImpactTank(Clone)"), (270f, "WindowBroken2(Clone)"), (315f, "ImpactWood(Clone)") }) {
            Face(bearing);
            Run("frames 12");
            // The effect name is the assertion message, so a failure names the target that was
            // missed.
            Assert.True(Find(left) != null, left);
        }
        Assert.Null(Find("Crate"));
        Assert.Null(Find("Barrel"));
        Assert.Null(Find("Window"));
    }

    [Fact]
    public void NoShotWithoutAmmoOrWhileTimeIsScaled() {
        Level();
        Run("click Swap TrocaArma", "click Fire Fire");
        ammoManager.bulletsRPG = 0;
        Run("frames 5");
        ammoManager.bulletsRPG = 1;
        Time.timeScale = 0.5f;
        Run("frames 5");
        // Neither zero ammo nor a timeScale of 0.5 may let a rocket fire, so the zombie keeps 100
        // health.
        Assert.Equal(100f, Get<Enemy1>("Zombie").vida);
        Time.timeScale = 1;
        Run("frames 5");
        // At a timeScale of 1 the single rocket fires: ammo drops from 1 to 0 and the zombie loses
        // 50 health.
        Assert.Equal((50f, 0), (Get<Enemy1>("Zombie").vida, ammoManager.bulletsRPG));
    }

    [Fact]
    public void ZombieScoresOnceAndTheRecordOnlyFollowsWhenPassed() {
        Level();
        DATA.record = 5;
        Get<Enemy1>("Zombie").TiraVida(100);
        Get<Enemy1>("Zombie").TiraVida(100);
        Run("frames 1");
        Assert.Null(Find("Zombie"));
        // Two lethal hits score only 1; the record of 5 isn't passed, so DATA.record stays 5 while
        // the Pontos pref becomes 1.
        Assert.Equal((1, 5, 1), (DATA1.pontos, DATA.record, PlayerPrefs.GetInt("Pontos")));
    }

    [Fact]
    public void WeaponsCycleAndTheCountShowsInItsColour() {
        Level();
        // Swaps cycle RPG with 100, Shotgun with 50, then MachineGun with 200, and in each state
        // only that weapon object is active.
        foreach ((string count, string icon, string weapon) in new[] { ("100", "RpgIcon", "RPG"), ("50", "ShotgunIcon", "Shotgun"), ("200", "MachineIcon", "MachineGun") }) {
            Run("click Swap TrocaArma", "frames 1");
            Assert.Equal(count, Label("Ammo"));
            Assert.True(Get<Image>(icon).enabled);
            Assert.Equal(weapon, Assert.Single(new[] { "MachineGun", "RPG", "Shotgun" }, n => Find(n).activeSelf));
        }
        Assert.Equal(new Color(1, 1, 1).ToString(), Get<Text>("Ammo").color.ToString());
        ammoManager.bulletsMachine = 0;
        Run("frames 1");
        // With ammo the count is white; at zero machine-gun bullets it turns red.
        Assert.Equal(Color.red.ToString(), Get<Text>("Ammo").color.ToString());
    }

    [Fact]
    public void BarrelBlastKillsHurtsBreaksAndPushes() {
        Level();
        Run("click Barrel Caboom", "frames 1");
        Assert.Null(Find("Barrel"));
        Assert.Null(Find("Zombie2"));
        Assert.NotNull(Find("Zombie"));
        // The blast kills Zombie2 but not Zombie, takes 30 from the player's 100 health, scores
        // the one kill, breaks the crate, spares the window and pushes the MedKit.
        Assert.Equal((70f, 1), (PlayerHealth.vida, DATA1.pontos));
        Assert.NotNull(Find("CrateBroken(Clone)"));
        Assert.NotNull(Find("Window"));
        Assert.True(Get<Rigidbody>("MedKit").velocity.magnitude > 0);
    }

    [Fact]
    public void BarrelBlowsOnlyOnceItsGasIsGone() {
        Level();
        Run("click Barrel TiraGas 5", "frames 1");
        Assert.NotNull(Find("Barrel"));
        // The first take of 5 leaves the barrel standing; only the second sets it off, with the
        // same blast that kills Zombie2.
        Run("click Barrel TiraGas 5", "frames 1");
        Assert.Null(Find("Barrel"));
        Assert.Null(Find("Zombie2"));
    }

    [Fact]
    public void DestructiblesSwapInTheirBrokenVersions() {
        Level();
        Run("click Window TiraPrego 5", "frames 1");
        Assert.NotNull(Find("Window"));
        // The window needs two takes of 5 before it breaks, while the crate breaks from one take
        // of 10.
        Run("click Window TiraPrego 5", "click Crate TiraPrego2 10", "frames 1");
        Assert.Null(Find("Window"));
        Assert.NotNull(Find("WindowBroken(Clone)"));
        Assert.NotNull(Find("CrateBroken2(Clone)"));
        Assert.True(Destructible.crash && Destructible1.crash);
    }

    [Fact]
    public void HudShowsGrenadesAndHealth() {
        Level();
        Assert.Equal(("3", "100"), (Label("Grenades"), Label("Health")));
        GrenadeManager.ammoCount = 0;
        // 30 damage from the starting 100 leaves 70; zero grenades show as 0 in red.
        PlayerHealth.ApllyDamage(30);
        Run("frames 1");
        Assert.Equal(("0", "70"), (Label("Grenades"), Label("Health")));
        Assert.Equal(Color.red.ToString(), Get<Text>("Grenades").color.ToString());
    }

    [Fact]
    public void LaserDrawsToItsHitOrItsFullLength() {
        Level();
        LineRenderer line = Get<LineRenderer>("Laser");
        // The laser starts aimed at the wall: its end lies 0.5 from the wall's centre and the dot
        // sits 0.1 past it on x.
        Assert.Equal(0.5f, (line.GetPosition(1) - Find("Wall").transform.position).magnitude, 3);
        Assert.Equal(line.GetPosition(1).x + 0.1f, Find("LaserDot").transform.position.x, 3);
        Find("Laser").transform.rotation = Quaternion.LookRotation(new Vector3(0, 1, 0));
        Run("frames 1");
        // Pointed straight up with nothing to hit, the line runs its full 500 length and the dot
        // sits exactly at its end.
        Assert.Equal(500f, line.GetPosition(1).y, 3);
        Assert.Equal(line.GetPosition(1).ToString(), Find("LaserDot").transform.position.ToString());
        Assert.Equal(8f, Get<Light>("LaserDot").intensity);
    }

    [Fact]
    public void SirenTurnsAndEffectsGoAway() {
        Level();
        Run("frames 49");
        // 49 frames turn the siren to 20 degrees.
        Assert.Equal(20f, Find("Siren").transform.localEulerAngles.y, 2);
        GameObject effect = UnityEngine.Object.Instantiate(Find("ImpactWall"), Vector3.zero, Quaternion.LookRotation(Vector3.forward));
        // A fresh impact effect must still exist after 240 frames and be gone after 20 more.
        Run("frames 240");
        Assert.Contains(effect, Engine.objects);
        Run("frames 20");
        Assert.DoesNotContain(effect, Engine.objects);
    }

    [Fact]
    public void DeathStopsTheRpg() {
        Level();
        PlayerHealth.ApllyDamage(100);
        Assert.True(PlayerHealth.isDead);
        Run("click Swap TrocaArma", "click Fire Fire", "frames 10");
        // Once dead the player can't fire the RPG: ammo stays 100 and the zombie keeps full
        // health.
        Assert.Equal((100, 100f), (ammoManager.bulletsRPG, Get<Enemy1>("Zombie").vida));
    }
}
