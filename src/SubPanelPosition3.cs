/*
 * After a half-second delay, multiplies the panel clip range's x and width by AdjustGui.xScale and
 * its y and height by AdjustGui.yScale.
 */
using UnityEngine; 


public class SubPanelPosition3 : MonoBehaviour {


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
		PanelScript=GetComponent<UIPanel>();
		// Example: with xScale 1.5, a clip width of 400 becomes 600.
		PanelScript.clipRange=new Vector4(PanelScript.clipRange.x*AdjustGui.xScale,PanelScript.clipRange.y*AdjustGui.yScale,
		                                  PanelScript.clipRange.z*AdjustGui.xScale,PanelScript.clipRange.w*AdjustGui.yScale);
	}
	
	
	
}
