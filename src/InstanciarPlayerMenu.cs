/*
 * Runs the menu showroom. One plane preview is parented to this object and spins with it, and the
 * player can step through Aviao, buy planes with stored coins and select one into
 * InstanciarPlayer.idAviao. Ownership persists per index as PlayerPrefs "Aviao_" + index set to 1.
 * While not in game, Update refreshes the arrows, name, price and buy/select buttons every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstanciarPlayerMenu : MonoBehaviour
{
    public int idAviao;
    public GameObject[] Aviao;
    /// <summary>
    /// Nome, Valor and Comprado are indexed by the same idAviao as Aviao, so each needs at least as
    /// many entries.
    /// </summary>
    public string[] Nome;
    public Text NomeTXT;
    public int[] Valor;
    public Text valorTXT;
    public Text dinheiroInsuficiente;
    public bool[] Comprado;
    public GameObject AviaoEscolhido;
    public GameObject anteriorBTN , proximoBTN, comprarBTN , selecionarBTN;
    public int velocidadeRotacao;

    // Use this for initialization
    void Start()
    {
        // A preview is spawned at start only when no object tagged Aviao exists yet.
        if (GameObject.FindGameObjectWithTag("Aviao") == null)
        {
            InstanciarPlayerAviao();
        }

        // Index 0 is always owned; the loop starts at 1 and marks the other planes whose saved key
        // holds 1.
        Comprado[0] = true;


        for (int i = 1; i < Comprado.Length; i++)
        {
            if (PlayerPrefs.GetInt("Aviao_" + i) == 1)
            {
                Comprado[i] = true;
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        if(Eventos.inGame)
        {
            return;
        }

        AviaoEscolhido.SetActive(true);

        // Spins the showroom, and the parented preview with it, velocidadeRotacao degrees per
        // second about y.
        transform.Rotate(Vector3.up * velocidadeRotacao * Time.deltaTime);

       

        // Debug key that removes the saved ownership of the current plane; Comprado in memory
        // keeps its value until the next Start.
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            PlayerPrefs.DeleteKey("Aviao_" + idAviao);
        }

        // Hiding the arrow buttons at the first and last index is what keeps the index inside the
        // arrays.
        if (idAviao == 0)
        {
            anteriorBTN.SetActive(false);
        }
        else
        {
            anteriorBTN.SetActive(true);
        }

        if (idAviao < Aviao.Length - 1)
        {
            proximoBTN.SetActive(true);
        }
        else
        {
            proximoBTN.SetActive(false);
        }

        NomeTXT.text = Nome[idAviao];


        if(Comprado[idAviao])
        {
            selecionarBTN.SetActive(true);
            comprarBTN.SetActive(false);
        }
        else
        {
            selecionarBTN.SetActive(false);
            comprarBTN.SetActive(true);
            valorTXT.text = "Comprar por " + Valor[idAviao].ToString();
        }
    }

    public void AnteriorAviao()
    {
        dinheiroInsuficiente.gameObject.SetActive(false);

        if (idAviao >= 0)
        {
            // The old preview is destroyed before the index changes, then a new one is built for
            // the new index.
            Destroy(AviaoEscolhido);
            idAviao--;

            InstanciarPlayerAviao();

        }
    }

    public void ProximoAviao()
    {
      

        dinheiroInsuficiente.gameObject.SetActive(false);

        if (idAviao <= Aviao.Length)
        {
            Destroy(AviaoEscolhido);
            idAviao++;

            InstanciarPlayerAviao();
        }
    }

    public void SelecionarAviao()
    {
        // There is no ownership check here; Update shows the select button only for owned planes.
        InstanciarPlayer.idAviao = idAviao;
    }

    public void ComprarAviao()
    {
        // The price is checked and deducted against the stored coin total directly. Example: with
        // 500 stored and a price of 300, 200 is left and Salvar writes the plane's key as 1.
        if (PlayerPrefs.GetInt("Moedas") >= Valor[idAviao])
        {
            Comprado[idAviao] = true;
            PlayerPrefs.SetInt("Moedas", PlayerPrefs.GetInt("Moedas") - Valor[idAviao]);
            Salvar();

        }
        else
        {
            dinheiroInsuficiente.gameObject.SetActive(true);
        }

    }

    void InstanciarPlayerAviao()
    { 
        AviaoEscolhido = Instantiate(Aviao[idAviao], transform.position, transform.rotation);
        AviaoEscolhido.transform.SetParent(transform);


        // GetComponentInChildren includes the object itself, so this is the preview's root. The
        // loop puts the root and all its descendants on layer 5, Unity's built-in UI layer.
        Transform novaPosicao = AviaoEscolhido.GetComponentInChildren<Transform>();

        for (int i = 0; i < novaPosicao.GetComponentsInChildren<Transform>().Length; i++)
        {
            novaPosicao.GetComponentsInChildren<Transform>()[i].gameObject.layer = 5;
        }
    }

    void Salvar()
    {
        if (Comprado[idAviao])
        {
            PlayerPrefs.SetInt("Aviao_" + idAviao, 1);

        }
    }
}
