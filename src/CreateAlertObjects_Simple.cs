/*
 * Reads the alert CSV text stored under the PlayerPrefs key "AlertPropertiesString" by
 * RetrieveAlertsData.ReadData, skips its first line, and spawns one Supernova prefab per remaining
 * line on a sphere of radius 10 around the origin. Columns 2 and 3 give the angles in degrees.
 * Columns 0, 7 and 9 go into the object's ObjectDetails, which GaiaObjects shows on selection. All
 * of this runs once in Start.
 */
using UnityEngine;


public class CreateAlertObjects_Simple : MonoBehaviour {

	//new data variables, split data sections into simpler things and indexes
	string[] lineData;
	string[] arrayData;
	
	string line; 
   

	
	float RAPosition;
	float DecPosition;
	float objectDistance;
	
	GameObject alertObject;
	

	
	GameObject camera_tra;	
	
	Vector3 objectPosition;
	
	float xpos;
	float ypos;
	float zpos;
	float tempRA;
	float tempDec;
	float GalLong;
	float GalLat;
	

	
	float angle1;
	float angle2;
	float angle3;
	
	float tempLat;
	float tempLong;
	
	// Use this for initialization
	void Start () {
    
		camera_tra = GameObject.FindGameObjectWithTag("MainCamera");
		
		
		//extra data from playerprefs
		
		line = PlayerPrefs.GetString("AlertPropertiesString");
		
		Debug.Log(line);
		
		
		string[] lines = line.Trim().Split("\n"[0]);
		
		

		// Starting at 1 skips the header line. A stored string with no newline gives one line, so
		// nothing is spawned.
		for (int j = 1; j < lines.Length; j++)
		{
		lineData = lines[j].Trim().Split(","[0]); //split the line into its comma separated fields

		
			RAPosition = float.Parse(lineData[2]) * Mathf.Deg2Rad;
			DecPosition = float.Parse(lineData[3]) * Mathf.Deg2Rad;

			objectDistance = 10.0f;
			
				
			DecPosition = DecPosition - (Mathf.PI / 2);

			// Subtracting pi/2 gives y = 10·sin(Dec); for example, RA 0 and Dec 0 trace to
			// position (0, 0, -10), and Dec 90 to (0, 10, 0).
			zpos = objectDistance * Mathf.Sin(DecPosition) * Mathf.Cos(RAPosition);
			xpos = objectDistance * Mathf.Sin(DecPosition) * Mathf.Sin(RAPosition);
			ypos = objectDistance * Mathf.Cos(DecPosition);
			
			
			objectPosition = new Vector3 (xpos,ypos,zpos);   

			alertObject = Instantiate(Resources.Load("GameObjects/AlertObjects/Supernova"), objectPosition, camera_tra.transform.rotation) as GameObject; 
			// Index 9 is read below, so each line needs at least ten fields.
			alertObject.GetComponent<ObjectDetails>().objectName = lineData[0];
			alertObject.GetComponent<ObjectDetails>().objectType = lineData[7];
			alertObject.GetComponent<ObjectDetails>().comments = lineData[9];
			
			
			
			
		
		}
	}

	
	
	// Update is called once per frame
	void Update () {

	}
}
