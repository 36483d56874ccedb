// Stand-in for the ad plug-in's AdConstants (ads are not rebuilt here): the state the ad manager
// reads.
public class AdConstants
{
	public enum States
	{
		None,
		OnPause
	}

	public static States currentState = States.None;
}
