// Does the Unity host's part: the prefabs that the scripts instantiate, and blank art and
// silent sound placeholders under every path that the scripts load.
using System;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Fills Resources before any scene loads: plain sprites and clips under fixed paths, then
	/// prefabs whose build action adds components to each new clone.
	/// </summary>
	static class Prefabs
	{
		/// <summary>
		/// Animator states that send the attack events; every pup gets them.
		/// </summary>
		static readonly string[] attacks = { "hand_attack1", "leg_attack1", "head_attack1", "super_attack1", "super_attack2", "super_ancestry", "super_slipping", "super_doctor", "rosomaha" };
		/// <summary>
		/// Animator states that send the end of a damage animation.
		/// </summary>
		static readonly string[] damages = { "take_dmg1", "take_dmg_strong", "ram_take_dmg_strong", "ram_take_dmg_deep", "take_dmg_shock", "take_dmg_fear", "def_dmg1" };

		public static void Register()
		{
			foreach (string name in new[] { "ram", "wolf", "tiger", "bear", "monkey" })
				Resources.Add("Graph/Avatars/" + name, new Sprite(name));
			Resources.Add("Graph/Buttons/award1", new Sprite("award1"));
			Resources.Add("Graph/Buttons/cancel1", new Sprite("cancel1"));
			foreach (string name in new[] { "round01", "round02", "round03", "03", "02", "01", "fight02" })
				Resources.Add("Sound/Others/" + name, new AudioClip(name, 1));
			foreach (string name in new[] { "theme0", "theme2" })
				Resources.Add("Sound/Tracks/" + name, new AudioClip(name, 20));
			foreach (string name in new[] { "take_dmg0", "ram_take_dmg2", "ram_fear" })
				Resources.Add("Sound/Damages/" + name, new AudioClip(name, 0.5f));

			// Hit scripts go on after the shared controllers, so their Awake, sent at once by
			// AddComponent, comes after the controllers' Awake.
			Pup("Ram", typeof(Ram_Mirrors), typeof(Ram_AHit), typeof(Ram_BHit), typeof(Ram_CHit), typeof(Ram_Banch1), typeof(Ram_Banch2),
				typeof(SAncestry), typeof(SBRam1), typeof(SRam1), typeof(SSlipping));
			Pup("Wolf", typeof(Wolf_Mirrors), typeof(Wolf_AHit), typeof(Wolf_BHit), typeof(Wolf_CHit),
				typeof(SBLighthand), typeof(SBRosomaha), typeof(SLighthand), typeof(SRosomaha));
			Pup("Tiger", typeof(Tiger_Mirrors), typeof(Tiger_AHit), typeof(Tiger_BHit), typeof(Tiger_CHit), typeof(SBTiger1), typeof(SDoctor), typeof(STiger1));
			// Bear and monkey have no hit scripts of their own in this commit: they carry the wolf's
			// A/B/C hits and mirrors, whose values every pup's A/B/C hits share, and no super hit.
			Pup("Bear", typeof(Wolf_Mirrors), typeof(Wolf_AHit), typeof(Wolf_BHit), typeof(Wolf_CHit));
			Pup("Monkey", typeof(Wolf_Mirrors), typeof(Wolf_AHit), typeof(Wolf_BHit), typeof(Wolf_CHit));

			Effect("ScaleText", go => { go.AddComponent<TextMesh>(); go.AddComponent<ScaleText>(); go.AddComponent<AudioSource>(); });
			Effect("HealthFly", go => { go.AddComponent<TextMesh>(); go.AddComponent<HealthFly>(); });
			Effect("CritDamage", go => { go.AddComponent<TextMesh>(); go.AddComponent<CritDamage>(); });
			Effect("Flash", go => go.AddComponent<Flash>());
			foreach (string name in new[] { "Blood1", "Blood2", "Blood3" })
				Effect(name, go =>
				{
					go.AddComponent<Blood1>();
					Animator anim = go.AddComponent<Animator>();
					// The clip plays as soon as the effect is built and ends it with EndEffect
					// after 0.5 s.
					anim.AddClip("blood", (0.5f, "EndEffect"));
					anim.Play("blood");
				});
			foreach (string name in new[] { "Salut1", "Salut2" })
				Effect(name, go =>
				{
					// Each loop pass captures its own name, so Salut2 keeps the state name
					// "salut2"; the clip is added but not played here.
					go.AddComponent<Salut1>().AnimName = name.ToLower();
					go.AddComponent<AudioSource>().clip = new AudioClip(name, 1);
					go.AddComponent<Animator>().AddClip(name.ToLower(), (1f, "EndEffect"));
				});
		}

		static void Effect(string name, Action<GameObject> build)
		{
			Resources.Add("Pups/Effects/" + name, GameObject.Prefab(name, build));
		}

		// A pup faces left until flipped; its two face triggers stand in front of it.
		static void Pup(string name, params Type[] hits)
		{
			// Every Pups/ prefab shares this body: a solid 2 by 3 box, an animator, a sound
			// source, and the movement, hit and damage controllers.
			Resources.Add("Pups/" + name, GameObject.Prefab(name, go =>
			{
				go.AddComponent<Rigidbody2D>();
				go.AddComponent<BoxCollider2D>().size = new Vector2(2, 3);
				Animator anim = go.AddComponent<Animator>();
				// Each attack state sends Do_Attack_Damage at 0.2 s and Attack_AnimStop at 0.4 s;
				// each damage state sends Damage_AnimStop at 0.3 s.
				foreach (string state in attacks) anim.AddClip(state, (0.2f, "Do_Attack_Damage"), (0.4f, "Attack_AnimStop"));
				foreach (string state in damages) anim.AddClip(state, (0.3f, "Damage_AnimStop"));
				go.AddComponent<AudioSource>();
				go.AddComponent<pelsalix_MoveAction>();
				go.AddComponent<pelsalix_HitController>();
				go.AddComponent<pelsalix_DamageController>();
				go.AddComponent<AnimationEvents>();
				foreach (Type script in hits) go.AddComponent(script);
				// Measured from the pup's centre, trigger 1 spans x -1.8 to -1.0 and trigger 2
				// spans -2.6 to -1.0, so both start at the left edge of the 2-wide box; a negative
				// x scale mirrors them to the right.
				Face<FaceTrigger1Controller>(go, "FaceTrigger1", -1.4f, 0.8f);
				Face<FaceTrigger2Controller>(go, "FaceTrigger2", -1.8f, 1.6f);
			}));
		}

		/// <summary>
		/// The child has no body of its own; its attached body is the pup's, found up the parent
		/// chain.
		/// </summary>
		static void Face<T>(GameObject pup, string name, float x, float width) where T : Component
		{
			GameObject face = new GameObject(name);
			face.transform.SetParent(pup.transform);
			face.transform.localPosition = new Vector3(x, 0);
			BoxCollider2D box = face.AddComponent<BoxCollider2D>();
			box.size = new Vector2(width, 1);
			// As triggers they never block a move and only report enter and exit.
			box.isTrigger = true;
			face.AddComponent<T>();
		}
	}
}
