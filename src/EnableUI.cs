using UnityEngine;

public class EnableUI : MonoBehaviour
{
    //Valor que se asignara en el inspector
    public GameObject panel;


    //Esta funcion se llama en el Trigger del Animator, hacia el final de la animacion
    //Se active el objeto seleccionado, en este caso el panel
    public void SetEnable()
    {
        // Called from an animation event near the end of the clip; panel must be assigned in the
        // inspector.
        panel.SetActive(true);
    }    
}
