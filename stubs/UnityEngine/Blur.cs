// Stand-in for the engine's standard-assets blur image effect on the camera, a renderer that is not
// rebuilt here: the scripts only switch it on and off.
public class Blur : UnityEngine.MonoBehaviour { }
