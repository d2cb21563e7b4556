/*
 * Keeps this object across scene loads and destroys the first Data-tagged object found when more
 * than one exists.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(this);
        
        if(GameObject.FindGameObjectsWithTag("Data").Length > 1)
        {
            Destroy(GameObject.FindGameObjectsWithTag("Data")[0]);
        }
    }
}
