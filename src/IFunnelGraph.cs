/*
 * Contract for graphs that fill left and right point lists: BuildFunnelCorridor covers the path
 * nodes from sIndex to eIndex, and AddPortal covers one pair of nodes.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;
using Pathfinding.Util;

public interface IFunnelGraph
{
    void BuildFunnelCorridor(List<Node> path, int sIndex, int eIndex, List<Vector3> left, List<Vector3> right);
    void AddPortal(Node n1, Node n2, List<Vector3> left, List<Vector3> right);
}
