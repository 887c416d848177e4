using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects that the animation, sound, aiming and world-effect scripts sit on.
/// </summary>
public static partial class Scene
{
	/// <summary>The soldier: legacy Animation, a step AudioSource, jsanimat and footsteps with its walk and run clips.</summary>
	public static GameObject Soldier()
	{
		GameObject s = Obj("Soldier", "Player", typeof(Animation), typeof(AudioSource), typeof(jsanimat), typeof(footsteps));
		s.GetComponent<footsteps>().walk = new AudioClip { name = "walk" };
		s.GetComponent<footsteps>().run = new AudioClip { name = "run" };
		return s;
	}

	public class AimRig { public Transform head, cam; public spawnRotation spawn; public Image crosshair; }

	/// <summary>
	/// The player's head at (0, 1.6, 0); the camera follows it facing its way (FollowTransform); the
	/// bullet spawn point on the camera aims (spawnRotation) and sets the crosshair. A zombie (newAI)
	/// stands 10 ahead and a wall 10 to the right. The zombie's AI is another area's job and needs
	/// the wave scene, so it is held disabled: spawnRotation only looks for it.
	/// </summary>
	public static AimRig Aim()
	{
		AimRig r = new AimRig();
		r.head = Obj("Head").transform.At(0, 1.6f, 0);
		GameObject cam = Obj("Main Camera", "MainCamera", typeof(Camera), typeof(FollowTransform));
		r.cam = cam.transform;
		cam.GetComponent<FollowTransform>().targetTransform = r.head;
		cam.GetComponent<FollowTransform>().faceForward = true;
		r.spawn = Child(cam, "BulletSpawn", "Untagged", typeof(spawnRotation)).GetComponent<spawnRotation>();
		r.spawn.transform.localPosition = new Vector3(0.3f, -0.2f, 0.5f);
		r.spawn.cam = r.cam;
		r.crosshair = r.spawn.crosshair = Obj("Crosshair", "Untagged", typeof(Image)).GetComponent<Image>();
		r.spawn.defaultCH = new Sprite { name = "default" };
		r.spawn.enemyCH = new Sprite { name = "enemy" };
		Obj("Zombie", "Zomb", typeof(BoxCollider), typeof(newAI)).GetComponent<newAI>().At(0, 1.6f, 10).enabled = false;
		Obj("Wall", "Untagged", typeof(BoxCollider)).GetComponent<BoxCollider>().At(10, 1.6f, 0).size = new Vector3(1, 4, 4);
		return r;
	}

	/// <summary>
	/// A blood chunk prefab (pushed by up to 50 on each axis, splatters on Zomb or Ground) whose decal
	/// prefab fades in over 0.25 s and out over 0.5 s and then goes (SmartDestroy).
	/// </summary>
	public static GameObject BloodChunk()
	{
		GameObject decal = Prefab("Splatter", "Decal", typeof(Renderer), typeof(SplatterInitialization));
		SplatterInitialization s = decal.GetComponent<SplatterInitialization>();
		s.fadeInTime = 4; s.fadeOutTime = 2; s.SmartDestroy = true;
		GameObject chunk = Prefab("BloodChunk", "BloodChunk", typeof(SphereCollider), typeof(Rigidbody), typeof(BloodSplatter));
		chunk.GetComponent<SphereCollider>().radius = 0.1f;
		BloodSplatter b = chunk.GetComponent<BloodSplatter>();
		b.BloodSplatterPrefabSmall = decal.transform;
		b.SplatterMaterials = new[] { new Material() };
		b.ChunkSpeed = 50;
		b.AllowedTags = new[] { "Zomb", "Ground" };
		return chunk;
	}

	/// <summary>
	/// The gore test enemy at (0, 1, 0) facing +x, bleeding BloodChunk()s from a point 0.5 above it;
	/// its dead body is a ragdoll prefab (tag Ragdoll) with a Pelvis and a Chest.
	/// </summary>
	public static bloodEnemyHealth BleedingEnemy()
	{
		bloodEnemyHealth e = Obj("Zombie", "Zomb", typeof(bloodEnemyHealth)).GetComponent<bloodEnemyHealth>().At(0, 1, 0);
		e.transform.rotation = Quaternion.Euler(0, 90, 0);
		e.PositionOfBlood = new[] { Child(e.gameObject, "BloodPoint").GetComponent<Transform>().At(0, 1.5f, 0).gameObject };
		e.BloodChunk = new[] { BloodChunk() };
		GameObject body = Obj("Ragdoll", "Ragdoll", typeof(Rigidbody), typeof(ragDoll));
		body.GetComponent<ragDoll>().Pelvis = Child(body, "Pelvis", "Untagged", typeof(Rigidbody));
		body.GetComponent<ragDoll>().Chest = Child(body, "Chest", "Untagged", typeof(Rigidbody));
		e.DeadPrefab = Engine.Prefab(body).GetComponent<Rigidbody>();
		return e;
	}
}
