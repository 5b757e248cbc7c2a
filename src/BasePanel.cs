using UnityEngine;

/// <summary>
/// The base of the game's screens.
/// </summary>
public class BasePanel : MonoBehaviour
{
}
