/*
 * Start and Update are empty, so the component has no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class game_othe_1stloading : MonoBehaviour
{
	public void Start () {
	}

	public void Update () {
	}
}
