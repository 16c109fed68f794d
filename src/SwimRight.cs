/*
 * Moves the object along positive local x at speed units per second, and respawns it at x -13 once
 * it passes x 13.
 */
using UnityEngine;

public class SwimRight : MonoBehaviour {

    public float speed = 1.0f;

    // Update is called once per frame
    void Update () {
        transform.Translate(Time.deltaTime * speed, 0, 0);

        ScreenWrap();
	}

    void ScreenWrap()
    {
        if(transform.position.x > 13.0f)
        {
            // Picks a random height between -3 and 6.5 and keeps z.
            transform.position = new Vector3(-13.0f, Random.Range(-3.0f, 6.5f), transform.position.z);
        }
    }
}
