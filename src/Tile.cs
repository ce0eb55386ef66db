using UnityEngine;
using UnityEngine.UI;

public class Tile : MonoBehaviour
{
    int number;
    /// <summary>
    /// The number on the tile; 0 is an empty tile and shows nothing.
    /// </summary>
    public int Number
    {
        get { return number; }
        set
        {
            number = value;
            GetComponent<Text>().text = number == 0 ? "" : number.ToString();
        }
    }
}
