/*
 * Destroys its GameObject once it falls below world height -15, checked every frame.
 */
using UnityEngine;
public class Destroy : MonoBehaviour
{
     void Update()
      {
          if (transform.position.y < -15)
          {
               Destroy(gameObject);
          }
      }
}
