/*
 * Moves the battle camera each LateUpdate. While the current index differs from NextIndex, the
 * focus travels toward that area's point at TravelSpeed × speed per second and snaps the index
 * once within one step. Otherwise it tracks a living Follower or rests on the area point. The drag
 * offset is added on top, and Place fixes the height at 20.
 */
using UnityEngine;

/// <summary>
/// The battle camera: travels to the point of camera index NextIndex (one per area, AreaSpacing apart on x),
/// follows a unit, and is dragged and zoomed by the player while enableDrag is on.
/// </summary>
public class CameraMover : MonoBehaviour
{
	public static float AreaSpacing = 30f;
	public static float TravelSpeed = 20f;

	public float speed = 1f;
	public bool enableDrag;
	public bool isExistAreaControl;
	public Unit Follower;
	public Unit UltimateUnit;
	int iCurIndex;
	int iNextIndex;
	Vector3 vDragOffset;
	Camera cam;

	public int NextIndex { get { return iNextIndex; } set { iNextIndex = value; } }

	void Awake()
	{
		cam = GetComponent<Camera>();
	}

	public static Vector3 GetAreaPosition(int index)
	{
		// Index 1 sits at x = 0; index 3 at x = 60 with the default spacing.
		return new Vector3((index - 1) * AreaSpacing, 0f, 0f);
	}

	public void InitCamera()
	{
		vDragOffset = Vector3.zero;
		Follower = null;
	}

	public void ForceCameraIndex(int index)
	{
		iCurIndex = iNextIndex = index;
		Place(GetAreaPosition(index));
	}

	public bool IsReachedTarget(int area)
	{
		return iCurIndex == iNextIndex && iCurIndex >= area;
	}

	public void SetFollower(Unit ut)
	{
		Follower = ut;
		vDragOffset = Vector3.zero;
	}

	public void ActionUltimateSkill(Unit ut)
	{
		UltimateUnit = ut;
		SetFollower(ut);
	}

	public void Drag(Vector3 vDelta)
	{
		if (enableDrag)
			vDragOffset += vDelta;
	}

	public void DragStop()
	{
	}

	public void Zoom(float fDelta)
	{
		if (enableDrag && cam != null)
			cam.orthographicSize = Mathf.Clamp(cam.orthographicSize - fDelta, 4f, 40f);
	}

	void LateUpdate()
	{
		Vector3 vTarget = GetAreaPosition(iNextIndex);
		if (iCurIndex != iNextIndex)
		{
			Vector3 v = vTarget - Focus();
			float fStep = TravelSpeed * speed * Time.deltaTime;
			// Arrival counts once the remaining distance fits in one frame's step, so the camera
			// never overshoots the area point.
			if (v.magnitude <= fStep)
				iCurIndex = iNextIndex;
			else
				vTarget = Focus() + v.normalized * fStep;
		}
		else if (Follower != null && !Follower.isDied)
			vTarget = Follower.tr.position;
		Place(vTarget + vDragOffset);
	}

	Vector3 Focus()
	{
		// The drag offset is removed so travel is measured from the undragged position on the
		// ground plane.
		return new Vector3(transform.position.x, 0f, transform.position.z) - vDragOffset;
	}

	void Place(Vector3 v)
	{
		transform.position = new Vector3(v.x, 20f, v.z);
	}
}
