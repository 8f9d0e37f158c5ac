// Stand-in for the A* Pathfinding Project: blank types that the game's delegates and interfaces name.
namespace Pathfinding
{
	public class Path { }
	public class NavGraph { }
	public class Node { }
}

public class AstarPath { }
