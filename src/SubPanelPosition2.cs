/*
 * After a half-second delay, detaches the panel and its first child, sets the panel's scale to its
 * z value on every axis, and puts both back under their former parents. The clip range is left
 * unchanged.
 */
using UnityEngine; 


public class SubPanelPosition2 : MonoBehaviour {


	public enum ScreenDirection{horizontal,vertical}; 
	
	private Transform parent;
	private Transform child;
	private float ScaleSize;
	private float rateX;
	private float rateY;
	private UIPanel PanelScript;
	
	
	void Start () {
		
		Invoke("SetPanel",0.5f);
	                           
	}
	
	void SetPanel(){
		
		parent=transform.parent;
		child=transform.GetChild(0);
		PanelScript=GetComponent<UIPanel>();
		
		transform.parent=null;
		// Reparenting through transform.parent keeps world scale, so the detached child keeps its
		// size while the panel is rescaled.
		child.parent=null;
		rateX=transform.localScale.x/transform.localScale.z;
		rateY=transform.localScale.y/transform.localScale.z;
		ScaleSize=transform.localScale.z;
			
		transform.localScale=new Vector4(ScaleSize,ScaleSize,ScaleSize,ScaleSize);
		transform.parent=parent;
		child.parent=transform;
		
		
	}
	
	
	
}
