/*
 * After a half-second delay, detaches the panel and its first child, scales the clip range by the
 * panel's x and y scale over its z scale, and sets the scale to z on every axis. It then puts both
 * back in their former places in the hierarchy.
 */
using UnityEngine; 


public class SubPanelPosition : MonoBehaviour {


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
		child.parent=null;
		// Example: scale (2,1,1) gives rateX 2, a 100-wide clip range becomes 200, and the scale
		// becomes (1,1,1).
		rateX=transform.localScale.x/transform.localScale.z;
		rateY=transform.localScale.y/transform.localScale.z;
		ScaleSize=transform.localScale.z;
			PanelScript.clipRange=new Vector4(PanelScript.clipRange.x*rateX,PanelScript.clipRange.y*rateY,
			                                  PanelScript.clipRange.z*rateX,PanelScript.clipRange.w*rateY);
			
		transform.localScale=new Vector4(ScaleSize,ScaleSize,ScaleSize,ScaleSize);
		transform.parent=parent;
		child.parent=transform;
		
		
	}
	
	
	
}
