using UnityEngine;

public class MapMove : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PB.playtime = 0.0f;
    }

    // Update is called once per frame
    public void Update()
    {
        // Once playtime passes limit, speed rises by one and limit grows by 5, so speed-ups come
        // 5, 10, 15 s apart.
        if(PB.playtime <= PB.limit)
        {
            PB.playtime += Time.deltaTime;
        }
        else if(PB.playtime >= PB.limit)
        {
            PB.playtime = 0.0f;
            PB.mapSpeed++;
            PB.limit += 5;
        }

        transform.Translate(-PB.mapSpeed * Time.deltaTime, 0, 0);
    }
}
