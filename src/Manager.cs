/*
 * Plays one-shot sound effects on the object's AudioSource with a fresh random pitch per call, and
 * reloads scene index 0 when R is pressed.
 */
using UnityEngine;
public class Manager : MonoBehaviour
{
    public AudioClip pop;
    public AudioClip Bite;
    public AudioClip Chunks;
    public Vector3 myPosition;
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.R))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }
    }
    public void PlaySound()
     {
          // Integer Random.Range excludes its maximum, so 8 to 13 times 0.1 gives a pitch from 0.8
          // to 1.3.
          GetComponent<AudioSource>().pitch = Random.Range(8, 14) * 0.1f;
          GetComponent<AudioSource>().PlayOneShot(pop, 0.25f );
     }
     public void PlayChomp()
     {
          // 9 to 11 times 0.1 gives a pitch from 0.9 to 1.1; PlayExplode uses the same range.
          GetComponent<AudioSource>().pitch = Random.Range(9, 12) * 0.1f;
          GetComponent<AudioSource>().PlayOneShot(Bite, 0.3f );
     }
     public void PlayExplode ()
     {
          GetComponent<AudioSource>().pitch = Random.Range(9, 12) * 0.1f;
          GetComponent<AudioSource>().PlayOneShot(Chunks , 0.25f);
     }
}
