/*
 * Declares callback types for a Path, a NavGraph, a single Node and a scan by AstarPath.
 */
using UnityEngine;
using Pathfinding;
using Pathfinding.RVO;
using Pathfinding.Serialization;

public delegate void OnPathDelegate (Path p);
public delegate void OnGraphDelegate (NavGraph graph);
public delegate void NodeDelegate (Node node);

public delegate void OnScanDelegate (AstarPath script);
