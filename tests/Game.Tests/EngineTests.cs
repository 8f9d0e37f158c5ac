/*
 * Checks that the test Engine behaves as Unity does in the ways the game depends on: lifecycle
 * message order, deferred Destroy, coroutine waits, Instantiate copying and reference remapping,
 * scene loading with DontDestroyOnLoad, and prefabs loaded from Resources. The three
 * MonoBehaviours here are fixtures for these checks. Each test calls Engine.Reset first so objects
 * and time from earlier tests do not carry over, and the Engine collection keeps the tests from
 * running in parallel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Appends the name of each lifecycle message it receives to a static log shared by all instances,
/// so tests must clear it between checks.
/// </summary>
public class EngTestLog : MonoBehaviour
{
	public static List<string> log = new List<string>();
	void Awake() { log.Add("Awake"); }
	void OnEnable() { log.Add("OnEnable"); }
	void Start() { log.Add("Start"); }
	void Update() { log.Add("Update"); }
	void LateUpdate() { log.Add("LateUpdate"); }
	void OnDisable() { log.Add("OnDisable"); }
	void OnDestroy() { log.Add("OnDestroy"); }
}

public class EngTestPanel : MonoBehaviour
{
	/// <summary>
	/// Counts Awake calls across all instances, so a test can tell that loading a prefab does not
	/// wake it.
	/// </summary>
	public static int iAwakeCount;
	public GameObject goClose;
	/// <summary>
	/// A private serialized field, reachable only through Label, to check that such fields are
	/// filled in.
	/// </summary>
	[SerializeField] EngTestLog label;
	[HideInInspector] public GameObject goHidden;
	public List<GameObject> listItems;
	public EngTestLog Label { get { return label; } }
	void Awake() { ++iAwakeCount; }
}

public class EngTestCopy : MonoBehaviour
{
	public int iValue;
	public Transform child, outside;
	public List<Transform> list = new List<Transform>();
	/// <summary>
	/// Private and not serialized, so Instantiate does not copy it and a clone reads 0.
	/// </summary>
	int iPrivate;
	public int Private { get { return iPrivate; } set { iPrivate = value; } }
}

[Collection("Engine")]
public class EngineTests
{
	[Fact]
	public void LifecycleRunsInUnityOrder()
	{
		Engine.Reset();
		EngTestLog.log.Clear();
		GameObject goOff = new GameObject("off");
		goOff.SetActive(false);
		// A component added to an inactive object gets no messages yet.
		goOff.AddComponent<EngTestLog>();
		Assert.Empty(EngTestLog.log);
		GameObject go = new GameObject("a");
		go.AddComponent<EngTestLog>();
		// One step gives a new component Awake, OnEnable, Start, Update and LateUpdate, in that
		// order.
		Engine.Step();
		Assert.Equal(new[] { "Awake", "OnEnable", "Start", "Update", "LateUpdate" }, EngTestLog.log);
		EngTestLog.log.Clear();
		Object.Destroy(go);
		// Destroy is deferred: the object still compares non-null until the frame ends.
		Assert.True(go != null);
		Engine.Step();
		// The destroyed object still updates in that frame, then gets OnDisable and OnDestroy,
		// after which Unity's equality operator reports null.
		Assert.Equal(new[] { "Update", "LateUpdate", "OnDisable", "OnDestroy" }, EngTestLog.log);
		Assert.True(go == null);
		EngTestLog.log.Clear();
		goOff.SetActive(true);
		// Activating the object calls Awake and OnEnable at once; Start waits for the next step.
		Assert.Equal(new[] { "Awake", "OnEnable" }, EngTestLog.log);
	}

	class Runner : MonoBehaviour { }
	static List<string> s_log = new List<string>();
	static bool s_bFlag;
	static IEnumerator Inner() { yield return null; s_log.Add("inner " + Time.frameCount); }
	/// <summary>
	/// Logs the frame number after each kind of wait so the test can pin when each one resumes.
	/// </summary>
	static IEnumerator Outer()
	{
		yield return null;
		s_log.Add("null " + Time.frameCount);
		yield return new WaitForSeconds(0.99f);
		s_log.Add("seconds " + Time.frameCount);
		yield return Inner();
		s_log.Add("after inner " + Time.frameCount);
		yield return new WaitUntil(() => s_bFlag);
		s_log.Add("until " + Time.frameCount);
	}

	[Fact]
	public void CoroutinesWaitAsYielded()
	{
		Engine.Reset();
		s_log.Clear();
		s_bFlag = false;
		// Doubles scaled time, so WaitForSeconds finishes in fewer frames than at normal speed.
		Time.timeScale = 2f;
		new GameObject("r").AddComponent<Runner>().StartCoroutine(Outer());
		Engine.Step(20);
		// The inner coroutine and the line after it log the same frame, 17, so the outer one
		// resumes in the frame the nested one ends.
		Assert.Equal(new[] { "null 1", "seconds 16", "inner 17", "after inner 17" }, s_log);
		s_bFlag = true;
		Engine.Step();
		// WaitUntil is polled every frame and resumes in the step after the flag is set.
		Assert.Equal("until 21", s_log[4]);
	}

	[Fact]
	public void InstantiateCopiesTreeAndRemapsReferences()
	{
		Engine.Reset();
		GameObject outside = new GameObject("outside");
		GameObject go = new GameObject("root");
		GameObject child = new GameObject("child");
		child.transform.SetParent(go.transform);
		EngTestCopy c = go.AddComponent<EngTestCopy>();
		c.iValue = 5;
		c.Private = 9;
		c.child = child.transform;
		c.outside = outside.transform;
		c.list.Add(child.transform);
		EngTestCopy n = Object.Instantiate(c);
		// The copy's name gets the "(Clone)" suffix.
		Assert.Equal("root(Clone)", n.name);
		Assert.Equal(5, n.iValue);
		Assert.Equal(0, n.Private);
		// A reference into the copied tree is remapped to the copy's own child.
		Assert.Same(n.transform.GetChild(0), n.child);
		// A reference to an object outside the tree is kept as is.
		Assert.Same(outside.transform, n.outside);
		Assert.NotSame(c.list, n.list);
		// The list is a new list, but the elements that point into the tree are remapped too.
		Assert.Same(n.child, n.list[0]);
	}

	[Fact]
	public void LoadSceneKeepsDontDestroyOnLoadObjects()
	{
		Engine.Reset();
		Engine.RegisterScene("EngA", () => new GameObject("inA"));
		GameObject kept = new GameObject("kept");
		// Only the object marked DontDestroyOnLoad survives the load; the other one is destroyed.
		Object.DontDestroyOnLoad(kept);
		GameObject dropped = new GameObject("dropped");
		SceneManager.LoadScene("EngA");
		Engine.Step();
		Assert.True(kept != null);
		Assert.True(dropped == null);
		Assert.NotNull(GameObject.Find("inA"));
		// An object tagged as the UI root exists after each load.
		Assert.NotNull(GameObject.FindGameObjectWithTag(Engine.UIRootTag));
		Assert.Equal("EngA", SceneManager.GetActiveScene().name);
		// Loading an unregistered scene still clears the previous scene's objects but keeps the UI
		// root.
		SceneManager.LoadScene("EngNoSuchScene");
		Engine.Step();
		Assert.Null(GameObject.Find("inA"));
		Assert.NotNull(GameObject.FindGameObjectWithTag(Engine.UIRootTag));
	}

	[Fact]
	public void PlaceholderPrefabWiresInspectorFields()
	{
		Engine.Reset();
		EngTestPanel.iAwakeCount = 0;
		GameObject prefab = Resources.Load<GameObject>("UI/EngTestPanel");
		EngTestPanel p = prefab.GetComponent<EngTestPanel>();
		// Each inspector field is filled with a child object named after the field, placed under
		// the prefab's root.
		Assert.Equal("goClose", p.goClose.name);
		Assert.Same(prefab.transform, p.goClose.transform.parent);
		Assert.Equal("label", p.Label.name);
		// A HideInInspector field is left null, and a list field is empty rather than null.
		Assert.Null(p.goHidden);
		Assert.Empty(p.listItems);
		// Loading the same path again returns the same prefab object.
		Assert.Same(prefab, Resources.Load("UI/EngTestPanel"));
		Assert.Null(Object.FindObjectOfType<EngTestPanel>());
		// The loaded prefab is not in the scene and has not been woken.
		Assert.Equal(0, EngTestPanel.iAwakeCount);
		EngTestPanel n = ((GameObject)Object.Instantiate(prefab)).GetComponent<EngTestPanel>();
		Assert.Equal(1, EngTestPanel.iAwakeCount);
		// Instantiating wakes the copy once, and its field points at the copy's own child.
		Assert.Same(n.transform.Find("goClose").gameObject, n.goClose);
	}
}
