/*
 * Swaps this object's sprite every frame: Off on a frame where its 2D collider reports a click,
 * and On on every other frame.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
    public Sprite On, Off;
    bool Istrue;

	// Use this for initialization
	void Start ()
    {
	
	}

    // Update is called once per frame
    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = Off;
            Istrue = true;
        }
        else {
            Debug.Log("abc");
            gameObject.GetComponent<SpriteRenderer>().sprite = On;
        }
        
    }
}
