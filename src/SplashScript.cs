/*
 * Waits five seconds after Start, then loads the scene at build index 1.
 */
using UnityEngine;

public class SplashScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Invoke("LoadLevel", 5);
    }


    void LoadLevel()
    {
        Application.LoadLevel(1);
    }
}
