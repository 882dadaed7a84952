/*
 * Sets the text of the Modern UI Pack ButtonManager on this object to the Inspector string for
 * progressManager.instance.language. Awake, Start, OnEnable and the public StartTextCheck each
 * fetch the ButtonManager again and call Delay. Delay starts CoDelay, which assigns buttonText at
 * the end of the frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Michsky.UI.ModernUIPack;

/// <summary>
/// The attribute requires a TextMeshProUGUI, but the code only uses the ButtonManager on the same
/// object; without one, buttonManager is null and the coroutine throws.
/// </summary>
[RequireComponent(typeof(TextMeshProUGUI))]
public class loc_textElementButton : MonoBehaviour
{
    TextMeshProUGUI t;
    /// <summary>
    /// This is fetched again before every Delay call, so a ButtonManager added after Awake is still
    /// picked up.
    /// </summary>
    ButtonManager buttonManager;

    [Header("String Information")]
    [SerializeField]
    public string english;
    [SerializeField]
    public string spanish;
    [SerializeField]
    public string portuguese;
    [SerializeField]
    public string russian;
    [SerializeField]
    public string french;
    [SerializeField]
    public string turkish;
    [SerializeField]
    public string simpChinese;
    [SerializeField]
    public string tradChinese;
    [SerializeField]
    public string korean;
    [SerializeField]
    public string japanese;
    [SerializeField]
    public string italian;
    [SerializeField]
    public string german;
    [SerializeField]
    public string polish;


    #region "Start"

    /// <summary>
    /// On first activation, Awake, OnEnable and Start each start a coroutine, so three run in that
    /// frame and all write the same value.
    /// </summary>
    private void Awake()
    {
        buttonManager = GetComponent<ButtonManager>();
        Delay();
    }

    private void Start()
    {
        buttonManager = GetComponent<ButtonManager>();
        Delay();
    }

    private void OnEnable()
    {
        buttonManager = GetComponent<ButtonManager>();
        Delay();
    }

    /// <summary>
    /// Public entry for re-applying the text on demand; it does the same work as the lifecycle
    /// calls.
    /// </summary>
    public void StartTextCheck()
    {
        buttonManager = GetComponent<ButtonManager>();
        Delay();
    }

    public void Delay()
    {
        StartCoroutine(CoDelay());
    }


   IEnumerator CoDelay()
    {
        // Waits for the end of the frame; this coroutine has no try, so a missing
        // progressManager.instance ends it with an exception.
        yield return new WaitForEndOfFrame();

        // There is no default case: an unlisted language leaves buttonText unchanged.
        switch (progressManager.instance.language)
        {
            case "English": buttonManager.buttonText = english; break;
            case "Spanish": buttonManager.buttonText = spanish; break;
            case "Portuguese": buttonManager.buttonText = portuguese; break;
            case "Russian": buttonManager.buttonText = russian; break;
            case "French": buttonManager.buttonText = french; break;
            case "Turkish": buttonManager.buttonText = turkish; break;
            case "Simplified Chinese": buttonManager.buttonText = simpChinese; break;
            case "Traditional Chinese": buttonManager.buttonText = tradChinese; break;
            case "Korean": buttonManager.buttonText = korean; break;
            case "Japanese": buttonManager.buttonText = japanese; break;
            case "Italian": buttonManager.buttonText = italian; break;
            case "German": buttonManager.buttonText = german; break;
            case "Polish": buttonManager.buttonText = polish; break;
        }
    }
    #endregion
}
