using UnityEngine;

public class PauseDialogue : MonoBehaviour {

    public GameObject Dialogue;

	// Use this for initialization
	void Start () {
        
  }
	
	// Update is called once per frame
	void Update () {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            if (AppController._isDialogue == false)
            {
                Dialogue.SetActive(true);
                
            }
        }
	}


}
