using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Renders cam into an offscreen texture of targetSize and hands the image to GamePlayController.
/// The object hides itself 3 seconds later.
/// </summary>
public class ScreenCaptureScript : MonoBehaviour
{
    public TMP_Text ScoreText;
    [SerializeField]
    private Camera cam;
    private RenderTexture renderTexture;
    [SerializeField]
    private Vector2 targetSize;
    private Texture2D lastPicture;

    [SerializeField]
    private string fileName = "screenshot";

    // Use this for initialization
    void Start()
    {
        // If there's no camera set to the script, use the current ones
        if (cam == null)
        {
            cam = GetComponent<Camera>();
        }

        // Camera not found, exit the script
        if (cam == null)
        {
            Debug.LogError("Camera not found");
            enabled = false;
        }
        fileName = Application.persistentDataPath + "/" + fileName;
    }

    public void TakeScreenShot()
    {
        StartCoroutine(ScreenDump());
    }

    // run at the end of the frame
    IEnumerator ScreenDump()
    {
        // Waiting for the end of the frame lets the frame finish rendering before capture.
        yield return new WaitForEndOfFrame();
        // The camera is enabled only for the capture and disabled again below.
        cam.enabled = true;
        //create a new RenderTexture with the target size and a 24 bit depth
        renderTexture = new RenderTexture((int)targetSize.x, (int)targetSize.y, 24);

        //set the target texture or the camera
        cam.targetTexture = renderTexture;

        //create a texture2D which is going to receive the rendering result
        Texture2D t2dTarget = new Texture2D(renderTexture.width, renderTexture.height, TextureFormat.RGB24, false);

        //render the frame buffer
        cam.Render();

        //Read from the RenderTexture defined as the active one. This is going to retrieve the rendering result
        RenderTexture.active = renderTexture;

        //read the dedicated pixels and store into the texture2d instance
        t2dTarget.ReadPixels(new Rect(0, 0, t2dTarget.width, t2dTarget.height), 0, 0);

        //reset the targetTexture of the camera and the RenderTexture as active texture
        cam.targetTexture = null;
        // Clearing these sends later rendering back to the screen.
        RenderTexture.active = null;

        //destroy
        Destroy(renderTexture);
        // The texture is not destroyed here; GamePlayController keeps it.
        GamePlayController.instance.ScreenShotImage = t2dTarget;
        cam.enabled = false;
        yield return new WaitForSeconds(3f);
        // StartCoroutine fails on an inactive object, so it must be reactivated before the next
        // TakeScreenShot.
        gameObject.SetActive(false);
    }
}
