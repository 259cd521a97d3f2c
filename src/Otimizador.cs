/*
 * Each frame, switches two object groups: menu objects on and game objects off while
 * Eventos.inMenu is set, the reverse while only inGame is set. inMenu is checked first, so it wins
 * if both are set; if neither is set, nothing changes.
 */
using UnityEngine;

public class Otimizador : MonoBehaviour {
    [Header("Executados somente no menu")]
    public GameObject[] ObjetosNoMenu;

    [Header("Executados somente no game play")]
    public GameObject[] ObjetosNoJogo;


    void Update()
    {
        if(Eventos.inMenu)
        {
            for (int i = 0; i < ObjetosNoMenu.Length; i++)
            {
                ObjetosNoMenu[i].SetActive(true);
            }

            for (int i = 0; i < ObjetosNoJogo.Length; i++)
            {
                ObjetosNoJogo[i].SetActive(false);
            }
        }
        else if(Eventos.inGame)
        {
            for (int i = 0; i < ObjetosNoMenu.Length; i++)
            {
                ObjetosNoMenu[i].SetActive(false);
            }

            for (int i = 0; i < ObjetosNoJogo.Length; i++)
            {
                ObjetosNoJogo[i].SetActive(true);
            }
        }
    }
}
