using UnityEngine;

// simple script that sets camera depth texture, it's required for soft particles to work in forward mode
[RequireComponent(typeof(Camera))]
public class EnableCameraDepthInForward : MonoBehaviour
{

    void Start()
    {
        Set();
    }

    void Set()
    {
        // The depth texture is set only when none is requested, so an existing mode such as
        // DepthNormals is left as it is.
        if (GetComponent<Camera>().depthTextureMode == DepthTextureMode.None)
            GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
    }
}
