// Stand-in for the third-party KGFTouch touch component, which CarControlRemote looks up by name
// and switches off and on; it needs no member of its own here.
using UnityEngine;

public class KGFTouch : MonoBehaviour
{
}
