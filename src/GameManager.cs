/*
 * A script with no logic: one static flag shared by all instances, and one GameState per instance.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static bool boardCantMove;
    public GameState State;
}
