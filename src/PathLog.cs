using Pathfinding;

/** Controls logging of the paths to file */
public enum PathLog {
	/// <summary>
	/// No explicit values, so None is 0 and OnlyErrors is 4, and reordering changes them.
	/// </summary>
	None,
	Normal,
	Heavy,
	InGame,
	OnlyErrors
}
