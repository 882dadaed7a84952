using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Pipe puzzle holder: the active pipeSeal child writes its gauge problem, its answer and the four
/// options here.
/// </summary>
public class pipeSequenceScript : MonoBehaviour
{
    public int correctAnswer;

    // Created here, not in Awake, because a child seal's Awake may run first and clears it.
    public List<int> currentAnswers = new List<int>();

    public TMP_Text problem;
}
