/*
 * Choices for a footstep setup: whether the character moves by rigidbody or by character
 * controller, and whether steps come from collisions or from distance traveled.
 */
using UnityEngine;
namespace Footsteps{
	public enum ControllerType
	{
		RIGIDBODY,
		CHARACTER_CONTROLLER,
	}

	public enum TriggeredBy
	{
		COLLISION_DETECTION,
		TRAVELED_DISTANCE
	}
}
