// Stand-in for iTweenPath, the iTween path editor component; used only as a field type.
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
}
