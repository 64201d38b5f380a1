/*
 * An empty component: it adds no fields and no behaviour.
 */
using UnityEngine;

public class ShieldInLevel : MonoBehaviour
{
}
