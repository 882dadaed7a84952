// Stand-in for the Final IK library (RootMotion, RootMotion.FinalIK): only the members the game's
// scripts call. No bones are posed; the solver keeps its weight.
using System;
using UnityEngine;

namespace RootMotion.FinalIK
{
    /// <summary>
    /// Makes a character look at a target; the weight says how much.
    /// </summary>
    public class LookAtIK : MonoBehaviour
    {
        public IKSolverLookAt solver = new IKSolverLookAt();
    }

    [Serializable]
    public class IKSolverLookAt
    {
        /// <summary>
        /// 0 to 1; full weight until set.
        /// </summary>
        public float IKPositionWeight = 1f;
    }
}
