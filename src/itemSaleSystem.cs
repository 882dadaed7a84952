/*
 * Runs a sell point. Loose objects dropped into its trigger are sold at once through SellItem,
 * while objects in the items list are spun in place and paid out together by SellItems. Each sale
 * pays the object's IValue value or a random 1 to 3, spawns a dollar effect and adds to a sold
 * count saved under "totalsolditems", which caps trigger sales. Update also eases currentItem
 * toward the slot at placedItemIndex during a 0.35 second window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class itemSaleSystem : MonoBehaviour
{
    [SerializeField] public List<GameObject> items;
    [SerializeField] GameObject[] itemPositions;

    /// <summary>
    /// Index into itemPositions for the slot currentItem moves to; SellItems resets it to 0.
    /// </summary>
    public int placedItemIndex;

    GameObject currentItem;
    [SerializeField] AudioSource saleSound;
    /// <summary>
    /// Saved sale count. Only trigger sales are limited by it, at 7, and a load with 10 or more
    /// closes the trigger entirely.
    /// </summary>
    int totalSoldItems;

    float lerpTimer;
    bool isLerp;
    public bool isOpen;

    /// <summary>
    /// Set in every Awake, so the most recently awakened instance is the one other scripts reach.
    /// </summary>
    public static itemSaleSystem instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        totalSoldItems = FileBasedPrefs.GetInt("totalsolditems", 0);
        // Example: a saved count of 10 sets isOpen to false, so the trigger ignores objects
        // silently. A count of 7 to 9 keeps it open, but every drop gets the too-many popup.
        if (totalSoldItems >= 10)
        {
            isOpen = false; 
        }
        else
        {
            isOpen = true;
        }

        lerpTimer = 0.35f;
    }

    // Update is called once per frame
    void Update()
    {
        if (isLerp)
        {
            lerpTimer -= Time.deltaTime;
            // A factor of deltaTime times 12 closes about a fifth of the remaining gap per frame
            // at 60 fps. After the 21 frames of the 0.35 second window, about 1% of the gap is
            // left.
            currentItem.transform.position = Vector3.Slerp(currentItem.transform.position,
                itemPositions[placedItemIndex].transform.position, Time.deltaTime * 12f);
            currentItem.transform.rotation = Quaternion.Slerp(currentItem.transform.rotation,
                itemPositions[placedItemIndex].transform.rotation,
                Time.deltaTime * 12f);
        }

        // This check runs every frame regardless of isLerp, but the timer only drops while
        // lerping, so this just ends the window and rearms it for the next item.
        if (lerpTimer <= 0f)
        {
            isLerp = false;
            lerpTimer = 0.35f;
        }

        if (items.Count > 0)
        {
            foreach (GameObject item in items)
            {
                Vector3 rot = item.transform.localEulerAngles;
                // Adds 0.8 degrees per frame, so the spin speed depends on frame rate.
                rot.y += 0.8f;
                item.transform.localEulerAngles = rot;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only loose objects are sold; anything with a parent, the player, tutorial-tagged objects
        // and the listed scene props are ignored.
        if (other.transform.parent == null && isOpen && other.transform.name != "Main Character" &&
            other.transform.tag != "tut" && other.transform.name != "Steal n Sell Radio" &&
            other.transform.name != "SellBasket" && other.transform.name != "Cube (6)")
        {
            // Example: with 6 sold, the object is sold and the count becomes 7, so the next drop
            // gets the popup.
            if (totalSoldItems < 7)
            {
                SellItem(other);
            }
            else
            {
                switch (progressManager.instance.language)
                {
                    case "English":
                        GameManagement.UtilityScript.ContextPopup("Selling Items",
                            "You've sold too many items today, they're gonna call the cops");
                        break;
                    case "Spanish":
                        GameManagement.UtilityScript.ContextPopup("Venta de objetos",
                            "Hoy has vendido demasiadas cosas; van a llamar a la policía.");
                        break;
                    case "Portuguese":
                        GameManagement.UtilityScript.ContextPopup("Vendendo itens",
                            "Você vendeu itens demais hoje, vão chamar a polícia");
                        break;
                    case "Russian":
                        GameManagement.UtilityScript.ContextPopup("Продажа товаров",
                            "Сегодня вы продали слишком много товаров. Кто-то звонит в полицию.");
                        break;
                    case "French":
                        GameManagement.UtilityScript.ContextPopup("Vente d'objets",
                            "Tu as vendu trop d'objets aujourd'hui, attends-toi à voir débarquer la police");
                        break;
                    case "Turkish":
                        GameManagement.UtilityScript.ContextPopup("Nesneleri Satmak",
                            "Bugün çok fazla nesne sattın, polisleri çağıracaklar");
                        break;
                    case "Simplified Chinese":
                        GameManagement.UtilityScript.ContextPopup("出售物品", "今天卖的东西太多了，他们要喊警察了");
                        break;
                    case "Traditional Chinese":
                        GameManagement.UtilityScript.ContextPopup("賣東西", "你今天賣太多東西了，他們會叫警察來");
                        break;
                    case "Korean":
                        GameManagement.UtilityScript.ContextPopup("아이템 판매", "오늘 아이템을 어찌나 많이 팔았는지 누가 경찰에 신고할 정도입니다.");
                        break;
                    case "Japanese":
                        GameManagement.UtilityScript.ContextPopup("アイテムを売る", "今日は売れすぎました。これ以上は警察に通報されます");
                        break;
                    case "Italian":
                        GameManagement.UtilityScript.ContextPopup("Vendita oggetti", "Hai venduto troppi oggetti oggi, chiameranno la polizia.");
                        break;
                    case "German":
                        GameManagement.UtilityScript.ContextPopup("Gegenstände verkaufen", "Du hast heute schon zu viel verkauft, bald rufen sie noch die Polizei.");
                        break;
                    case "Polish":
                        GameManagement.UtilityScript.ContextPopup("Sprzedaż przedmiotów", "Masz dziś na koncie zbyt dużo sprzedanych przedmiotów, wezwą gliny.");
                        break;
                }
            }
        }
    }

    IEnumerator DelayCount()
    {
        // 0.351 seconds is just past the 0.35 second lerp window, so the slot index advances only
        // after the current item's move has ended.
        yield return new WaitForSeconds(0.351f);
        placedItemIndex += 1;
    }

    public void SellItem(Collider other)
    {
        var val = other.GetComponent<IValue>();
        if (val == null)
        {
            // Random.Range with int arguments excludes the upper bound, so objects without IValue
            // pay 1, 2 or 3.
            playerHudScript.instance.AddMoney(Random.Range(1, 4));
        }
        else
        {
            playerHudScript.instance.AddMoney(val.value);
        }

        Instantiate(Resources.Load<GameObject>("Particles/Dollars"), other.transform.position, Quaternion.identity);

        totalSoldItems++;
        print("Sold Item: " + other.transform.name);
        FileBasedPrefs.SetInt("totalsolditems", totalSoldItems);
        Destroy(other.transform.gameObject);
        saleSound.Play();
    }

    public void SellItems()
    {
        if (items.Count > 0)
        {
            // Unlike the trigger path, no sold-count limit is checked here, and every listed item
            // adds to totalSoldItems.
            for (int i = 0; i < items.Count; i++)
            {
                var val = items[i].GetComponent<IValue>();
                if (val == null)
                {
                    playerHudScript.instance.AddMoney(Random.Range(1, 4));
                }
                else
                {
                    playerHudScript.instance.AddMoney(val.value);
                }
            }

            currentItem = null;
            placedItemIndex = 0;

            foreach (GameObject item in items)
            {
                Instantiate(Resources.Load<GameObject>("Particles/Dollars"), item.transform.position, Quaternion.identity);
                totalSoldItems++;
                Destroy(item);
            }

            FileBasedPrefs.SetInt("totalsolditems", totalSoldItems);
            items.Clear();
            saleSound.Play();
        }
    }
}
