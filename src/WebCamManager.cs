/*
 * Shows a device camera feed on a renderer and keeps a named quad turned to match the feed's
 * orientation. StartRearCam makes one shared WebCamTexture that survives scene loads, points it at
 * the first listed device and assigns it as the main texture. Update reads its rotation angle, so
 * StartRearCam must run first.
 */
using UnityEngine;

public class WebCamManager : MonoBehaviour
{
    public static WebCamTexture _webCamTexture;
    public static WebCamDevice[] devices;
    public static GUITexture GuiTex;

    private Transform quad;
    public Quaternion baseRotation;

    public static void StartRearCam(Transform ShowWebTextureOn)
    {
        devices = WebCamTexture.devices;
        if (_webCamTexture == null)
        {
            _webCamTexture = new WebCamTexture();
            DontDestroyOnLoad(_webCamTexture);
        }
        _webCamTexture.Stop();
        // An empty device list makes devices[0] throw.
        _webCamTexture.deviceName = devices[0].name;
        _webCamTexture.Play();
        ShowWebTextureOn.GetComponent<Renderer>().material.mainTexture = _webCamTexture;
    }

    void Start()
    {
        // Needs a scene object named exactly WebCamTexureQuad, spelling included, or quad stays
        // unset and Update throws.
        quad = GameObject.Find("WebCamTexureQuad").transform;
        baseRotation = transform.rotation;
    }

    void Update()
    {
        quad.rotation = baseRotation * Quaternion.AngleAxis(_webCamTexture.videoRotationAngle, Vector3.back);
    }
}
