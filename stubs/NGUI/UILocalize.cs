// Stand-in for NGUI's UILocalize: the key whose text Localization puts on this object's UILabel.
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	public string key;
}
