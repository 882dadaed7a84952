/*
 * Holds two shader references that are assigned in the inspector.
 */
using UnityEngine;

public class psxmode : MonoBehaviour
{
    [SerializeField]
    public Shader PSXSHADER;

    [SerializeField]
    public Shader normalShader;

    public void PlaystationShaderMode(bool enabled)
    {
  
    }
}
