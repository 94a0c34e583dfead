// Stand-in for the Unity engine: namespaces that some scripts name in a using directive and
// never call (they only need to exist).
namespace UnityEngine { public sealed class GraphicsBuffer { } }
namespace UnityEngine.Audio { sealed class AudioMixer { } }
namespace UnityEngine.Playables { sealed class PlayableDirector { } }
namespace UnityEngine.TextCore { sealed class FaceInfo { } }
namespace UnityEngine.SocialPlatforms.Impl { sealed class Score { } }
