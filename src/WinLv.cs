using UnityEngine;

public class WinLv : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Colision con el Player, lo que activará el panel del win
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Reaching the goal calls playerWins, which saves progress and shows the win panel.
        if (collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<InteractionPlayer>().playerWins();
        }
    }
}
