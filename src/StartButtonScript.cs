/*
 * Makes this object a gaze button that loads the scene named in nextLevelName. While the main
 * camera's ray hits it, the button eases toward scale 4 and its label toward its editor size.
 * Otherwise the button settles at 3 and the label at 0.01. A Cardboard trigger while gazed at
 * loads the scene.
 */
using UnityEngine;

public class StartButtonScript : MonoBehaviour {
	
	private Ray selectorray;
	private RaycastHit objecthit;

	
	private GameObject hitObject;
	
	private string hitObjectName;
	private GameObject camera_tra;
	
	private bool triggerPulled;
	
	public GameObject objectLabel; 
	private Vector3 defaultLabelSize;

	public string nextLevelName;

	// Use this for initialization
	void Start () {
		
		camera_tra = GameObject.FindGameObjectWithTag("MainCamera");
		hitObject = GameObject.Find("HL_Door");
		
		defaultLabelSize = objectLabel.transform.localScale;
		
		// The label starts hidden, and its editor scale is kept as the gaze target.
		objectLabel.transform.localScale = new Vector3(0,0,0);
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		Vector3 direction = camera_tra.transform.TransformDirection(Vector3.forward);
		selectorray = new Ray(camera_tra.transform.position, direction);

		if((Physics.Raycast(selectorray, out objecthit)) && (objecthit.collider.gameObject == gameObject)){
			gameObject.transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(4.0f, 4.0f, 0.0f), 0.2f);
			
			objectLabel.transform.localScale = Vector3.Lerp(objectLabel.transform.localScale, defaultLabelSize, 0.2f);
		}
		else{
			gameObject.transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(3.0f, 3.0f, 0.0f), 0.2f);
			
			// The target is 0.01 rather than 0, so after the first gaze the label never returns
			// fully to zero.
			objectLabel.transform.localScale = Vector3.Lerp(objectLabel.transform.localScale, new Vector3(0.01f, 0.01f, 0.01f), 0.2f);
		}

		if (Cardboard.SDK.Triggered){
			if(Physics.Raycast(selectorray, out objecthit) && (objecthit.collider.gameObject == gameObject)){

				Application.LoadLevel (nextLevelName);
			}  
			
		}   
	
	}
}
