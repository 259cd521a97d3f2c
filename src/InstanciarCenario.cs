using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the selected scenery set and runs the scenery shop. At Start it loads saved purchases,
/// measures each scenario's segment length, and builds the current one. Building places
/// profundidade copies of the segment, one generator and one background, then sets the skybox, the
/// fog and the shop buttons. The previous and next handlers destroy what was built, change the
/// static idCenario and build again. The static distancia and distanciaSpawn values are how Cenario
/// knows how far ahead to place the next segment.
/// </summary>
public class InstanciarCenario : MonoBehaviour
{
    
    /// <summary>
    /// Static, so the chosen scenario survives the scene reloads done by Botoes.Menu.
    /// </summary>
    public static int idCenario;
    public GameObject[] cenario;
    public static float[] distancia;
    public GameObject[] background;
    public GameObject[] generators;
    public int profundidade;
    public static float distanciaSpawn;

    public Material[] Skybox;
    public Color[] fog;

    public string[] Nome;
    public Text NomeTXT;
    public int[] Valor;
    public Text valorTXT;

    public Text dinheiroInsuficiente;

    public bool[] Comprado;


    public GameObject[] cenarioEscolhido;
    public GameObject generatorEscolhido;
    public GameObject backgroundEscolhido;

    public GameObject anteriorBTN;
    public GameObject proximoBTN;
    public GameObject comprarBTN;
    public GameObject selecionarBTN;

    void Start()
    {
        // Purchases are loaded only from index 1 up, so index 0 keeps whatever Comprado holds in
        // the inspector.
        for (int i=1; i<Comprado.Length; i++)
        {
            if(PlayerPrefs.GetInt("Cenario_"+i) == 1)
            {
                Comprado[i] = true;
            }
        }
        distancia = new float[cenario.Length];
        for(int i=0; i <  cenario.Length; i++)
        {
            // Segment length is the Z size of the "Caminho" renderer found under the prefab's
            // first grandchild.
            distancia[i] = cenario[i].transform.GetChild(0).GetChild(0).transform.Find("Caminho").GetComponent<Renderer>().bounds.size.z;
        }
        InstanciandoCenario();
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Alpha0))
        {
            // Pressing 0 erases every saved preference, including coins and purchased scenarios.
            PlayerPrefs.DeleteAll();
        }
    }

    public void InstanciandoCenario()
    {
        
        cenarioEscolhido = new GameObject[profundidade];
        // With segment length 100 and profundidade 4, copies sit at Z offsets 0, 100, 200 and 300,
        // and distanciaSpawn is 400.
        distanciaSpawn = distancia[idCenario] * profundidade;

        for (int i = 0; i < profundidade; i++)
        {
            cenarioEscolhido[i] = Instantiate(cenario[idCenario]);
            cenarioEscolhido[i].transform.position = new Vector3(cenarioEscolhido[i].transform.position.x, cenarioEscolhido[i].transform.position.y, cenarioEscolhido[i].transform.position.z + (i * distancia[idCenario]));
        }

        
        // The generator is placed one segment length ahead of this object.
        generatorEscolhido = Instantiate(generators[idCenario], new Vector3(transform.position.x, transform.position.y, transform.position.z + distancia[idCenario]), Quaternion.identity);
        backgroundEscolhido = Instantiate(background[idCenario]);

        RenderSettings.skybox = Skybox[idCenario];
        RenderSettings.fog = true;
        RenderSettings.fogColor = fog[idCenario];

        // The previous button is hidden at the first index, and the next button is hidden at the
        // last.
        if(idCenario == 0)
        {
            anteriorBTN.SetActive(false);
        }

        else
        {
            anteriorBTN.SetActive(true);
        }

        if(idCenario < cenario.Length - 1)
        {
            proximoBTN.SetActive(true);
        }

        else
        {
            proximoBTN.SetActive(false);
        }

        // Owned scenarios show the select button; unowned ones show the buy button with the price
        // from Valor.
        if(Comprado[idCenario])
        {
            selecionarBTN.SetActive(true);
            comprarBTN.SetActive(false);
        }
        else
        {
            selecionarBTN.SetActive(false);
            comprarBTN.SetActive(true);
            valorTXT.text = "Comprar por " + Valor[idCenario].ToString();
        }

        NomeTXT.text = Nome[idCenario];
    }

    
    public void AnteriorCenario()
    {
        // Switching scenarios hides any earlier "not enough money" message.
        dinheiroInsuficiente.gameObject.SetActive(false);
        if (idCenario >= 0)
        {
            // Everything built by the last InstanciandoCenario call is destroyed before the index
            // changes and the set is rebuilt.
            for (int i = 0; i < cenarioEscolhido.Length; i++)
            {
                Destroy(cenarioEscolhido[i]);
            }

            Destroy(generatorEscolhido);
            Destroy(backgroundEscolhido);
            idCenario--;
       }

        InstanciandoCenario();
    }


    public void ProximoCenario()
    {
        dinheiroInsuficiente.gameObject.SetActive(false);
        if (idCenario <= cenario.Length)
        {
            for (int i = 0; i < cenarioEscolhido.Length; i++)
            {
                Destroy(cenarioEscolhido[i]);

            }

            Destroy(generatorEscolhido);
            Destroy(backgroundEscolhido);
            idCenario++;
        }

        InstanciandoCenario();
    }

    public void ComprarCenario()
    {
        // Buying requires a saved coin balance of at least Valor for the current index, and the
        // price is then subtracted.
        if(PlayerPrefs.GetInt("Moedas") >= Valor[idCenario])
        {
            Comprado[idCenario] = true;
            PlayerPrefs.SetInt("Moedas", PlayerPrefs.GetInt("Moedas") - Valor[idCenario]);

            // Comprado was set just above, so this branch always shows the select button.
            if(Comprado[idCenario])
            {
                selecionarBTN.SetActive(true);
                comprarBTN.SetActive(false);
            }
            else
            {
                selecionarBTN.SetActive(false);
                comprarBTN.SetActive(true);
                valorTXT.text = "Comprar por " + Valor[idCenario].ToString();
            }

            Salvar();
            
        }
        
        else
        {
            dinheiroInsuficiente.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Saves "Cenario_" plus the index as 1; Start reads the same key to restore the purchase.
    /// </summary>
    private void Salvar()
    {
        if(Comprado[idCenario])
        {
            PlayerPrefs.SetInt("Cenario_" + idCenario, 1);
        }
    }
}
