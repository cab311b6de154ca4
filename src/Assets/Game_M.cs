using UnityEngine;
using UnityEngine.UI;

public class Game_M : MonoBehaviour
{
    public int weight;
    public Text Score_T;

    void Start()
    {
        Score_T.text = PB.score + "kcal";
    }
    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame, since other scripts change the score.
        Score_T.text = PB.score + "kcal";
    }
}
