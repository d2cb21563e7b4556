using UnityEngine;

/// <summary>
/// Both Unity callbacks are empty, so this component does nothing at runtime.
/// </summary>
public class PlaySound : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
