/*
 * Builds scene content in code through chainable helpers: Obj creates, tags, parents and places a
 * GameObject, and the extension methods Add, Box, Turned, Drawn and Animated return the object or
 * the new component, so one expression can describe one object. Add passes each new component to
 * an optional init delegate, which is how callers set its fields. Button and Managers combine
 * these helpers into button objects and the manager objects.
 */
using System;
using UnityEngine;

/// <summary>
/// What the Unity inspector and scene files would give: objects, components with their fields set,
/// and blank placeholder art.
/// </summary>
public static class Build
{
	public static GameObject Obj(string name, Vector3 position, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		// Transform.position is the world position, so a child lands exactly at the given point
		// rather than at an offset from its parent.
		go.transform.position = position;
		if (!active) go.SetActive(false);
		return go;
	}

	public static T Add<T>(this GameObject go, Action<T> init = null) where T : Component
	{
		T c = go.AddComponent<T>();
		// init sees the component already attached to go; a null init keeps its defaults.
		if (init != null) init(c);
		return c;
	}

	public static GameObject Box(this GameObject go, float x, float y, float z)
	{
		go.Add<BoxCollider>(b => b.size = new Vector3(x, y, z));
		return go;
	}

	public static GameObject Turned(this GameObject go, float x, float y, float z)
	{
		go.transform.rotation = Quaternion.Euler(x, y, z);
		return go;
	}

	public static AudioClip Clip(string name, float length = 0.5f) { return new AudioClip(name, length); }

	public static AudioClip[] Clips(string name, int count, float length)
	{
		AudioClip[] clips = new AudioClip[count];
		// Each clip is named with its index appended: Clips("HitSfx", 3, 0.5f) gives HitSfx0,
		// HitSfx1 and HitSfx2, and a count of 0 gives an empty array.
		for (int i = 0; i < count; i++) clips[i] = Clip(name + i, length);
		return clips;
	}

	public static Texture2D Texture(string name)
	{
		return new Texture2D(256, 256) { name = name };
	}

	/// <summary>A renderer with its own material over a blank 256 x 256 texture.</summary>
	public static GameObject Drawn(this GameObject go)
	{
		// Every call makes a new material and texture named after the object: an object "Sky" gets
		// material "SkyMat" over texture "SkyTex".
		go.Add<MeshRenderer>(r => r.sharedMaterial = new Material(Texture(go.name + "Tex")) { name = go.name + "Mat" });
		return go;
	}

	public static GameObject Animated(this GameObject go, params string[] clips)
	{
		Animation a = go.Add<Animation>();
		foreach (string clip in clips) a.AddClip(new AnimationClip(clip, 1), clip);
		return go;
	}

	public static GameObject Text(string name, Vector3 position, GameObject parent, bool active = true)
	{
		GameObject go = Obj(name, position, parent, "Untagged", active);
		go.Add<TextMesh>();
		return go;
	}

	/// <summary>A clickable button: a thin box collider and the button script.</summary>
	public static T Button<T>(string name, Vector3 position, GameObject parent, Action<T> init = null, float width = 1.6f, float height = 0.8f) where T : SimpleButton
	{
		// The collider is width by height and 0.05 deep along z; init goes to the button script,
		// not to the collider.
		return Obj(name, position, parent).Box(width, height, 0.05f).Add<T>(init);
	}

	public static GameObject MainCamera(Vector3 position, float pitch)
	{
		// The MainCamera tag is what Camera.main looks up; pitch turns the camera about x.
		GameObject cam = Obj("Main Camera", position, null, "MainCamera").Turned(pitch, 0, 0);
		cam.Add<Camera>();
		return cam;
	}

	/// <summary>The world point at a screen pixel, dist in front of the camera.</summary>
	public static Vector3 OnScreen(GameObject cam, float x, float y, float dist = 2)
	{
		Ray ray = cam.GetComponent<Camera>().ScreenPointToRay(new Vector3(x, y, 0));
		// The point moves along the ray through the pixel, not along the camera's forward axis, so
		// an off-centre pixel still ends up exactly dist from the ray origin.
		return ray.origin + ray.direction * dist;
	}

	/// <summary>"InputManager", "AudioManager" (with placeholder clips for every clip field) and "FlashManager".</summary>
	public static AudioManager Managers()
	{
		GameObject input = Obj("InputManager", Vector3.zero);
		InputTouchManager touch = input.Add<InputTouchManager>();
		// The touch manager is added first so that the ButtonManager init can take it from the
		// same object.
		input.Add<ButtonManager>(b => b.TouchManager = touch);
		Obj("FlashManager", Vector3.zero).Add<FlashManager>();
		GameObject audio = Obj("AudioManager", Vector3.zero);
		audio.Add<AudioSource>();
		return audio.Add<AudioManager>(a =>
		{
			a.StampModeBtn = Clip("StampModeBtn", 2);
			a.AdventureModeBtn = Clip("AdventureModeBtn", 2);
			a.RewardAudio = Clip("RewardAudio");
			a.RetryAudio = Clip("RetryAudio");
			a.ExitAudio = Clip("ExitAudio");
			a.JumpSfx = Clip("JumpSfx");
			a.HitSfx = Clips("HitSfx", 3, 0.5f);
			a.TutorialClips = Clips("TutorialClips", 6, 2);
			a.SpeachClips = Clips("SpeachClips", 10, 2);
		});
	}
}
