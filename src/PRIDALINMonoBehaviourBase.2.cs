using UnityEngine;

/// <summary>
/// Empty base that serves as the type constraint for PRIDALINSingleton.
/// </summary>
public partial class PRIDALINMonoBehaviourBase : MonoBehaviour
{
}
