/*
 * Collects a key when a collider named 3DBikeCol or Bip001 Spine1, a Player-tagged collider or a
 * layer-14 object enters: the shared key count rises by one, a sound plays if a SoundManager
 * exists, a particle effect spawns at the key and the key deactivates.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class keyCollected : MonoBehaviour {
	public GameObject particleEffect;

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.name == "3DBikeCol" || col.transform.name == "Bip001 Spine1" || col.CompareTag("Player") || col.gameObject.layer == 14)
        {

            print("Key Collected....................");
            Menu_BikeMaster.keyCollectedNumber += 1;
            if (SoundManager.obj)
            {
                SoundManager.obj.PlaySource2Clip(5, 0.0f);
            }
				GameObject effect = Instantiate(particleEffect);
				effect.transform.position=gameObject.transform.position;

            gameObject.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
