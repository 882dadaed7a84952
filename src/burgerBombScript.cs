using InControl;
using System.Collections;
using UnityEngine;

/// <summary>
/// Burger bomb ("Crafted Items/Burger Bomb"): used while held it arms, and after its fuse it blows
/// up everything explodable nearby. An armed bomb cannot be carried through a scene door.
/// </summary>
public class burgerBombScript : MonoBehaviour, IUsable, ICrosshair
{
    InputDevice id;

    public bool armed;

    // Seconds from arming to the blast.
    public float fuseTime = 5f;
    public float blastRadius = 5f;

    [SerializeField] GameObject explosion;
    [SerializeField] AudioSource fuseSound;

    public bool usable { get; set; }
    public bool isBeingUsed { get; set; }

    public void OnEquip()
    {
        usable = true;
    }

    public void OnThrow()
    {
        usable = false;
    }

    /// <summary>
    /// Arms the held bomb once; the press that equips it does not count.
    /// </summary>
    public void Usage()
    {
        if (usable && !armed && !newPlayerInteraction.instance.isEquipping && !newPlayerInteraction.instance.isEquipFromInventory)
        {
            armed = true;
            isBeingUsed = true;
            fuseSound.Play();
            StartCoroutine(Fuse());
        }
    }

    void Update()
    {
        id = InputManager.ActiveDevice;

        if (inputManager.instance.GetKeyDown(KeybindingActions.Use) || id.Action3.WasReleased)
        {
            Usage();
        }
    }

    private IEnumerator Fuse()
    {
        yield return new WaitForSeconds(fuseTime);
        Explode();
    }

    /// <summary>
    /// Every IExplodable within blastRadius gets OnExplosion, then the bomb is gone.
    /// </summary>
    private void Explode()
    {
        explosion.SetActive(true);
        // Detached so the blast outlives the bomb.
        explosion.transform.parent = null;

        foreach (Collider col in Physics.OverlapSphere(transform.position, blastRadius))
        {
            IExplodable explodable = col.GetComponent<IExplodable>();
            if (explodable != null)
            {
                explodable.OnExplosion();
            }
        }
        Destroy(gameObject);
    }
}
