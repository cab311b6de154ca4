using UnityEngine;
using UnityEngine.UI;

public class finalscore : MonoBehaviour
{
    // Start is called before the first frame update
    public Text score;
    void Start()
    {
        // Read once at Start, so later score changes are not shown.
        score.text = PB.score+"kcal";
    }
}
