/*
 * FadeIn puts a one-pixel texture of the given colour into a GUITexture on painFadeObj, then
 * DoFade lowers the alpha of this object's GUITexture from 1 to 0 over fadeLength seconds and
 * destroys this object and its texture.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;


public class PainFade : MonoBehaviour {
	
	[HideInInspector]
	public GameObject painFadeObj;

	public void FadeIn(Color color, float fadeLength){
		Texture2D texture = new Texture2D(1, 1);
		texture.SetPixel(0, 0, color);
		texture.Apply();


		painFadeObj.layer = 14;
		painFadeObj.AddComponent<GUITexture>();
		painFadeObj.transform.position = new Vector3(0.5f, 0.5f, 1000.0f);
		painFadeObj.guiTexture.texture = texture;
		
		StartCoroutine(DoFade(fadeLength, true));
	}
	
	private IEnumerator DoFade(float fadeLength, bool destroyTexture){
		Vector4 tempColorVec = guiTexture.color;
		tempColorVec.w = 0;
		guiTexture.color = tempColorVec;
		
		float time = 0;
		
		while(time < fadeLength){
			time += Time.deltaTime;
			
			// InverseLerp(fadeLength, 0, time) falls from 1 to 0 as time grows; e.g. fadeLength
			// 0.5 at time 0.25 gives 0.5.
			tempColorVec.w = Mathf.InverseLerp(fadeLength, 0, time);
			guiTexture.color = tempColorVec;
			yield return 0;	
		}
		
		Destroy(gameObject);
		
		if(destroyTexture){
			Destroy(guiTexture.texture);
		}
	}
}
