using UnityEngine;

/// <summary>
/// Holds no behaviour. Its trigger handler does nothing on collision.
/// </summary>
public class CannonBall : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        
    }
}
