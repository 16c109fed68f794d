/*
 * Assigns a random sprite loaded from the Resources path in spriteName, unless spriteName is a
 * single space.
 */
using UnityEngine;
public class RandomSprite : MonoBehaviour
{public Sprite[] sprites;public string spriteName;
    void Start()
    { 
        if(spriteName != " ")
        {    
            sprites = Resources.LoadAll<Sprite>(spriteName);
            // The index runs from 0 to Length-1, so at least one sprite must load.
            GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0, sprites.Length)];
        }
    }
}
