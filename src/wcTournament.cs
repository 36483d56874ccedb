/*
 * Declares integer-coded enums and wcTournament, a team list that the world cup screens fill from
 * a shared list by index range.
 */
using System;
using System.Collections;


		public enum AN_Bool : int
		{
			Yes = 0,
			No = 1
		}
		
		public enum AN_InAppType : int
		{
			Consumable = 0,
			NonConsumable = 1,
			Subscription = 2
		}
		
		public enum AN_LicenseRequestResult : int
		{
				RESULT_LICENSED = 0,
				RESULT_RETRY = 1,
				RESULT_NOT_LICENSED = 2,
				ERROR_CHECK_IN_PROGRESS = 3,
				ERROR_INVALID_PACKAGE_NAME = 4,
				ERROR_INVALID_PUBLIC_KEY = 5,
				ERROR_MISSING_PERMISSION = 6,
				ERROR_NON_MATCHING_UID = 7,
				ERROR_NOT_MARKET_MANAGED = 8,
				ERROR_UNKNOWN = 9
		}
		
		public enum AN_CameraCaptureType : int
		{
				Thumbnail = 0,
				FullSizePhoto = 1
		}

[System.Serializable]
public class wcTournament {

public ArrayList wcTeams = new ArrayList();
	void Start () {
	}
	
	void Update () {
	}
	
	/// <summary>
	/// Both ends are inclusive: start 4 and end 7 add four entries. A start above the end adds
	/// none, and an index past the list's count throws ArgumentOutOfRangeException.
	/// </summary>
	public void intialized(ArrayList arr, int start, int end)
	{
		for (int i = start; i <= end; i++)
		{
			wcTeams.Add(arr[i]);
		}
	}
}
