using UnityEngine;
using Pathfinding;

/// <summary>
/// Each takes one argument and returns void, so results leave only through side effects.
/// </summary>
public delegate void OnPathDelegate (Path p);
public delegate void OnGraphDelegate (NavGraph graph);
public delegate void NodeDelegate (Node node);
