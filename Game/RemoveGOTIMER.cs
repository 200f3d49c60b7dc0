using UnityEngine;

public class RemoveGOTIMER : MonoBehaviour
{
	// Use this for initialization
	
	public void Start ()
	{
	}
}
