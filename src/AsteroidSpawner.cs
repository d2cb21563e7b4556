using UnityEngine;

/// <summary>
/// Spawns asteroids at random intervals on the edges of a square of side spawnRange centred on the
/// player. Sides past the level borders are skipped, and the final position is clamped one unit
/// inside the borders.
/// </summary>
public class AsteroidSpawner : MonoBehaviour
{
    //El prefab del asteroide será instanciado cuando llegue a su tiempo de spawn
    public GameObject asteroidPrefab;

    Transform playerTranform;

    //Rango de spawn alrededor del player
    public float spawnRange;

    GameObject mananger;

    //Definimos el rango de las fronteras
    int _northBorder;
    int _eastBorder;
    int _southBorder;
    int _westBorder;

    //Definimos el timer y los valores de CD, tanto base como entre el rango de la desviacion
    float timer;
    public float spawnCD;
    public float spawnCDDeviation;

    //CD final, el CD base mas una desviacion aleatoria
    float trueSpawnCD;


    void Start()
    {
        //Inicio de seed random
        Random.InitState((int)System.DateTime.Now.Ticks);


        playerTranform = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        mananger = GameObject.FindGameObjectWithTag("GameController");

        //Buscamos los valores de las fronteras en el Script "Borders"
        Borders borderValues = mananger.GetComponent<Borders>();
        _northBorder = borderValues.northBorder;
        _eastBorder = borderValues.eastBorder;
        _southBorder = borderValues.southBorder;
        _westBorder = borderValues.westBorder;

        //seteamos el valor del CD final
        trueSpawnCD = spawnCD + Random.Range(0.0f, spawnCDDeviation);
    }

    
    void Update()
    {
        timer += Time.deltaTime;

        //Revisamos que el GamaManager (donde esta la deteccion de fronteras) este en valores positivos
        if (_northBorder == 0 && _eastBorder == 0 && _southBorder == 0 && _westBorder == 0)
        {
            Debug.Log("Bordes en 0");
            return;
        }

        //Si el tiempo es mayor que el CD, el timer se pone en 0, se actualiza el Cd real y se instancia un
        //aste modo aleatorio
        if (timer > trueSpawnCD)
        {
            timer = 0;
            // Each spawn draws a new interval so asteroids do not arrive in a fixed rhythm.
            trueSpawnCD = spawnCD + Random.Range(0.0f, spawnCDDeviation);

            instanceAsteroid();
        }
    }

    void instanceAsteroid()
    {
        float xCoord = 0;
        float yCoord = 0;

        //Se establecen banderas que revisaran si el asteroide puede aparecer o no en un lado determinado
        //Todos empiezan siendo falsos
        bool northSpawnDenied = false;
        bool eastSpawnDenied = false;
        bool southSpawnDenied = false;
        bool westSpawnDenied = false;



        //Dependiendo del lado que apareza, bpor cada uno de estos ifs, el boolean correspondiente
        //cambia a verdadero
        if (playerTranform.position.y + (spawnRange / 2) > _northBorder)
        {
            northSpawnDenied = true;
        }

        if (playerTranform.position.x + (spawnRange / 2) > _eastBorder)
        {
            eastSpawnDenied = true;
        }
        
        if(playerTranform.position.y- (spawnRange / 2) < _southBorder)
        {
            southSpawnDenied = true;
        }

        if(playerTranform.position.x - (spawnRange / 2) < _westBorder)
        {
            westSpawnDenied = true;
        }

        //Confirma que se encontró de forma exitosa un lado donde puede aparecer 
        //el asteroide
        bool succesSpawn = false;

        //incrementa +1 por cada iteracion, para poder alejar las posiciones 
        //para revisar si puede spawnear en ellas
        int failSpawnSearchCount = 0;

        //Variable int donde guardaremos el valor para la posicion aleatoria
        int pos = 0;

        //Check de que no se supere el numero de busquedar para spawnear en 100
        bool failSaved = false;

        //Para evitar que tire muchos errores en consola encuenta que no se encuentre lado
        //mientraz que pos no sea negativo o el counter no supere los 100 valores
        while (!succesSpawn && !failSaved)
        {
            // When all four sides are denied no try can succeed; the 100-try cap ends the loop,
            // and pos keeps its last random value.
            failSpawnSearchCount++;

            //Comparador para que no tire valor log debug de error count
            if(failSpawnSearchCount > 100)
            {
                Debug.LogWarning("failSavedReach");
                failSaved= true;
                break;
            }


            // Success is assumed, then undone if the drawn side is denied. The non-short-circuit &
            // on bools gives the same result as &&.
            succesSpawn = true;

            //Generamos un valor de spawn
            pos = Random.Range(0, 4);
            
            //Dependiendo del lugar donde se lo quiera instanciar, y el valor del lado,
            //el booleano cambiará, lo que hará que no pueda usar esos valores y revisar a los otros lados.
            if (pos == 0 & northSpawnDenied)
            {
                succesSpawn = false;
            }

            if (pos == 1 & eastSpawnDenied)
            {
                succesSpawn = false;
            }

            if(pos == 2 & southSpawnDenied)
            {
                succesSpawn = false;
            }
            
            if(pos == 3 & westSpawnDenied)
            {
                succesSpawn = false;
            }
        }


        //Creamos las posiciones de los valores X y Y dependiendo de la posicion instanciada
        switch(pos)
        {
            //si el valor es 0 (Norte) el eje X seria la posición del player, sumandole 
            //la mitad del rango y random dependiendo del spawn, el eje Y siempre sería la posición en Norte
            case 0:
                // The float overload of Random.Range applies here, so x spreads continuously along
                // the whole top edge.
                xCoord = (playerTranform.position.x - (spawnRange / 2) + Random.Range(0, spawnRange));
                yCoord = playerTranform.position.y + (spawnRange / 2);
                break;

            //eje X siempre en el Este, eje Y aleatorio dentro del rango de spawn
            case 1:
                xCoord = playerTranform.position.x + (spawnRange / 2);
                yCoord = playerTranform.position.y - (spawnRange / 2) + Random.Range(0, spawnRange);
                break;

            //eje X aleatorio dentro del rango de spawn, eje Y siempre en el Sur
            case 2:
                xCoord = playerTranform.position.x - (spawnRange / 2) + Random.Range(0, spawnRange);
                yCoord = playerTranform.position.y - (spawnRange / 2);
                break;

            //x siempre en el Oeste, Y aleatorio dentro del rango de spawn
            case 3:
                xCoord = playerTranform.position.x - (spawnRange / 2);
                yCoord = playerTranform.position.y - (spawnRange / 2) + Random.Range(0, spawnRange);
                break;
        }


        //obligamos a que el asteroide aparezca dentro de las posiciones posibles, aunque este mal su spawn en XY
        Instantiate(asteroidPrefab,
            new Vector3(Mathf.Clamp(xCoord, _westBorder+1, _eastBorder-1), Mathf.Clamp(yCoord, _southBorder+1, _northBorder-1), 0),
            Quaternion.identity);
    }
}
