/*
 * Moves the tutorial through four stages, each shown by its own GameObject group. Start sets stage
 * 1, and each IncrementTutorial call advances one stage. Either way, TutorialSeq waits 0.8 s, then
 * activates the current stage's group and hides the other three. Bell only plays the AudioSource
 * that Start finds on this object or a child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tutorialManager : MonoBehaviour
{
    public static tutorialManager instance;

    public enum Steps { step1, step2, step3, step4 }

    [HideInInspector]
    public bool hasCooked;

    /// <summary>
    /// Starts at 1 in Start and keeps rising past 4. From there on, IncrementTutorial matches no
    /// case and changes nothing.
    /// </summary>
    int tutIndex;
    public Steps step;

    [Header("Steps")]
    [SerializeField] GameObject step1objects;
    [SerializeField] GameObject step2objects;
    [SerializeField] GameObject step3objects;
    [SerializeField] GameObject step4objects;

    AudioSource source;

    void Awake()
    {
        instance = this;
    }

    void Start(){
        tutIndex = 1;
        source = GetComponentInChildren<AudioSource>();
        step = Steps.step1;

        StartCoroutine(TutorialSeq());
    }

    public void IncrementTutorial()
    {
        tutIndex++;
        // The increment comes first and Start already sets 1, so calls here land on 2, 3 or 4;
        // e.g. the first call gives 2 and shows step2objects.
        switch(tutIndex)
        {
            case 1: 
                step = Steps.step1;
                StartCoroutine(TutorialSeq());
            break;

                case 2: 
                step = Steps.step2;
                StartCoroutine(TutorialSeq());
            break;

                case 3: 
                step = Steps.step3;
                StartCoroutine(TutorialSeq());
            break;

                case 4: 
                step = Steps.step4;
                StartCoroutine(TutorialSeq());
            break;
        }
    }

    public void Bell(){
        source.Play();
    }

    IEnumerator TutorialSeq()
    {
        yield return new WaitForSeconds(0.8f);
        // step is read after the wait. If two increments land within 0.8 s, both coroutines show
        // the later stage.
        switch(step)
        {
            case Steps.step1:
                step1objects.SetActive(true);
                step2objects.SetActive(false);
                step3objects.SetActive(false);
                step4objects.SetActive(false);
            break;

            case Steps.step2:
                step1objects.SetActive(false);
                step2objects.SetActive(true);
                step3objects.SetActive(false);
                step4objects.SetActive(false);
            break;

            case Steps.step3:
                step1objects.SetActive(false);
                step2objects.SetActive(false);
                step3objects.SetActive(true);
                step4objects.SetActive(false);
            break;

            case Steps.step4:
                step1objects.SetActive(false);
                step2objects.SetActive(false);
                step3objects.SetActive(false);
                step4objects.SetActive(true);
            break;
        }
    }
}
