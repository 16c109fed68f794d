/*
 * Declares an empty MonoBehaviour component; attaching it adds no behavior to an object.
 */
using UnityEngine;
public class DepthMine : MonoBehaviour
{
}
