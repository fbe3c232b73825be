/*
 * Attaches a component whose Start, Update and OnEnable callbacks have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class PLayerCounter : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
    }

    void OnEnable()
    {
    }
}
