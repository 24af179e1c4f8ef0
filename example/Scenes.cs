// The host's part: the four scenes that the editor held, built from the game's own scripts with their
// inspector fields wired. Art, sound and animation clips are blank placeholders named after the field.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Register hands these to Host.SetScreen before any scene is built, so layout code sees a 1280
	/// by 720 screen.
	/// </summary>
	public const int Width = 1280, Height = 720;

	public static void Register()
	{
		Host.SetScreen(Width, Height);
		Host.Register(0, Menu);
		Host.Register(1, StreetLevel);
		Host.Register(2, SniperLevel);
		Host.Register(3, SniperKitHud);
	}

	static GameObject Obj(string name, Vector3 position, Transform parent = null, string tag = "Untagged", bool active = true)
	{
		var go = new GameObject(name) { tag = tag };
		// The parent is set before localPosition, so the position is relative to the parent; with
		// a null parent it is a world position.
		go.transform.parent = parent;
		go.transform.localPosition = position;
		go.SetActive(active);
		return go;
	}

	// A component with its unassigned art, sound, clip and skin fields filled by placeholders.
	static T Add<T>(GameObject go) where T : Component
	{
		var c = go.AddComponent<T>();
		// Only public fields still null after AddComponent are filled, so values from field
		// initializers stay. The type must match exactly: a field declared as Texture2D rather
		// than Texture is left alone.
		foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.GetValue(c) == null))
		{
			if (f.FieldType == typeof(Texture)) f.SetValue(c, new Texture2D(64, 64) { name = f.Name });
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
			else if (f.FieldType == typeof(AnimationClip)) f.SetValue(c, new AnimationClip { name = f.Name });
			else if (f.FieldType == typeof(GUISkin)) f.SetValue(c, Skin(f.Name));
		}
		return c;
	}

	static GUISkin Skin(string name)
	{
		// Thirty custom styles, custom0 to custom29, so a script that indexes customStyles up to
		// 29 finds a style.
		return new GUISkin { name = name, customStyles = Enumerable.Range(0, 30).Select(i => new GUIStyle("custom" + i)).ToArray() };
	}

	static void Set(object target, string field, object value)
	{
		// Non-public fields are searched too. A name that the target's type lacks is skipped
		// without error, which lets Enemy wire one list of names into every AI type.
		var f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (f != null) f.SetValue(target, value);
	}

	// The rest of a script's object fields, as the inspector held them: an object of that name
	// under its owner.
	static void FillObjects(Component c)
	{
		// Only fields that are still null are filled, so wiring done before the call is never
		// replaced.
		foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.GetValue(c) == null))
		{
			// GameObject fields get inactive children, Transform fields get active ones, and text
			// fields get a child two units above the owner.
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, Obj(f.Name, Vector3.zero, c.transform, active: false));
			else if (f.FieldType == typeof(Transform)) f.SetValue(c, Obj(f.Name, Vector3.zero, c.transform).transform);
			else if (f.FieldType == typeof(TextMesh)) f.SetValue(c, Add<TextMesh>(Obj(f.Name, new Vector3(0, 2, 0), c.transform)));
			else if (f.FieldType == typeof(GUIText)) f.SetValue(c, Add<GUIText>(Obj(f.Name, Vector3.zero, c.transform)));
		}
	}

	static Animation Clips(GameObject go, params (string name, float length)[] clips)
	{
		var animation = Add<Animation>(go);
		// Each clip is stored under its own name, which is the key scripts pass to animation[...]
		// and Play.
		foreach (var clip in clips) animation.AddClip(new AnimationClip { name = clip.name, length = clip.length }, clip.name);
		return animation;
	}

	// Prefabs sit under an inactive holder: they never run, and Instantiate makes active copies.
	static GameObject Prefab(GameObject holder, string name)
	{
		// Clone copies activeSelf and gives the root copy no parent, which is why the prefab
		// object itself stays active while only its holder is not.
		return Obj(name, Vector3.zero, holder.transform);
	}

	/// <summary>
	/// The objects that every enemy in a level shares, passed from Common to Enemy.
	/// </summary>
	class Level
	{
		public GameObject player, damage, bullet, flame;
		public PlayerProperties properties;
		public PlayerRotation rotation;
	}

	static GameObject Player(Vector3 position)
	{
		// Tagged MainCamera, so a search for that tag finds the player.
		var player = Obj("Player", position, null, "MainCamera");
		Add<AudioSource>(player);
		return player;
	}

	static Level Common(GameObject player, GameObject prefabs)
	{
		var level = new Level { player = player };
		// One inactive damage object shared by all of the level's enemies; StreetLevel renames it
		// and adds its texture script.
		level.damage = Obj("damage", Vector3.zero, null, active: false);
		level.flame = Prefab(prefabs, "flame");
		level.bullet = Prefab(prefabs, "MiniTankBullet");
		level.bullet.tag = "bullet";
		Add<SphereCollider>(level.bullet).radius = 0.1f;
		Add<Rigidbody>(level.bullet).useGravity = false;
		var bullet = Add<MIniTanksBulletCollision1>(level.bullet);
		// Reuses a PlayerProperties if the player already has one, otherwise adds one; it is set
		// before the next line hands it to the bullet script.
		level.properties = player.GetComponent<PlayerProperties>() ?? Add<PlayerProperties>(player);
		bullet.playerObject = level.properties;
		level.rotation = Add<PlayerRotation>(player);
		return level;
	}

	// An enemy soldier: its body, a death clip longer than the 3.55 s before it is removed, and
	// the objects its AI script points at.
	static T Enemy<T>(Level level, string name, string tag, Vector3 position, Transform parent, bool active = true) where T : MonoBehaviour
	{
		var go = Obj(name, position, parent, tag, active);
		Add<CapsuleCollider>(go);
		Add<Rigidbody>(go);
		Clips(go, ("Daying_on_belt", 4f));
		Add<AudioSource>(go);
		var ai = Add<T>(go);
		// model, enemyForDist and checkHitByEnemy all point at the enemy's own transform.
		foreach (var field in new[] { "model", "enemyForDist", "checkHitByEnemy" }) Set(ai, field, go.transform);
		Set(ai, "player", level.player.transform);
		Set(ai, "playerForDist", level.player.transform);
		Set(ai, "SPlayerRotation", level.rotation);
		Set(ai, "PlayerPropertiesVar", level.properties);
		Set(ai, "damageGO", level.damage);
		Set(ai, "bullet", level.bullet.transform);
		Set(ai, "flame", level.flame);
		// The muzzle points sit half a unit up and 0.8 forward of the enemy, one for bullets and
		// one for flames.
		Set(ai, "bulletPosition", Obj("bulletPosition", new Vector3(0, 0.5f, 0.8f), go.transform).transform);
		Set(ai, "flamePos", Obj("flamePos", new Vector3(0, 0.5f, 0.8f), go.transform).transform);
		// Every Set above comes before this call, so none of those fields is overwritten. The
		// enemy's Awake runs only after the whole scene is built, with all of them in place.
		FillObjects(ai);
		return ai;
	}

	// An enemy's health bar, out of the 3 hits its counter starts with.
	static T Bar<T>(GameObject enemy) where T : MonoBehaviour
	{
		var bar = Add<T>(enemy);
		Set(bar, "maxHealth", 3f);
		return bar;
	}

	/// <summary>
	/// The same body and death clip as Enemy, but with no AI script or AudioSource.
	/// </summary>
	static GameObject Target(string name, string tag, Vector3 position, Transform parent, bool active = true)
	{
		var go = Obj(name, position, parent, tag, active);
		Add<CapsuleCollider>(go);
		Add<Rigidbody>(go);
		Clips(go, ("Daying_on_belt", 4f));
		return go;
	}

	static void Menu()
	{
		var menu = Obj("Menu", Vector3.zero);
		Add<AudioSource>(menu);
		var selection = Add<levelselection>(menu);
		FillObjects(selection);
		Add<sharebutton>(menu);
		Add<AdmobInterstitial>(menu);
		Add<ChartBoost>(menu);
		Add<HeyZap>(menu);
		Add<NewBehaviourScript>(menu);
	}

	public static void StreetLevel()
	{
		// An inactive holder for this scene's prefabs; it stays at the root and is never activated
		// here.
		var prefabs = Obj("Prefabs", Vector3.zero, null, active: false);
		var player = Player(new Vector3(0, 1, 0));
		var fire = Add<PlayerFire>(player);
		var level = Common(player, prefabs);
		var properties = level.properties;
		fire.SPlayerProperties = properties;
		// The three guns share one local position, below and in front of the camera; only GunTT
		// starts active.
		properties.GunTT = Obj("GunTT", new Vector3(0.3f, -0.3f, 0.5f), player.transform);
		properties.GunMachine = Obj("GunMachine", new Vector3(0.3f, -0.3f, 0.5f), player.transform, active: false);
		properties.RL = Obj("RL", new Vector3(0.3f, -0.3f, 0.5f), player.transform, active: false);
		Clips(properties.GunTT, ("Take 0010", 0.25f), ("Take 001", 1f));
		Clips(properties.GunMachine, ("Take 0011", 0.1f), ("Reload", 1f));
		Clips(properties.RL, ("Take 001", 1f), ("Take 0010", 1f));
		Add<Camera>(player);
		var look = Add<MouseLock>(player);
		Add<mouselockactive>(player).mouselockactivedeactive = look;
		Add<Radar>(player).centerObject = player.transform;
		Add<pfire>(player);
		Add<pprop>(player);
		Add<SniperCameraActive>(player).sniperCamera = player;

		level.damage.name = "playerDamage";
		Add<playerDamagTexture>(level.damage);
		fire.playerDamage = level.damage;
		fire.character = player.GetComponent<CharacterController>();
		fire.bloodEffect = Prefab(prefabs, "bloodEffect");
		fire.metalEffect = Prefab(prefabs, "metalEffect");
		fire.concreteEffect = Prefab(prefabs, "concreteEffect");
		fire.touchPad = Obj("touchPad", Vector3.zero);

		// Three waves; wave 2 starts when level[0] is down to its one lamp post (a capsule) and
		// wave 3 when SE5 or PE5 is dead.
		fire.level = new[] { Obj("level0", Vector3.zero), Obj("level1", Vector3.zero, active: false), Obj("level2", Vector3.zero, active: false) };
		FillObjects(fire);
		// w1, w2 and w3 are the wave roots. The roots of waves 2 and 3 start inactive, so
		// everything under them sleeps until they are activated.
		Transform w1 = fire.level[0].transform, w2 = fire.level[1].transform, w3 = fire.level[2].transform;

		// In wave 1, SE1, SE2 and SE3 start active. PE1, PE2, PE3 and SE4 start inactive and are
		// reached through the nextenemy links set below.
		var pe1 = Target("PE1", "level1PE1", new Vector3(-5, 1, 16), w1, false);
		Bar<meshcolor1>(pe1);
		// PE2 is an AI enemy, unlike the bare Targets PE1 and PE3; .gameObject is kept because
		// nextenemy takes a GameObject.
		var pe2 = Enemy<SEAIgroup2>(level, "PE2", "level1PE2", new Vector3(12, 1, 18), w1, false).gameObject;
		var pe3 = Target("PE3", "level1PE3", new Vector3(-12, 1, 18), w1, false);
		Bar<meshcolor7>(pe3);
		var se4 = Enemy<SEAIgroup5>(level, "SE4", "level1SE4", new Vector3(4, 1, 22), w1, false);
		Bar<meshcolor4>(se4.gameObject);
		var se1 = Enemy<SEAIgroup1>(level, "SE1", "level1SE1", new Vector3(0, 1, 15), w1);
		se1.nextenemy = pe1;
		se1.hbs = Bar<meshcolor>(se1.gameObject);
		Enemy<SEAIgroup4>(level, "SE2", "level1SE2", new Vector3(8, 1, 15), w1).nextenemy = pe2;
		var se3 = Enemy<SEAIgroup3>(level, "SE3", "level1SE3", new Vector3(-8, 1, 15), w1);
		se3.nextenemy = pe3; se3.nextenemy2 = se4.gameObject;
		Bar<meshcolor6>(se3.gameObject);
		// The wall is given a SphereCollider, so the lamp post's CapsuleCollider is the only
		// capsule in wave 1 that is not an enemy.
		Add<CapsuleCollider>(Obj("LampPost", new Vector3(-6, 1, -6), w1, "Metal"));
		Add<SphereCollider>(Obj("Wall", new Vector3(6, 1, -6), w1, "Concrete")).radius = 1f;

		// Wave 2 chains SE5 to PE4, and chains SE6, which SE4 from wave 1 reveals, to PE5 and PE6.
		var pe4 = Target("PE4", "level1PE4", new Vector3(-5, 1, -16), w2, false);
		Bar<meshcolor8>(pe4);
		var pe5 = Target("PE5", "level1PE5", new Vector3(14, 1, -18), w2, false);
		Bar<meshcolor9>(pe5);
		var pe6 = Target("PE6", "level1PE6", new Vector3(-14, 1, -18), w2, false);
		var se5 = Enemy<SEAIgroup6>(level, "SE5", "level1SE5", new Vector3(0, 1, -15), w2);
		se5.nextenemy = pe4;
		Bar<meshcolor5>(se5.gameObject);
		// SE6 is made inactive inside wave 2 and assigned to SE4 in wave 1; its script is then
		// fetched back to set SE6's own links.
		se4.nextenemy = Enemy<SEAIgroup7>(level, "SE6", "level1SE6", new Vector3(10, 1, -15), w2, false).gameObject;
		var se6 = se4.nextenemy.GetComponent<SEAIgroup7>();
		se6.nextenemy = pe5; se6.nextenemy2 = pe6;
		Bar<meshcolor11>(se6.gameObject);

		var pe7 = Target("PE7", "level1PE7", new Vector3(-16, 1, 5), w3, false);
		Enemy<SEAIgroup8>(level, "SE7", "level1SE7", new Vector3(-15, 1, 0), w3).nextenemy = pe7;
		Target("PE8", "level1PE8", new Vector3(15, 1, 0), w3);
	}

	public static void SniperLevel()
	{
		var prefabs = Obj("Prefabs", Vector3.zero, null, active: false);
		var player = Player(new Vector3(0, 1, 0));
		// The sniper player has a CharacterController, a Camera and a MouseLock but no PlayerFire.
		Add<CharacterController>(player);
		Add<Camera>(player);
		Add<MouseLock>(player);
		var level = Common(player, prefabs);

		var hud = Obj("SniperKit", Vector3.zero);
		Add<AudioSource>(hud);
		var kit = Add<sinperkit>(hud);
		// The sniper bullet prefab is smaller than the street bullet (radius 0.05 against 0.1) and
		// carries AS_Bullet, which lowers the counters.
		kit.bullet = Prefab(prefabs, "SniperBullet");
		Add<SphereCollider>(kit.bullet).radius = 0.05f;
		Add<Rigidbody>(kit.bullet).useGravity = false;
		Add<AS_Bullet>(kit.bullet);
		kit.damageGO = Obj("playerDamage", Vector3.zero, null, active: false);
		kit.model = Obj("model", new Vector3(0, 8, 40), null, active: false);
		// Waves 2 and 3 start inactive, so their enemies don't wake until sinperkit activates
		// them.
		kit.enemiesCollection = new[] { Obj("wave2", Vector3.zero, active: false), Obj("wave3", Vector3.zero, active: false) };
		FillObjects(kit);

		// Tagged with the AS_Bullet counters they stand for.
		var wave1 = Obj("wave1", Vector3.zero).transform;
		// Level1StaticEnemy and StaticEnemyGroup1 share the tag staticenemy, so they share
		// staticenemypower: three hits on either take it 3, 2, 1, 0, and the third hit kills both.
		Enemy<Level1StaticEnemyAI1>(level, "Level1StaticEnemy", "staticenemy", new Vector3(0, 1, 40), wave1);
		Enemy<StaticEnemyAIgroup1>(level, "StaticEnemyGroup1", "staticenemy", new Vector3(-6, 1, 60), wave1);
		Enemy<StaticEnemyAIgroup2>(level, "StaticEnemyGroup2", "staticenemy2", new Vector3(12, 1, 60), wave1);
		Enemy<StaticEnemyAI1>(level, "StaticEnemy", "enemy", new Vector3(-12, 1, 36), wave1);
		Transform w2 = kit.enemiesCollection[0].transform, w3 = kit.enemiesCollection[1].transform;
		Enemy<StaticEnemyAIgroup3>(level, "StaticEnemyGroup3", "staticenemy3", new Vector3(-20, 1, 70), w2);
		Enemy<StaticEnemyAIgroup4>(level, "StaticEnemyGroup4", "staticenemy4", new Vector3(20, 1, 70), w2);
		Enemy<StaticEnemyAIgroup5>(level, "StaticEnemyGroup5", "staticenemy5", new Vector3(0, 1, 80), w2);
		Enemy<SandbagEnemyAI>(level, "SandbagEnemy", "enemy2", new Vector3(-20, 1, 40), w2);
		// The Soldier has no AI; its tag enemy3 ties it to enemypower3.
		Target("Soldier", "enemy3", new Vector3(30, 1, 80), w2);
		Enemy<StaticEnemyAIgroup6>(level, "StaticEnemyGroup6", "staticenemy7", new Vector3(-25, 1, 90), w3);
		Enemy<StaticEnemyAIgroup7>(level, "StaticEnemyGroup7", "staticenemy8", new Vector3(25, 1, 90), w3);
	}

	static void SniperKitHud()
	{
		var hud = Obj("SniperKitHud", Vector3.zero);
		Add<AudioSource>(hud);
		// The HUD scene puts PlayerProperties and sniperkitplay on one object and wires them
		// directly.
		var properties = Add<PlayerProperties>(hud);
		Add<sniperkitplay>(hud).SPlayerProperties = properties;
	}
}
