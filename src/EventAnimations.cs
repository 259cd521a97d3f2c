using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each frame, copies the static showMenu flag into the "IN" and "OUT" bools of every child
/// Animator, with exactly one of the two set. Other scripts open or close the menus only by
/// changing that static flag.
/// </summary>
public class EventAnimations : MonoBehaviour
{

    public Animator[] animators;
    public static bool showMenu;

    public static bool animatingExit;
    public static bool animatingEnter;
    
    void Start()
    {
        // Static values outlive scene loads, so showMenu is reset to true each time the scene
        // starts.
        showMenu = true;
        animators = GetComponentsInChildren<Animator>();
    }

    void Update()
    {
        for(int i =0; i < animators.Length; i++)
        {
            if(showMenu)
            {
                animators[i].SetBool("IN", true);
                animators[i].SetBool("OUT", false);
            }
            else
            {
                animators[i].SetBool("IN", false);
                animators[i].SetBool("OUT", true);
            }
        }
    }


}
