using UnityEngine;

public class SavedProgress : MonoBehaviour
{
    //Guardamos en esta variable lo que se lea del archivo de guardado
    public int unlockLv;
    public bool[] collection;

    private void Awake()
    {
        //Seteamos el array collection a su tamaño original
        collection = new bool[15];

        Progres data = SaveSystem.LoadProgres();

        //Si data, proveniente del loadProgress() no esta vacia (por la funcion de deserializacion)
        if (data != null)
        {
            unlockLv = data.unlockLv;

            //Se reescriben todos los valores con los valores deserializados
            for (int i = 0; i < 15; i++)
            {
                collection[i] = data.collection[i];
            }
        }
        
        //De lo contrario, Es que no hay ningun archivo guardado (o el guardado da error), y se crea uno acorde al 
        //objeto en escena.
        else
        {
            // With no readable save, the current scene's _SceneMananger state becomes the first
            // save; an object tagged "SceneMananger" must be in the scene.
            SaveSystem.saveProgres(GameObject.FindGameObjectWithTag("SceneMananger").GetComponent<_SceneMananger>());
        }
    }
}
