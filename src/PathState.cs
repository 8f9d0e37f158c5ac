using Pathfinding;

/** Current state of the pathfinding.
 * The state has got the following configuration:
 * - Created
 * - Path Queue
 * - Processing
 * - Return Queue
 * - Returned
 */
public enum PathState {
	/** Path has been created but not yet started */
	Created = 0,
	
	/** Path is in the path queue and waiting to be calculated */
	PathQueue = 1,
	
	/** Path is being calculated */
	Processing = 2,
	
	/** Path has finished calculating and has been added to the return queue to be returned */
	ReturnQueue = 3,
	
	/** Path has been returned and everything completed */
	Returned = 4
}
