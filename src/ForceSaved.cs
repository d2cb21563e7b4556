using UnityEngine;
using UnityEngine.SceneManagement;

//Clase en desarrollo, pensada para poder adelantar niveles o reestablecer los recolectables de forma manual.

public class ForceSaved : MonoBehaviour
{
    //indice de la escena activa
    int currentScene;

    void Start() { }

    void Update()
    {
        // Read every frame so the index always matches the active scene.
        currentScene = SceneManager.GetActiveScene().buildIndex;

        //Cuando presionamos la tecla O, se carga el proximo nivel
        if(Input.GetKeyUp(KeyCode.O))
        {
            // The O key skips to the scene right after this one in the build order.
            SceneManager.LoadScene(currentScene + 1);
        }

        //Cuando presionamos la tecla P, se borra toda la persistencia de datos
        if (Input.GetKeyUp(KeyCode.P))
        {
            _SceneMananger Manager = GameObject.FindGameObjectWithTag("SceneMananger").GetComponent<_SceneMananger>();
            Manager.lvPlayed = 0;

            // Clears all 15 collectible flags, the fixed size shared with Progres and
            // SavedProgress.
            for (int i = 0; i < 15; i++)
            {
                Manager.collectabel[i] = false;        
            }
            
            Debug.Log("Data Clear");
            // The cleared state is written to disk, then read back so the persistent "Data" object
            // matches the file without a restart.
            SaveSystem.saveProgres(Manager);

            Progres data = SaveSystem.LoadProgres();

            if (data != null)
            {
                SavedProgress PersistanceManager = GameObject.FindGameObjectWithTag("Data").GetComponent<SavedProgress>();
                PersistanceManager.unlockLv = data.unlockLv;

                for (int i = 0; i < 15; i++)
                {
                    PersistanceManager.collection[i] = data.collection[i];
                }
            }
        }
    }
}
