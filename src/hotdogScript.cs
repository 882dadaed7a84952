/*
 * Simulates a hotdog on a heat source. While cooking is true, cookLevel grows by frame time, and
 * after 20 seconds the mesh switches to cookedMat. While isBurning is true, burnTimer counts down
 * from 3, then burntMat is applied and burnt is set. The grease particles and fry sound run
 * whenever either flag is set and stop when both are clear.
 */
using UnityEngine;

public class hotdogScript : MonoBehaviour {
	public float cookLevel;
	public bool cooking;
	public bool cooked;
	[SerializeField] ParticleSystem grease;
	[SerializeField] AudioSource frySound;
	[SerializeField] Material cookedMat;
	[SerializeField] Material burntMat;
	[HideInInspector] public bool burnt;
	[HideInInspector] public bool isBurning;
	MeshRenderer mr;
	bool finished;
	[SerializeField] public GameObject ketchup;
	[SerializeField] public GameObject mustard;
	public float burnTimer;
	
    // Start is called before the first frame update
    void Start(){
	    mr = GetComponent<MeshRenderer>();
	    burnTimer = 3f;
    }

    // Update is called once per frame
    void Update(){
	    if (cooking){
		    cookLevel += Time.deltaTime;
		    // This fires once: finished blocks repeats, and burnt keeps a burnt hotdog from
		    // turning cooked.
		    if (cookLevel >= 20f && !finished && !burnt){
			    finished = true;
			    cooked = true;
			    mr.material = cookedMat;
		    }
		    if (!grease.isPlaying){
			    grease.Play();
		    }
		    if (!frySound.isPlaying){
			    frySound.Play();
		    }
	    }
	    else if (!isBurning){
		    if (grease.isPlaying){
			    grease.Stop();
		    }
		    if (frySound.isPlaying){
			    frySound.Stop();
		    }
	    }

	    if (isBurning){
		    if (!grease.isPlaying){
			    grease.Play();
		    }
		    if (!frySound.isPlaying){
			    frySound.Play();
		    }
		    burnTimer -= Time.deltaTime;
		    if (burnTimer <= 0f){
			    finished = true;
			    mr.material = burntMat;
			    burnt = true;
		    }
	    }
	    
    }

    public void BeginCooking(){
	    cooking = true;
    }
}
