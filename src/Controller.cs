using UnityEngine;

public class Controller : MonoBehaviour
{
    public static bool Colsn = false;
    // Start is called before the first frame update
    void Start()
    {
        // Statics outlive scene loads, so clear the shared flag here.
        Colsn = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
