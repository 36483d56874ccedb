/*
 * Picks one random clip from dance_1 to dance_3 at Awake (the int Random.Range excludes 4) and
 * plays it on every child's Animation, so all children share the same dance.
 */
using UnityEngine;

public class DancingGirlsManager : MonoBehaviour {

    void Awake()
	{
		startDancing ();
	}
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void startDancing()
	{
		int genRandIndex = Random.Range (1, 4);
		for(int i = 0 ; i < transform.childCount; i++)
		{
			GameObject girl = transform.GetChild (i).gameObject;
			girl.GetComponent<Animation>().Play ("dance_"+genRandIndex);
		}
	}
}
