/*
 * Runs the take-out-trash event. Initiate resets the counters and spawns trashbags one by one.
 * This trigger then counts and destroys each loose bag thrown in, until every spawned bag is in.
 * Dead rats thrown in are destroyed as well and can end the garbage event. Nothing is taken while
 * isActive is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class trashSystemScript : MonoBehaviour
{
    public static trashSystemScript instance;
	public bool isActive;
    public int totalTrashbags;
    public int trashIndex;
    bool isSpawning;

    // Misc
    [SerializeField] GameObject trashSpawnLocation;
    [SerializeField] AudioSource trashThrowSound;
    [SerializeField] AudioClip[] trashClips;

    void Awake()
    {
        instance = this;
    }

	public void Initiate(){
		totalTrashbags = 0;
        trashIndex = 0;
		isActive = true;
		// isSpawning is only set once the coroutine starts, and it blocks completion until the
		// last bag exists.
		StartCoroutine(SlowerSpawn());
	}

    IEnumerator SlowerSpawn()
    {
        isSpawning = true;
        // The bound is re-rolled on each pass, from 2 to 4. Passes 0 and 1 always run, pass 2 runs
        // on a roll of 3 or 4, and pass 3 only on 4, giving 2 to 4 bags in all.
        for(int i = 0; i < Random.Range(2, 5); i++)
        {
            // The delay comes before each bag, so the first bag appears 0.5 s after Initiate and
            // the last about 1 to 2 s after.
            yield return new WaitForSeconds(0.5f);
            totalTrashbags++;
            Instantiate(Resources.Load<GameObject>("Trashbag"), trashSpawnLocation.transform.position, Random.rotation);
        }
        isSpawning = false;
    }

    void OnTriggerEnter(Collider other){
		if(isActive == true)
        {			
            trashbagScript trashbag = other.transform.GetComponent<trashbagScript>();
            // Bags that are parented to another transform are skipped; only a bag with no parent
            // is counted and destroyed.
            if(trashbag != null
                && trashbag.transform.parent == null)
            {
                trashIndex++;
                trashThrowSound.clip = trashClips[Random.Range(0, trashClips.Length)];
                trashThrowSound.Play();
                Destroy(other.transform.gameObject);
                // totalTrashbags still grows while bags spawn, so the event finishes only with the
                // last bag once spawning is over.
                if(trashIndex >= totalTrashbags && !isSpawning)
                {
                    isActive = false;
                    restaurantEventSystem.instance.CompleteEvent();
                }
            }

            ratbertScript ratbert = other.transform.GetComponent<ratbertScript>();
            // Only dead rats are taken; any dead rat is thrown away, and one thrown out during the
            // garbage overflow finishes that event.
            if (ratbert != null && ratbert.dead == true)
            {
                if(restaurantEventSystem.instance.lastEvent == restaurantEventSystem.Events.garbage)
                {
                    isActive = false;
                    restaurantEventSystem.instance.CompleteEvent();
                }
                trashThrowSound.clip = trashClips[Random.Range(0, trashClips.Length)];
                trashThrowSound.Play();
                Destroy(other.transform.gameObject);
            }
        }
    }
}
