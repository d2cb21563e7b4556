/*
 * Drives a net launched by Movement, which sets Target to the ship. While Travelling, it is pushed
 * along its negative right axis each frame. After hitting a Coleccionable it stops and steers back
 * toward Target. Hitting an Enemigo switches to WEnemy, which this Update gives no per-frame
 * action.
 */
using UnityEngine;

public class CaptureWeb : MonoBehaviour
{
    CircleCollider2D NetCollision;

    enum NetState {
    Travelling,
    WEnemy,
    WCollectable
    }

    NetState Estado;

    Rigidbody2D NetBody;

    public Transform Target;
    
    
    void Start()
    {
        Estado = NetState.Travelling;
        NetCollision = GetComponent<CircleCollider2D>();
        NetBody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Estado == NetState.Travelling)
        {
            NetBody.AddForce(-transform.right);
        }
        
        switch (Estado)
        {
            case NetState.WCollectable:
                
                // A 90-radian step is larger than any angle, so right turns fully onto the
                // direction to Target each frame.
                transform.right = Vector3.RotateTowards(transform.right,
                    new Vector3(Target.position.x - transform.position.x, Target.position.y - transform.position.y),
                    90.0f,
                    1.0f);
                NetBody.AddForce(transform.right);
                break;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Coleccionable") {
            // Zeroing velocity clears the outbound momentum, so the return force starts from rest.
            NetBody.velocity = Vector2.zero;
            Estado = NetState.WCollectable;
        }

        if (collision.gameObject.tag == "Enemigo")
        {
            Estado = NetState.WEnemy;
        }
    }
}
