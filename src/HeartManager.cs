using UnityEngine;

/// <summary>
/// Holds no state or behaviour; empty Start and Update still cost per-frame calls.
/// </summary>
public class HeartManager : MonoBehaviour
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
