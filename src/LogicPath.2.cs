using UnityEngine;
using Pathfinding;
using Pathfinding.RVO;
using Pathfinding.Serialization;

/// <summary>
/// Receives the AstarPath script object itself, not a graph.
/// </summary>
public delegate void OnScanDelegate (AstarPath script);
