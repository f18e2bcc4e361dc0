using UnityEngine;

/// <summary>
/// 顾客座位探针辅助脚本.
/// </summary>
public class Probe_Helper_Seat : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
