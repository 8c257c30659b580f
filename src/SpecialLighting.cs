/*
 * Tints listed cubes white, using the alpha of a parent sprite, while they stay in this trigger.
 * Update copies ParentFadeRef's alpha into textureColor and looks up each cube by name.
 * OnTriggerStay2D then applies that colour to the object at the same index as the matching name.
 */
using UnityEngine;

public class SpecialLighting : MonoBehaviour
{

    public GameObject ParentFadeRef;
    private GameObject [] CubesObjectRef;
    public string [] CubeNames;

    Color textureColor;

    void OnTriggerStay2D(Collider2D Other)
    {
        for (int i = 0; i < CubeNames.Length;i++)
        {
            if (Other.gameObject.name == CubeNames[i])
            {
                // Paints whatever object Find returned for that name.
                CubesObjectRef[i].GetComponent<SpriteRenderer>().material.color = textureColor;
            }
        }
    }

    void Start()
    {
        // A default Color is all zeros, so r, g and b are set to 1; alpha comes from Update.
        textureColor.r = 1;
        textureColor.b = 1;
        textureColor.g = 1;

        CubesObjectRef = new GameObject[CubeNames.Length];
        // Filled now, as a trigger callback can come before the first Update.
        Update();
    }

    void Update()
    {
        textureColor.a = ParentFadeRef.GetComponent<SpriteRenderer>().material.color.a;
        for (int i = 0; i < CubeNames.Length; i++)
        {
            CubesObjectRef[i] = GameObject.Find(CubeNames[i]);
        }
    }
}
