using UnityEngine;

// ont for destroy particle when game antiLaging optionStart.
[System.Serializable]
public class game_othe_antiLag : MonoBehaviour
{
	/// <summary>
	/// The flag is set to 0 right before it is read, so this object is never destroyed here.
	/// </summary>
	public void Start () {
		PlayerPrefs.SetInt("antiLag",0);
		if (PlayerPrefs.GetInt("antiLag") == 1)
			Destroy (gameObject);
	}
}
