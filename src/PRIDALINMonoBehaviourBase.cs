using UnityEngine;

//PRIDALIN_MonobehaviourBase
public partial class PRIDALINMonoBehaviourBase : MonoBehaviour {
    /// <summary>
    /// For Getting gameobject
    /// </summary>
    [HideInInspector]
    public GameObject m_GameObject {
        get {
            if (__gameobject == null) {
                __gameobject = gameObject;
            }
            return __gameobject;
        }
    }
    private GameObject __gameobject;

    /// <summary>
    /// For getting Transform
    /// </summary>
    [HideInInspector]
    public Transform m_Transform {
        get {
            if (__transform == null) {
                __transform = transform;
            }
            return __transform;
        }
    }
    private Transform __transform = null;

    /// <summary>
    /// To get RigidBody
    /// </summary>
    [HideInInspector]
    public Rigidbody m_Rigidbody {
        get {
            if (__rigidbody == null) {
                __rigidbody = GetComponent<Rigidbody>();
            }
            return __rigidbody;
        }
    }
    private Rigidbody __rigidbody = null;

    /// <summary>
    /// To Collider
    /// </summary>
    [HideInInspector]
    public Collider m_Collider {
        get {
            if (__collider == null) {
                __collider = GetComponent<Collider>();
            }
            return __collider;
        }
    }
    private Collider __collider;

    public void AssignParent(Transform p) {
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

    public void Translate(Vector3 deltaPosition) {
        m_Transform.Translate(deltaPosition);
    }

}
