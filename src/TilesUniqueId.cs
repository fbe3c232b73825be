/*
 * Reads this tile's number from its GameObject name every frame. When AppController.IsLudo2 is
 * set, it moves thirteen specific tiles to fixed positions relative to their parent for the
 * alternate board. Tiles with other numbers, and every tile while the flag is off, are left where
 * they are.
 */
using UnityEngine;

public class TilesUniqueId : MonoBehaviour
{
    /// <summary>
    /// Overwritten every frame from the object's name, so a value set in the Inspector does not
    /// last.
    /// </summary>
    public int MyTileId; // This tile ID assign to each tiles

    public bool isVertical;

    // Update is called once per frame
    void Update()
    {
        // int.Parse throws a FormatException if the name is not a plain integer such as 5 or 63,
        // so each tile object must be named by its number.
        MyTileId = int.Parse(this.name); 

        if (AppController.IsLudo2)
        {
            // The moved tiles come as pairs 13 apart (5/6, 18/19, 31/32, 44/45), then 57, 63, 69
            // and 75 at steps of 6, plus 70. Every target has z set to 0.
            switch (MyTileId)
            {
                case 5:
                    gameObject.transform.localPosition = new Vector3(-0.543f, -0.837f, 0);
                    break;
                case 6:
                    gameObject.transform.localPosition = new Vector3(-0.838f, -0.553f, 0);
                    break;
                case 18:
                    gameObject.transform.localPosition = new Vector3(-0.84f, 0.56f, 0);
                    break;
                case 19:
                    gameObject.transform.localPosition = new Vector3(-0.53f, 0.89f, 0);
                    break;
                case 31:
                    gameObject.transform.localPosition = new Vector3(0.55f, .87f, 0);
                    break;
                case 32:
                    gameObject.transform.localPosition = new Vector3(0.86f, .54f, 0);
                    break;
                case 44:
                    gameObject.transform.localPosition = new Vector3(0.86f, -0.53f, 0);
                    break;
                case 45:
                    gameObject.transform.localPosition = new Vector3(0.55f, -.86f, 0);
                    break;

                case 57:
                    gameObject.transform.localPosition = new Vector3(0.01f, -0.87f, 0);
                    break;

                case 63:
                    gameObject.transform.localPosition = new Vector3(-0.85f, 0f, 0);
                    break;

                case 69:
                    gameObject.transform.localPosition = new Vector3(0.01f, 0.87f, 0);
                    break;

                case 70:
                    gameObject.transform.localPosition = new Vector3(0f, 0.37f, 0);
                    break;

                case 75:
                    gameObject.transform.localPosition = new Vector3(0.85f, .01f, 0);
                    break;


                
            }
        }
    }
}
