using UnityEngine;

public class CameraControler : MonoBehaviour
{
    //Componentes que uilizaremos posteriormente
    Transform playerTranform;

    //Velocidad de la camara, modificable desde inspector
    public float CamMoveSpeed;

    //vector de destino del movimiento de la camara, para ejecutar lerp
    Vector3 camTarget;
    
    /// <summary>
    /// Requires an object tagged "Player" to exist when Start runs.
    /// </summary>
    void Start()
    {
        //Buscamos la posicion del Player
        playerTranform = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();

        //seteamos el vector de posicion de la camara, que en este caso es su Start position
        camTarget = transform.position;
    }


    void Update()
    {
        //Detectamos la posicion del Target, (como estamos en 2d, no queremos que la camara estire su posicion en Z)
        //y nos movemos hasta ella con un lerp, 
        //multiplicando la velocidad de movimiento por el deltaTime, para que la velocidad net a los fps
        camTarget = new Vector3(playerTranform.position.x, playerTranform.position.y, transform.position.z);
        // The lerp factor is CamMoveSpeed * deltaTime; speed 5 at 60 fps closes about 8% of the
        // remaining gap per frame. A factor of 1 or more snaps straight onto the player.
        transform.position = Vector3.Lerp(transform.position, camTarget, CamMoveSpeed * Time.deltaTime);
    }
}
