/*
 * Shrinks this RectTransform each physics step by a tenth of its starting size times ScaleSpeed,
 * then snaps it to ScaleSize and plays AudioRef.
 */
using UnityEngine;
using UnityEngine.UI;
public class ImageResizer : MonoBehaviour {
	
	//Scalable GameObject GUI image
	
	//ScaleSpeed's range should be between 0 and 1
	public float ScaleSpeed;
	public Vector2 ScaleSize;
	 float Refx;
	 float Refy;
	 
	RectTransform ImageRef;
	//Play audio chara
	public AudioClip AudioRef;
	
	
	 void Start (){
		ImageRef = this.gameObject.GetComponent<RectTransform>();

		// For example, a starting height of 200 with ScaleSpeed 0.5 shrinks it by 10 per step.
		Refx = ImageRef.sizeDelta.x/10;
		Refy = ImageRef.sizeDelta.y/10;
	}
	
	void FixedUpdate () {

		if(ImageRef.sizeDelta.y > ScaleSize.y){
		
			if(ImageRef.sizeDelta.y - Refy*ScaleSpeed > ScaleSize.y){
				ImageRef.sizeDelta = new Vector2(ImageRef.sizeDelta.x - Refx*ScaleSpeed, ImageRef.sizeDelta.y - Refy*ScaleSpeed);
			}
			else{
				// Snapping to ScaleSize stops the outer check from passing, so the clip plays only
				// once.
				ImageRef.sizeDelta = new Vector2 (ScaleSize.x, ScaleSize.y);
				GetComponent<AudioSource> ().PlayOneShot (AudioRef, 0.2f*PlayerPrefs.GetInt("VolumeNumber"));
			}
		}
	}
	
}
