using UnityEngine;
using UnityEngine.UI;

public class Unlocker : MonoBehaviour
{
    //Id que se revisara
    public int num;

    // Start is called before the first frame update
    void Start()
    {
        //Si en el objeto Data (cargado en su Awake) el boolean de la ID que se le pregunta, es positivo,
        //te deja tocar el botón. De lo contrario queda en negativo y el botón queda apagado
        if(GameObject.FindGameObjectWithTag("Data").GetComponent<SavedProgress>().collection[num] == true)
        {
            // This only ever turns the button on, so it must start non-interactable in the scene.
            // num must be 0 to 14.
            gameObject.GetComponent<Button>().interactable = true;
        }
    }
}
