/*
 * A script with no behaviour of its own, holding one static flag shared by every instance.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public static bool enemyCrossedCastle;
}
