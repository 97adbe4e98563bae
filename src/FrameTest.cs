using UnityEngine;

public class FrameTest : MonoBehaviour
{
    /// <summary>
    /// Public so Unity serializes it and the Inspector can assign textures.
    /// </summary>
    public Texture2D[] FrameAnimation_1;
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
