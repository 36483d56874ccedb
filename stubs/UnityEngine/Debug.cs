// Stand-in for the Unity engine's Debug: Log writes to the console and keeps the line in
// EngineHost.log for the host to read.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message)
		{
			string line = "" + message;
			EngineHost.log.Add (line);
			if (EngineHost.echo)
				System.Console.WriteLine (line);
		}
	}
}
