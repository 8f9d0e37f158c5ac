using Pathfinding;

/** Path State, this is an indicator of if the path has been calculated or not.
 * \since Added in 3.0.8
 */
public enum PathCompleteState {
	/** The path has not yet been fully calculated */
	NotCalculated = 0,
	
	/** The path has encountered a critical error - \see Pathfinding.Path.errorLog */
	Error = 1,
	
	/** The path has been calculated and an optimal path was found */
	Complete = 2,
	
	/** The path has been fully calculated, but it wasn't possible to reach the target */
	Partial = 3
}
