/*
 * Static state shared between scenes and scripts: score, saved health, the bonus-return position,
 * map speed and its time limit.
 */
using UnityEngine;

public static class PB
{
    public static int score = 0;
    public static float HP = 0f;
    public static Vector3 lastpos;
    public static Vector3 bonuspos;
    public static bool bonustimeON;
    public static bool life = false;
    public static float playtime = 0.0f;
    public static float mapSpeed = 5f;
    public static int limit = 0;
}
