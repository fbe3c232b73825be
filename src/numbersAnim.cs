/*
 * Replaces this object's sprite with a random entry of number each time animEnd runs.
 */
using UnityEngine;

public class numbersAnim : MonoBehaviour
{


    public Sprite[] number;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void animEnd()
    {
        // The int overload of Random.Range excludes the maximum, so the index runs from 0 to
        // Length - 1.
        GetComponent<SpriteRenderer>().sprite = number[Random.Range(0, number.Length)];
    }
}
