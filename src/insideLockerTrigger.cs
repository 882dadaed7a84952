/*
 * Breaks the whole locker when Evil Charlie reaches its inside trigger while chasing or searching.
 * The sound is detached first so it survives the Destroy of the root object.
 */
using UnityEngine;

public class insideLockerTrigger : MonoBehaviour{
    
    AudioSource source;
    
    // Start is called before the first frame update
    void Start(){
	    source = GetComponentInChildren<AudioSource>();
    }

    private void OnTriggerEnter(Collider other){
	    if (other.transform.name == "Evil Charlie"){
		    if (evilCharlieAI.instance.behavior == evilCharlieAI.Behaviors.chase || evilCharlieAI.instance.behavior == evilCharlieAI.Behaviors.searching){
			    source.transform.parent = null;
			    source.Play();
			    Instantiate(Resources.Load<GameObject>("Particles/Metal Break"), transform.position, Quaternion.identity);
			    Destroy(transform.root.gameObject);
		    }
	    }
    }
    
    /// <summary>
    /// Repeats the enter check on each physics step of overlap, so the locker still breaks if
    /// Charlie was already inside when his behavior switched to chase or searching.
    /// </summary>
    private void OnTriggerStay(Collider other){
	    if (other.transform.name == "Evil Charlie"){
		    if (evilCharlieAI.instance.behavior == evilCharlieAI.Behaviors.chase || evilCharlieAI.instance.behavior == evilCharlieAI.Behaviors.searching){
			    source.transform.parent = null;
			    source.Play();
			    Instantiate(Resources.Load<GameObject>("Particles/Metal Break"), transform.position, Quaternion.identity);
			    Destroy(transform.root.gameObject);
		    }
	    }
    }
    
}
