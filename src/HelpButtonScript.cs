using UnityEngine;

/// <summary>
/// A help button that grows while gazed at and toggles the help canvas on trigger.
/// </summary>
public class HelpButtonScript : MonoBehaviour {
	
	private Ray selectorray;
	private RaycastHit objecthit;

	
	private GameObject hitObject;
	
	private string hitObjectName;
	private GameObject camera_tra;
	
	private bool triggerPulled;
	
	public GameObject objectLabel; 
	private Vector3 defaultLabelSize;
	
	public Canvas helpCanvas;

	public bool helpCanvasEnabled;
	


	//set all of the variables at the start
	void Start () {
		
		camera_tra = GameObject.FindGameObjectWithTag("MainCamera");
		hitObject = GameObject.Find("HL_Door");
		
		// The inspector size must be captured before the label is zeroed below, or the hover could
		// never restore it.
		defaultLabelSize = objectLabel.transform.localScale;
		
		//set label size to 0 by default
		objectLabel.transform.localScale = new Vector3(0,0,0);


		// helpCanvasEnabled mirrors helpCanvas.enabled, and both are always changed together.
		helpCanvas.enabled = false;
		helpCanvasEnabled = false;

	}
	



	// Update is called once per frame
	void Update () {
	
		//point a ray using the Google VR gaze behaviour
		Vector3 direction = camera_tra.transform.TransformDirection(Vector3.forward);
		selectorray = new Ray(camera_tra.transform.position, direction);

		//gets the object that the ray is currently hitting
		if((Physics.Raycast(selectorray, out objecthit)) && (objecthit.collider.gameObject == gameObject)){
			// Each frame moves 20% of the way, so a width of 3 becomes 3.2 after one frame.
			gameObject.transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(4.0f, 4.0f, 0.0f), 0.2f);

			objectLabel.transform.localScale = Vector3.Lerp(objectLabel.transform.localScale, defaultLabelSize, 0.2f);
		}
		else{
			gameObject.transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(3.0f, 3.0f, 0.0f), 0.2f);

			objectLabel.transform.localScale = Vector3.Lerp(objectLabel.transform.localScale, new Vector3(0.01f, 0.01f, 0.01f), 0.2f);
		}

		//if the user pushes the primary button
		if (Cardboard.SDK.Triggered){
			if(Physics.Raycast(selectorray, out objecthit) && (objecthit.collider.gameObject == gameObject) && !helpCanvasEnabled){
				helpCanvas.enabled = true;                        
				helpCanvasEnabled = true;
			}
			else if (helpCanvasEnabled){
				helpCanvas.enabled = false;          
				helpCanvasEnabled = false;
			}

  		}   

	}


}
