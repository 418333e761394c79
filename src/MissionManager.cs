using UnityEngine;
using UnityEngine.UI;

//main画面で起動と動作が完結するので今の所いらない

public class MissionManager: MonoBehaviour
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
