/*
 * Builds the runner with its two character models, power-up range and effects, then the track. The
 * track has prefabs for coins, zombies, the tutorial and five platform pieces. It also has hidden
 * pooled obstacles, power-ups, coin patterns and a tree, all placed in ObjectPoolingScript's
 * arrays. Platforms chain through a JoinPoint at the far end of each piece; a turn's JoinPoint
 * faces left, so the next piece continues along -x. Trigger boxes carry tags such as Turn,
 * JumpObs, RollObs and DestroyPoint that mark what each region is.
 */
using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>The runner, what runs with it, and the prefabs and pools the track is made of.</summary>
	public static partial class Scenes
	{
		/// <summary>Clip index to name and length, in the order PlayerControllerScript reads them.</summary>
		static readonly (string name, float length)[] Clips =
		{
			("run", 0.8f), ("jump1", 0.6f), ("jump2", 0.6f), ("idle", 1f), ("roll", 0.8f), ("hit", 0.8f),
			("death1", 1.5f), ("death2", 1.5f), ("stepRight", 0.5f), ("stepLeft", 0.5f), ("kick", 0.8f),
		};
		/// <summary>
		/// Each segment becomes a child of the one before it, under each character model, so this
		/// path leads to the Mag object.
		/// </summary>
		const string MagnetPath = "group19/nurbsCircle15/nurbsCircle7/R_wrist_sj/joint23/Mag";
		public const float PlatformLength = 60f;

		static GameObject BuildPlayer(ClickManagerScript click)
		{
			// CoinsScript finds the player by this name and collects a coin only on contact with
			// the "Player" tag.
			GameObject player = Obj("Main Player", tag: "Player", at: new Vector3(0, 1, 0));
			Add<CharacterController>(player);
			PlayerControllerScript pc = Add<PlayerControllerScript>(player);
			pc.clickManagerScript = click;
			pc.jumpHeight = 25f;
			// The clips are made in table order, so index 0 is run and index 10 is kick.
			pc._animationClip = Clips.Select(c => new AnimationClip(c.name, c.length)).ToArray();
			pc.charTextureArr = Textures("character", 2);
			pc.transparentTex = new Texture2D("transparent");
			pc.transparentMat = new Material { name = "transparent" };

			foreach (string model in new[] { "animation", "girlv2" })
			{
				GameObject character = Obj(model, player);
				Animation anim = Add<Animation>(character);
				anim.playAutomatically = false;
				foreach (AnimationClip clip in pc._animationClip) anim.AddClip(clip, clip.name);
				Add<Renderer>(Obj(model == "girlv2" ? "girl" : "low_poly3", character));
				GameObject joint = character;
				foreach (string part in MagnetPath.Split('/')) joint = Obj(part, joint);
				Hidden(character);
			}
			Obj("Point", player);
			Add<Renderer>(Obj("Blob Shadow", player));

			GameObject shield = Obj("shield_power", player);
			Add<Renderer>(shield);
			Add<PowerViewScript>(shield)._sphereTex = Textures("shield", 2);
			shield.active = false;

			GameObject range = Obj("PowerRange", player);
			// The trigger spans x from -15 to 15, y from -10 to 10 and z from -10 to 100 around
			// the range object, so it lies mostly ahead of the player.
			BoxCollider box = Add<BoxCollider>(range);
			box.isTrigger = true;
			box.center = new Vector3(0, 0, 45);
			box.size = new Vector3(30, 20, 110);
			// Unity sends trigger events only when one side of the contact has a rigidbody; making
			// it kinematic keeps physics from moving it.
			Add<Rigidbody>(range).isKinematic = true;
			Add<PowerRangeScript>(range);

			pc.tornedo = Obj("Tornado", player);
			Add<Renderer>(pc.tornedo);
			Add<Tornado>(pc.tornedo).tex = Textures("tornado", 4);
			Hidden(pc.tornedo);

			// Effects: each plays once at the start and hides itself.
			GameObject powerUpFx = Obj("FX_powerUp", player);
			Effect(powerUpFx);
			pc.boostObj = Obj("BoostFX", player);
			// The boost effect's animation and particle script sit on its Particles child, not on
			// BoostFX itself.
			Effect(Obj("Particles", pc.boostObj));
			pc.shieldObj = Obj("ShieldFX", player);
			Add<Renderer>(pc.shieldObj);
			Add<TextureScript>(pc.shieldObj).textures = Textures("shieldfx", 4);
			pc.zombieHitEffect = Obj("ZombieHitFX", player);
			Add<Renderer>(pc.zombieHitEffect);
			Add<TextureScript>(pc.zombieHitEffect).textures = Textures("hitfx", 4);
			Hidden(pc.zombieHitEffect);
			return player;
		}

		/// <summary>
		/// Gives each effect one 1-second clip named particles, plus the particle script.
		/// </summary>
		static void Effect(GameObject go)
		{
			Add<Animation>(go).AddClip(new AnimationClip("particles", 1f), "particles");
			Add<ParticlesScript>(go);
		}

		static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger, string tag = null)
		{
			BoxCollider b = Add<BoxCollider>(go);
			b.center = center;
			b.size = size;
			b.isTrigger = trigger;
			if (tag != null) go.tag = tag;
			return b;
		}

		static void BuildTrack(ObjectPoolingScript pool, CreateScript create)
		{
			GameObject coin = Obj("Coin", tag: "Coins");
			Box(coin, Vector3.zero, new Vector3(1.5f, 1.5f, 1.5f), true);
			Add<Renderer>(coin);
			Add<CoinsScript>(coin);
			pool._coinPrefab = Engine.Prefab(coin);

			GameObject zombie = Obj("Zombie", tag: "Zombie");
			// The solid box spans 0 to 3 above the zombie's origin.
			Box(zombie, new Vector3(0, 1.5f, 0), new Vector3(2, 3, 1.5f), false);
			Add<Rigidbody>(zombie);
			Add<Renderer>(zombie);
			zombieBehaviour zb = Add<zombieBehaviour>(zombie);
			zb.zombieModel = Obj("ZombieModel", zombie);
			Add<Renderer>(zb.zombieModel);
			zb.zombieTex = Textures("zombie", 3);
			// The zombie template is not put in a pool; it is handed to each platform's Waypoint
			// instead.
			Engine.Prefab(zombie);

			GameObject tutorial = Obj("Tutorial");
			Box(tutorial, Vector3.zero, new Vector3(30, 14, 2), true);
			Add<TutorialScript>(tutorial);
			pool.tutorialPrefab = Engine.Prefab(tutorial);

			// Indexes 1 and 4 are left turns; 0, 2 and 3 are straight pieces 60 long.
			create.environment = new[] { Straight("Path", zombie), Turn("TurnPath", zombie), Straight("Bridge", zombie), Straight("Ruins", zombie), Turn("TurnRuins", zombie) };

			// Obstacles, by pool index; the tutorial places 10, 11 and 14 across the lanes to be jumped.
			string[] kinds = { "Drum", "Stone", "BarricadeSmall_1", "BarricadeLarge", "Drum", "Stone", "BarricadeSmall_1", "BarricadeLarge",
				"Drum", "Stone", "BarricadeSmall_1", "BarricadeSmall_1", "BarricadeLarge", "Drum", "BarricadeSmall_1", "Stone" };
			pool._obstaclePoolArr = kinds.Select(Obstacle).ToArray();

			string[] powers = { "Shield", "Magnet", "Multiplier", "CoinDouble", "Sprinter" };
			// Each power-up is tagged with its own name, for example Magnet.
			pool._powerUpsPoolArr = powers.Select(p =>
			{
				GameObject go = Obj(p + "PowerUp", tag: p);
				Box(go, Vector3.zero, new Vector3(2, 2, 2), true);
				Add<Renderer>(go);
				return Hidden(go);
			}).ToArray();

			pool.coinPatternArr = Enumerable.Range(0, 2).Select(i =>
			{
				GameObject pattern = Obj("CoinPattern");
				// Eight coins 4 apart, at z 0, 4 and so on up to 28; the End marker at z 28 shares
				// the last coin's spot.
				for (int c = 0; c < 8; c++)
				{
					GameObject pc = Obj("Coin", pattern, at: new Vector3(0, 1, c * 4));
					Box(pc, Vector3.zero, new Vector3(1.5f, 1.5f, 1.5f), true, "CoinPat");
					Add<Renderer>(pc);
				}
				Box(Obj("End", pattern, at: new Vector3(0, 1, 28)), Vector3.zero, Vector3.one, true, "ObsPattern");
				return Hidden(pattern);
			}).ToArray();

			pool._middleTree = Obj("MiddleTree");
			Add<Renderer>(pool._middleTree);
			Hidden(pool._middleTree);
			pool.lukaPoolArr = new GameObject[0];
		}

		static GameObject Obstacle(string kind)
		{
			GameObject ob = Obj(kind);
			Add<Renderer>(ob);
			switch (kind)
			{
				case "BarricadeSmall_1":
					// The solid body is 0 to 1.5 high; the JumpObs trigger above it runs from 2.1
					// to 4.9.
					Box(Obj("Body", ob), new Vector3(0, 0.75f, 0), new Vector3(4, 1.5f, 1), false, "Obstacles");
					Box(Obj("JumpObs", ob), new Vector3(0, 3.5f, 0), new Vector3(4, 2.8f, 1), true, "JumpObs");
					break;
				case "BarricadeLarge":
					// The solid bar runs from 2.1 to 3.9 high and the RollObs trigger below it
					// from 0 to 2, leaving a gap under the bar.
					Box(Obj("Bar", ob), new Vector3(0, 3, 0), new Vector3(4, 1.8f, 1), false, "Obstacles");
					Box(Obj("RollObs", ob), new Vector3(0, 1, 0), new Vector3(4, 2, 1), true, "RollObs");
					break;
				default:
					// Drums and stones get one solid body, 0 to 2 high.
					Box(Obj("Body", ob), new Vector3(0, 1, 0), new Vector3(3, 2, 2), false, "Obstacles");
					break;
			}
			// A collider made a trigger by a stumble turns solid again when the obstacle goes back to the pool.
			foreach (Transform part in ob.transform)
				if (!part.gameObject.collider.isTrigger) Add<SlidingObstacleTriggerScript>(part.gameObject);
			return Hidden(ob);
		}

		/// <summary>A straight piece: it starts at its origin and joins the next at its far end.</summary>
		static GameObject Straight(string name, GameObject zombie)
		{
			GameObject p = Obj(name);
			// The floor's top is at y 0 (center -0.5, height 1); it is 18 wide and runs z 0 to 60.
			Box(Obj("Floor", p), new Vector3(0, -0.5f, PlatformLength / 2), new Vector3(18, 1, PlatformLength), false);
			Obj("JoinPoint", p, at: new Vector3(0, 0, PlatformLength));
			Waypoint(p, new Vector3(0, 0, PlatformLength / 2), zombie);
			// The join point and the destroy trigger both sit at the far end, z 60.
			Box(Obj("DestroyPoint", p, at: new Vector3(0, 0, PlatformLength)), Vector3.zero, new Vector3(18, 4, 1), true, "DestroyPoint");
			return Engine.Prefab(p);
		}

		/// <summary>
		/// A left turn: the lanes run ahead to a corner, where each lane's markers (TurnK1 starts the
		/// turn toward LaneK2, TurnK2 sets the runner on the new track) take it onto the track that
		/// leaves to the left; a runner who does not turn meets the wall.
		/// </summary>
		static GameObject Turn(string name, GameObject zombie)
		{
			// The straight run reaches the corner at z 60, and the exit track ends 30 to the left
			// of it.
			const float corner = 60f, exit = 30f;
			GameObject p = Obj(name);
			// The floor runs z 0 to 68, 8 past the corner.
			Box(Obj("Floor", p), new Vector3(0, -0.5f, (corner + 8) / 2), new Vector3(18, 1, corner + 8), false);
			// The exit floor spans x from -30 to -8 and z from 52 to 68, meeting the main floor's
			// x range of -9 to 9.
			Box(Obj("ExitFloor", p), new Vector3(-(exit + 8) / 2, -0.5f, corner), new Vector3(exit - 8, 1, 16), false);
			Waypoint(p, new Vector3(0, 0, 20), zombie);
			// TurnZone covers z 25 to 68 across all three lanes.
			Box(Obj("TurnZone", p), new Vector3(0, 1, corner - 13.5f), new Vector3(20, 4, 43), true, "Turn");
			// The wall spans z 71 to 73, just past the floor's end at 68, and is 24 wide.
			Box(Obj("Wall", p), new Vector3(0, 1, corner + 12), new Vector3(24, 4, 2), false, "LCollider");
			GameObject markers = Obj("TurnMarkers", p);
			float[] lanes = { -5.5f, 0f, 5.5f };
			for (int k = 0; k < 3; k++)
			{
				float o = lanes[k];
				// Lane 0 (o = -5.5) starts its turn at (-5.5, 1, 51.5) and lane 2 at (5.5, 1,
				// 62.5). Each lane's Lane k2 and Turn k2 points sit 6 to the left, at z 60 + o.
				GameObject start = Obj("Turn" + k + "1", markers, at: new Vector3(o, 1, corner + o - 3));
				start.transform.rotation = TurnedLeft;
				Box(start, Vector3.zero, new Vector3(3, 4, 1), true, "Turn" + k + "1");
				Obj("Lane" + k + "2", markers, at: new Vector3(o - 6, 0, corner + o));
				GameObject end = Obj("Turn" + k + "2", markers, at: new Vector3(o - 6, 1, corner + o));
				end.transform.rotation = TurnedLeft;
				Box(end, Vector3.zero, new Vector3(2, 4, 2), true, "Turn" + k + "2");
			}
			GameObject join = Obj("JoinPoint", p, at: new Vector3(-exit, 0, corner));
			join.transform.rotation = TurnedLeft;
			GameObject destroy = Obj("DestroyPoint", p, at: new Vector3(-exit, 0, corner));
			destroy.transform.rotation = TurnedLeft;
			Box(destroy, Vector3.zero, new Vector3(18, 4, 1), true, "DestroyPoint");
			return Engine.Prefab(p);
		}

		static void Waypoint(GameObject platform, Vector3 at, GameObject zombie)
		{
			GameObject sp = Obj("StartPoint", platform, at: at);
			Add<Renderer>(sp);
			WaypointsScript w = Add<WaypointsScript>(sp);
			w._checkPoint = sp;
			w.zombie = zombie;
		}
	}
}
