/*
 * Disables the assigned box collider on InputReceive and enables it again on InputRemove.
 */
using UnityEngine;

public class ColliderToggle : MonoBehaviour {

    public BoxCollider2D ColliderToToggle;

	
	void InputReceive () {
        ColliderToToggle.enabled = false;
	}

    void InputRemove()
    {
        ColliderToToggle.enabled = true;
    }
}
