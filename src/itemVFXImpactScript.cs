using UnityEngine;

public class itemVFXImpactScript : MonoBehaviour
{
	public string splatName;

	private Rigidbody rb;

	// Start is called before the first frame update
	void Start()
	{
		rb = transform.GetComponent<Rigidbody>();
	}

	private void OnCollisionEnter(Collision hit)
    {
		//simple, but effective
        if (hit.relativeVelocity.sqrMagnitude > 0.5f)
        {
			// Spawns only above a squared speed of 0.5, about 0.71 units per second; "Particles/"
			// plus splatName must exist under a Resources folder.
			Instantiate(Resources.Load("Particles/" + splatName), hit.contacts[0].point, Quaternion.identity);
        }

	}

}
