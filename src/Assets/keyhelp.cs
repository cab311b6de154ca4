/*
 * Toggles the Building object's active state each time BuildingSetActive runs.
 */
using UnityEngine;

public class keyhelp : MonoBehaviour
{
    public GameObject Building;

    public void BuildingSetActive()
    {
        Building.SetActive(!Building.activeSelf);
    }
}
