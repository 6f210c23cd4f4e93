// The scenes as the host builds them: the objects, tags and inspector values.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each named scene in code: Register maps scene names to builder methods, and each builder
/// creates bare GameObjects through the small helpers at the bottom and fills in the fields that
/// would otherwise be set by hand.
/// </summary>
public static class Scenes {
    /// <summary>
    /// Shared by the ammo and grenade counters (um, dois) and by the difficulty label (c); new
    /// Color(1, 1, 1) leaves alpha at its default of 1.
    /// </summary>
    static readonly Color white = new Color(1, 1, 1), red = Color.red;

    /// <summary>
    /// All three level names map to the same Level builder, so every fase scene gets an identical
    /// layout; only "menu" has its own builder.
    /// </summary>
    public static void Register() {
        Engine.scenes["menu"] = Menu;
        Engine.scenes["fase01"] = Level;
        Engine.scenes["fase02"] = Level;
        Engine.scenes["fase03"] = Level;
    }

    static void Menu() {
        // Each of these objects takes its own name as its tag.
        Obj("DATA", "DATA").AddComponent<DATA>();
        Obj("DATA1", "DATA1").AddComponent<DATA1>();
        Obj("DATA4", "DATA4").AddComponent<DATA4>();
        Obj("DATA6", "DATA6").AddComponent<DATA6>();
        Obj("DATA7", "DATA7").AddComponent<DATA7>();
        Obj("DATA8", "DATA8").AddComponent<DATA8>();

        GameObject menu = Obj("Menu");
        PlayGame play = menu.AddComponent<PlayGame>();
        play.maxZumbi = 10;
        play.sensVertical = 100;
        play.sensHorizontal = 100;
        play.sensMoviment = 250;
        menuPanel panels = menu.AddComponent<menuPanel>();
        panels.ControlPanel = Obj("ControlPanel");
        panels.StartPanel = Obj("StartPanel");
        panels.SensPanel = Obj("SensPanel");
        Difficulty2 choice = menu.AddComponent<Difficulty2>();
        choice.easy = 5;
        choice.normal = 10;
        choice.hard = 20;
        menu.AddComponent<LoadFases>();
        menu.AddComponent<QuitGame>();
        menu.AddComponent<ZerarRecord>();

        // Each slider is stored on PlayGame and also handed to its own SliderM, SliderM1 or
        // SliderM2 through sli, so both components refer to the same Slider instance.
        play.s1 = Obj("SliderV").AddComponent<Slider>();
        play.s1.gameObject.AddComponent<SliderM>().sli = play.s1;
        play.s2 = Obj("SliderH").AddComponent<Slider>();
        play.s2.gameObject.AddComponent<SliderM1>().sli = play.s2;
        play.s3 = Obj("SliderMove").AddComponent<Slider>();
        play.s3.gameObject.AddComponent<SliderM2>().sli = play.s3;

        GameObject difficulty = Obj("Difficulty");
        difficulty.AddComponent<Text>();
        Difficulty3 label = difficulty.AddComponent<Difficulty3>();
        label.easy = 5;
        label.hard = 20;
        label.a = new Color(0, 1, 0);
        label.b = new Color(1, 1, 0);
        label.c = red;
        GameObject last = Obj("LastScore");
        last.AddComponent<Text>();
        last.AddComponent<LastScore>();
        GameObject record = Obj("Record");
        record.AddComponent<Text>();
        record.AddComponent<RecordZ>();

        GameObject zombie = Obj("MenuZombie");
        zombie.AddComponent<AudioSource>();
        ZHrotate turn = zombie.AddComponent<ZHrotate>();
        turn.vel = 30;
        turn.vol = 1;
        turn.timer2 = 2;
        turn.som = new AudioClip();
    }

    static void Level() {
        // The player stands at the origin (bearing 0, distance 0), which is the point every
        // bearing and distance in Level is measured from.
        GameObject player = At("Player", "Player", 0, 0);
        player.AddComponent<CharacterController>();
        Camera cam = player.AddComponent<Camera>();
        PlayerMoveController1 walk = player.AddComponent<PlayerMoveController1>();
        // The look pad is a 400-square area at (1600, 300), and the joystick below is a 300-square
        // area at (300, 300).
        walk.rightController = Ui("LookPad", 1600, 300, 400).AddComponent<SimpleTouchController>();
        walk.m_StickToGroundForce = 10;

        GameObject joystick = Ui("Joystick", 300, 300, 300);
        ((RectTransform)joystick.transform).pivot = Vector2.zero;
        joystick.AddComponent<Image>();
        joystick.AddComponent<VirtualJoystick>();
        // The knob starts at the same point as the joystick. Assigning transform.parent afterwards
        // keeps its world position, so it stays there.
        GameObject knob = Ui("Knob", 300, 300, 100);
        knob.transform.parent = joystick.transform;
        knob.AddComponent<Image>();

        Obj("Move").AddComponent<MoveControl>();
        Obj("Fire").AddComponent<FireWeapon>();
        GameObject weapons = Obj("Weapons");
        // The weapons object gets WeaponSwitching, and Swap's ws points at it. The loop then makes
        // the three weapons its children, in the order MachineGun, RPG, Shotgun.
        Obj("Swap").AddComponent<SwapWeap>().ws = weapons.AddComponent<WeaponSwitching>();
        GameObject rpg = null;
        foreach (string name in new[] { "MachineGun", "RPG", "Shotgun" }) {
            GameObject weapon = Obj(name);
            weapon.transform.parent = weapons.transform;
            // Only the RPG is kept. Since "RPG" is always in the array, rpg is set before the loop
            // ends.
            if (name == "RPG") rpg = weapon;
        }
        // Only the RPG gets tiroRay3. Its camera is the one on the player, and its six impact
        // objects are inactive templates that carry destroy.
        tiroRay3 gun = rpg.AddComponent<tiroRay3>();
        gun.fpsCam = cam;
        gun.mflash = rpg.AddComponent<ParticleSystem>();
        rpg.AddComponent<Animator>();
        gun.impEffectEnemy = Prefab("ImpactEnemy", true);
        gun.impEffectWall = Prefab("ImpactWall", true);
        gun.impEffectMetal = Prefab("ImpactMetal", true);
        gun.impEffectWood = Prefab("ImpactWood", true);
        gun.impEffectWood2 = Prefab("ImpactWood2", true);
        gun.impEffectTank = Prefab("ImpactTank", true);

        GameObject ammo = Obj("Ammo");
        ammo.AddComponent<Text>();
        ammoManager counts = ammo.AddComponent<ammoManager>();
        counts.MachineImage = Obj("MachineIcon").AddComponent<Image>();
        counts.ShotgunImage = Obj("ShotgunIcon").AddComponent<Image>();
        counts.RpgImage = Obj("RpgIcon").AddComponent<Image>();
        counts.um = white;
        counts.dois = red;
        GameObject grenades = Obj("Grenades");
        grenades.AddComponent<Text>();
        GrenadeManager grenadeCount = grenades.AddComponent<GrenadeManager>();
        grenadeCount.um = white;
        grenadeCount.dois = red;
        GameObject health = Obj("Health");
        health.AddComponent<Text>();
        health.AddComponent<PlayerHealth>();

        // Targets ring the player at distance 10, every 45 degrees. The second zombie shares
        // bearing 135 with the barrel at distance 12, so it sits 2 units farther out on the same
        // line.
        Target("Zombie", "Enemy", 0, 10).AddComponent<Enemy1>();
        GameObject wall = Target("Wall", "Wall", 45, 10);
        Destructible1 crate = Target("Crate", "Wood", 90, 10).AddComponent<Destructible1>();
        crate.DVersion = Prefab("CrateBroken", false);
        crate.DVersion2 = Prefab("CrateBroken2", false);
        barril barrel = Target("Barrel", "Barril", 135, 10).AddComponent<barril>();
        barrel.explode = Prefab("Explosion", false).transform;
        barrel.boom = new AudioClip();
        Target("Zombie2", "Enemy", 135, 12).AddComponent<Enemy1>();
        Target("Tank", "Gas", 225, 10);
        Destructible window = Target("Window", "Glass", 270, 10).AddComponent<Destructible>();
        window.DVersion = Prefab("WindowBroken", false);
        window.DVersion2 = Prefab("WindowBroken2", false);
        Target("Fence", "Wooden", 315, 10);
        Target("Metal", "Metal", 0, 20);
        // Both pickups lie behind the player at bearing 180, the med kit at about (0, 0, -2) and
        // the ammo box at about (0, 0, -4).
        GameObject medKit = Target("MedKit", "Medic", 180, 2);
        medKit.AddComponent<medicalBox>();
        medKit.AddComponent<Rigidbody>();
        GameObject ammoBox = Target("AmmoBox", "Ammo", 180, 4);
        ammoBox.AddComponent<ammoBox>();
        ammoBox.AddComponent<Rigidbody>();

        // The laser sits at bearing 90, distance 1, which is about (1, 0, 0). It is turned toward
        // the wall at about (7.07, 0, 7.07), so it faces along (6.07, 0, 7.07).
        GameObject beam = At("Laser", "Untagged", 90, 1);
        beam.transform.rotation = Quaternion.LookRotation(wall.transform.position - beam.transform.position);
        beam.AddComponent<LineRenderer>();
        beam.AddComponent<laser>().LuzCollider = Obj("LaserDot");
        Obj("Siren").AddComponent<emergencyLight>();
    }

    /// <summary>
    /// The tag defaults to "Untagged" when none is given.
    /// </summary>
    static GameObject Obj(string name, string tag = "Untagged") {
        return new GameObject(name) { tag = tag };
    }

    /// <summary>An object at a bearing clockwise from +z and a distance from the origin.</summary>
    static GameObject At(string name, string tag, double bearing, float distance) {
        GameObject go = Obj(name, tag);
        // Degrees become radians. Sine gives x and cosine gives z, so bearing 0 points at +z and
        // 90 at +x, always with y = 0. Example: bearing 135 at distance 10 gives about (7.07, 0,
        // -7.07).
        go.transform.position = new Vector3((float)Math.Sin(bearing * Math.PI / 180) * distance, 0, (float)Math.Cos(bearing * Math.PI / 180) * distance);
        return go;
    }

    /// <summary>
    /// The sphere collider is what separates a target from a plain placed object.
    /// </summary>
    static GameObject Target(string name, string tag, double bearing, float distance) {
        GameObject go = At(name, tag, bearing, distance);
        go.AddComponent<SphereCollider>();
        return go;
    }

    /// <summary>
    /// x and y are used directly as the position, with z = 0, and size sets both the width and the
    /// height.
    /// </summary>
    static GameObject Ui(string name, float x, float y, float size) {
        GameObject go = Obj(name);
        go.transform.position = new Vector3(x, y, 0);
        ((RectTransform)go.transform).sizeDelta = new Vector2(size, size);
        return go;
    }

    static GameObject Prefab(string name, bool fades) {
        GameObject go = Obj(name);
        if (fades) go.AddComponent<destroy>();
        // Each prefab is made inactive right after it is built, so the template never shows in the
        // scene.
        go.SetActive(false);
        return go;
    }
}
