using UnityEngine;
using System.Collections;

public class RetrieveAlertsData : MonoBehaviour {

	private Ray selectorray;
    private RaycastHit objecthit;

	
    private GameObject hitObject;
	
	private string hitObjectName;
	private GameObject camera_tra;
	
	public string url = "http://gsaweb.ast.cam.ac.uk/alerts/alerts.csv";
	
	private string websiteText;
	
	string[] arrayData;
	
	//new data variables, split data sections into simpler things and indexes
	string[] lineData;
	
	// Use this for initialization
	void Start () {
		camera_tra = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// The raycast only runs on frames where the trigger fires.
		if (Cardboard.SDK.Triggered){
			Vector3 direction = camera_tra.transform.TransformDirection(Vector3.forward);
			selectorray = new Ray(camera_tra.transform.position, direction);
					
			// Yes downloads the alerts and then changes scene, while No changes scene at once
			// without storing anything.
			if((Physics.Raycast(selectorray, out objecthit)) && objecthit.collider.gameObject.name == "Yes"){
				StartCoroutine(ReadData());
				
			}
			else if((Physics.Raycast(selectorray, out objecthit)) && objecthit.collider.gameObject.name == "No"){
				changeScene();
			}   
		}
		
	}
	
	public void changeScene(){
		
		Application.LoadLevel ("LiveAlerts");
	
	}
	
	public IEnumerator ReadData(){
	
			
		WWW www = new WWW(url);
		
		// The coroutine resumes only after the download finishes.
		yield return www;
		
		// A failed download stores nothing and stays in this scene, so the stored alerts are kept.
		if (!string.IsNullOrEmpty(www.error)){
			Debug.Log(www.error);
			yield break;
		}
		
		websiteText = www.text;
		
		arrayData = websiteText.Trim().Split("\n"[0]); //create array of whole data lines delimiting when there's a separation between line breaks
			
			
		// The raw CSV text is stored under the key that CreateAlertObjects_Simple reads in its
		// Start.
		PlayerPrefs.SetString("AlertPropertiesString", websiteText);
		
		
		// The scene changes only after the text is saved, so the next scene can read it.
		changeScene();
		
	
	}
}
