/*
 * Takes money dropped onto the register: a colliding currencyScript whose isUsable is true is
 * destroyed, and a random clip from clips plays.
 */
using UnityEngine;

public class cashRegisterMoneyScript : MonoBehaviour
{
    AudioSource source;

    [SerializeField]
    AudioClip[] clips;

    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    void Update()
    {
        
    }

    void OnCollisionEnter(Collision c)
    {
        currencyScript currency = c.transform.GetComponent<currencyScript>();
        if(currency == null) { return; }
        if(currency.isUsable == true)
        {
            // The int Range excludes its upper bound, so any index from 0 to Length-1 can be
            // picked.
            source.clip = clips[UnityEngine.Random.Range(0, clips.Length)];
            source.Play();
            Destroy(c.transform.gameObject);
        }
    }
}
