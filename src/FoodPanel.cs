/*
 * Holds a button array set in the editor; Start does nothing.
 */
using UnityEngine;

public class FoodPanel : MonoBehaviour 
{
    public UIButton[] _buttton;

    void Start ()
    {
    }

}
