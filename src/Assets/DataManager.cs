/*
 * Keeps a single DataManager alive across scene loads: the first instance to wake is kept, and any
 * later copy destroys its own game object.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
    private static DataManager instance = null; //인스턴스 없음

    public static DataManager Instance //인스턴스
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else
        {
            DestroyObject(this.gameObject);
        }
    }

    public bool PlayerDie;
    public float HP;
    public float MaxHP = 100;
    public float playTimeCurrent;
}
