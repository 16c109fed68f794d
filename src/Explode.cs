using UnityEngine;
public class Explode : MonoBehaviour
{
     public FishPart fishPart; //Отвечает за 1 часть тела рыбки
     private Manager manager; 
     public int totalParts = 8; //Кол-во кусочков рыбки.
     /// <summary>
     /// Each part gets a random force between -240 and 240 sideways and between 200 and 400 upward,
     /// so pieces always go up.
     /// </summary>
     public float expl_xMin = -240, expl_xMax = 240, expl_yMin = 200, expl_yMax = 400; //Краевые точки, для взрыва рыбки.
     private void Start ()
     {
          manager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<Manager> ();
     }
     /// <summary>
     /// OnMouseDown only fires if this object has a collider.
     /// </summary>
     void OnMouseDown ()
     {
          OnExplode ();
     }
     void OnExplode ()
     {
          // Destroy takes effect at the end of the frame, so transform is still readable while the
          // parts are spawned below.
          Destroy (gameObject); //Удаляется Спрайт со столкновителем.                               
          Transform fpPosition = transform; //Точка в которой появились кусочки взорванной рыбки.                                                                
          for (int i = 0; i < totalParts; i++) //Следующие команды выполняются, пока i меньше totalParts
          {
               FishPart instancefishPart = Instantiate (fishPart, fpPosition.position, Quaternion.identity); //Создает объект
               instancefishPart.GetComponent<Rigidbody2D> ().AddForce (Vector2.right * Random.Range (expl_xMin, expl_xMax));
               instancefishPart.GetComponent<Rigidbody2D> ().AddForce (Vector2.up * Random.Range (expl_yMin, expl_yMax));
               // A random spin between -45 and 45 is given to each part.
               instancefishPart.GetComponent<Rigidbody2D> ().AddTorque (Random.Range (-45f, 45f));
          }
          manager.PlayExplode ();
     }
}
