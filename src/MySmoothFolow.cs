using UnityEngine;

/// <summary>
/// The garage camera's component; selectCar only looks it up.
/// </summary>
[System.Serializable]
public class MySmoothFolow : MonoBehaviour
{
}
