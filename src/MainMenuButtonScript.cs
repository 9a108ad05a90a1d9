/*
 * Makes this object a gaze button: each frame a ray from the main camera eases its scale toward
 * 1.1 times its start size while looked at, or back otherwise. A Cardboard trigger while gazed at
 * loads StartMenu.
 */
using UnityEngine;

public class MainMenuButtonScript : MonoBehaviour {
	
	private Ray selectorray;
	private RaycastHit objecthit;
	
	
	private GameObject hitObject;
	
	private string hitObjectName;
	private GameObject camera_tra;
	
	private bool triggerPulled;
	
	public GameObject objectLabel; 
	
	private Vector3 startSize;

	// Use this for initialization
	void Start () {
		
		camera_tra = GameObject.FindGameObjectWithTag("MainCamera");
		startSize = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	
		Vector3 direction = camera_tra.transform.TransformDirection(Vector3.forward);
		selectorray = new Ray(camera_tra.transform.position, direction);
		
		if((Physics.Raycast(selectorray, out objecthit)) && (objecthit.collider.gameObject == gameObject)){
			// A Lerp factor of 0.2 closes a fifth of the remaining gap each frame.
			gameObject.transform.localScale = Vector3.Lerp(transform.localScale, startSize * 1.1f, 0.2f);
		}
		else{
			gameObject.transform.localScale = Vector3.Lerp(transform.localScale, startSize, 0.2f);
		}
		
		if (Cardboard.SDK.Triggered){
			if(Physics.Raycast(selectorray, out objecthit) && (objecthit.collider.gameObject == gameObject)){
				
				Application.LoadLevel("StartMenu");
			}  
			
		}   
	
	}
}
