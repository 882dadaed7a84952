using UnityEngine;

/// <summary>
/// Opens a door whenever anything tagged Customer enters the trigger.
/// </summary>
public class customerBathroomDoorTrigger : MonoBehaviour
{
    [SerializeField]
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.transform.tag == "Customer")
        {
            anim.SetTrigger("Open");
        }
    }
}
