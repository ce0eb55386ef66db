/*
 * A script with no logic, holding three static values shared by every instance; time starts at 10.
 */
using UnityEngine;

public class GameOverManager : MonoBehaviour
{
    public static int killCount;
    public static float time = 10;
    public static bool oneTimeStart;
}
