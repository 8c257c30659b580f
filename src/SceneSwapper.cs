/*
 * Loads the scene named NextLevel after a fade to black, once a Player-tagged collider stands in
 * this trigger. Update starts the fade on an F press, or without input when ButtonPress is off,
 * and the coroutine then sets CanLoadLevel for Update to act on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneSwapper : MonoBehaviour
{
    private bool InArea;
    public Image Black;
    public Animator Anim;
    public string NextLevel;
    public bool ButtonPress;
    private bool CanLoadLevel;

    //Entering a new scene 
    IEnumerator Fading()
    {
        Anim.SetBool("Fade", true);
        // Continues only when the overlay's alpha reaches exactly 1, so loading waits for a fully
        // black screen.
        yield return new WaitUntil(() => Black.color.a == 1); 
        CanLoadLevel = true;
    } 
    
    void OnTriggerEnter2D(Collider2D Other) {
        if(Other.gameObject.tag == "Player") 
        {
            InArea = true;
        }
    } 

    void OnTriggerExit2D(Collider2D Other)
    {
        if(Other.gameObject.tag == "Player") 
        {
            InArea = false;
        }
    } 
    
    void Update()
    {
        if(CanLoadLevel)
        {
            SceneManager.LoadScene(NextLevel);
            // Cleared after loading so one set flag leads to one load request.
            CanLoadLevel = false;
        }
        
        if(InArea == true)
        {
            if(ButtonPress == true && Input.GetKeyDown(KeyCode.F))
            {
                InputReceive();
            }
            
            if(ButtonPress == false)
            {
                InputReceive();
            }
        }
    }
    
    public void InputReceive()
    {
        StartCoroutine(Fading());
    }
    
} // SceneSwapper
