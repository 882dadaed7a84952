using System.Collections.Generic;
using UnityEngine;

public class pawnShopScript : MonoBehaviour
{
    public static pawnShopScript instance;

    [SerializeField] public List<GameObject> pawnItemPositions;
    int pawnPlacementIndex = 0;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Each item takes the next slot. Adding more items than there are positions makes the index go
    /// out of range.
    /// </summary>
    public void AddPawnItems(GameObject item)
    {
        Instantiate(item, pawnItemPositions[this.pawnPlacementIndex].transform.position, Quaternion.identity);
        this.pawnPlacementIndex++;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
