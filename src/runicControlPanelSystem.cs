/*
 * Runs a four-letter code panel. A random code is drawn from twelve letters and shown, and then
 * each typed letter is appended and checked against the code at the current position. A wrong
 * letter plays the error sound, wipes both codes and draws a new one. Four right letters play the
 * success sound, draw a new code, switch off the evil farm, close the panel lever and remove one
 * daily strike. Open and Close only drive the Animator's Open flag.
 */
using UnityEngine;
using System;
using InControl;
using TMPro;
public class runicControlPanelSystem : MonoBehaviour {

    string[] letters = new string[12]{"z","v","b","n","m","p","l","g","j","f","s","a"};
    public static runicControlPanelSystem instance;
    public string correctCombo;
    public string enteredCombo;
    public int inputIndex;
    Animator anim;
    [SerializeField] TextMeshProUGUI code;
    [SerializeField] TextMeshProUGUI enteredCode;

    [SerializeField] public GameObject redlight;
    [SerializeField] public GameObject greenlight;
    public bool canOpen;

    [Header("Audio References")]
    AudioSource source;
    [SerializeField] AudioClip correctSound;
    [SerializeField] AudioClip incorrectSound;
    void Awake(){
        instance = this;
    }
    void Start () {
        anim = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
        InitializeACM();
    }

    public void InitializeACM(){
        for (int i = 0; i < 4; i++)
            {
                // Letters can repeat, so a code such as z, z, a, z is possible.
                string ran = letters[UnityEngine.Random.Range(0, letters.Length)];
                correctCombo = correctCombo + ran;
                code.text = code.text + ran;
            }
    }
    public void InputLetter(string letter)
    {
        enteredCombo = enteredCombo + letter;
        enteredCode.text = enteredCode.text + letter;
        
        // Only the newest letter is checked here; for code zvbn, typing z, v, m fails at index 2
        // and starts over.
        if (enteredCombo[inputIndex] != correctCombo[inputIndex])
        {
            InputError();
            return;
        }
        inputIndex++;
        if (inputIndex >= 4)
        {
            for (int i = 0; i < 4; i++)
            {
                if (enteredCombo[i] != correctCombo[i])
                {
                    InputError();
                    return;
                }
            }
            source.clip = correctSound;
            source.Play();
            // Clear must run before CorrectCombo, because InitializeACM appends to correctCombo
            // and to the shown text rather than replacing them.
            Clear();
            CorrectCombo();
        }
    }

    public void InputError()
    {
        print("Input ERROR");
        source.clip = incorrectSound;
        source.Play();
        Clear();
        InitializeACM();
    }
    public void CorrectCombo()
    {
        InitializeACM();
        burgerFarmManager.instance.ToggleEvilFarm(false);
        runicControlPanelLeverScript.instance.Close();
        dailyInfractionBoardScript.instance.RemoveStrike();
    }
    public void Clear()
    {
        inputIndex = 0;
        correctCombo = "";
        code.text = "";
        enteredCombo = "";
        enteredCode.text = "";
    }

    public void Open(){
            anim.SetBool("Open", true);}
    public void Close(){
            anim.SetBool("Open", false);}
}
