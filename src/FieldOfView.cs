using UnityEngine;

/// <summary>
/// Required by Player; nothing calls a member of it.
/// </summary>
public class FieldOfView : MonoBehaviour
{
}
