/*
 * Stretches the attached GUITexture over the full screen each frame; BorderEffect grows its bottom
 * border by 10 pixels and wraps to 0 past screen width.
 */
using UnityEngine;

public class Scaling : MonoBehaviour
{
		
		private GUITexture myGUITexture;
	
		public int LEFT;

	private void Awake(){
				myGUITexture = gameObject.GetComponent("GUITexture") as GUITexture;
				}

		private void Update ()
		{
				myGUITexture.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
				}

		private void BorderEffect(){
			LEFT += 10;
			
			if (LEFT > Screen.width) {
					LEFT = 0;		
			}
	 		myGUITexture.border = new RectOffset (0, 0, 0, LEFT);
		}
}
