// Stand-in for the Unity engine's UnityEngine.UI, UnityEngine.SceneManagement and
// UnityEngine.SocialPlatforms namespaces, which some scripts import and none use.
namespace UnityEngine.UI
{
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.SocialPlatforms
{
}
