/*
 * Toggles the SpriteRenderer in a loop: it stays hidden for a random 2 to 5 second delay, picked
 * once in Start, then shows for 0.5 seconds.
 */
using UnityEngine;
public class Blink : MonoBehaviour
{
    private SpriteRenderer myRenderer; private float delay;
    private void Awake()
    {myRenderer = gameObject.GetComponent<SpriteRenderer>();}
    private void Start()
    {delay = Random.Range(2f, 5f);myRenderer.enabled = false;Invoke("Close", delay);}
    void Open()
    {myRenderer.enabled = true;Invoke("Close", 0.5f);}
    void Close()
    {myRenderer.enabled = false;Invoke("Open", delay);}
}
