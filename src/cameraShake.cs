using UnityEngine;

/// <summary>
/// Shakes camTransform while shakeDuration is above 0, then snaps back to originalPos.
/// </summary>
public class cameraShake : MonoBehaviour
{
    //place on a camera or another transform and this will shake it for a specific seconds

    public Transform camTransform;

	// How long the object should shake for.
	public float shakeDuration;

	// Amplitude of the shake. A larger value shakes the camera harder.
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;

	[SerializeField] private GameObject originalPos;
    
    void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}
    private void LateUpdate()
    {
		if (shakeDuration > 0)
		{
			camTransform.position = originalPos.transform.position + Random.insideUnitSphere * shakeAmount;

			// decreaseFactor scales how fast time runs down; 2 halves the shake length.
			shakeDuration -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shakeDuration = 0f;
			camTransform.position = originalPos.transform.position;
		}
	}
}
