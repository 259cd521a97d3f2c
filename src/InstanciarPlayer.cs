/*
 * Spawns the plane prefab at index idAviao, which the menu selection sets.
 */
using UnityEngine;

public class InstanciarPlayer : MonoBehaviour {
    public GameObject[] Aviao;
    public static int idAviao;

    public void InstanciarAviao()
    {
        Instantiate(Aviao[idAviao]);
    }
}
