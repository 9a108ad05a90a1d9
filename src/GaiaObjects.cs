using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pressing the trigger on an object tagged AlertObject flies the player to it and shows its
/// details. Any other trigger press deselects, and the view eases back to the origin with the panel
/// hidden.
/// </summary>
public class GaiaObjects : MonoBehaviour {

	private Ray selectorray;
	private RaycastHit objecthit;

	private GameObject focusObject;
	private GameObject mainCamera;
	private GameObject player;

	private bool objectSelected;

	private Vector3 startPosition;

	private Text alertObjectNameText;
	private Text alertObjectComment;
	private Text alertObjectType;

	private Image alertCommentsBox;



	// Use this for initialization
	void Start () {

		//get variables
		objectSelected = false;
		
		
		// These UI objects must exist and be active when Start runs. Otherwise Find returns null
		// and the GetComponent call throws.
		alertObjectNameText = GameObject.Find("AlertObjectNameText").GetComponent<Text>();
		alertObjectComment = GameObject.Find ("AlertObjectComments").GetComponent<Text>();
		alertObjectType = GameObject.Find ("AlertObjectType").GetComponent<Text>();
		alertCommentsBox = GameObject.Find ("AlertCommentsBox").GetComponent<Image>();
		
		mainCamera = GameObject.Find("Main Camera");
		player = GameObject.Find("Player");
		
		alertObjectNameText.text = " ";
		alertObjectComment.text = " ";
		alertObjectType.text = " ";
		
		startPosition = new Vector3(0,0,0);
		
		focusObject = GameObject.Find("Player");
	
	}
	
	// Update is called once per frame
	void Update () {

		//point gvr ray for controller
		Vector3 direction = transform.TransformDirection(Vector3.forward);
		// The ray starts from this object's transform, not the camera, so this script must sit on
		// the object that does the pointing.
		selectorray = new Ray(transform.position, direction);
		
		//if primary button on controller is pressed
		if (Cardboard.SDK.Triggered){
		
			//check if point ray is hitting an object
			if ((Physics.Raycast(selectorray, out objecthit) && !objectSelected && objecthit.collider.gameObject.tag == "AlertObject")){
				//set that object as the 'focusObject'
				focusObject = objecthit.collider.gameObject;
				Debug.Log(focusObject.name);
				Debug.Log(focusObject.transform.position);
				
				//if there currently isn't an object selected, set the start position
				//to the object's position
				if(!objectSelected){
				startPosition = focusObject.transform.position;
				objectSelected = true;
				}
				
				
			}
			else{
				//otherwise deselect the object
				objectSelected = false;

			}

		}
		
		//if an object is selected
		if (objectSelected){
			//zoom in ont the player
			mainCamera.transform.localPosition = Vector3.Lerp(mainCamera.transform.localPosition, new Vector3(-2,0,-5), 0.05f);
			
			//move the player towards the position of the object
			player.transform.position = Vector3.Lerp(player.transform.position, focusObject.transform.position, 0.05f);
			
			//load info from the object's script to the UI
			alertObjectNameText.text = focusObject.GetComponent<ObjectDetails>().objectName;
			// Every AlertObject needs an ObjectDetails component. All three fields are read again
			// every frame while selected.
			alertObjectComment.text = focusObject.GetComponent<ObjectDetails>().comments;
			alertObjectType.text = focusObject.GetComponent<ObjectDetails>().objectType;
			alertCommentsBox.enabled = true;
		}
		else{
			//otherwise zoom out to origin
			mainCamera.transform.localPosition = Vector3.Lerp(mainCamera.transform.localPosition , new Vector3(0,0,0), 0.05f);
			
			//and move player towards world origin
			player.transform.position = Vector3.Lerp(player.transform.position , new Vector3(0,0,0), 0.05f);
			
			//clear text
			alertObjectNameText.text = " ";
			alertObjectComment.text = " ";
			alertObjectType.text = " ";
			
			alertCommentsBox.enabled = false;

		}
	
	}
	
}
