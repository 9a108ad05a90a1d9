/*
 * When the Cardboard trigger fires, loads the scene named after whatever collider the ray along
 * this object's forward axis hits, so target objects must be named exactly like scenes in the
 * build.
 */
using UnityEngine;

public class StarMenuLinks : MonoBehaviour {

	
    
    private Ray selectorray;
    private RaycastHit objecthit;

	
    private GameObject hitObject;
	
	private string hitObjectName;

   

	
	
	private GameObject camera_tra;
	
	private bool triggerPulled;
	
	Animator nextSceneAnimator;
	GameObject NextSceneIndicator;
    
    
	
    
    void Start () {
       
		camera_tra = GameObject.FindGameObjectWithTag("MainCamera");
		hitObject = GameObject.Find("HL_Door");
        
        
    }
   
   
   void Update () {
   
		// The ray follows this object's transform, not the camera's.
		Vector3 direction = transform.TransformDirection(Vector3.forward);
		selectorray = new Ray(transform.position, direction);

		if (Cardboard.SDK.Triggered){
			//gets the object that the ray is currently hitting
			if(Physics.Raycast(selectorray, out objecthit)){
				hitObject = objecthit.collider.gameObject;
				hitObjectName = hitObject.name;
               
				Application.LoadLevel(hitObjectName);
               

			}
		}   

   }
}
