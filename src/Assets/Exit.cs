/*
 * Quits the running application whenever exit is invoked.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    public void exit()
    {
        Application.Quit();
    }
}
