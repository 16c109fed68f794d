/*
 * On click, starts a roll and plays the Rolling animation, but only when canRoll allows it.
 */
using UnityEngine;
public class RollingButton : MonoBehaviour
{
    public SlotMachine smh;

    void OnMouseDown()
    {
        if (smh.canRoll())
        {
            smh.Roll();
            GetComponent<Animator>().Play("Rolling");
        }
    }
}
