/*
 * Picks up and puts down a named cube, coordinating through PlayerPrefs: "CarryingCube" holds the
 * carried cube's type number, with 0 meaning none, and "CubeInteract" at 1 signals a request.
 * Picking up destroys the cube found by name and swaps the player's animator to AnimControlCarry.
 * Dropping instantiates a new cube beside the player on the facing side and renames it and its
 * "Cube" child. CubeScript sets InArea when the player touches the cube. Dropping also marks
 * OtherCubeControllers as not dropped, which blocks their pick-up until CubeInteract returns to 0.
 */
using UnityEngine;

public class CubeController : MonoBehaviour
{
    public RuntimeAnimatorController AnimControlCarry;
    RuntimeAnimatorController AnimControl;

    GameObject Player;
    public GameObject Cube;
    public float CubeSpawnXvar;
    public string CubeName;
    public int CubeTypeNumber;
    public GameObject[] OtherCubeControllers;
    GameObject CubeToDelete;
    [HideInInspector]
    public bool InArea;
    bool CubeHasDropped = true;
    [HideInInspector]
    public bool CarryingCube; 
    void Awake()
    {
        Player = GameObject.Find("Billy");
        // Keeps the player's starting animator controller so it can be restored when nothing is
        // carried.
        AnimControl = Player.GetComponent<Animator>().runtimeAnimatorController;
    }
    
    void Update()
    {
        // While another controller's cube is carried, this one does nothing, including the
        // animator swap below.
        if (!CarryingCube && PlayerPrefs.GetInt("CarryingCube") > 0)
        {
            return;
        }

        if(CubeToDelete == null)
        CubeToDelete = GameObject.Find(CubeName);

        if (CubeToDelete != null)
        {
            // A drag above 10 on the cube's rigidbody clears InArea, so the cube cannot be picked
            // up in that state.
            if (CubeToDelete.GetComponent<Rigidbody2D>().drag > 10f)
            {
                InArea = false;
            }
        }
        else 
        {
            InArea = false;
        }

        if (PlayerPrefs.GetInt("CarryingCube") == 0)
            Player.GetComponent<Animator>().runtimeAnimatorController = AnimControl;
        else 
            Player.GetComponent<Animator>().runtimeAnimatorController = AnimControlCarry;

        if (CubeHasDropped)
        {
            if (CarryingCube && PlayerPrefs.GetInt("CarryingCube") > 0 && PlayerPrefs.GetInt("CubeInteract") == 1)
            {
                // Resetting CubeInteract consumes the request, so the same press cannot also
                // trigger a pick-up.
                PlayerPrefs.SetInt("CubeInteract", 0);
                for (int i = 0; i < OtherCubeControllers.Length; i++)
                {
                    OtherCubeControllers[i].GetComponent<CubeController>().CubeHasDropped = false;
                }
                if (Player.GetComponent<PlayerController>().IsMovingRightRef)
                {
                    GameObject CubeTemp = Instantiate(Cube, new Vector2(Player.transform.position.x + CubeSpawnXvar, Player.transform.position.y),
                    Player.transform.rotation);
                    CubeTemp.name = CubeName;
                    CubeTemp.transform.Find("Cube").name = CubeName + "s";
                }
                if (!Player.GetComponent<PlayerController>().IsMovingRightRef)
                {
                    GameObject CubeTemp = Instantiate(Cube, new Vector2(Player.transform.position.x - CubeSpawnXvar, Player.transform.position.y),
                    Player.transform.rotation);
                    CubeTemp.name = CubeName;
                    CubeTemp.transform.Find("Cube").name = CubeName + "s";
                }
                PlayerPrefs.SetInt("CarryingCube", 0);
                CarryingCube = false;
                return;
            }
            else if (!CarryingCube && PlayerPrefs.GetInt("CarryingCube") == 0 && InArea && PlayerPrefs.GetInt("CubeInteract") == 1)
                {
                // For example, CubeTypeNumber 2 stores 2, and every controller not carrying then
                // stops at the early return.
                PlayerPrefs.SetInt("CarryingCube", CubeTypeNumber);
                CarryingCube = true;
                Destroy(CubeToDelete);
                }
           
        }

        if (!CubeHasDropped && PlayerPrefs.GetInt("CubeInteract") == 0)
            CubeHasDropped = true;
    }
}
