using UnityEngine;
using System.Collections;

public class LoadMenu : MonoBehaviour
{
	public Texture2D LoadingPage;
	
	// Use this for initialization
	public IEnumerator Start ()
	{
		AsyncOperation async = Application.LoadLevelAsync (0);
		yield return async;
	}
	
	// Update is called once per frame
	public void Update ()
	{
	
	}
	
	public void OnGUI()
	{
		GUI.DrawTexture(new Rect(0f,0f,Screen.width,Screen.height),LoadingPage);
	}
	
}
