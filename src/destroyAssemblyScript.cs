/*
 * Runs a lever that forces the final assembly's burger to explode. After each pull it locks for
 * 2.5 seconds, counted down in Update, before it can be pulled again.
 */
using GameManagement;
using UnityEngine;

public class destroyAssemblyScript : MonoBehaviour, ICrosshair, IInteractive
{
    [SerializeField]
    private finalAssemblySystem assembly;

    private float timer;

    private bool canPull;

    private Animator anim;

    private AudioSource source;

    public void Interact()
    {
        if (canPull)
        {
            canPull = false;
            source.Play();
            anim.SetTrigger("Pull");
            assembly.ForceBurgerExplode();
        }
    }

    private void Start()
    {
        timer = 2.5f;
        canPull = true;
        anim = GetComponent<Animator>();
        source = GetComponentInChildren<AudioSource>();
    }

    private void Update()
    {
        if (!canPull)
        {
            timer -= Time.deltaTime;
        }
        // The timer only falls while the lever is locked, so while it is usable it stays at 2.5
        // and this check does nothing.
        if (timer <= 0f)
        {
            canPull = true;
            timer = 2.5f;
        }
    }
}
