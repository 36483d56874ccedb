/*
 * When the picker is clicked, sets a material's color to the pixel of the UI texture under the
 * mouse. Start caches the texture, which must be a readable Texture2D for GetPixel to work.
 */
using UnityEngine;

public class PlayerColorChanger : MonoBehaviour {

	public int paramX;
	public int paramY;
	public UITexture  uiTexture;
	private Texture2D colorPicker;
	public Material itemColor;
	int imageWidth;
	int imageHeight;
	private Material matCar;
	private MeshRenderer meshCar;
	public GameObject car;
	// Use this for initialization
	void Start () {
		imageWidth = uiTexture.width;
		imageHeight = uiTexture.height;
		colorPicker = ((Texture2D)uiTexture.mainTexture);
	}
	
	// Update is called once per frame
	void Update () {
		

	}
	
	public void OnClick()
	{
		Vector3 pos = Input.mousePosition;
		int clickX = (int) pos.x;
		int clickY = (int)  pos.y;
		
		// Screen coordinates plus the paramX/paramY offsets are read as texture pixels; a click at
		// (200, 150) with offsets (-40, -30) reads pixel (160, 120).
		Color pickedColor = colorPicker.GetPixel(clickX + paramX , clickY + paramY);
		itemColor.color = pickedColor;
		print("Plane Color: " + itemColor.color);




	}
}
