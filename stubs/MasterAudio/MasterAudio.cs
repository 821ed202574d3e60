// Stand-in for the Master Audio sound package (namespace DarkTonic.MasterAudio). The game's files
// only import the namespace and call none of its members, so it holds just the package's sound
// manager component, with no members.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
    }
}
