// Stand-in for NGUI's UISlider: a value kept between 0 and 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	private float current;

	public float value {
		get { return current; }
		set { current = System.Math.Clamp (value, 0f, 1f); }
	}
}
