/*
 * Loads the scene at build index 1 when BUTTON is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class button : MonoBehaviour
{
    public void BUTTON()
    {
        SceneManager.LoadScene(1);
    }
}
