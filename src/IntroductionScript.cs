/*
 * Plays a professor animation on start, then shows a "no" button once that animation has run long
 * enough; clicking the button hides the animation and the button and opens the dialogue window.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroductionScript : MonoBehaviour
{
    public static IntroductionScript current;

    bool profAnimIsDone;
    public bool noButtonIsClicked;

    public GameObject noButton;
    public GameObject professorAnimation;
    public GameObject dialogueWindow;

    Animator professorAnimator;

    // Start is called before the first frame update
    void Start()
    {
        current = this;

        professorAnimator = professorAnimation.GetComponent<Animator>();

        noButton.SetActive(false);
        dialogueWindow.SetActive(false);
        professorAnimation.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (profAnimIsDone == false)
        {
            // The integer part of normalizedTime counts completed loops, so 1.5 means the current
            // state on layer 0 has played one and a half times.
            if (professorAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.5f) // 1.5 loop 
            {
                profAnimIsDone = true;
            }
        }
        else if (noButtonIsClicked == false)
        {
            // Re-activated every frame until NoButtonClicked sets the flag that skips this branch.
            noButton.SetActive(true);
        }
    }

    public void NoButtonClicked()
    {
        noButtonIsClicked = true;

        professorAnimation.SetActive(false);
        noButton.SetActive(false);
        dialogueWindow.SetActive(true);
    }
}
