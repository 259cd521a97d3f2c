using UnityEngine;

/// <summary>
/// Public handlers that record animation progress in EventAnimations' static flags; each call sets
/// one of the enter and exit flags and clears the other.
/// </summary>
public class KeyEvent : MonoBehaviour
{
    public void AnimationEnter()
    {
        EventAnimations.animatingEnter = true;
        EventAnimations.animatingExit = false;
    }

    public void AnimationExit()
    {
        EventAnimations.animatingEnter = false;
        EventAnimations.animatingExit = true;
    }
}
