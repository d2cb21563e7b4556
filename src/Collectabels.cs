using UnityEngine;

public class Collectabels : MonoBehaviour
{
    //el objeto SceneMananger que encima de donde está atachado el script (no se pueden sacar referencias de la pot del prefab
    //ya que estando en el prefab no vecen en escena 
    public _SceneMananger Manager;

    //la id de quien esta siendo refenciado en el script.
    public int ColId;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // The flag is set and then the object is hidden, so it cannot be collected twice in one
        // visit.
        if(collision.gameObject.tag == "Player")
        {
            IDUnlock();
            gameObject.SetActive(false);                
        }
    }

    //Pasa el valor de la id negativa a positiva en el nivel, para que pueda guardarse en el progress
    public void IDUnlock()
    {
        // Only this scene's manager changes here; nothing reaches disk until a save. ColId must be
        // 0 to 14.
        Manager.collectabel[ColId] = true;
    }
}
