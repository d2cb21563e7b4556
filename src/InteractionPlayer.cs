using UnityEngine;

public class InteractionPlayer : MonoBehaviour
{
    //Iniciamos los paneles que cambiaran
    public GameObject winPanel;
    public GameObject deathPanel;
    public GameObject pausePanel;

    //Definimos los tiempos de las animaciones
    public float deathLength;

    //evita que se llamen mas de una vez funcion de muerte o de ganar
    public static bool playerIsDeath;

    //System de particulas para explotar, iniciado en inspector
    public ParticleSystem Explode;

    //Timer para desincronizar el particle de la muerta del panel de Muerte
    float timer;


    void Start()
    {
        //Estado base
        unStopPlayer();
        // It is static so PauseManager can read it without a reference; it is reset here because
        // statics outlive scene reloads.
        playerIsDeath = false;
        timer = 0;
    }

    void Update()
    {

        // The L key plays the explosion without killing the player.
        if (Input.GetKeyUp(KeyCode.L))
        {
            Debug.Log("entro");
            Explode.Play();
        }




        //Si se esta muerto, el timer corre con el deltatime
        if(playerIsDeath)
        {
            timer += Time.deltaTime;

            //Cuando el timer supera el tiempo por el que corre la animacion de la muerte del player,
            //se le saca el control al jugador y se le muestra el panel de muerte
            if(timer > deathLength)
            {
                stopPlayer();
                deathPanel.SetActive(true);
            }
        }
    }


    //Funcion de muerte del player
    public void destroyPlayer()
    {
        // Set first, so pause input and playerWins are ignored from this moment on.
        playerIsDeath = true;

        //Se le quitan todos los componentes para que no siga interactuando con el exterior
        gameObject.GetComponentInChildren<SpriteRenderer>().enabled = false;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraControler>().enabled = false;
        GetComponent<Movement>().enabled = false;

        Rigidbody2D PlayerRB = gameObject.GetComponent<Rigidbody2D>();
        // Freezing the position keeps the explosion where the ship died.
        PlayerRB.constraints = RigidbodyConstraints2D.FreezePosition;
        PlayerRB.freezeRotation = true;

        GetComponent<PolygonCollider2D>().enabled = false;

        // Children named "PropL" and "PropR" must exist under the ship.
        gameObject.transform.Find("PropL").gameObject.SetActive(false);
        gameObject.transform.Find("PropR").gameObject.SetActive(false);

        Explode.Play();
    }







    //Funcion de lv win desde la colision con el Win
    public void playerWins()
    {
    	//Se comprueba que no este muerto, ya que se le cuitan las propiedades si lo esta
        if (playerIsDeath == false)
        {
            _SceneMananger ManagerLvCount = GameObject.FindGameObjectWithTag("SceneMananger").GetComponent<_SceneMananger>();
            // Each win adds one to lvPlayed, including a replay of a level that was already won.
            ManagerLvCount.lvPlayed = ManagerLvCount.lvPlayed + 1;

            SavedProgress PersistanceManager = GameObject.FindGameObjectWithTag("Data").GetComponent<SavedProgress>();

            for (int i = 0; i < 15; i++)
            {
                //Los recolectables de la escena pasan al objeto Data, asi el guardado y Data tienen lo recogido
                PersistanceManager.collection[i] = ManagerLvCount.collectabel[i];
            }

            SaveSystem.saveProgres(ManagerLvCount);

            stopPlayer();
            winPanel.SetActive(true);
        }
    }

    public void playerPauses()
    {
        stopPlayer();
        pausePanel.SetActive(true);
    }

    public void playerUnpauses()
    {
        unStopPlayer();
        pausePanel.SetActive(false);
    }

    //Funciondes de stop y unstop
    public void stopPlayer()
    {
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraControler>().enabled = false;
        GetComponent<Movement>().enabled = false;

        Rigidbody2D PlayerRB = gameObject.GetComponent<Rigidbody2D>();
        gameObject.transform.Find("PropL").gameObject.SetActive(false);
        gameObject.transform.Find("PropR").gameObject.SetActive(false);
        PlayerRB.freezeRotation = true;
        // timeScale 0 stops physics and all deltaTime-based code; every scene-loading handler sets
        // it back to 1.
        Time.timeScale = 0.0f;
    }

    public void unStopPlayer()
    {
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraControler>().enabled = true;
        GetComponent<Movement>().enabled = true;

        gameObject.GetComponent<Rigidbody2D>().freezeRotation = false;
        gameObject.transform.Find("PropL").gameObject.SetActive(true);
        gameObject.transform.Find("PropR").gameObject.SetActive(true);
        // Undoes stopPlayer; Start also calls it to clear any state left from a pause.
        Time.timeScale = 1.0f;
    }
}
