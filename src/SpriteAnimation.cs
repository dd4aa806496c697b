using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cycles its frames on this object's Image while enabled. SelectedLevelCustomers switches it on
/// and off on the customer and the tray.
/// </summary>
public class SpriteAnimation : MonoBehaviour
{
    public Sprite[] frames;
    public float framesPerSecond = 8;

    // Update is called once per frame
    void Update()
    {
        GetComponent<Image>().sprite = frames[(int)(Time.time * framesPerSecond) % frames.Length];
    }
}
