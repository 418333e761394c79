using UnityEngine;

/// <summary>
/// Adds nothing beyond the behaviour it inherits from BackButton.
/// </summary>
public class ToySelectPanel : BackButton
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
