using UnityEngine;

/// <summary>
/// The details of one alert object, shown in the UI panel when GaiaObjects selects it.
/// </summary>
public class ObjectDetails : MonoBehaviour {

	public string objectName;
	public string comments;
	public string objectType;
}
