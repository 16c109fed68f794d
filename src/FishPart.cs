/*
 * Fades a spawned fish fragment to transparent and then destroys it. Start records the sprite
 * color and a zero-alpha copy of it, and each Update schedules Fade 1.5 seconds later.
 */
using UnityEngine;

public class FishPart : MonoBehaviour 
{
     SpriteRenderer spriteRenderer;
     Color start;
     Color end;
     float time;
     
     void Start () 
     {          
          spriteRenderer = GetComponent<SpriteRenderer> ();
          start = spriteRenderer.color;
          end = new Color (start.r, start.g, start.b, 0.0f);
     }
     void Update () 
     {
          Invoke ("Fade", 1.5f); //Добавляем задержку
     }
     void Fade ()
     {
          // Color.Lerp clamps time to 1, so alpha reaches 0 and the object is destroyed once the
          // accumulated time totals one second.
          time += Time.deltaTime;
          GetComponent<Renderer> ().material.color = Color.Lerp (start, end, time); //Создание эффекта затемения 
          if (GetComponent<Renderer> ().material.color.a <= 0) //Проверка на затемнение
          {
               Destroy (this.gameObject); //Попавший в переменную объект уничтожается.
          }
     }
}
