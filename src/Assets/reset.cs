using UnityEngine;

public class reset : MonoBehaviour
{
    private int score;
    void start()
    {
        PB.score = score;
    }
}
