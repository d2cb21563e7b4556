using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds this scene's progress copy and the handlers for the scene-switching buttons.
/// </summary>
public class _SceneMananger : MonoBehaviour
{
    //El numero de la escena 
    public int currentLv;
    //El numero de puero del los lvs
    public int lvPlayed;

    //Array de persistencia de data, son para pasarlos por la serializacion del archivo de guardado.
    public bool[] collectabel = new bool[15];

    private void Start()
    {
        //Se asignan los valores provenientes del savedProgress
        SavedProgress PersistanceManager = GameObject.FindGameObjectWithTag("Data").GetComponent<SavedProgress>();
        // Copies from the persistent "Data" object, whose Awake must already have loaded the save.
        lvPlayed = PersistanceManager.unlockLv;

        for (int i = 0; i < 15; i++)
        {
            collectabel[i] = PersistanceManager.collection[i];
        }
    }




    //Funciones de las escenas y sus botones
    public void MainMenu()
    {
        // timeScale is reset because stopPlayer sets it to 0 on pause, win or death; otherwise the
        // next scene would start frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }

    public void MainToplay()
    {
        Time.timeScale = 1;
        // Hard-coded build indices: menu 0, credits 1, gallery 2, tutorial 3, select 5, and levels
        // three apart at 6, 9, 12, 15 and 18. Reordering the build settings changes these targets.
        SceneManager.LoadScene(4);
        
    }

    public void Lv1()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(6);
        
    }

    public void Lv2()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(9);
        
    }
    public void Lv3()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(12);
        
    }
    public void Lv4()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(15);
        
    }
    public void Lv5()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(18);
        
    }

    public void Tutorial()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(3);
        
    }

    public void LvSelect()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(5);
        
    }

    public void Credits()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
        
    }

    public void CollectiveRoom()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(2);
        
    }

    public void NextLv()
    {
        Time.timeScale = 1;

        currentLv = SceneManager.GetActiveScene().buildIndex;

        // Loads the next scene in build order.
        SceneManager.LoadScene(currentLv + 1);
        
    }

    public void Quit()
    {
        // Application.Quit has no effect inside the editor.
        Application.Quit();
    }

    public void TryAgain()
    {
        Time.timeScale = 1;
        
        currentLv = SceneManager.GetActiveScene().buildIndex;

        SceneManager.LoadScene(currentLv); //Se recarga la escena, por lo tanto no se asigna valor +
        
    }
}
