/*
 * Hides the story popup, firing the "colupse" trigger first when the object has an Animator;
 * Instance holds the last one woken.
 */
using UnityEngine;

/// <summary>
/// The story popup on card selection.
/// </summary>
public class StoryPopUpAnim : MonoBehaviour
{
    public static StoryPopUpAnim Instance;

    void Awake()
    {
        Instance = this;
    }

    public void StoryAnimColupse()
    {
        if (GetComponent<Animator>() != null)
        {
            GetComponent<Animator>().SetTrigger("colupse");
        }
        gameObject.SetActive(false);
    }
}
