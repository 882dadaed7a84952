/*
 * Builds a random addition puzzle in Awake and hands it to the pipeSequenceScript on a parent. The
 * puzzle has two gauge readings, their sum as the correct seal, and three distinct nearby wrong
 * options, all sorted together.
 */
using System.Collections.Generic;
using UnityEngine;

public class pipeSeal : MonoBehaviour
{
    pipeSequenceScript pipeSeq;

    public int pipe1, pipe2, seal;

    public List<int> incorrectAnswers;
    public List<int> totalOptions;

    private void Awake()
    {
        // Reseeds Unity's global random generator from the current millisecond, 0 to 999, which
        // affects every later Random call.
        UnityEngine.Random.seed = System.DateTime.Now.Millisecond;

        this.pipeSeq = GetComponentInParent<pipeSequenceScript>();

        // The integer Range excludes 89, so each reading is 10 to 88 and the seal is 20 to 176.
        // For example, 23 and 41 give 64.
        this.pipe1 = Random.Range(10, 89);
        this.pipe2 = Random.Range(10, 89);

        this.seal = this.pipe1 + this.pipe2;

        // totalOptions is appended to, not cleared, so it should start empty.
        this.totalOptions.Add(this.seal);

        for (int i = 0; i < 3; i++)
        {
            // Offsets run from -8 to 7. Contains rejects repeats and the seal itself, leaving 15
            // nonzero offsets for three picks.
            int j = this.seal + Random.Range(-8, 8);
            while (this.totalOptions.Contains(j))
            {
                j = this.seal +  Random.Range(-8, 8);
            }
            this.totalOptions.Add(j);
        }

        // Sorting mixes the correct answer in with the others, for example 58, 61, 64, 70.
        this.totalOptions.Sort();

        this.pipeSeq.correctAnswer = this.seal;
        this.pipeSeq.currentAnswers.Clear();

        foreach (int i in this.totalOptions)
        {
            this.pipeSeq.currentAnswers.Add(i);
        }

        this.pipeSeq.problem.text = "GAUGE (1): Flow Diameter " + this.pipe1 + " mm " +
            "\n" + "GAUGE (2): Flow Diameter " + this.pipe2 + " mm " +"\n";
    }


}
