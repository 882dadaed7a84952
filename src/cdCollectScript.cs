/*
 * A pickup for a music CD. It removes itself if cdName is already saved as collected, and on
 * contact with the player records the CD through collectibleManager.SetData.
 */
using UnityEngine;

public class cdCollectScript : MonoBehaviour
{
    public string cdName;
    AudioSource source;
    // Start is called before the first frame update
    void Start()
    {
        // cdName is also the save key that collectibleManager.SaveMusicData writes, so it must
        // match one exactly, e.g. "Arthfightus".
        if(FileBasedPrefs.GetInt(cdName, 0) == 1)
        {
            Destroy(gameObject);
            return;
        }

        source = GetComponent<AudioSource>();
    }
       
    void OnTriggerEnter(Collider other)
    {
        if(other.transform.name == "Main Character")
        {
            collectibleManager.instance.SetData(cdName);
            // PlayClipAtPoint keeps the sound playing after the root object is destroyed below.
            AudioSource.PlayClipAtPoint(source.clip, transform.position, 0.35f);
            GameManagement.UtilityScript.ContextPopup("Collectibles", "Listen to these at the restaurant!");
            Destroy(transform.root.gameObject);
        }
    }
}
