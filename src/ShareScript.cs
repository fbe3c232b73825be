/*
 * Shares a screenshot through the Android share sheet when this object's collider is clicked and
 * no dialogue is flagged. ShareBtnPress hides ContentToHide, shows ContentToShow and starts
 * ShareScreenshot. The coroutine captures the frame, plays a shutter sound and, outside the
 * editor, sends an intent carrying the image file and the message text. It then waits until
 * OnApplicationFocus reports focus again before restoring visibility, and isProcessing blocks
 * overlapping runs in the meantime.
 */
using System.Collections;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class ShareScript : MonoBehaviour
{
    public AudioClip cameraClick;
    public AudioSource audioSource;
    public GameObject[] ContentToShow;
    public GameObject[] ContentToHide;
    public string MessageToShow;
    public string LinkToShare;

    private bool isProcessing, isFocus;

    private void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()) && !AppController._isDialogue)
        {
            ShareBtnPress();
        }
    }

    public void ShareBtnPress()
    {
        // Presses made while a share is running are ignored, so the visibility lists are not
        // swapped twice.
        if (!isProcessing)
        {
            for (int i = 0; i < ContentToHide.Length; i++)
            {
                ContentToHide[i].SetActive(false);
            }
            for (int i = 0; i < ContentToShow.Length; i++)
            {
                ContentToShow[i].SetActive(true);
            }
            StartCoroutine(ShareScreenshot());
        }
    }

    private IEnumerator ShareScreenshot()
    {
        isProcessing = true;
        // wait for graphics to render
        yield return new WaitForEndOfFrame();

        // Supersize factor 2 doubles each side, so a 720 by 1280 screen gives a 1440 by 2560
        // image.
        Application.CaptureScreenshot("screenshot.png", 2);
        audioSource.PlayOneShot(cameraClick);

        string destination = Path.Combine(Application.persistentDataPath, "screenshot.png");

        // Gives the capture time to be written before the file is attached to the intent.
        yield return new WaitForSecondsRealtime(0.3f);

        // In the editor the intent is skipped and the coroutine goes straight to the focus wait.
        if (!Application.isEditor)
        {
            // Create intent for action send
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

            // Create URI 
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);

            // add data to the intent
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), MessageToShow + "\n\n" + LinkToShare);

            // set the type
            intentObject.Call<AndroidJavaObject>("setType", "image/png");

            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share your new score");

            currentActivity.Call("startActivity", chooser);

            yield return new WaitForSecondsRealtime(1f);
        }

        // If focus never returns, the swapped objects stay swapped and isProcessing stays true.
        yield return new WaitUntil(() => isFocus == true);

        for (int i = 0; i < ContentToShow.Length; i++)
        {
            ContentToShow[i].SetActive(false);
        }
        for (int i = 0; i < ContentToHide.Length; i++)
        {
            ContentToHide[i].SetActive(true);
        }
        isProcessing = false;
    }


    void OnApplicationFocus(bool focus)
    {
        isFocus = focus;
    }
}
