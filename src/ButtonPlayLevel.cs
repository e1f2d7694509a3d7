/*
 * Starts loading the named level when this object is clicked with the left mouse button, but only
 * while enabled.
 */
using UnityEngine;

public class ButtonPlayLevel : MonoBehaviour
{
    public bool isEnabled;
    
    public string levelName = string.Empty;

    private void Start()
    {

    }

    private void Update()
    {

    }

    void OnMouseDown()
    {
        if (Input.GetKey("mouse 0") && isEnabled)
        {
            LoadingScreen.LoadLevel(levelName);
        }
    }
}
