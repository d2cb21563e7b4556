using UnityEngine;

public class PauseManager : MonoBehaviour
{
    //Bandera de pausa, estatica para que no se reseteen los valores si el objeto 
    //Que la contiene se desactiva.
    public static bool gameIsPause;

    InteractionPlayer playerInteractScript;

    private void Start()
    {
        //Encontramos el script de interaccion del jugador
        playerInteractScript = GameObject.FindGameObjectWithTag("Player").GetComponent<InteractionPlayer>();
        gameIsPause = false;
    }

    private void Update()
    {
        //Si el bool del juego pausado está apagado, la nave no está derrotada y presiono la tecla Escape
        //se ejecuta la pausa y se activa el pausepanel por la funcion en "playerInteractScript"
        if (Input.GetKeyDown(KeyCode.Escape) && gameIsPause == false && InteractionPlayer.playerIsDeath == false)
        {
            gameIsPause = true;
            playerInteractScript.playerPauses();
            return;
        }

        //De lo contrario, si se vuelve a presionar el boton de escape, el script se volverá a ejecutar, pero como gameIsPause ya esta en true,
        //el caso sera otro en el cual se cumplirán las otras condiciones y se llamará a la funcion de despausar el juego,
        //que por consecuencia apagara el PausePanel y volvera todo a la normalidad.
        if (Input.GetKeyDown(KeyCode.Escape) && gameIsPause == true && InteractionPlayer.playerIsDeath == false)
        {
            gameIsPause = false;
            playerInteractScript.playerUnpauses();
        }
    }
}
