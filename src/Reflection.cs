using UnityEngine;

public class Reflection : MonoBehaviour {

    public GameObject Player;
    public float Distance;
	
	// Update is called once per frame
	void Update () {
        // Follows Player at a fixed horizontal offset and the same height, with z forced to 0.
        this.transform.position = new Vector3(Player.transform.position.x + Distance,Player.transform.position.y,0);
	}
}
