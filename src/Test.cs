using UnityEngine;

public class Test : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Refreshes the ambient lighting and reflections once, when the object starts.
        DynamicGI.UpdateEnvironment();
    }
}
