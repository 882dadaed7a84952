/*
 * Makes a collectible token that is removed for good once picked up. Start builds a save key from
 * the scene and object names and deletes the coin if that key is already 1. Touching it as the
 * player adds one token, stores the key, plays the pickup sound, runs any inspector event and
 * shows a popup in the current language. The object is destroyed once the sound clip ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class burgerCoinScript : MonoBehaviour
{
    [SerializeField] private GameObject coin;
    private AudioSource source;
    public string playerPrefId;
    private bool collected;
    [Header("Optional Events")]
    [SerializeField] private UnityEngine.Events.UnityEvent postCollectionAction;

    private void Start()
    {
        source = GetComponent<AudioSource>();
        // The key is built here and replaces any inspector value. Two coins with the same name in
        // one scene, e.g. "City"+"Coin", share one key and count as one.
        playerPrefId = SceneManager.GetActiveScene().name + name;
        if(FileBasedPrefs.GetInt(playerPrefId, 0) == 1)
        {
            Destroy(this.gameObject);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.name == "Main Character" && !collected)
        {
            // The flag stops a second trigger in the same frame from adding another token before
            // the collider is destroyed.
            collected = true;
            progressManager.instance.tokens = progressManager.instance.tokens + 1;
            coin.SetActive(false);
            Destroy(GetComponent<BoxCollider>());
            // The key is stored right away, so the coin stays gone on reload even if the delayed
            // destroy never runs.
            FileBasedPrefs.SetInt(playerPrefId, 1);
            source.Play();
            StartCoroutine(DestroyDelay());
            if(postCollectionAction != null)
            {
                postCollectionAction.Invoke();
            }
            // A language not in this list still gets the token, but no popup is shown.
            switch (progressManager.instance.language)
            {
                case "English":
                    GameManagement.UtilityScript.ContextPopup("Burger Tokens", "You found a token! Use it to upgrade the restaurant!");
                    break;
                case "Spanish":
                    GameManagement.UtilityScript.ContextPopup("Fichas de hamburguesa", "¡Has encontrado una ficha! Úsala para mejorar la hamburguesería" );
                    break;
                case "Portuguese":
                    GameManagement.UtilityScript.ContextPopup("Fichas de hambúrguer", "Você encontrou uma ficha. Use-a para melhorar o restaurante!" );
                    break;
                case "Russian":
                    GameManagement.UtilityScript.ContextPopup("Жетоны бургеров", "Вы нашли жетон! Используйте его, чтобы улучшить ресторан!" );
                    break;
                case "French":
                    GameManagement.UtilityScript.ContextPopup("Jetons Burger", "Tu as trouvé un jeton ! Utilise-le pour améliorer le restaurant!" );
                    break;
                case "Turkish":
                    GameManagement.UtilityScript.ContextPopup("Burger Jetonları", "Bir jeton buldun! Onu restoranı yükseltmek için kullan!" );
                    break;
                case "Simplified Chinese":
                    GameManagement.UtilityScript.ContextPopup("汉堡代币", "你找到了一枚代币！快用它升级餐厅吧");
                    break;
                case "Traditional Chinese":
                    GameManagement.UtilityScript.ContextPopup("漢堡代幣", "你找到一枚代幣了！用它來升級餐廳");
                    break;
                case "Korean":
                    GameManagement.UtilityScript.ContextPopup("버거 토큰", "토큰을 찾았어요! 토큰으로 레스토랑을 업그레이드하세요");
                    break;
                case "Japanese":
                    GameManagement.UtilityScript.ContextPopup("バーガートークン", "トークンを発見！これでレストランアップグレードしよう");
                    break;
                case "Italian":
                    GameManagement.UtilityScript.ContextPopup("Gettoni hamburger", "Hai trovato un gettone! Usalo per migliorare il ristorante!");
                    break;
                case "German":
                    GameManagement.UtilityScript.ContextPopup("Burger-Marken", "Du hast eine Marke gefunden! Benutze sie für ein Upgrade des Restaurants!");
                    break;
                case "Polish":
                    GameManagement.UtilityScript.ContextPopup("Burgerowe żetony", "Udało ci się znaleźć żeton! Użyj go do ulepszenia restauracji!");
                    break;
            }
        }
    }
    private IEnumerator DestroyDelay()
    {
        // Waits the clip's length so the pickup sound finishes before the object, and its
        // AudioSource, are destroyed.
        yield return new WaitForSeconds(source.clip.length);
        Destroy(this.gameObject);
    }
}
