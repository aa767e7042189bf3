using UnityEngine;
using CnControls;

public class GoogleTestBanner : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
