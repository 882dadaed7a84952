using UnityEngine;

/// <summary>
/// Fence that bends open once when blasted and stays open across reloads through its pref.
/// </summary>
public class parkingGarageFenceScript : MonoBehaviour, IExplodable
{
    [SerializeField] Animator leftanim;
    [SerializeField] Animator rightanim;

    [SerializeField] private AudioSource fenceBendSFX;

    public string playerPrefID;

    bool hashap = false;

    [SerializeField] BoxCollider box;

    public void OnExplosion()
    {
        // The flag makes repeat explosions a no-op, including the call replayed from Start.
        if (hashap == false)
        {
            hashap = true;
            FileBasedPrefs.SetInt(this.playerPrefID, 1);

            fenceBendSFX.Play();

            leftanim.SetBool("Blow", true);
            rightanim.SetBool("Blow", true);
            this.box.enabled = false;
        }
    }

    private void Start()
    {
        // Replays the blast on load, so the saved state shows the bent fence with its collider
        // off; the bend sound is silenced again, as it was heard when the fence bent.
        if (FileBasedPrefs.GetInt(this.playerPrefID, 0) == 1)
        {
            OnExplosion();
            fenceBendSFX.Stop();
        }
    }
}
