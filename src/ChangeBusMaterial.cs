/*
 * Applies one colour or one texture, chosen by index, to every material in mats. Start applies
 * index 0 for each kind that is enabled.
 */
using UnityEngine;

public class ChangeBusMaterial : MonoBehaviour
{
	public bool useColor;
	public bool  useTexture;
	public Color[] colors;
	public Texture[] textures;
	public Material[] mats;
	// Use this for initialization
	void Start ()
	{
		if (useColor) {
			changeColor (0);
		} 
		if (useTexture) {
			changeTexture (0);
		} 
	}
	
	/// <summary>
	/// The index must be valid in colors, and the same colour goes to all materials.
	/// </summary>
	public void changeColor (int index)
	{
		for (int i = 0; i < mats.Length; i++) {
			mats [i].color = colors [index];
		}
	}

	public void changeTexture (int index) {

		for (int i = 0; i < mats.Length; i++) {
			mats [i].mainTexture = textures [index];
			Debug.Log ("Material Selected:" + index);
		}
	}
}
