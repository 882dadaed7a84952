/*
 * Starts a coroutine that waits two seconds and then does nothing more; whatsGoingOn is never
 * read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class burgerBarnManagerScript : MonoBehaviour
{
    [SerializeField] private AudioSource whatsGoingOn;
    
    void Start()
    {
        StartCoroutine(Scene());
    }
    void Update()
    {
        
    }
    private IEnumerator Scene()
    {
        yield return new WaitForSeconds(2f);
    }

}
