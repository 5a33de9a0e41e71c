using UnityEngine;

public class ShopManager : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Loads the scene by name, so a scene called "Home" must be in the build settings.
	/// </summary>
	public void Back(){
		Application.LoadLevel("Home");
	}
}
