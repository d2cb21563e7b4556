using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Plays a story animation that halts at animation events until the player clicks, then loads the
/// next scene.
/// </summary>
public class PauseAnimation : MonoBehaviour
{
    //Definimos las variables que luego usaremos
    Animator animator;
    bool waitForclick;
    public bool finalLv;
    int currentScene;

    //Preparamos el script seteando los valores que al principio queremos.
    void Start()
    {
        animator = GetComponent<Animator>();
        currentScene = SceneManager.GetActiveScene().buildIndex;
    }

    //El update solo acciona la parte que tiene que ver con el click, 
    //Cuando la animacion llega al trigger en el update, el valor del mouse se espera a ser presionado, 
    //y se le da play a la animacion de nuevo
    void Update()
    {
        // A left-button release only resumes the animator after PauseAnim has set waitForclick, so
        // clicks during playback are ignored.
        if (waitForclick == true && Input.GetMouseButtonUp(0))
        {
            animator.speed = 1f;
            waitForclick = false;
        }
    }

    //Esta funcion (llamada en el trigger del animator) frena la animacion, y espera a que le hagan 
    //click para poder continuar
    void PauseAnim()
    {
        // Speed 0 freezes the animator on the current frame; Update sets it back to 1 on the next
        // click.
        animator.speed = 0f;
        waitForclick = true;
    }

    //Funcion que acciona al finalizar la animacion (se llama al final de la animcacion en el progreso.)
    public void nextScene()
    {
        // Loads by build index, so the following scene must sit directly after this one in the
        // build order.
        SceneManager.LoadScene(currentScene + 1);
    }
}
