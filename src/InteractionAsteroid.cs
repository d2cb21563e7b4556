using UnityEngine;
using UnityEngine.SceneManagement;

public class InteractionAsteroid : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Interaction con player al colisionar
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Only objects tagged "Player" are hit, and they must carry InteractionPlayer.
        if(collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<InteractionPlayer>().destroyPlayer();
        }
    }
}
