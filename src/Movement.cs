using UnityEngine;

public class Movement : MonoBehaviour
{
    //Asignado en el inspector
    Rigidbody2D ShipBody;
    public ParticleSystem PropL;
    public ParticleSystem PropR;
    public Transform NetSpawn;
    public GameObject CaptureNet;

    // Start is called before the first frame update
    void Start()
    {
        ShipBody = GetComponent<Rigidbody2D>();
    }


    //En Update usamos los if buscando la entrada que le estamos desde las flechas
    void Update()
    {
        // EmissionModule is a handle onto the particle system, so setting enabled on these copies
        // changes the real emitters.
        ParticleSystem.EmissionModule EmissionPropL = PropL.emission;
        ParticleSystem.EmissionModule EmissionPropR = PropR.emission;
        
        
         
         //Con la tecla de la flecha izquierda, el componente particulas de la izquierda prende (propL), lo mismo que la derecha
         //(PropR) El component angularVelocity es en el component rigidbody de la clase, reseteamos su valor
         //Asimismo, la particula de la derecha se apaga
         //En el transform., rotamos en base al componente L (izq) para dar sensación de movimeinto y sensación completa
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            EmissionPropL.enabled = true;
            EmissionPropR.enabled = false;
            // Clearing angular velocity stops collision spin from carrying on. The turn is one
            // degree per frame, so turn speed depends on frame rate.
            ShipBody.angularVelocity = 0.0f;
            transform.Rotate(new Vector3(0, 0, -1));
        }
        
        if (Input.GetKey(KeyCode.RightArrow))
        {
            EmissionPropL.enabled = false;
            EmissionPropR.enabled = true;
            ShipBody.angularVelocity = 0.0f;
            transform.Rotate(new Vector3(0, 0, 1));
        }
        
        //Si apretamos ambas teclas frenamos la velocidad angular 
        //Encendemos los dos laterales de particulas para movernos hacia adelante
        if (Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.RightArrow))
        {
            EmissionPropL.enabled = true;
            EmissionPropR.enabled = true;
            // A force of one unit is applied per frame, so thrust also depends on frame rate.
            ShipBody.AddForce(transform.right);
        }
        
        //Si no se presiona ninguna de las flechas, se apagan las particulas de ambos lados
        if (!Input.GetKey(KeyCode.RightArrow) & !Input.GetKey(KeyCode.LeftArrow))
        {
            EmissionPropL.enabled = false;
            EmissionPropR.enabled = false;
        }

        //Con la barra espaciadora se lanza la red desde NetSpawn, con la nave como objetivo para volver
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Instantiate(CaptureNet, NetSpawn.position, NetSpawn.rotation).GetComponent<CaptureWeb>().Target = transform;
        }
    }
}
