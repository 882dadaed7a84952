/*
 * Runs one delivery event: StartDeliver spawns one to three boxes half a second apart, and Update
 * reports completion to the parent restaurantEventSystem once boxCount reaches the box total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class deliveryEventScript : MonoBehaviour
{
    public bool isActive;
    restaurantEventSystem res;
    public int boxes;
    public int boxCount;
    [SerializeField] private AudioSource deliveryBell;

    void Start()
    {
        res = GetComponentInParent<restaurantEventSystem>();
    }

    void Update()
    {
        if ((isActive)&&(boxCount >= boxes))
        {
            FinishDelivery();
        }
    }

    public void StartDeliver()
    {
        // Ignored while a delivery is already running, so overlapping calls can't restart the
        // count.
        if (!isActive)
        {
            boxCount = 0;
            isActive = true;
            StartCoroutine(BoxSpawn());
            Debug.Log("Starting Delivery");
            deliveryBell.Play();
        }
    }

    public void FinishDelivery()
    {
        isActive = false;
        boxes = 0;
        boxCount = 0;
        res.CompleteEvent();
        Debug.Log("Finishing Delivery");
    }

    IEnumerator BoxSpawn()
    {
        // This line runs before the coroutine's first yield, so boxes is set before StartDeliver
        // returns, and Update never sees the 0 left by FinishDelivery while the event is active.
        boxes = Random.Range(1,4);
        Debug.Log("Delivery Count: " + boxes);
        for (int i = 0; i < boxes; i++)
        {
            yield return new WaitForSeconds(0.5f);
            Instantiate(Resources.Load("Restaurant Items/Delivery Box"),transform.position,Quaternion.identity);
        }
    }
}
