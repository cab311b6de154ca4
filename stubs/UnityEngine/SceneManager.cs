// Part of the stand-in for the Unity engine (see UnityEngine.cs): UnityEngine.SceneManagement.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // the scene asked for, which the start loads after the frame; -1 for none
    public static int requested = -1;

    public static void LoadScene(int sceneBuildIndex)
    {
        requested = sceneBuildIndex;
    }
}
