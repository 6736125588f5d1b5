// Placeholders for the namespaces that the scripts name in their usings and never call.
namespace UnityEngine.Audio { internal class AudioMixer { } }
namespace UnityEngine.SceneManagement { internal class SceneManager { } }
namespace PathologicalGames { internal class PoolManager { } }
