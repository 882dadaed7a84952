/*
 * Shows one of thirteen Inspector-set strings on this object's TextMeshProUGUI, picked by
 * progressManager.instance.language. Start and OnEnable both cache the label and start the Delay
 * coroutine, which writes the text at the end of the frame inside a try. ForceRefresh writes the
 * same choice at once when it is called.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[RequireComponent(typeof(TextMeshProUGUI))]
public class loc_textElement : MonoBehaviour
{
    TextMeshProUGUI t;

    /// <summary>
    /// There is one string per supported language; a field left unset leaves the label empty while
    /// that language is active.
    /// </summary>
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
    private void Update()
    {
    }
    /// <summary>
    /// On the first activation Unity calls OnEnable before Start, so two Delay coroutines run and
    /// both write the same string; later re-enables run only OnEnable.
    /// </summary>
    private void Start()
    {
        t = GetComponent<TextMeshProUGUI>();
        StartCoroutine(Delay());
    }

    private void OnEnable()
    {
        t = GetComponent<TextMeshProUGUI>();
        StartCoroutine(Delay());
    }

    /// <summary>
    /// Writes immediately and without the try used in Delay, so it depends on t having been cached
    /// by Start or OnEnable and on progressManager.instance existing. An unlisted language leaves
    /// the text unchanged.
    /// </summary>
    public void ForceRefresh()
    {
        switch (progressManager.instance.language)
        {
            case "English": t.text = english; break;
            case "Spanish": t.text = spanish; break;
            case "Portuguese": t.text = portuguese; break;
            case "Russian": t.text = russian; break;
            case "French": t.text = french; break;
            case "Turkish": t.text = turkish; break;
            case "Simplified Chinese": t.text = simpChinese; break;
            case "Traditional Chinese": t.text = tradChinese; break;
            case "Korean": t.text = korean; break;
            case "Japanese": t.text = japanese; break;
            case "Italian": t.text = italian; break;
            case "German": t.text = german; break;
            case "Polish": t.text = polish; break;
        }
        return;
    }


    IEnumerator Delay()
    {
        // Waits until the end of the current frame before reading the language; if the GameObject
        // is deactivated first, the coroutine is stopped and the text is not written.
        yield return new WaitForEndOfFrame();

        
        // The empty catch swallows any exception from the lookup or the write, and the label keeps
        // the text it had.
        try
        {
            switch (progressManager.instance.language)
            {
                case "English": t.text = english; break;
                case "Spanish": t.text = spanish; break;
                case "Portuguese": t.text = portuguese; break;
                case "Russian": t.text = russian; break;
                case "French": t.text = french; break;
                case "Turkish": t.text = turkish; break;
                case "Simplified Chinese": t.text = simpChinese; break;
                case "Traditional Chinese": t.text = tradChinese; break;
                case "Korean": t.text = korean; break;
                case "Japanese": t.text = japanese; break;
                case "Italian": t.text = italian; break;
                case "German": t.text = german; break;
                case "Polish": t.text = polish; break;
            }
        }
        catch
        {
        }
        

        yield return null;
    }

    #endregion
}
