/*
 * On start, copies the never-assigned private score, zero by default, into PB.score, which clears
 * it.
 */
using UnityEngine;

public class reset : MonoBehaviour
{
    private int score;
    void Start()
    {
        PB.score = score;
    }
}
