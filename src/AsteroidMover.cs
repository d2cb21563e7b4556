using UnityEngine;

/// <summary>
/// Each asteroid aims at the player once, with a random offset, and gets a single push; it is not
/// steered afterwards.
/// </summary>
public class AsteroidMover : MonoBehaviour
{
    //Variables que vamos a usar
    Rigidbody2D rb;
    
    //Fuerza de movimiento del asteroide, se invoca desde el inspector
    public float thrust;
    
    //Maxima desviacion de puntería
    public float targetDeviation;

    //Variable que usaremos para calcular el rotado inicial
    Transform playerTranform;


    // Start is called before the first frame update
    void Start()
    {
        //Inicio de seed random
        Random.InitState((int)System.DateTime.Now.Ticks);

        // Aim must run before AddForce, because the force uses transform.right, which Aim sets.
        Aim();

        //inicamos el valor del Rigidbody, que usaremos para ejecutar la fuerza
        rb = GetComponent<Rigidbody2D>();

        //aplicamos la fuerza en la direccion hacia la que apunta el asteroide
        rb.AddForce(transform.right * thrust);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Primero se rota el asteroide, hacia el player, con deviacion, para luego input de la fuerza en la función Start
    void Aim()
    {
        //Obtenemos la refrencia de la posicion del Player
        playerTranform = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        

        //Recogemos los valores de las posiciones, tanto del asteroide como del Player, en X y en Y
        float xAsteroid = transform.position.x;
        float yAsteroid = transform.position.y;
        float xPlayer = playerTranform.position.x;
        float yPlayer = playerTranform.position.y;
        
        //Se calculan valores aleatorios que serviran para asignar las desviaciones a la rotación
        float deviation = Random.Range(-targetDeviation, targetDeviation);


        //las posiciones finales, con las desviaciones aplicadas se guardan aquí
        float xFinal;
        float yFinal;

        
        //Si yAsteroid no es igual a yPlayer (que las posiciones no sean iguales y se generen errores de calculo), 
        //se calcula la desviación x en destino, más la posicion del player
        //Y la posicion final aca llamada, para la formula de los vectores, que rellena el path de su tan
        //desviación final, con las posiciones finales revisadas anteriormente (en linea porque queda mejor visto=).
        
        //En cambio, Si el asteroide esta en el mismo plano Y, que el player, entonces el targeteo se calcula a la misma y
        //y se calculan las desviaciones en la X, calculando la posicion final Pfinal junto a la formula de los vectores.
        if (yAsteroid != yPlayer)
        {
            //se guardan los valores de las posiciones finales en X y en Y
            xFinal = xPlayer + deviation;
            // The offset is applied at right angles to the asteroid-to-player line: x moves by d
            // and y by d*(xA-xP)/(yP-yA). With the asteroid at (0,0), the player at (0,10) and
            // d=2, the target is (2,10).
            yFinal = yPlayer + ((xAsteroid - xPlayer) / (yPlayer - yAsteroid)) * deviation;
        }
        else
        {
            //se guardan los valores de las posiciones finales en X y en Y
            xFinal = xPlayer;
            // On an equal y the line is horizontal, so the perpendicular offset is purely
            // vertical; this branch also avoids dividing by zero above.
            yFinal = yPlayer + deviation;
        }

        //Formula de los vectores: unitario euclideano (1,0) multiplicado por el vector object - player dividido 
        //(la magnitud del vector unitario (raiz)) multiplicado por la magnitud del path recorrido. 
        //Solamente queda el dato de la posicion del asteroide y la acomodada por deviaciones.
        float valX = 1 * (xFinal - xAsteroid) + 0 * (yFinal - yAsteroid);

        //Distancia de la hipotenusa del unitario euclideano (por eso el 1 = D(recorrido)
        float hipotenusa = Mathf.Sqrt(Mathf.Pow(1, 2) + Mathf.Pow(0, 2));

        //Se calcula la hipotenusa del recorrido, a base del catateto (X) más el catateto (Y), usando pitagoras
        float hipotenusaOfPath = Mathf.Sqrt(Mathf.Pow(xFinal - xAsteroid, 2) + Mathf.Pow(yFinal - yAsteroid, 2));

        //Se calcula el acos del valor X > el Angulo de tan > el angulo de puntería > al dividir entre pi
        float angleAimMath = Mathf.Acos(valX / (hipotenusa * hipotenusaOfPath)) * 180 / Mathf.PI;

        //Si el Asteroid está arriba del punto de puntería, el angulo se invierte para establecer la dirección de rotación
        if (yAsteroid > yFinal)
        {
            angleAimMath *= -1;
        }

        //se guarda el valor del angulo de puntería, transform.rotation es quien rota el objeto, Z valor de profundidad
        transform.rotation = Quaternion.Euler(0, 0, angleAimMath);   
    }
}
