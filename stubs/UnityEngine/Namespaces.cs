// Stand-in for engine and asset namespaces that the scripts only import and use nothing from.
namespace UnityEngine.EventSystems
{
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.SocialPlatforms
{
}

namespace UnityStandardAssets.CrossPlatformInput
{
}

namespace PlatformBuild
{
}
