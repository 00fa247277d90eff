/*
 * Base MonoBehaviour that caches its GameObject, Transform, Rigidbody and Collider lazily on first
 * access. It also offers thin setters for parent, position, rotation, active state and
 * translation, all of which go through the cached Transform or GameObject.
 */
using UnityEngine;

//PRIDALIN_MonobehaviourBase
public class PRIDALINMonoBehaviourBase : MonoBehaviour {
    /// <summary>
    /// For Getting gameobject
    /// </summary>
    [HideInInspector]
    public GameObject m_GameObject {
        get {
            // Unity's overloaded == also treats a destroyed object as null, so the getter fetches
            // the reference again in that case.
            if (cachedGameObject == null) {
                cachedGameObject = gameObject;
            }
            return cachedGameObject;
        }
    }
    private GameObject cachedGameObject;

    /// <summary>
    /// For getting Transform
    /// </summary>
    [HideInInspector]
    public Transform m_Transform {
        get {
            if (cachedTransform == null) {
                cachedTransform = transform;
            }
            return cachedTransform;
        }
    }
    private Transform cachedTransform = null;

    /// <summary>
    /// To get RigidBody
    /// </summary>
    [HideInInspector]
    public Rigidbody m_Rigidbody {
        get {
            // With no Rigidbody attached the cache stays null, so every access calls GetComponent
            // again and returns null.
            if (cachedRigidbody == null) {
                cachedRigidbody = GetComponent<Rigidbody>();
            }
            return cachedRigidbody;
        }
    }
    private Rigidbody cachedRigidbody = null;

    /// <summary>
    /// To Collider
    /// </summary>
    [HideInInspector]
    public Collider m_Collider {
        get {
            // The Collider getter works the same way: with no Collider attached it looks again on
            // every access.
            if (cachedCollider == null) {
                cachedCollider = GetComponent<Collider>();
            }
            return cachedCollider;
        }
    }
    private Collider cachedCollider;

    public void AssignParent(Transform p) {
        // Assigning parent this way keeps the world position, and the local values change to
        // match.
        m_Transform.parent = p;
    }

    public void DetachFromParent() {
        m_Transform.parent = null;
    }

    public void AssignLocalPosition(Vector3 localposition) {
        m_Transform.localPosition = localposition;
    }

    public void AssignPosition(Vector3 position) {
        m_Transform.position = position;
    }

    public void AssignLocalEulers(Vector3 localeulers) {
        m_Transform.localEulerAngles = localeulers;
    }

    public void AssignEulers(Vector3 eulers) {
        m_Transform.eulerAngles = eulers;
    }

    public void AssignLocalRotation(Quaternion localrotation) {
        m_Transform.localRotation = localrotation;
    }

    public void AssignRotation(Quaternion rotation) {
        m_Transform.rotation = rotation;
    }

    public void SetGameObjectActive(bool active) {
        m_GameObject.SetActive(active);
    }

    /// <summary>
    /// Translate defaults to local space, so deltaPosition follows the object's own axes.
    /// </summary>
    public void Translate(Vector3 deltaPosition) {
        m_Transform.Translate(deltaPosition);
    }

}
