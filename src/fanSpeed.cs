using UnityEngine;

public class fanSpeed : MonoBehaviour
{

	Animator anim;

	public bool slowFan;

	// Start is called before the first frame update
	void Start()
	{
		anim = GetComponent<Animator>();
		// Each fan gets its own speed between 0.85 and 1.25; slowFan replaces it with 0.28.
		anim.speed = Random.Range(0.85f, 1.25f);

		if (slowFan == true)
        {
			anim.speed = 0.28f;
		}
	}
}
