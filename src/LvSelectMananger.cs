using UnityEngine;
using UnityEngine.UI;

public class LvSelectMananger : MonoBehaviour
{
    //el valor de referencia del script
    public int num;

    // Start is called before the first frame update
    void Start()
    {
        //Si el unlockLv del savedProgress coincide con el valor dado a la escena actual, el boton lo dejara tocar
        //Den caso contrario quedará apagado

        if (GameObject.FindGameObjectWithTag("Data").GetComponent<SavedProgress>().unlockLv < num-1)
        {
            // The button stays enabled while unlockLv >= num-1; unlockLv 2 allows buttons with num
            // up to 3.
            gameObject.GetComponent<Button>().interactable = false;
        }
    }
}
