// Stand-in for the Unity engine's UnityEngine.UI and UnityEngine.SceneManagement namespaces,
// which some scripts import and none use.
namespace UnityEngine.UI
{
}

namespace UnityEngine.SceneManagement
{
}
